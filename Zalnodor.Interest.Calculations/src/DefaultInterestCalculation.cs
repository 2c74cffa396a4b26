/*
 * Builds the date intervals of a calculation from a list of rates and, for each calculation item,
 * derives a coefficient, accrued and total interest, principal and payment rest. The interest,
 * state and denomination steps read the last entry of Items as the previous state. Intervals come
 * from one span per rate, split by month or year with the configured changes, then cut at a fixed
 * table of denomination dates. Marker spans there carry a divisor that CalculateDenomination
 * applies to carried balances. Configuration.DoTransferOfEquity is read by CalculateInterest but
 * cleared by both state methods, so later interest calls no longer see the transfer.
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
    /// Fills the interval and item hooks of the generic Calculation base with the default interest
    /// rules; Items, Intervals and Configuration are inherited state shared by every step below.
    /// </summary>
    public class DefaultInterestCalculation : Calculation<DefaultInterestCalculationConfiguration>
    {
        /// <summary>
        /// Decimal places for money amounts: accrued interest is rounded to cents, while
        /// coefficients use the finer CoefficientMaxNumberOfDecimals.
        /// </summary>
        private const int NumberOfDecimals = 2;

        /// <summary>
        /// Rebuilds Intervals from scratch: one span per rate, clipped to the configured period,
        /// split by month or year, then cut at denomination dates.
        /// </summary>
        protected override void CalculateIntervals()
        {
            Intervals.Clear();
            var ratesList = this.GetRates();
            for (var i = 0; i < ratesList.Count; i++)
            {
                var interval = new CalculationInterval
                {
                    From = ratesList[i].FromDate,
                    Rate = ratesList[i].Value,
                    ConfigurationTo = Configuration.To,
                    IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                    CanHaveDenomnation = true
                };

                // A rate that began before the calculation start is clipped, so the first span
                // starts at Configuration.From rather than at the rate's own date.
                if (interval.From < this.Configuration.From)
                {
                    interval.From = this.Configuration.From;
                }

                // Each span ends the day before the next rate takes effect, so spans never
                // overlap; a next rate starting on the 10th ends this span on the 9th.
                if (i + 1 < ratesList.Count)
                {
                    interval.To = ratesList[i + 1].FromDate.AddDays(-1);
                }
                else
                {
                    // The last rate runs to the configured end of the calculation.
                    interval.To = Configuration.To;
                }


                // ByYears splits at year boundaries; ByDays and any other value split by month,
                // with Configuration.Changes passed to the split in both cases.
                switch (Configuration.CrossSectionType)
                {
                    case CalculationCrossSectionType.ByDays:
                        Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
                        break;
                    case CalculationCrossSectionType.ByYears:
                        Intervals.AddRange(interval.SplitByYear(Configuration.Changes));
                        break;
                    default:
                        Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
                        break;
                }

                // Runs over every span gathered so far after each rate, so whatever flag the split
                // helpers set is overwritten with the configured value.
                Intervals.ForEach(x => x.IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value);
            }

            //spliting comaptible to denomination
            splitIntervalsByDenominations();
        }

        /// <summary>
        /// Stores in the item the factor that CalculateInterest multiplies by the balance; it
        /// starts at zero, so unmatched cases yield no interest.
        /// </summary>
        protected override void CalculateCoefficient(CalculationItem calculationItem)
        {
            calculationItem.Coefficient = 0.0m;

            // A negative rate keeps the coefficient at zero and skips rounding, so no interest
            // accrues for that item.
            if (calculationItem.Rate < 0)
            {
            }
            else
            {
                var tempDate = calculationItem.StartDate;
                // Cross-section types other than ByDays and ByYears leave the coefficient at zero.
                switch (Configuration.CrossSectionType)
                {

                    case CalculationCrossSectionType.ByDays:
                        calculationItem.Coefficient = GetMonthlyCoefficient(calculationItem.Rate, calculationItem.Days,
                                                                            calculationItem.StartDate,
                                                                            calculationItem.EndDate);
                        break;
                    case CalculationCrossSectionType.ByYears:
                        // Only the year of StartDate is passed, so the yearly factor depends on
                        // the year in which the item begins.
                        calculationItem.Coefficient = GetYearlyCoefficient(calculationItem.Rate, calculationItem.Days,
                                                                           tempDate.Year);
                        break;
                }
                // moramo da zaokruzimo na  10 decimala
                calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
            }
        }

        /// <summary>
        /// Sets AccruedInterest and TotalInterest from the previous item's balances, after an
        /// optional one-time transfer of equity that may fold the previous interest into principal.
        /// </summary>
        protected override void CalculateInterest(CalculationItem calculationItem)
        {
            var previousCalculationItem = Items.LastOrDefault();
            var previousPrincipal = previousCalculationItem != null ? previousCalculationItem.Principal : 0.0m;
            var previousTotalInterest = previousCalculationItem != null ? previousCalculationItem.TotalInterest : 0.0m;
            var previousPaymentRest = previousCalculationItem != null ? previousCalculationItem.PaymentRest : 0.0m;

            // The transfer applies only when there is a previous item and the flag is still set;
            // CalculateState clears the flag, so if it runs first for an item this method no
            // longer sees the transfer.
            if (previousCalculationItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    // Principal only: the values read above stay as they are.
                    case TransferOfEquityAtCombinedMethod.Glavnica:
                        previousPrincipal = previousCalculationItem.Principal;
                        break;
                    // Principal plus interest: earlier interest is capitalised and the running
                    // total restarts at zero, so TotalInterest below holds only interest accrued
                    // from here on.
                    case TransferOfEquityAtCombinedMethod.Glavnica_Kamata:
                        previousPrincipal = previousCalculationItem.Principal + previousCalculationItem.TotalInterest;
                        previousTotalInterest = 0.0m;

                        // With monthly instalments and transfer at year end, the previous payment
                        // rest is applied against the capitalised principal: principal 100,
                        // interest 20 and rest 50 give principal 70 and paid 50; rest 150 gives
                        // principal 0, paid 120 and a new rest of 30.
                        if (Configuration.PaymentMethod == CalculationPaymentMethod.PoRateuPoMesecima && 
                            Configuration.MethodOfCalculatingInterest == MethodOfCalculatingInterest.TransferOfEquityAtEndOfYear)
                        {
                            var tmpPreviousPrincipal = previousPrincipal - previousPaymentRest;
                            if (tmpPreviousPrincipal >= 0)
                            {
                                previousPrincipal = tmpPreviousPrincipal;
                                calculationItem.PaidPrincipal = previousPaymentRest;
                                calculationItem.PaymentRest = 0.0m;
                            }
                            else
                            {
                                calculationItem.PaidPrincipal = previousPrincipal;
                                previousPrincipal = 0.0m;
                                calculationItem.PaymentRest = Math.Abs(tmpPreviousPrincipal);
                            }
                        }
                        break;
                }
            }

            switch (Configuration.Method)
            {
                case CalculationMethod.LinearAccruedInterest:
                    // Linear interest accrues on principal plus interest so far, rounded to cents:
                    // principal 1000, interest 50 and coefficient 0.01 give 10.50.
                    calculationItem.AccruedInterest = (previousPrincipal + previousTotalInterest)*
                                                      calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                // The compound method leaves AccruedInterest as the item already holds it.
                case CalculationMethod.CompoundInterest:
                    break;
                case CalculationMethod.OverdraftInterestRates:
                    // Overdraft interest accrues on principal alone.
                    calculationItem.AccruedInterest = previousPrincipal*calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                default:
                    break;
            }
            // Running total; with no previous item it equals this item's accrued interest.
            calculationItem.TotalInterest = previousTotalInterest + calculationItem.AccruedInterest;
        }

        /// <summary>
        /// Works out the new principal from the previous principal, this item's debit and the
        /// previous payment rest, moving any surplus of payment into PaymentRest so principal never
        /// goes below zero here.
        /// </summary>
        protected override void CalculateState(CalculationItem calculationItem)
        {
            var previousCalculationItem = Items.LastOrDefault();
            var previousPrincipal = previousCalculationItem != null ? previousCalculationItem.Principal : 0.0m;
            var previousPaymentRest = previousCalculationItem != null ? previousCalculationItem.PaymentRest : 0.0m;
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0m;

            if (previousCalculationItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.Glavnica:
                        previousPrincipal = previousCalculationItem.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.Glavnica_Kamata:
                        previousPrincipal = previousCalculationItem.Principal + previousCalculationItem.TotalInterest;
                        break;
                }
                // Clearing the shared configuration flag limits the transfer to the first item
                // that reaches this point with a predecessor; later items read balances as stored.
                Configuration.DoTransferOfEquity = false;
            }


            // A null debit counts as zero. With previous principal 100 and debit 20, a rest of 50
            // gives 70 with all of the rest paid, while a rest of 150 gives -30.
            var tempPrincipal = previousPrincipal + debit - previousPaymentRest;

            if (tempPrincipal >= 0)
            {
                calculationItem.Principal = tempPrincipal;
                calculationItem.PaidPrincipal = previousPaymentRest;
                calculationItem.PaymentRest = 0.0m;
            }
            else
            {
                // With monthly instalments, transfer at year end and no debit, the paid amount is
                // the whole previous principal; otherwise it is the debit. Principal 100 and rest
                // 130 without debit give -30, so PaidPrincipal 100, principal 0 and new rest 30.
                if(Configuration.PaymentMethod == CalculationPaymentMethod.PoRateuPoMesecima &&
                   Configuration.MethodOfCalculatingInterest == MethodOfCalculatingInterest.TransferOfEquityAtEndOfYear &&
                   !calculationItem.Debit.HasValue)
                {
                    calculationItem.PaidPrincipal = previousPrincipal;
                }
                else
                {
                    calculationItem.PaidPrincipal = debit;                    
                }
                calculationItem.Principal = 0.0m;
                calculationItem.PaymentRest = Math.Abs(tempPrincipal);
            }
        }

        /// <summary>
        /// Variant of CalculateState that lets principal go negative instead of turning surplus
        /// payment into PaymentRest, which always ends at zero here.
        /// </summary>
        protected override void CalculateStateNegative(CalculationItem calculationItem)
        {
            var previousCalculationItem = Items.LastOrDefault();
            var previousPrincipal = previousCalculationItem != null ? previousCalculationItem.Principal : 0.0m;
            var previousPaymentRest = previousCalculationItem != null ? previousCalculationItem.PaymentRest : 0.0m;
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0m;

            if (previousCalculationItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.Glavnica:
                        previousPrincipal = previousCalculationItem.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.Glavnica_Kamata:
                        previousPrincipal = previousCalculationItem.Principal + previousCalculationItem.TotalInterest;
                        break;
                }
                Configuration.DoTransferOfEquity = false;
            }


            var tempPrincipal = previousPrincipal + debit - previousPaymentRest;

            if (tempPrincipal >= 0)
            {
                // A non-negative balance that was already non-negative records no paid principal.
                if (previousPrincipal >= 0)
                {
                    calculationItem.Principal = tempPrincipal;
                    calculationItem.PaidPrincipal = 0.0m;
                    calculationItem.PaymentRest = 0.0m;
                }
                else
                {
                    // A balance crossing from negative to non-negative records the old negative
                    // amount as paid: previous -30 and debit 50 give principal 20 and paid 30.
                    calculationItem.PaidPrincipal = Math.Abs(previousPrincipal);
                    calculationItem.Principal = tempPrincipal;
                    calculationItem.PaymentRest = 0.0m;
                }
            }
            else
            {
                // A negative result is kept as principal and only the debit is recorded as paid.
                calculationItem.Principal = tempPrincipal;
                calculationItem.PaidPrincipal = debit;
                calculationItem.PaymentRest = 0.0m;
            }
        }


        /// <summary>
        /// For an item carrying a denomination, rescales the previous item's balances into the new
        /// unit by dividing each by the denomination value.
        /// </summary>
        protected override void CalculateDenomination(CalculationItem calculationItem)
        {
            // With no previous item there is nothing to rescale.
            if (this.Items.Count == 0)  // nemamo stavku
                return;

            // denomination empty
            if (!calculationItem.Denomination.HasValue)
                return;

            var lastCalc = Items.Last();
            // Principal 1,000,000 with a denomination of 10000 becomes 100; the same divisor
            // applies to all four balances.
            calculationItem.TotalInterest = lastCalc.TotalInterest/calculationItem.Denomination.Value;
            calculationItem.Principal =  lastCalc.Principal/calculationItem.Denomination.Value;
            calculationItem.Debt = lastCalc.Debt/calculationItem.Denomination.Value;
            calculationItem.PaymentRest = lastCalc.PaymentRest/calculationItem.Denomination.Value;
        }

        #region spliting by denomination helper function
        /// <summary>
        /// Walks Intervals in order and copies spans into a new list. Wherever a fixed denomination
        /// date starts or falls inside a span, it inserts a marker span with To null and the
        /// denomination value. It also trims or drops a final span when the last day is excluded.
        /// </summary>
        private void splitIntervalsByDenominations()
        {
            var intervals = new List<CalculationInterval>();

            var denominations = new List<CalculationDenomination>();
            // Fixed table of dates and divisors in date order; First below therefore picks the
            // earliest matching date.
            denominations.Add(new CalculationDenomination { Date = new DateTime(1965, 08, 01), Value = 100m });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1990, 01, 01), Value = 10000m });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1992, 07, 01), Value = 10m });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1993, 10, 01), Value = 1000000m });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1994, 01, 01), Value = 1000000000m });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1994, 01, 24), Value = 13000000m });


            CalculationInterval prevInterval = null;
            foreach (var interval in Intervals)
            {
                // A calculation-change span that starts exactly on a denomination date is kept
                // whole, preceded by a marker.
                if (interval.IsCalculationChange && denominations.Any(x => x.Date == interval.From))
                {
                    var d = denominations.First(x => x.Date == interval.From);
                    // The marker is added only after an ordinary span; with no predecessor, or
                    // after another change span, none is inserted.
                    if (prevInterval != null && !prevInterval.IsCalculationChange)
                    {
                        intervals.Add(new CalculationInterval
                        {
                            Rate = interval.Rate,
                            From = d.Date,
                            To = null,
                            Debit = null,
                            Payment = null,
                            Denomination = d.Value
                        });
                    }
                    intervals.Add(interval);
                }
                else
                { // ako nema stavke u denominaciji postavljamo novi interval samo za tu stavku
                    // Otherwise look for a denomination date within From..To; a null To matches
                    // nothing.
                    if (denominations.Any(x => x.Date >= interval.From && x.Date <= interval.To))
                    {
                        // Only the earliest date in the span is handled; a second date inside the
                        // same span is not cut out.
                        var d = denominations.First(x => x.Date >= interval.From && x.Date <= interval.To);
                        if (d.Date == interval.From)
                        {
                            if (prevInterval != null && !prevInterval.IsCalculationChange)
                            {
                                intervals.Add(new CalculationInterval
                                {
                                    Rate = interval.Rate,
                                    From = d.Date,
                                    To = null,
                                    Debit = null,
                                    Payment = null,
                                    Denomination = d.Value
                                });
                            }
                            // A span that starts on a denomination date but ends on the configured
                            // end is dropped whole when interest is not counted on the last day.
                            if (interval.To != Configuration.To || (interval.To == Configuration.To && interval.IsInterestCalculatedOnLastDay))
                            {
                                intervals.Add(interval);
                            }
                        }
                        else
                        {
                            // A denomination date inside the interval splits it into a part before
                            // the date, the marker, and a part from the date to the original end;
                            // debit and payment stay with the first part.
                            intervals.Add(new CalculationInterval
                            {
                                Rate = interval.Rate,
                                From = interval.From,
                                To = d.Date.AddDays(-1),
                                Debit = interval.Debit,
                                Payment = interval.Payment,
                                Denomination = interval.Denomination
                            });
                            // Marker at the denomination date, with the same rate and no amounts.
                            intervals.Add(new CalculationInterval
                             {
                                 Rate = interval.Rate,
                                 From = d.Date,
                                 To = null,
                                 Debit = null,
                                 Payment = null,
                                 Denomination = d.Value
                             });
                            // The rest of the span from the denomination date on keeps the old
                            // denomination and carries no debit or payment.
                            intervals.Add(new CalculationInterval
                            {
                                Rate = interval.Rate,
                                From = d.Date,
                                To = interval.To,
                                Debit = null,
                                Payment = null,
                                Denomination = interval.Denomination
                            });
                        }

                    }
                    else
                    {
                        // Spans without a denomination date are kept unless they end on the
                        // configured end and the last day is excluded.
                        if (interval.To != Configuration.To || (interval.To == Configuration.To && interval.IsInterestCalculatedOnLastDay))
                            intervals.Add(interval);
                        else
                        {
                            // Such a final span is shortened by one day, so the 1st to the 31st
                            // becomes the 1st to the 30th. With a single change it is dropped only
                            // if it starts on the end date; otherwise it is dropped unless it
                            // starts before its end. The copy keeps only rate and dates.
                            if (Configuration.Changes.Count == 1)
                            {
                                if (interval.From != Configuration.To)
                                {
                                    intervals.Add(new CalculationInterval
                                    {
                                        Rate = interval.Rate,
                                        From = interval.From,
                                        To = interval.To.Value.AddDays(-1),
                                        Debit = null,
                                        Payment = null,
                                    });
                                }
                            }
                            else if (interval.From < interval.To)
                            {
                                intervals.Add(new CalculationInterval
                                {
                                    Rate = interval.Rate,
                                    From = interval.From,
                                    To = interval.To.Value.AddDays(-1),
                                    Debit = null,
                                    Payment = null,
                                });
                            }
                        }
                    }
                }

                // prevInterval tracks the input list, so the marker rule looks at the previous
                // original span, not at inserted markers.
                prevInterval = interval;
            }
            // The shared list is replaced only after the walk, since Intervals is being enumerated
            // above.
            Intervals = intervals;
        }
        #endregion
    }
}
