/*
 * Configuration of a default interest calculation. Every instance gets type DefaultInterest, and
 * the penalty-rate option decides which rate table it uses.
 */
using System.Collections.Generic;

namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    public class DefaultInterestCalculationConfiguration : CalculationConfiguration
    {
        public DefaultInterestCalculationConfiguration()
        {
            CalculationType = CalculationType.DefaultInterest;
        }

        /// <summary>
        /// Under Article 4 the rates come from the Article 4 table, otherwise from the default
        /// interest table.
        /// </summary>
        public DefaultInterestCalculationConfiguration(ApplicationOfPenaltyInterestRate applicationOfPenaltyInterestRate) : this()
        {
            ApplicationOfPenaltyInterestRate = applicationOfPenaltyInterestRate;
            // The test is for equality with WitoutApplicationOfArticleFour only; every other enum
            // value selects ArticleFourInterestRs.
            RateType = applicationOfPenaltyInterestRate == ApplicationOfPenaltyInterestRate.WitoutApplicationOfArticleFour
                ? CalculationRateType.InterestRs : CalculationRateType.ArticleFourInterestRs;
        }

        /// <summary>
        /// Returns whatever the inherited GetDefaultInterestPeriods builds, typed as this class.
        /// </summary>
        public List<DefaultInterestCalculationConfiguration> GetSubConfigurations()
        {
            return GetDefaultInterestPeriods<DefaultInterestCalculationConfiguration>();
        }
    }
}
