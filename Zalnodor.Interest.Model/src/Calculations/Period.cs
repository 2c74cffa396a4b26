namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// How often the dependent annuity rate is fixed again.
    /// </summary>
    public enum Period
    {
        OneMonth = 0,
        ThreeMonth = 1,
        SixMonths = 2
    }
}
