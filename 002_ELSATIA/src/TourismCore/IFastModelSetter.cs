/*
 * Lets a model fill its own fields from one database row reader.
 */
using NorleVel.Core.DataProvider;

namespace TourismCore
{
    public interface IFastModelSetter
    {
        void SetFromDb(IDbRowReader dbRowReader);
    }
}
