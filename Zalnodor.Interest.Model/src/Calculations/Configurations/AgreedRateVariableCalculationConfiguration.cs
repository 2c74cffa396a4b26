namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    /// <summary>
    /// Agreed variable rate: the rates of one of the user's own rate tables.
    /// </summary>
    public class AgreedRateVariableCalculationConfiguration : CalculationConfiguration
    {
        public AgreedRateVariableCalculationConfiguration()
        {
            CalculationType = CalculationType.AgreedRateVariable;
            RateType = CalculationRateType.MyRate;
        }
    }
}
