/*
 * Display row of a calculation report. It holds the period's dates and days, any debit or payment
 * on it, the rate and coefficient, the principal and interest amounts, what the payment covered
 * and the remaining debt, all copied from a computed CalculationItem.
 */
using System;
using Zalnodor.Interest.Model.Calculations;

namespace Zalnodor.Interest.Model.ViewModels.Calculation
{
    /// <summary>
    /// One row of the calculation report. Denomination holds "D" on a row where the amounts were
    /// denominated.
    /// </summary>
    public class CalculationItemViewModel
    {
        public DateTime StartDate { get; set; }
        /// <summary>
        /// EndDate, Debit and Payment are nullable, so a row may lack any of them, while every
        /// computed amount always holds a value.
        /// </summary>
        public DateTime? EndDate { get; set; }
        public int Days { get; set; }
        public decimal? Debit { get; set; }
        public decimal? Payment { get; set; }
        public string Denomination { get; set; }
        public decimal Rate { get; set; }
        public decimal Coefficient { get; set; }
        public decimal Principal { get; set; }
        public decimal AccruedInterest { get; set; }
        public decimal TotalInterest { get; set; }
        public decimal PaidPrincipal { get; set; }
        public decimal PaidInterest { get; set; }
        public decimal PaymentRest { get; set; }
        public decimal Debt { get; set; }

        public CalculationItemViewModel()
        {
        }

        public CalculationItemViewModel(CalculationItem item)
        {
            StartDate = item.StartDate;
            EndDate = item.EndDate;
            Days = item.Days;
            Debit = item.Debit;
            Payment = item.Payment;
            // A row that is not denominated gets null, not an empty string.
            Denomination = item.IsDenomination ? "D" : null;
            Rate = item.Rate;
            Coefficient = item.Coefficient;
            Principal = item.Principal;
            AccruedInterest = item.AccruedInterest;
            TotalInterest = item.TotalInterest;
            PaidPrincipal = item.PaidPrincipal;
            PaidInterest = item.PaidInterest;
            PaymentRest = item.PaymentRest;
            Debt = item.Debt;
        }
    }
}
