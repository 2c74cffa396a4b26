/*
 * Configuration of a public revenues calculation. The constructor fixes the type and the Jp rate
 * type.
 */
using System.Collections.Generic;

namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    public class PublicRevenuesCalculationConfiguration : CalculationConfiguration
    {
        public PublicRevenuesCalculationConfiguration()
        {
            CalculationType = CalculationType.PublicRevenues;
            RateType = CalculationRateType.Jp;
        }

        /// <summary>
        /// Always passes SimpleRepeating to the inherited period builder, whatever Method this
        /// configuration holds.
        /// </summary>
        public List<PublicRevenuesCalculationConfiguration> GetSubConfigurations()
        {
            return GetPublicRevenuesPeriods<PublicRevenuesCalculationConfiguration>(CalculationMethod.SimpleRepeating);
        }
    }
}
