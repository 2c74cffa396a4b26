/*
 * Display row of the banking annuities plan: the period's dates, days and rate, the credit before
 * and after, and the annuity split into interest, intercalar interest and principal. It is built
 * from a computed BankingAnnuitiesCalculationItem.
 */
using System;
using Zalnodor.Interest.Model.Calculations.Configurations;

namespace Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities
{
    /// <summary>
    /// One row of the banking annuities plan.
    /// </summary>
    public class BankingAnnuitiesCalculationItemViewModel
    {
        public int Period { get; set; }
        public DateTime IntervalStartDate { get; set; }
        public DateTime MaturityDate { get; set; }
        public int DaysInInterval { get; set; }
        public decimal Rate { get; set; }
        public decimal CreditAtPeriodStart { get; set; }
        public decimal Annuity { get; set; }
        public decimal InterestPayments { get; set; }
        public decimal IntercalarInterestPayments { get; set; }
        public decimal PrincipalPayments { get; set; }
        public decimal CreditAtPeriodEnd { get; set; }

        public BankingAnnuitiesCalculationItemViewModel()
        {
        }

        /// <summary>
        /// Copies every field of the computed item, amounts included, without converting or
        /// rounding any value. Intercalar interest stays a separate column from regular interest,
        /// as in the item.
        /// </summary>
        public BankingAnnuitiesCalculationItemViewModel(BankingAnnuitiesCalculationItem item)
        {
            Period = item.Period;
            IntervalStartDate = item.IntervalStartDate;
            MaturityDate = item.MaturityDate;
            DaysInInterval = item.DaysInInterval;
            Rate = item.Rate;
            CreditAtPeriodStart = item.CreditAtPeriodStart;
            Annuity = item.Annuity;
            InterestPayments = item.InterestPayments;
            IntercalarInterestPayments = item.IntercalarInterestPayments;
            PrincipalPayments = item.PrincipalPayments;
            CreditAtPeriodEnd = item.CreditAtPeriodEnd;
        }
    }
}
