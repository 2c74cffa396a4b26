/*
 * Configuration of a foreign currency calculation. It fixes the calculation type and adds the
 * persons' relation, which defaults to NormalRelation, the enum's zero value.
 */
namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    public class ForeignCurrencyCalculationConfiguration : CalculationConfiguration
    {
        public PersonsRelationType PersonsRelationType { get; set; }

        public ForeignCurrencyCalculationConfiguration()
        {
            CalculationType = CalculationType.ForeignCurrency;
        }
    }
}
