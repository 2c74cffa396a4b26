/*
 * Computes interest on a foreign-currency debt, where a special relation between the persons
 * replaces the market rate with a fixed installment-plan rate inside a fixed date window.
 * CalculateIntervals turns the rate list into consecutive intervals split by year, then re-rates
 * or splits them against that window. For each item, CalculateCoefficient gives the period factor
 * from the item's rate and day count. CalculateInterest applies that factor to the previous item's
 * balances, and CalculateState or CalculateStateNegative carry principal, paid principal and
 * unapplied payment forward. Each item reads the last entry in Items as its predecessor, and zeros
 * stand in for it on the first item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Calculations
{
    /// <summary>
    /// The base Calculation supplies Configuration, Intervals, Items, GetRates, GetTotalDaysInYear
    /// and CoefficientMaxNumberOfDecimals, and these overrides fill in the per-step math.
    /// </summary>
    public class ForeignCurrencyCalculation
           : Calculation<ForeignCurrencyCalculationConfiguration>
    {

        /// <summary>
        /// Percent per year used for every day inside the special window, in place of the fetched
        /// rates.
        /// </summary>
        private const decimal InstallmentPlanRate = 6.0M;

        /// <summary>
        /// Decimal places for accrued interest amounts; coefficients use the base class's own
        /// precision instead.
        /// </summary>
        private const int NumberOfDecimals = 2;
        /// <summary>
        /// Builds a rate list for the configured period, then makes one interval per rate running
        /// up to the day before the next rate starts.
        /// </summary>
        protected override void CalculateIntervals()
        {
            var rates = new List<Rate>();
            switch (Configuration.PersonsRelationType)
            {
                case PersonsRelationType.NormalRelation:
                    rates = GetRates();
                    break;
                // The four branches cover where From and To fall against the window: both inside,
                // only From inside, only To inside, or the window wholly between them. Any other
                // placement uses the plain rates.
                case PersonsRelationType.SpecialRelation:
                    var start = new DateTime(1993, 7, 3);
                    var end = new DateTime(2001, 3, 2);
                    if (start <= Configuration.From && Configuration.To <= end)
                    {
                        rates.Add(new Rate { FromDate = Configuration.From, Value = InstallmentPlanRate });

                    }
                    else if (start <= Configuration.From && Configuration.From <= end && Configuration.To > end)
                    {
                        rates.AddRange(GetRates(end.AddDays(1), Configuration.To));
                        // Looks for a fetched rate already in effect at From; only if none exists
                        // is the installment rate put first, so the gap from From to the window's
                        // end gets a rate.
                        var rateForConfigurationFrom = rates.FirstOrDefault(x => x.FromDate <= Configuration.From);
                        if (rateForConfigurationFrom == null)
                        {
                            rates.Insert(0, new Rate { FromDate = Configuration.From, Value = InstallmentPlanRate });
                        }
                    }
                    else if (start > Configuration.From && Configuration.To >= start && Configuration.To <= end)
                    {
                        // When To falls exactly on the window's first day, rates are fetched
                        // through that day rather than the day before.
                        if (Configuration.To == start)
                        {
                            rates.AddRange(GetRates(Configuration.From, start));
                            rates.Add(new Rate { FromDate = start, Value = InstallmentPlanRate });
                        }
                        else
                        {
                            rates.AddRange(GetRates(Configuration.From, start.AddDays(-1)));
                            rates.Add(new Rate { FromDate = start, Value = InstallmentPlanRate });
                        }
                    }
                    else if (start > Configuration.From && Configuration.To > end)
                    {
                        rates.AddRange(GetRates(Configuration.From, start.AddDays(-1)));
                        rates.Add(new Rate { FromDate = start, Value = InstallmentPlanRate });
                        rates.AddRange(GetRates(end.AddDays(1), Configuration.To));
                    }
                    else rates = GetRates();
                    break;
            }

            // The rate list must be ordered by FromDate. For example, if the next rate starts on
            // the 1st of a month, this interval ends on the last day of the month before, and the
            // last interval always ends at Configuration.To.
            for (var i = 0; i < rates.Count; i++)
            {
                var interval = new CalculationInterval
                {
                    From = rates[i].FromDate,
                    Rate = rates[i].Value,
                    IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                    ConfigurationTo = Configuration.To,
                };
                // A rate that took effect before the period is clamped so that no interval starts
                // before Configuration.From.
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

                // Each interval is cut at year boundaries and at Configuration.Changes, so that
                // every piece stays inside one year for GetTotalDaysInYear.
                Intervals.AddRange(interval.SplitByYear(Configuration.Changes));
                // Runs on every pass and resets the flag on all intervals collected so far, not
                // just the new ones.
                Intervals.ForEach(x => x.IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value);
            }

            /// Спец разгранување
            if (Configuration.PersonsRelationType == PersonsRelationType.SpecialRelation)
            {
                // Runs after year splitting so that pieces which still cross a window edge are
                // split again at that edge.
                splitIntervalsByPersonsRelationType();
            }
        }
        /// <summary>
        /// The coefficient is the fraction of the principal earned over the item's days at its
        /// annual rate. For Simple it stays 0.
        /// </summary>
        protected override void CalculateCoefficient(CalculationItem calculationItem)
        {
            calculationItem.Coefficient = 0.0M;
            var totalDays = GetTotalDaysInYear(calculationItem.StartDate.Year);

            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    // Compound: (1 + rate/100)^(days/yearDays) − 1, computed in double. For
                    // example, rate 6 over 365 of 365 days gives 1.06 − 1 = 0.06.
                    calculationItem.Coefficient = (decimal)Math.Pow((double)((calculationItem.Rate / 100) + 1), (double)(((decimal)calculationItem.Days / totalDays))) - 1.0M;
                    break;
                case CalculationMethod.Simple:
                    break;
                case CalculationMethod.SimpleRepeating:
                    // SimpleRepeating is linear: rate 6 over 73 of 365 days gives 0.06 × 0.2 =
                    // 0.012.
                    calculationItem.Coefficient = (calculationItem.Rate / 100) * ((decimal)calculationItem.Days / totalDays);
                    break;
            }

            calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
        }

        /// <summary>
        /// Interest accrues on the previous item's balances, because Items has not yet received
        /// this item.
        /// </summary>
        protected override void CalculateInterest(CalculationItem calculationItem)
        {
            var prevCalculationItem = Items.LastOrDefault();
            var prevPrincipal = prevCalculationItem != null ? prevCalculationItem.Principal : 0.0M;
            var prevTotalInterest = prevCalculationItem != null ? prevCalculationItem.TotalInterest : 0.0M;


            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    // Compound charges interest on interest too. For example, previous principal
                    // 1000 plus total interest 50 at coefficient 0.012 gives 12.60.
                    calculationItem.AccruedInterest = (prevPrincipal + prevTotalInterest) * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                case CalculationMethod.Simple:
                    break;
                case CalculationMethod.SimpleRepeating:
                    // SimpleRepeating charges only on principal, so 1000 × 0.012 gives 12.00.
                    calculationItem.AccruedInterest = prevPrincipal * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
            }

            /// Вкупна <see cref="ZalnodorText.ForeignCurrencyCalculation"/>
            calculationItem.TotalInterest = prevTotalInterest + calculationItem.AccruedInterest;

        }

        /// <summary>
        /// Carries the debt forward: new debit adds to the principal and any leftover payment is
        /// taken off it, and principal never goes below zero here.
        /// </summary>
        protected override void CalculateState(CalculationItem calculationItem)
        {
            var prevCalculationItem = Items.LastOrDefault();
            var prevPrincipal = prevCalculationItem != null ? prevCalculationItem.Principal : 0.0M;
            var prevPaymentRest = prevCalculationItem != null ? prevCalculationItem.PaymentRest : 0.0M;
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0M;

            /// состојба на долг
            var tmpPrincipal = prevPrincipal + debit - prevPaymentRest;


            /// Состојбата е 0 и паушалот се зема како главнина (ApproximationMethod.Paushal) или 
            /// Состојбата е 0 и главнината е 0
            if (tmpPrincipal >= 0.0M)
            {
                calculationItem.Principal = tmpPrincipal;

                // The whole leftover payment was absorbed, so all of it counts as paid principal.
                calculationItem.PaidPrincipal = prevPaymentRest;
                calculationItem.PaymentRest = 0.0M;
            }
            else
            {
                // The payment exceeded the debt. For example, with previous principal 100, no
                // debit and leftover payment 150, the sum is −50, so principal becomes 0, paid
                // becomes 100 and 50 carries on as PaymentRest.
                calculationItem.Principal = 0.0M;

                calculationItem.PaidPrincipal = prevPrincipal + debit;
                calculationItem.PaymentRest = Math.Abs(tmpPrincipal);
            }

        }

        /// <summary>
        /// Variant that lets principal go negative, holding an overpayment in Principal instead of
        /// PaymentRest.
        /// </summary>
        protected override void CalculateStateNegative(CalculationItem calculationItem)
        {
            var prevCalculationItem = Items.LastOrDefault();
            var prevPrincipal = prevCalculationItem != null ? prevCalculationItem.Principal : 0.0M;
            var prevPaymentRest = prevCalculationItem != null ? prevCalculationItem.PaymentRest : 0.0M;
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0M;

            /// состојба на долг
            var tmpPrincipal = prevPrincipal + debit - prevPaymentRest;


            // When prevPrincipal was negative, bringing it back to zero or above counts its
            // absolute value as paid principal.
            if (tmpPrincipal >= 0.0M)
            {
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
                // The negative sum stays as principal, and only this item's debit is recorded as
                // paid.
                calculationItem.Principal = tmpPrincipal;
                calculationItem.PaidPrincipal = debit;
                calculationItem.PaymentRest = 0.0M;
            }
        }


        /// Разгранување во интервали за случаи на Special Relation
        private void splitIntervalsByPersonsRelationType()
        {
            var result = new List<CalculationInterval>();
            var startSpecialSplit = new DateTime(1993, 7, 3);
            var endSpecialSplit = new DateTime(2001, 3, 2);
            foreach (var interval in Intervals)
            {
                // Open-ended intervals are never split; they are only re-rated when they start
                // inside the window.
                if (interval.To == null)
                {
                    if (startSpecialSplit <= interval.From && interval.From <= endSpecialSplit)
                    {
                        interval.Rate = InstallmentPlanRate;
                    }
                    result.Add(interval);
                }
                else if (startSpecialSplit <= interval.From && interval.To <= endSpecialSplit)
                {
                    interval.Rate = InstallmentPlanRate;
                    result.Add(interval);

                }
                else if (startSpecialSplit <= interval.From && interval.From <= endSpecialSplit && interval.To > endSpecialSplit)
                {

                    // The new pieces carry only From, To and Rate, and the flag on the last day is
                    // set again on every result below.
                    result.Add(new CalculationInterval
                    {
                        From = interval.From,
                        To = endSpecialSplit,
                        Rate = InstallmentPlanRate
                    });
                    result.Add(new CalculationInterval
                    {
                        From = endSpecialSplit.AddDays(1),
                        To = interval.To,
                        Rate = interval.Rate,
                    });
                }
                else if (startSpecialSplit > interval.From && interval.To > startSpecialSplit && interval.To <= endSpecialSplit)
                {

                    result.Add(new CalculationInterval
                    {
                        From = interval.From,
                        To = startSpecialSplit.AddDays(-1),
                        Rate = interval.Rate
                    });
                    result.Add(new CalculationInterval
                    {
                        From = startSpecialSplit,
                        To = interval.To,
                        Rate = InstallmentPlanRate,
                    });
                }
                else
                {
                    result.Add(interval);
                }
            }
            result.ForEach(x => x.IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value);
            // Replaces the interval list, so any reference to the old list no longer sees what
            // later steps compute.
            Intervals = result;
        }


    }

}
