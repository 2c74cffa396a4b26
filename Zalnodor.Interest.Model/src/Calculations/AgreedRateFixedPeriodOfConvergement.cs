namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// How often the interbank rate is fixed again: on every change of the index or every 1, 3
    /// or 6 months.
    /// </summary>
    public enum AgreedRateFixedPeriodOfConvergement
    {
        OnEveryChange = 0,
        Every1Month = 1,
        Every3Month = 2,
        Every6Month = 3
    }
}
