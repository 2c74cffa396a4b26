namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Which interbank rate (one, three or six month) is added to the agreed fixed part.
    /// </summary>
    public enum AgreedRateFixedMaturity
    {
        Monthly = 0,
        Quarterly = 1,
        BiAnnual = 2
    }
}
