namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Which interbank rate the dependent annuity rate follows.
    /// </summary>
    public enum Months
    {
        OneMonth = 0,
        ThreeMonth = 1,
        SixMonths = 2
    }
}
