/*
 * Ways to set the intercalar interest rate; FIXED_RATE is zero, hence the default.
 */
namespace Zalnodor.Interest.Model.Calculations
{
    public enum IntercalarInterestRateCalculationOptions
    {
        FIXED_RATE = 0,
        PartialInterval = 1
    }
}
