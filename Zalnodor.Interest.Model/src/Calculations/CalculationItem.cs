using System;

namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// One row of a calculation, worked out for one interval.
    /// </summary>
    public class CalculationItem
    {
        public DateTime StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int Days { get; set; }

        public decimal Rate { get; set; }

        public decimal Coefficient { get; set; }

        public decimal AccruedInterest { get; set; }

        public decimal TotalInterest { get; set; }

        public decimal PaidInterest { get; set; }

        public decimal Principal { get; set; }

        public decimal PaidPrincipal { get; set; }

        public decimal PaymentRest { get; set; }

        public decimal Debt { get; set; }

        public decimal? Debit { get; set; }

        public decimal? Payment { get; set; }

        public decimal? Denomination { get; set; }

        public bool IsDenomination => Denomination.HasValue;

        public CalculationMode CalculationMode { get; set; }

        public CalculationMethod CalculationMethod { get; set; }

        public CalculationItem()
        {
        }

        /// <summary>
        /// Both ends of the interval count, so 1 to 31 January gives 31 days. A debit, a payment
        /// or a change of currency unit has no end and no days.
        /// </summary>
        public CalculationItem(CalculationInterval interval)
        {
            StartDate = interval.From;
            EndDate = interval.To;
            Days = interval.To.HasValue ? (interval.To.Value.Date - interval.From.Date).Days + 1 : 0;
            Rate = interval.Rate;
            Debit = interval.Debit;
            Payment = interval.Payment;
            Denomination = interval.Denomination;
        }
    }
}
