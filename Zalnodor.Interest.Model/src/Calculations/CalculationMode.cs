namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Day count: actual days in a 365/366 day year (English), 30 day months in a 360 day year
    /// (German), or actual days in a 360 day year (French).
    /// </summary>
    public enum CalculationMode
    {
        DayOrBaseDayCount = 0,
        English = 0,
        Interest = 0,
        MonthlyProcess = 0,
        PropertyTaxPlusDailyCompoundInterest = 0,
        FROM_PAYMENT = 0,
        UAArt48 = 0,
        NotApplicable = 0,
        Actual = 1,
        German = 1,
        MonthOrBaseMonthCount = 2,
        French = 2,
        Actual360 = 2
    }
}
