/*
 * Enumerates statistic keys; its only member, SessionDuration, has the explicit value 1.
 */
namespace ELSATIA
{
    public enum StatisticKey
    {
        SessionDuration = 1,
    }
}
