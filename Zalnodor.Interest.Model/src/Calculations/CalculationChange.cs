/*
 * Holds one dated amount of a calculation, marked as a debit or a payment, and built either empty
 * or from a debit or payment view model. Debits also copy an account date and number, while
 * payments leave both unset. Debit gives the amount only when the type is Debit.
 */
using System;
using Zalnodor.Interest.Model.ViewModels.Calculation;

namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// A debit or a payment of a calculation.
    /// </summary>
    public class CalculationChange
    {
        public int Id { get; set; }

        public CalculationChangeType Type { get; set; }

        public DateTime Date { get; set; }

        public decimal Amount { get; set; }

        public DateTime? AccountDate { get; set; }

        public string AccountNumber { get; set; }

        public virtual CalculationConfiguration Configuration { get; set; }

        /// <summary>
        /// The amount of a debit; null for a payment.
        /// </summary>
        public decimal? Debit => Type == CalculationChangeType.Debit ? Amount : (decimal?)null;

        public CalculationChange()
        {
        }

        public CalculationChange(DebitViewModel debit)
        {
            Type = CalculationChangeType.Debit;
            // The view model's date must have a value, since reading Value on an empty nullable
            // throws InvalidOperationException.
            Date = debit.Date.Value;
            Amount = debit.Amount;
            AccountDate = debit.AccountDate;
            AccountNumber = debit.AccountNumber;
        }

        public CalculationChange(PaymentViewModel payment)
        {
            // A payment copies only date and amount, so AccountDate and AccountNumber stay null.
            Type = CalculationChangeType.Payment;
            Date = payment.Date.Value;
            Amount = payment.Amount;
        }
    }
}
