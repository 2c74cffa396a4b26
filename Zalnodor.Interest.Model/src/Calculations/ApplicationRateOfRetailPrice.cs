namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Whether the growth of retail prices is the default interest rate up to 2 July 1993.
    /// </summary>
    public enum ApplicationRateOfRetailPrice
    {
        WithApplicationRateRC = 0,
        WithoutApplicationRateRC = 1
    }
}
