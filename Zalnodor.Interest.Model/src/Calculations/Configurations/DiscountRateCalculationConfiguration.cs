/*
 * Configuration of a discount rate calculation; the constructor fixes the calculation type and
 * always selects the Eskont rate type.
 */
namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    public class DiscountRateCalculationConfiguration : CalculationConfiguration
    {
        public DiscountRateCalculationConfiguration()
        {
            CalculationType = CalculationType.DiscountRate;
            RateType = CalculationRateType.Eskont;
        }
    }
}
