/*
 * Configures a calculation at an agreed fixed rate. To the shared configuration it adds the
 * maturity, the period of convergement with its start date, interest applied before that period,
 * and a flag for reducing the fixed part under negative rates. The constructor stamps
 * CalculationType so the base class knows the kind. The two helpers return lists typed as this
 * class from generic base methods for default-interest and public-revenues periods.
 */
using System;
using System.Collections.Generic;

namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    /// <summary>
    /// Agreed fixed rate, alone or added to a predefined rate (default interest, public revenues,
    /// revaluation or an interbank rate).
    /// </summary>
    public class AgreedRateFixedCalculationConfiguration : CalculationConfiguration
    {
        public AgreedRateFixedMaturity AgreedRateFixedMaturity { get; set; }

        public AgreedRateFixedPeriodOfConvergement AgreedRateFixedPeriodOfConvergement { get; set; }

        public DateTime? AgreedRateFixedPeriodOfConvergementStartDate { get; set; }

        public int? AgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergement { get; set; }

        public bool? IsReductedFixedPartForNegativeRates { get; set; }

        public AgreedRateFixedCalculationConfiguration()
        {
            CalculationType = CalculationType.AgreedRateFixed;
        }

        public List<AgreedRateFixedCalculationConfiguration> GetDefaultInterestSubConfigurations()
        {
            return GetDefaultInterestPeriods<AgreedRateFixedCalculationConfiguration>();
        }

        public List<AgreedRateFixedCalculationConfiguration> GetPublicRevenuesSubConfigurations()
        {
            // Public-revenues periods are always requested with the Simple calculation method,
            // whatever the configuration holds.
            return GetPublicRevenuesPeriods<AgreedRateFixedCalculationConfiguration>(CalculationMethod.Simple);
        }
    }
}
