/*
 * Builds yearly interval splits from the rate list and computes per-item coefficients, interest
 * and balances; the interest and balance steps take the last entry of Items as the previous state.
 * There is no denomination handling or transfer of equity, and the coefficient divides by the day
 * count of the item's start year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Calculations
{
    public class DiscountRateCalculation : Calculation<DiscountRateCalculationConfiguration>
    {
        private const int NumberOfDecimals = 2;

        /// <summary>
        /// Appends to Intervals without clearing it: one span per rate, clipped to
        /// Configuration.From and ending the day before the next rate or at Configuration.To,
        /// always split by year.
        /// </summary>
        protected override void CalculateIntervals()
        {
            var ratesList = this.GetRates();
            for (var i = 0; i < ratesList.Count; i++)
            {
                var interval = new CalculationInterval
                {
                    From = ratesList[i].FromDate,
                    Rate = ratesList[i].Value,
                    IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                    ConfigurationTo = Configuration.To,
                };

                if (interval.From < this.Configuration.From)
                {
                    interval.From = this.Configuration.From;
                }

                if (i + 1 < ratesList.Count)
                {
                    interval.To = ratesList[i + 1].FromDate.AddDays(-1);
                }
                else
                {
                    interval.To = Configuration.To;
                }
                // RateFrom keeps the rate's own start date even when From was clipped to the
                // calculation start.
                interval.RateFrom = ratesList[i].FromDate;
                Intervals.AddRange(interval.SplitByYear(Configuration.Changes));
            }
        }

        protected override void CalculateCoefficient(CalculationItem calculationItem)
        {
            calculationItem.Coefficient = 0.0m;
            // The divisor is the day count of the start date's year, taken from
            // GetTotalDaysInYear.
            var divider = GetTotalDaysInYear(calculationItem.StartDate.Year);

            switch (Configuration.Method)
            {
                case CalculationMethod.LinearAccruedInterest:
                    // Compounds the annual rate over the fraction of the year, (1 +
                    // rate/100)^(days/divider) - 1, computed in double and converted back: rate 10
                    // over a full 365-day year gives 0.1, over half of it about 0.0488.
                    calculationItem.Coefficient = (decimal)Math.Pow((double)((calculationItem.Rate / 100m) + 1), (double)((decimal)calculationItem.Days / (decimal)divider)) - 1.0m;
                    break;
                // The compound method leaves the coefficient at zero.
                case CalculationMethod.CompoundInterest:
                    break;
                case CalculationMethod.OverdraftInterestRates:
                    // Simple pro-rata rate: rate 10 over 73 of 365 days gives 0.1 × 0.2 = 0.02.
                    calculationItem.Coefficient = (calculationItem.Rate / 100m) * ((decimal)calculationItem.Days / (decimal)divider);
                    break;
                default:
                    break;
            }
            // Rounded to CoefficientMaxNumberOfDecimals before interest uses it.
            calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
        }

        /// <summary>
        /// Linear interest accrues on principal plus previous interest and overdraft interest on
        /// principal alone, both rounded to cents, with no transfer step.
        /// </summary>
        protected override void CalculateInterest(CalculationItem calculationItem)
        {
            var previousCalculationItem = Items.LastOrDefault();
            var previousPrincipal = previousCalculationItem != null ? previousCalculationItem.Principal : 0.0m;
            var previousTotalInterest = previousCalculationItem != null ? previousCalculationItem.TotalInterest : 0.0m;

            switch (Configuration.Method)
            {
                case CalculationMethod.LinearAccruedInterest:
                    calculationItem.AccruedInterest = (previousPrincipal + previousTotalInterest) *
                                                      calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                case CalculationMethod.CompoundInterest:
                    break;
                case CalculationMethod.OverdraftInterestRates:
                    calculationItem.AccruedInterest = previousPrincipal * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                default:
                    break;
            }
            calculationItem.TotalInterest = previousTotalInterest + calculationItem.AccruedInterest;
        }

        /// <summary>
        /// Moves surplus payment into PaymentRest so principal stays at zero or above; a null debit
        /// counts as zero.
        /// </summary>
        protected override void CalculateState(CalculationItem calculationItem)
        {
            var previousCalculationItem = Items.LastOrDefault();
            var previousPrincipal = previousCalculationItem != null ? previousCalculationItem.Principal : 0.0m;
            var previousPaymentRest = previousCalculationItem != null ? previousCalculationItem.PaymentRest : 0.0m;
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0m;
            var tempPrincipal = previousPrincipal + debit - previousPaymentRest;


            if (tempPrincipal >= 0)
            {
                calculationItem.Principal = tempPrincipal;
                calculationItem.PaidPrincipal = previousPaymentRest;
                calculationItem.PaymentRest = 0.0m;
            }
            else
            {
                calculationItem.Principal = 0.0m;
                // Paid principal is the previous principal plus the debit: principal 100, debit 20
                // and rest 150 give -30, so paid 120 and a new rest of 30.
                calculationItem.PaidPrincipal = previousPrincipal + debit;
                calculationItem.PaymentRest = Math.Abs(tempPrincipal);
            }
        }


        /// <summary>
        /// Lets principal go negative and always leaves PaymentRest at zero; a balance crossing
        /// back from negative records the old negative amount as paid.
        /// </summary>
        protected override void CalculateStateNegative(CalculationItem calculationItem)
        {
            var previousCalculationItem = Items.LastOrDefault();
            var previousPrincipal = previousCalculationItem != null ? previousCalculationItem.Principal : 0.0m;
            var previousPaymentRest = previousCalculationItem != null ? previousCalculationItem.PaymentRest : 0.0m;
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0m;
            var tempPrincipal = previousPrincipal + debit - previousPaymentRest;

            if (tempPrincipal >= 0)
            {
                if (previousPrincipal >= 0)
                {
                    calculationItem.Principal = tempPrincipal;
                    calculationItem.PaidPrincipal = 0.0m;
                    calculationItem.PaymentRest = 0.0m;
                }
                else
                {
                    calculationItem.PaidPrincipal = Math.Abs(previousPrincipal);
                    calculationItem.Principal = tempPrincipal;
                    calculationItem.PaymentRest = 0.0m;
                }
            }
            else
            {
                calculationItem.Principal = tempPrincipal;
                calculationItem.PaidPrincipal = debit;
                calculationItem.PaymentRest = 0.0m;
            }
        }
    }
}
