/*
 * Group header with an on/off State and a button zone for selecting it.
 */
namespace NorleVel.Core.UIAdapter
{
    public interface IListHeader
    {
        int GroupId { get; }
        string GroupName { get; }
        bool State { get; set; }

        void AdjustLayout();

        void StateChanged(bool newState);

        IButton GetSelectableZone();
    }
}
