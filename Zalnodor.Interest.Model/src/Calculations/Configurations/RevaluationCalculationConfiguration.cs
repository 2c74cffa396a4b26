/*
 * Configuration of a revaluation calculation; its constructor does nothing but set the calculation
 * type.
 */
namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    public class RevaluationCalculationConfiguration : CalculationConfiguration
    {
        public RevaluationCalculationConfiguration()
        {
            CalculationType = CalculationType.Revaluation;
        }
    }
}
