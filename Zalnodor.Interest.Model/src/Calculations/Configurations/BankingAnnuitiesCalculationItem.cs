/*
 * Holds one computed row of the annuity plan: the period's dates and rate, the credit before and
 * after, and the split of the annuity into interest, intercalar interest and principal.
 */
using System;

namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    /// <summary>
    /// One row of the annuity plan.
    /// </summary>
    public class BankingAnnuitiesCalculationItem
    {
        public int Period { get; set; }

        public DateTime IntervalStartDate { get; set; }

        public DateTime MaturityDate { get; set; }

        public int DaysInInterval { get; set; }

        public decimal Rate { get; set; }

        public decimal Annuity { get; set; }

        public decimal CreditAtPeriodStart { get; set; }

        public decimal CreditAtPeriodEnd { get; set; }

        public decimal IntercalarInterestPayments { get; set; }

        public decimal InterestPayments { get; set; }

        public decimal PrincipalPayments { get; set; }

        public BankingAnnuitiesCalculationItem()
        {
        }

        /// <summary>
        /// Copies only the period data; the interval's DeliveryDate becomes MaturityDate. All
        /// amounts stay zero and the grace, intercalar and recalculation flags are not carried
        /// over, so the caller fills the amounts afterwards.
        /// </summary>
        public BankingAnnuitiesCalculationItem(BankingAnnuitiesCalculationInterval interval)
        {
            Period = interval.Period;
            IntervalStartDate = interval.IntervalStartDate;
            MaturityDate = interval.DeliveryDate;
            DaysInInterval = interval.DaysInInterval;
            Rate = interval.Rate;
        }
    }
}
