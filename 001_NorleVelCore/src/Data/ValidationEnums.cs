/*
 * Validation outcome and severity enums; both start at 1, so their default value 0 has no named
 * member.
 */
using NorleVel.Core.DataProvider;

namespace NorleVel.Core.Data
{
    public enum ValidationStatus
    {
        Valid = 1,
        InvalidValue,
        InvalidNull,
        InvalidFormat,
    }

    public enum ValidationType
    {
        Error = 1,
        Warning,
    }
}
