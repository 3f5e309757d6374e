/*
 * Declares two enumerations with explicit integer values, one listing picker choices and one
 * listing range statuses.
 */
namespace Bradaren.PersianSpanDatePicker
{
    /// <summary>
    /// Values run from 0 to 20 with no gaps, so changing or reordering them alters any stored or
    /// compared integers.
    /// </summary>
    public enum DatePickerItems
    {
        Today = 0,
        Yesterday = 1,
        Tomorrow = 2,
        ThisWeek = 3,
        LastWeek = 4,
        NextWeek = 5,
        LastSevenDays = 6,
        NextSevenDays = 7,
        ThisMonth = 8,
        LastMonth = 9,
        NextMonth = 10,
        LastOneMonth = 11,
        NextOneMonth = 12,
        ThisYear = 13,
        LastYear = 14,
        NextYear = 15,
        YearTillNow = 16,
        LastOneYear = 17,
        NextOneYear = 18,
        MonthTillNow = 19,
        ClearAll = 20
    }

    /// <summary>
    /// Unknown is 0, so an uninitialized field of this type reads as Unknown.
    /// </summary>
    public enum DatePickerRangeStatuses
    {
        Unknown = 0,
        Valid = 1,
        FromBeforeTo = 2,
        InvalidFromDate = 3,
        InvalidToDate = 4
    }
}
