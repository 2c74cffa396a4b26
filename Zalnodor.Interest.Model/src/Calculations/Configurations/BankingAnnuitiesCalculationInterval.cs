/*
 * Describes one period of the annuity schedule before any amount is computed: its period number,
 * start and delivery dates, day count, rate, and flags for grace, intercalar and recalculation
 * periods.
 */
using System;

namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    /// <summary>
    /// One annuity period: from IntervalStartDate to the annuity's DeliveryDate.
    /// </summary>
    public class BankingAnnuitiesCalculationInterval
    {
        public DateTime DeliveryDate { get; set; }

        public DateTime IntervalStartDate { get; set; }

        /// <summary>
        /// A stored value; nothing here derives it from the two dates, so whoever builds the
        /// interval must keep it consistent with them.
        /// </summary>
        public int DaysInInterval { get; set; }

        public int Period { get; set; }

        public decimal Rate { get; set; }

        public bool IsGracePeriod { get; set; }

        public bool IsIntercalar { get; set; }

        public bool IsRecalculation { get; set; }
    }
}
