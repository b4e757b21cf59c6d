using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    /// <summary>
    /// Interface for every application view for statistic purpose
    /// </summary>
    public interface IOTQStatisticTrackedView
    {
        /// <summary>
        /// Category, id and name under which the view is reported to analytics.
        /// </summary>
        string StatisticCategory { get; }

        string StatisticEntityId { get; }

        string StatisticEntityName { get; }
    }
}
