/*
 * Base class for interest calculations: it turns a list of date intervals into rounded
 * CalculationItem rows. Calculate clears Intervals, has the derived class fill them, drops
 * reversed ones, and runs each remaining item through a fixed sequence of steps: coefficient,
 * interest and state steps supplied by the derived class, then the shared payment allocation and
 * debt sum. CalculatePayment splits Payment between TotalInterest and Principal in the order named
 * by Configuration.PaymentMethod. MethodOfCalculatingInterest decides whether an overpayment
 * drives Principal negative or accumulates in PaymentRest. Items keep growing across calls, and
 * derived steps can read the last one through PreviousCalculationItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Calculations
{
    public abstract partial class Calculation<T> where T : CalculationConfiguration
    {
        /// <summary>
        /// Precision for Debit, Payment and the six result amounts. decimal.Round with a digit
        /// count rounds midpoints to even, so 2.345 becomes 2.34 and 2.355 becomes 2.36.
        /// </summary>
        private const int NumberOfDecimals = 2;
        protected const int CoefficientMaxNumberOfDecimals = 10;

        /// <summary>
        /// Must be set before Calculate runs, through the constructor or this setter. Each item
        /// reads Mode, Method and MethodOfCalculatingInterest from it, and CalculatePayment reads
        /// PaymentMethod.
        /// </summary>
        public T Configuration { get; set; }
        /// <summary>
        /// This class never clears the list, so repeated Calculate calls append new rows after the
        /// old ones.
        /// </summary>
        public List<CalculationItem> Items { get; protected set; }
        public List<CalculationInterval> Intervals { get; protected set; }
        /// <summary>
        /// The last row added, or the default value when Items is empty. While an interval is being
        /// processed, this is the row of the interval before it, or the last row of an earlier
        /// call.
        /// </summary>
        public CalculationItem PreviousCalculationItem => Items.LastOrDefault();

        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        public Calculation()
        {
            Items = new List<CalculationItem>();
            Intervals = new List<CalculationInterval>();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so both lists exist before the configuration is
        /// assigned.
        /// </summary>
        public Calculation(T configuration) : this()
        {
            Configuration = configuration;
        }

        public void Calculate()
        {
            // Intervals must exist before filtering and before the loop. Nothing is produced if
            // CalculateIntervals adds none. Those of an earlier call are dropped first, while
            // Items keep adding up over consecutive configurations.
            Intervals.Clear();
            CalculateIntervals();

            // remove intervals where start date is greater than end date
            RemoveUnwantedIntervals();

            CalculationItem newItem;
            // Intervals are processed in list order. Each row is added before the next one is
            // built, which is what makes PreviousCalculationItem point at the preceding interval.
            foreach (var interval in Intervals)
            {
                newItem = new CalculationItem(interval);
                newItem.CalculationMode = Configuration.Mode;
                newItem.CalculationMethod = Configuration.Method;
                // Debit and Payment are rounded before any step reads them, so allocation works on
                // two-decimal amounts; a Payment of 100.005 becomes 100.00. Null values stay null.
                if (newItem.Debit != null)
                    newItem.Debit = decimal.Round(newItem.Debit.Value, NumberOfDecimals);
                if (newItem.Payment != null)
                    newItem.Payment = decimal.Round(newItem.Payment.Value, NumberOfDecimals);
                // Denomination rows skip every interest, payment and debt step.
                // CalculateDenomination does nothing by default, so their amounts come only from
                // the constructor and the rounding below.
                if (newItem.IsDenomination)
                    CalculateDenomination(newItem);
                else
                {
                    // The steps run in this order on the same item, so each one sees the fields
                    // set by the steps before it. CalculatePayment and CalculateDebt come last
                    // because they work on the Principal and TotalInterest left by the earlier
                    // steps.
                    CalculateCoefficient(newItem);
                    CalculateInterest(newItem);
                    // Only the pozitiva value selects CalculateState. Every other value,
                    // Cu_mentinerea_negativa_a_dobanzii_calculate included, goes to
                    // CalculateStateNegative.
                    if (Configuration.MethodOfCalculatingInterest ==
                        MethodOfCalculatingInterest.Cu_mentinerea_pozitiva_a_dobanzii_calculate)
                        CalculateState(newItem);
                    else CalculateStateNegative(newItem);
                    CalculatePayment(newItem);
                    CalculateDebt(newItem);
                }

                // round at the end
                newItem.AccruedInterest = decimal.Round(newItem.AccruedInterest, NumberOfDecimals);
                newItem.TotalInterest = decimal.Round(newItem.TotalInterest, NumberOfDecimals);
                newItem.PaidInterest = decimal.Round(newItem.PaidInterest, NumberOfDecimals);
                newItem.Principal = decimal.Round(newItem.Principal, NumberOfDecimals);
                newItem.PaidPrincipal = decimal.Round(newItem.PaidPrincipal, NumberOfDecimals);
                // Debt is rounded from its own unrounded sum, so it can differ by a cent from the
                // rounded parts: Principal 0.004 and TotalInterest 0.004 each round to 0.00, but
                // the Debt of 0.008 rounds to 0.01.
                newItem.Debt = decimal.Round(newItem.Debt, NumberOfDecimals);
                // The row is stored after rounding, so the next interval's steps read two-decimal
                // values through PreviousCalculationItem.
                Items.Add(newItem);
            }
        }

        private void RemoveUnwantedIntervals()
        {
            // ToList copies the matches first, because removing from Intervals while the Where
            // query is still enumerating it would throw InvalidOperationException. Intervals whose
            // From equals To are kept.
            var unwantedIntervals = Intervals.Where(x => x.From > x.To).ToList();
            if (unwantedIntervals != null)
                foreach (var unwantedInterval in unwantedIntervals)
                    Intervals.Remove(unwantedInterval);
        }

        protected abstract void CalculateIntervals();

        protected abstract void CalculateCoefficient(CalculationItem calculationItem);

        protected abstract void CalculateInterest(CalculationItem calculationItem);

        protected abstract void CalculateState(CalculationItem calculationItem);

        protected abstract void CalculateStateNegative(CalculationItem calculationItem);

        /// <summary>
        /// Applies Payment to the item's balances and records the split in PaidInterest and
        /// PaidPrincipal. What happens to any excess depends on the interest method: one mode lets
        /// Principal go negative, the other adds the excess to PaymentRest.
        /// </summary>
        protected virtual void CalculatePayment(CalculationItem calculationItem)
        {
            // Without a payment the balances and the Paid fields keep the values the earlier steps
            // gave them.
            if (calculationItem.Payment == null) return;
            decimal interestAmount, principalAmount;

            switch (Configuration.PaymentMethod)
            {
                case CalculationPaymentMethod.I_P_J_O:
                    // A negative result is the part of the payment left after all interest is
                    // covered. For example, TotalInterest 30 and Payment 50 give -20.
                    interestAmount = calculationItem.TotalInterest - calculationItem.Payment.Value;
                    // In this mode an excess payment is pushed into Principal as a negative value
                    // instead of being kept in PaymentRest.
                    if (Configuration.MethodOfCalculatingInterest ==
                        MethodOfCalculatingInterest.Cu_mentinerea_negativa_a_dobanzii_calculate)
                        if (interestAmount >= 0)
                        {
                            calculationItem.PaidInterest = calculationItem.Payment.Value;
                            calculationItem.TotalInterest = interestAmount;
                            calculationItem.PaidPrincipal = 0.0m;
                            calculationItem.PaymentRest = 0.0m;
                        }
                        else
                        {
                            // When TotalInterest is already negative, TotalInterest minus Payment
                            // is also negative. In that case nothing counts as paid interest and
                            // the whole payment goes to Principal.
                            if (calculationItem.TotalInterest >= 0)
                            {
                                calculationItem.PaidInterest = calculationItem.TotalInterest;
                                calculationItem.TotalInterest = 0;
                                // Example: Principal 1000, TotalInterest 30, Payment 50 gives
                                // PaidInterest 30, TotalInterest 0, Principal 980, PaidPrincipal
                                // 20. With Principal 10 instead, principalAmount is -10, so
                                // PaidPrincipal becomes 10 and Principal becomes -10.
                                principalAmount = calculationItem.Principal - Math.Abs(interestAmount);
                                if (principalAmount >= 0)
                                {
                                    calculationItem.Principal = principalAmount;
                                    calculationItem.PaidPrincipal = Math.Abs(interestAmount);
                                    calculationItem.PaymentRest = 0.0m;
                                }
                                else if (calculationItem.Principal >= 0)
                                {
                                    calculationItem.PaidPrincipal = calculationItem.Principal;
                                    calculationItem.Principal = principalAmount;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                                else
                                {
                                    // If Principal was already negative, none of the payment
                                    // counts as paid principal, and the remainder makes Principal
                                    // more negative.
                                    calculationItem.PaidPrincipal = 0.0m;
                                    calculationItem.Principal = principalAmount;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                            }
                            else
                            {
                                calculationItem.PaidInterest = 0.0m;
                                principalAmount = calculationItem.Principal - calculationItem.Payment.Value;
                                if (principalAmount >= 0)
                                {
                                    calculationItem.Principal = principalAmount;
                                    calculationItem.PaidPrincipal = calculationItem.Payment.Value;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                                else if (calculationItem.Principal >= 0)
                                {
                                    calculationItem.PaidPrincipal = calculationItem.Principal;
                                    calculationItem.Principal = principalAmount;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                                else
                                {
                                    calculationItem.PaidPrincipal = 0.0m;
                                    calculationItem.Principal = principalAmount;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                            }
                        }
                    else if (interestAmount >= 0)
                    {
                        // This is the other interest mode: here Principal is never driven below
                        // zero, and any overpayment is added to PaymentRest.
                        calculationItem.PaidInterest = calculationItem.Payment.Value;
                        calculationItem.TotalInterest = interestAmount;
                        calculationItem.PaidPrincipal = 0.0m;
                        calculationItem.PaymentRest = calculationItem.PaymentRest;
                    }
                    else
                    {
                        if (calculationItem.TotalInterest >= 0)
                        {
                            calculationItem.PaidInterest = calculationItem.TotalInterest;
                            calculationItem.TotalInterest = 0.0m;
                            principalAmount = calculationItem.Principal - Math.Abs(interestAmount);
                            if (principalAmount >= 0)
                            {
                                calculationItem.Principal = principalAmount;
                                calculationItem.PaidPrincipal = Math.Abs(interestAmount);
                                calculationItem.PaymentRest = calculationItem.PaymentRest;
                            }
                            else
                            {
                                // Example: Principal 10, TotalInterest 30, Payment 50 gives
                                // PaidInterest 30 and PaidPrincipal 10, leaves Principal 0, and
                                // adds 10 to PaymentRest.
                                calculationItem.PaidPrincipal = calculationItem.Principal;
                                calculationItem.Principal = 0.0m;
                                calculationItem.PaymentRest += Math.Abs(principalAmount);
                            }
                        }
                        else
                        {
                            calculationItem.PaidInterest = 0.0m;
                            principalAmount = calculationItem.Principal - calculationItem.Payment.Value;
                            if (principalAmount >= 0)
                            {
                                calculationItem.Principal = principalAmount;
                                calculationItem.PaidPrincipal = calculationItem.Payment.Value;
                                calculationItem.PaymentRest = calculationItem.PaymentRest;
                            }
                            else
                            {
                                calculationItem.PaidPrincipal = calculationItem.Principal;
                                calculationItem.Principal = 0.0m;
                                calculationItem.PaymentRest += Math.Abs(principalAmount);
                            }
                        }
                    }

                    break;
                // Payment goes to Principal first, and only the part beyond Principal goes to
                // TotalInterest.
                case CalculationPaymentMethod.I_J_P_O:
                    principalAmount = calculationItem.Principal - calculationItem.Payment.Value;
                    if (Configuration.MethodOfCalculatingInterest ==
                        MethodOfCalculatingInterest.Cu_mentinerea_negativa_a_dobanzii_calculate)
                        if (principalAmount >= 0)
                        {
                            calculationItem.PaidInterest = 0.0m;
                            calculationItem.Principal = principalAmount;
                            calculationItem.PaidPrincipal = calculationItem.Payment.Value;
                            calculationItem.PaymentRest = calculationItem.PaymentRest;
                        }
                        else
                        {
                            if (calculationItem.Principal >= 0)
                            {
                                calculationItem.PaidPrincipal = calculationItem.Principal;
                                interestAmount = calculationItem.TotalInterest - Math.Abs(principalAmount);
                                if (interestAmount >= 0)
                                {
                                    calculationItem.TotalInterest = interestAmount;
                                    calculationItem.Principal = 0.0m;
                                    calculationItem.PaidInterest = Math.Abs(principalAmount);
                                    calculationItem.PaymentRest = calculationItem.PaymentRest;
                                }
                                else if (calculationItem.TotalInterest >= 0)
                                {
                                    // Example: Principal 40, TotalInterest 30, Payment 100 gives
                                    // PaidPrincipal 40, PaidInterest 30, TotalInterest 0, and the
                                    // final 30 becomes Principal -30.
                                    calculationItem.Principal = interestAmount;
                                    calculationItem.PaidInterest = calculationItem.TotalInterest;
                                    calculationItem.TotalInterest = 0.0m;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                                else
                                {
                                    // With negative TotalInterest, no interest is paid, and the
                                    // entire amount beyond the old Principal becomes negative
                                    // Principal.
                                    calculationItem.Principal = principalAmount;
                                    calculationItem.PaidInterest = 0.0m;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                            }
                            else
                            {
                                // Principal is already negative here, so the payment goes to
                                // interest instead. Any part beyond TotalInterest is added to the
                                // negative Principal.
                                calculationItem.PaidPrincipal = 0.0m;
                                interestAmount = calculationItem.TotalInterest - calculationItem.Payment.Value;
                                if (interestAmount >= 0)
                                {
                                    calculationItem.PaidInterest = calculationItem.Payment.Value;
                                    calculationItem.TotalInterest = interestAmount;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                                else if (calculationItem.TotalInterest >= 0)
                                {
                                    calculationItem.PaidInterest = calculationItem.TotalInterest;
                                    calculationItem.TotalInterest = 0.0m;
                                    // interestAmount is negative here, so adding it lowers
                                    // Principal by the unused part of the payment. PaymentRest is
                                    // left as it was.
                                    calculationItem.Principal += interestAmount;
                                }
                                else
                                {
                                    calculationItem.PaidInterest = 0.0m;
                                    calculationItem.Principal = principalAmount;
                                    calculationItem.PaymentRest = 0.0m;
                                }
                            }
                        }
                    else if (principalAmount >= 0)
                    {
                        calculationItem.PaidInterest = 0.0m;
                        calculationItem.Principal = principalAmount;
                        calculationItem.PaidPrincipal = calculationItem.Payment.Value;
                        calculationItem.PaymentRest = calculationItem.PaymentRest;
                    }
                    else
                    {
                        // Principal is cleared first, and the remainder, minus Principal, is then
                        // applied to TotalInterest. For example, Principal 40, TotalInterest 30
                        // and Payment 100 leave 60 for interest: 30 is paid and 30 is added to
                        // PaymentRest.
                        calculationItem.PaidPrincipal = calculationItem.Principal;
                        calculationItem.Principal = 0.0m;
                        interestAmount = calculationItem.TotalInterest - Math.Abs(principalAmount);
                        if (interestAmount >= 0)
                        {
                            calculationItem.TotalInterest = interestAmount;
                            calculationItem.PaidInterest = Math.Abs(principalAmount);
                            calculationItem.PaymentRest = calculationItem.PaymentRest;
                        }
                        else if (calculationItem.TotalInterest >= 0)
                        {
                            calculationItem.PaidInterest = calculationItem.TotalInterest;
                            calculationItem.TotalInterest = 0.0m;
                            calculationItem.PaymentRest += Math.Abs(interestAmount);
                        }
                        else
                        {
                            calculationItem.PaidInterest = 0.0m;
                            // With negative TotalInterest, the entire amount beyond Principal goes
                            // to PaymentRest and no interest is marked paid.
                            calculationItem.PaymentRest += Math.Abs(principalAmount);
                        }
                    }

                    break;
                // Payment reduces only Principal. TotalInterest is never touched by this method,
                // whatever the size of the payment.
                case CalculationPaymentMethod.P_J_I_O:
                    principalAmount = calculationItem.Principal - calculationItem.Payment.Value;
                    if (Configuration.MethodOfCalculatingInterest ==
                        MethodOfCalculatingInterest.Cu_mentinerea_negativa_a_dobanzii_calculate)
                        if (principalAmount >= 0)
                        {
                            calculationItem.PaidInterest = 0.0m;
                            calculationItem.Principal = principalAmount;
                            calculationItem.PaidPrincipal = calculationItem.Payment.Value;
                            calculationItem.PaymentRest = calculationItem.PaymentRest;
                        }
                        else
                        {
                            if (calculationItem.Principal >= 0)
                            {
                                calculationItem.PaidPrincipal = calculationItem.Principal;
                                // The excess beyond Principal is kept as a negative Principal.
                                // PaidPrincipal is the old Principal when it was non-negative, and
                                // 0 otherwise.
                                calculationItem.Principal = principalAmount;
                                calculationItem.PaidInterest = 0.0m;
                                calculationItem.PaymentRest = 0.0m;
                            }
                            else
                            {
                                calculationItem.PaidPrincipal = 0.0m;
                                calculationItem.Principal = principalAmount;
                                calculationItem.PaidInterest = 0.0m;
                                calculationItem.PaymentRest = 0.0m;
                            }
                        }
                    else if (principalAmount >= 0)
                    {
                        calculationItem.PaidInterest = 0.0m;
                        calculationItem.Principal = principalAmount;
                        calculationItem.PaidPrincipal = calculationItem.Payment.Value;
                        calculationItem.PaymentRest = calculationItem.PaymentRest;
                    }
                    else
                    {
                        calculationItem.PaidPrincipal = calculationItem.Principal;
                        calculationItem.Principal = 0.0m;
                        // The excess beyond Principal is added to PaymentRest, and Principal stops
                        // at zero.
                        calculationItem.PaymentRest += Math.Abs(principalAmount);
                    }

                    break;
                // No allocation happens: Principal, TotalInterest, PaymentRest and the Paid fields
                // keep their earlier values.
                case CalculationPaymentMethod.Suplimentar:
                    break;
            }
        }

        /// <summary>
        /// Runs instead of the interest, payment and debt steps for denomination rows. It does
        /// nothing unless a derived class overrides it.
        /// </summary>
        protected virtual void CalculateDenomination(CalculationItem calculationItem)
        {
        }

        protected virtual void CalculateDebt(CalculationItem calculationItem)
        {
            // Whatever is in PaymentRest lowers the debt, so an overpaid row can show a negative
            // Debt. For example, Principal 0, TotalInterest 0 and PaymentRest 10 give -10.
            calculationItem.Debt = calculationItem.Principal + calculationItem.TotalInterest -
                                   calculationItem.PaymentRest;
        }

        /// <summary>
        /// Returns a new empty list on each call, so a caller can modify it without affecting later
        /// calls.
        /// </summary>
        protected List<CalculationMethodChange> GetCalculationMethodChanges()
        {
            return new List<CalculationMethodChange>();
        }
    }
}
