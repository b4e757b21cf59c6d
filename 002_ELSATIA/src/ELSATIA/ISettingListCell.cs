using NorleVel.Core.UIAdapter;


namespace ELSATIA
{
    /// <summary>
    /// Interface that cell content should implement to allow user interaction
    /// </summary>
    public interface ISettingListCell : IListCell
    {
        /// <summary>
        /// Swaps the accessory shown in the cell for the given kind.
        /// </summary>
        void ChangeAccessory(CustomSettingAccessoryCellEnum newAccessory);
    }
}
