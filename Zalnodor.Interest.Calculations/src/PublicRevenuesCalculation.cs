/*
 * Computes interest on public-revenue debts, with intervals built from the rate list and cut by
 * month or year per the cross-section setting. Per item, the coefficient comes from rate and days,
 * interest from the previous item's balances, and the state from debit and leftover payment. An
 * optional transfer of equity folds the previous total interest into principal when the
 * combined-method setting asks for it. CalculateState and CalculateStateNegative switch off
 * Configuration.DoTransferOfEquity once they apply it, so the transfer takes effect at most once
 * per configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Calculations
{
    public class PublicRevenuesCalculation : Calculation<PublicRevenuesCalculationConfiguration>
    {

        /// <summary>
        /// Decimal places for accrued interest; coefficients round to the base class's
        /// CoefficientMaxNumberOfDecimals.
        /// </summary>
        private const int NumberOfDecimals = 2;
        protected override void CalculateIntervals()
        {
            // Cleared first so that repeated runs do not pile intervals onto earlier results.
            Intervals.Clear();
            var rates = GetRates();
            for (var i = 0; i < rates.Count; i++)
            {
                var interval = new CalculationInterval
                {
                    From = rates[i].FromDate,
                    Rate = rates[i].Value,
                    IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                    ConfigurationTo = Configuration.To,
                    /// Со овој "параметар" се овозможува да не се делат интервалите поради променивата апоенизација
                    CanHaveDenomnation = false,
                };
                // Clamps a rate that began before the period to Configuration.From. The next
                // rate's start date, less one day, closes the interval, and the last closes at
                // Configuration.To.
                if (interval.From < Configuration.From)
                {
                    interval.From = Configuration.From;
                }
                if ((i + 1) < rates.Count)
                {
                    interval.To = rates[i + 1].FromDate.AddDays(-1);
                }
                else
                {
                    interval.To = Configuration.To;
                }

                switch (Configuration.CrossSectionType)
                {
                    case CalculationCrossSectionType.Month:
                        Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
                        break;
                    case CalculationCrossSectionType.Year:
                        Intervals.AddRange(interval.SplitByYear(Configuration.Changes));
                        break;
                    // Day and any unlisted cross-section use monthly splitting, the same as Month.
                    case CalculationCrossSectionType.Day:
                    default:
                        Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
                        break;
                }
            }
        }

        /// <summary>
        /// Same formulas as the foreign-currency variant: compound rate 6 over 365 of 365 days
        /// gives 0.06, and SimpleRepeating over 73 days gives 0.012. Simple leaves 0.
        /// </summary>
        protected override void CalculateCoefficient(CalculationItem calculationItem)
        {
            calculationItem.Coefficient = 0.0M;
            var totalDays = GetTotalDaysInYear(calculationItem.StartDate.Year);

            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    calculationItem.Coefficient = (decimal)Math.Pow((double)((calculationItem.Rate / 100) + 1), (double)(((decimal)calculationItem.Days / totalDays))) - 1.0M;
                    break;
                case CalculationMethod.Simple:
                    break;
                case CalculationMethod.SimpleRepeating:
                    calculationItem.Coefficient = (calculationItem.Rate / 100) * ((decimal)calculationItem.Days / totalDays);
                    break;
            }

            calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
        }

        /// <summary>
        /// Accrues interest on the previous item's balances. A pending transfer of equity may first
        /// rebase those balances.
        /// </summary>
        protected override void CalculateInterest(CalculationItem calculationItem)
        {
            var prevCalculationItem = Items.LastOrDefault();
            var prevPrincipal = prevCalculationItem != null ? prevCalculationItem.Principal : 0.0M;
            var prevTotalInterest = prevCalculationItem != null ? prevCalculationItem.TotalInterest : 0.0M;
            var prevPaymentRest = prevCalculationItem != null ? prevCalculationItem.PaymentRest : 0.0M;

            /// Поради случаите кога се работи со паушал а во исто време
            /// имаме префрлање на главнината во каматата, потребно е танфер на каматата да се прави првпат
            /// откако ќе се изврши сите пресметки од интервалот и ќе дојде до последниот в.о. главнина
            if (prevCalculationItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.AdditionOfPrincipalAndInterest:
                        // Keeps principal and interest separate, so the value is the same as
                        // before the switch.
                        prevPrincipal = prevCalculationItem.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.PrincipleInCalculation:
                        // Folds total interest into principal and restarts the running total, so
                        // TotalInterest for this item equals only its own accrued interest.
                        prevPrincipal = prevCalculationItem.Principal + prevCalculationItem.TotalInterest;
                        prevTotalInterest = 0.0M;

                        if (Configuration.PaymentMethod == CalculationPaymentMethod.Paushal && Configuration.MethodOfCalculatingInterest == MethodOfCalculatingInterest.NormalWithoutTransfer)
                        {
                            // With a lump-sum payment, the leftover payment is taken off the
                            // combined principal here, before interest. For example, combined 1200
                            // with leftover 200 leaves 1000 bearing interest and 200 paid.
                            var tmpPrin = prevPrincipal - prevPaymentRest;

                            if (tmpPrin >= 0.0M)
                            {
                                prevPrincipal = tmpPrin;
                                calculationItem.PaidPrincipal = prevPaymentRest;
                                calculationItem.PaymentRest = 0.0M;
                            }
                            else
                            {
                                // The payment covers all of the combined principal, so everything
                                // is paid and the excess stays in PaymentRest.
                                calculationItem.PaidPrincipal = prevPrincipal;
                                prevPrincipal = 0.0M;
                                calculationItem.PaymentRest = Math.Abs(tmpPrin);
                            }

                        }
                        break;
                    default:
                        break;
                }
            }

            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    // Compound: (prevPrincipal + prevTotalInterest) × coefficient, rounded to 2
                    // places. After a PrincipleInCalculation transfer, prevTotalInterest is
                    // already 0, so interest is not counted twice.
                    calculationItem.AccruedInterest = (prevPrincipal + prevTotalInterest) * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                case CalculationMethod.Simple:
                    break;
                case CalculationMethod.SimpleRepeating:
                    calculationItem.AccruedInterest = prevPrincipal * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
            }

            /// Вкупна <see cref="ZalnodorText.InterestCalculation"/>
            calculationItem.TotalInterest = prevTotalInterest + calculationItem.AccruedInterest;
        }

        /// <summary>
        /// Same carry-forward as in the foreign-currency variant, but with the optional equity
        /// transfer applied first and a different paid amount on overpayment.
        /// </summary>
        protected override void CalculateState(CalculationItem calculationItem)
        {
            /// За пресметка на состојба - се зема стара состојба на долг
            var previousCalculationItem = Items.LastOrDefault();
            var prevPrincipal = previousCalculationItem != null ? previousCalculationItem.Principal : 0.0M;
            var prevPaymentRest = previousCalculationItem != null ? previousCalculationItem.PaymentRest : 0.0M;
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0M;

            /// <see cref="ZalnodorText.InterestCalculationTransferOfEquity"/>
            if (previousCalculationItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.AdditionOfPrincipalAndInterest:
                        prevPrincipal = previousCalculationItem.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.PrincipleInCalculation:
                        prevPrincipal = previousCalculationItem.Principal + previousCalculationItem.TotalInterest;
                        break;
                }
                // Cleared at once so that later items carry on from normal balances instead of
                // folding interest into principal again.
                Configuration.DoTransferOfEquity = false;
            }

            /// состојба на долг
            var tmpPrincipal = prevPrincipal + debit - prevPaymentRest;


            /// Состојбата е 0 и паушалот се зема како главнина (ApproximationMethod.Paushal) или 
            /// Состојбата е 0 и главнината е 0
            if (tmpPrincipal >= 0.0M)
            {
                calculationItem.Principal = tmpPrincipal;

                calculationItem.PaidPrincipal = prevPaymentRest;
                calculationItem.PaymentRest = 0.0M;
            }
            else
            {
                // A lump-sum item with no debit of its own records the whole previous principal as
                // paid. Otherwise only this item's debit counts, even though the debt drops to
                // zero either way.
                if (Configuration.PaymentMethod == CalculationPaymentMethod.Paushal &&
                   Configuration.MethodOfCalculatingInterest == MethodOfCalculatingInterest.NormalWithoutTransfer && !calculationItem.Debit.HasValue)
                {
                    calculationItem.PaidPrincipal = prevPrincipal;
                }
                else
                {
                    calculationItem.PaidPrincipal = debit;
                }
                // For example, previous principal 100, debit 30 and leftover 180 gives −50, so
                // principal becomes 0, PaymentRest becomes 50, and paid is 30 (the debit).
                calculationItem.Principal = 0.0M;
                calculationItem.PaymentRest = Math.Abs(tmpPrincipal);
            }

        }

        /// <summary>
        /// Lets principal go negative to hold an overpayment, after applying and clearing any
        /// pending equity transfer.
        /// </summary>
        protected override void CalculateStateNegative(CalculationItem calculationItem)
        {
            var prevCalculationItem = Items.LastOrDefault();
            var prevPrincipal = prevCalculationItem != null ? prevCalculationItem.Principal : 0.0M;
            var prevPaymentRest = prevCalculationItem != null ? prevCalculationItem.PaymentRest : 0.0M;
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0M;

            /// <see cref="ZalnodorText.InterestCalculationTransferOfEquity"/>
            if (prevCalculationItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.AdditionOfPrincipalAndInterest:
                        prevPrincipal = prevCalculationItem.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.PrincipleInCalculation:
                        prevPrincipal = prevCalculationItem.Principal + prevCalculationItem.TotalInterest;
                        break;
                }
                Configuration.DoTransferOfEquity = false;
            }

            /// состојба на долг
            var tmpPrincipal = prevPrincipal + debit - prevPaymentRest;


            if (tmpPrincipal >= 0.0M)
            {
                // Coming back from a negative previous principal counts its absolute value as
                // paid. From a non-negative one, nothing counts as paid.
                if (prevPrincipal >= 0.0M)
                {
                    calculationItem.Principal = tmpPrincipal;
                    calculationItem.PaidPrincipal = 0.0M;
                    calculationItem.PaymentRest = 0.0M;

                }
                else /// prevPrincipal < 0
                {
                    calculationItem.PaidPrincipal = Math.Abs(prevPrincipal);
                    calculationItem.Principal = tmpPrincipal;
                    calculationItem.PaymentRest = 0.0M;
                }
            }
            else
            {
                // The negative result stays in Principal, so PaymentRest is 0 and only the debit
                // is recorded as paid.
                calculationItem.Principal = tmpPrincipal;
                calculationItem.PaidPrincipal = debit;
                calculationItem.PaymentRest = 0.0M;
            }
        }


    }
}
