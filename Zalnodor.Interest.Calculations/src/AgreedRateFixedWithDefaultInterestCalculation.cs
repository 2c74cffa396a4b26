/*
 * Builds the interest schedule for an agreed rate plus a fixed margin, then works out coefficient,
 * interest and principal for each calculation item. CalculateIntervals turns each rate period into
 * intervals, clips them to the configured range and splits them by month or by year.
 * splitIntervalsByDenominations then inserts marker intervals at fixed redenomination dates. The
 * per-item overrides read the last entry in Items to carry principal, total interest and payment
 * rest forward. DoTransferOfEquity is a one-shot flag: CalculateInterest only reads it, while
 * CalculateState and CalculateStateNegative clear it, so interest must be computed before state
 * for a transfer to affect interest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.Calculations.Configurations;

namespace Zalnodor.Interest.Calculations
{
    public class AgreedRateFixedWithDefaultInterestCalculation : Calculation<AgreedRateFixedCalculationConfiguration>
    {
        /// <summary>
        /// Decimal places used to round accrued interest, separate from the coefficient precision.
        /// </summary>
        private const int NumberOfDecimals = 2;

        /// <summary>
        /// Rebuilds Intervals from the rate list, one rate period at a time, and applies
        /// redenomination splitting once at the end.
        /// </summary>
        protected override void CalculateIntervals()
        {
            // Clearing first keeps a repeated call from appending a second copy of the schedule.
            Intervals.Clear();
            List<Rate> rates = GetRates();

            for (var i = 0; i < rates.Count; i++)
            {
                // The interval rate is the published rate plus the configured margin, so a base of
                // 5 with a fixed rate of 2 gives 7.
                CalculationInterval interval = new CalculationInterval()
                {
                    From = rates[i].FromDate,
                    Rate = rates[i].Value + Configuration.FixedRate.Value,
                    IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                    ConfigurationTo = Configuration.To,
                    CanHaveDenomnation = true
                };

                // A rate that began before the calculation start is clipped, so interest never
                // starts earlier than Configuration.From.
                if (interval.From < Configuration.From)
                {
                    interval.From = Configuration.From;
                }

                // Each rate period ends the day before the next rate starts, so a next rate from 1
                // March gives an end on the last day of February. The last rate runs to the
                // configured end.
                if (i + 1 < rates.Count)
                {
                    interval.To = rates[i + 1].FromDate.AddDays(-1);
                }
                else
                {
                    interval.To = Configuration.To;
                }

                // Combined and any unlisted cross-section type fall back to monthly splitting,
                // which matches the coefficient choice.
                switch (Configuration.CrossSectionType)
                {
                    case CalculationCrossSectionType.Monthly:
                        Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
                        break;
                    case CalculationCrossSectionType.Yearly:
                        Intervals.AddRange(interval.SplitByYear(Configuration.Changes));
                        break;
                    case CalculationCrossSectionType.Combined:
                    default:
                        Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
                        break;
                }

                // This runs on every interval gathered so far, not just the new ones, so it is
                // repeated on earlier rate periods each pass.
                Intervals.ForEach(x=> x.IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value);
            }
            // Runs after all rate periods are added, because it needs the previous interval to
            // decide whether to insert a marker.
            splitIntervalsByDenominations();
        }

        /// <summary>
        /// Starts from zero and stays zero for a negative rate. The result is rounded to
        /// CoefficientMaxNumberOfDecimals, so the interest later computed from it uses the rounded
        /// value.
        /// </summary>
        protected override void CalculateCoefficient(CalculationItem calculationItem)
        {
            calculationItem.Coefficient = 0.0M;
            // A negative rate yields no interest rather than a negative accrual.
            if (calculationItem.Rate < 0) return;

            DateTime currentDate = calculationItem.StartDate;


            // Combined uses the monthly coefficient, matching how its intervals are split.
            switch (Configuration.CrossSectionType)
            {

                case CalculationCrossSectionType.Monthly:
                case CalculationCrossSectionType.Combined:
                    calculationItem.Coefficient = GetMonthlyCoefficient(calculationItem.Rate, calculationItem.Days, calculationItem.StartDate, calculationItem.EndDate);
                    break;
                case CalculationCrossSectionType.Yearly:
                    // The yearly coefficient takes only the start date's year, which depends on
                    // yearly splitting keeping an item inside one year.
                    calculationItem.Coefficient = GetYearlyCoefficient(calculationItem.Rate, calculationItem.Days, currentDate.Year);
                    break;
            }
            calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
        }


        /// <summary>
        /// Accrues interest on the principal carried from the previous item. With no previous item,
        /// principal and total interest are zero, so the first item accrues nothing.
        /// </summary>
        protected override void CalculateInterest(CalculationItem calculationItem)
        {
            CalculationItem lastItem = Items.LastOrDefault();
            decimal principal = lastItem != null ? lastItem.Principal : 0;
            decimal totalInterest = lastItem != null ? lastItem.TotalInterest : 0;
            decimal paymentRest = lastItem != null ? lastItem.PaymentRest : 0;

            if (lastItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    // ZeroOut leaves the principal as it was and keeps the accumulated interest
                    // running.
                    case TransferOfEquityAtCombinedMethod.ZeroOut:
                        principal = lastItem.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.Interest:
                        // Interest is capitalised. For example, principal 1000 with total interest
                        // 50 becomes principal 1050, and the interest total restarts at 0.
                        principal = lastItem.Principal + lastItem.TotalInterest;
                        totalInterest = 0;
                        // With a selected payment applied directly to principal, the leftover
                        // payment is taken off the capitalised principal. A rest of 100 on 1050
                        // leaves 950 with 100 paid. A rest of 1200 pays 1050, zeroes the principal
                        // and leaves 150 as rest.
                        if (Configuration.PaymentMethod == CalculationPaymentMethod.SelectedPayment && Configuration.MethodOfCalculatingInterest==MethodOfCalculatingInterest.DirectlyToPrincipal)
                        {
                            decimal newPrincipal = principal - paymentRest;
                            if (newPrincipal >= 0)
                            {
                                principal = newPrincipal;
                                calculationItem.PaidPrincipal = paymentRest;
                                calculationItem.PaymentRest = 0;
                            }
                            else
                            {
                                calculationItem.PaidPrincipal = principal;
                                principal = 0;
                                calculationItem.PaymentRest = Math.Abs(newPrincipal);
                            }
                        }
                        break;
                }
               
            }
            
            // Bractaru compounds on principal plus accumulated interest, OnPrincipal uses
            // principal only, and Daily leaves AccruedInterest as it came in.
            switch (Configuration.Method)
            {
                case CalculationMethod.Bractaru:
                    // With principal 1000, total interest 50 and coefficient 0.01, this gives
                    // 10.50 after rounding to two decimals.
                    calculationItem.AccruedInterest = (principal + totalInterest) * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                case CalculationMethod.Daily:
                    break;
                case CalculationMethod.OnPrincipal:
                    calculationItem.AccruedInterest = (principal) * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
            }

            // The running total adds this item's accrual to the carried total, which is 0 after an
            // Interest transfer.
            calculationItem.TotalInterest = totalInterest + calculationItem.AccruedInterest;
        }

        /// <summary>
        /// Moves the principal forward by adding this item's debit and subtracting the payment rest
        /// left from the previous item. An overpayment drives the principal to zero and carries the
        /// excess as the new rest.
        /// </summary>
        protected override void CalculateState(CalculationItem calculationItem)
        {
            CalculationItem lastItem = Items.LastOrDefault();
            decimal principal = lastItem != null ? lastItem.Principal : 0;
            decimal paymentRest = lastItem != null ? lastItem.PaymentRest : 0;
            decimal debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0;

            if (lastItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.ZeroOut:
                        principal = lastItem.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.Interest:
                        principal = lastItem.Principal + lastItem.TotalInterest;
                        break;
                }

                // Clearing the flag makes the transfer happen once. CalculateInterest does not
                // clear it, so it must run before this method to see the transfer.
                Configuration.DoTransferOfEquity = false;
            }

            // For example, 1000 + 200 - 300 gives 900, with 300 recorded as paid principal and no
            // rest left.
            decimal newPrincipal = principal + debit - paymentRest;
            if (newPrincipal >= 0)
            {
                calculationItem.Principal = newPrincipal;
                calculationItem.PaidPrincipal = paymentRest;
                calculationItem.PaymentRest = 0;
            }
            else
            {

                // For example, principal 100 and rest 250 with no debit gives -150. Under selected
                // payment straight to principal, paid principal is the 100 owed; otherwise it is
                // the debit, here 0. In both cases the principal becomes 0 and 150 is carried as
                // rest.
                if (Configuration.PaymentMethod == CalculationPaymentMethod.SelectedPayment
                    && Configuration.MethodOfCalculatingInterest == MethodOfCalculatingInterest.DirectlyToPrincipal
                    && !calculationItem.Debit.HasValue)
                {
                    calculationItem.PaidPrincipal = principal;
                }
                else
                {
                    calculationItem.PaidPrincipal = debit;
                }


                calculationItem.Principal = 0;
                calculationItem.PaymentRest = Math.Abs(newPrincipal);

            }

        }

        /// <summary>
        /// Variant that lets principal go below zero instead of turning the excess into a carried
        /// rest. Payment rest is always reset to 0 here.
        /// </summary>
        protected override void CalculateStateNegative(CalculationItem calculationItem)
        {
            CalculationItem lastItem = Items.LastOrDefault();
            decimal principal = lastItem != null ? lastItem.Principal : 0;
            decimal paymentRest = lastItem != null ? lastItem.PaymentRest : 0;
            decimal debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0;

            if (lastItem != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.ZeroOut:
                        principal = lastItem.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.Interest:
                        principal = lastItem.Principal + lastItem.TotalInterest;
                        break;
                }

                Configuration.DoTransferOfEquity = false;
            }


            decimal newPrincipal = principal + debit - paymentRest;

            if (newPrincipal >= 0)
            {
                // When a negative principal is lifted to zero or above, its absolute value counts
                // as paid. For example, -300 plus a debit of 500 gives 200, with 300 paid.
                if (principal >= 0)
                {
                    calculationItem.Principal = newPrincipal;
                    calculationItem.PaidPrincipal = 0;
                    calculationItem.PaymentRest = 0;
                }
                else
                {
                    calculationItem.PaidPrincipal = Math.Abs(principal);
                    calculationItem.Principal = newPrincipal;
                    calculationItem.PaymentRest = 0;
                }
            }
            else
            {
                // A negative result is kept as the principal, and the debit is recorded as paid.
                calculationItem.Principal = newPrincipal;
                calculationItem.PaidPrincipal = debit;
                calculationItem.PaymentRest = 0;
            }
        }

        /// <summary>
        /// On a redenomination marker, divides the previous item's totals by the divisor. For
        /// example, a principal of 1,000,000 with a divisor of 10000 becomes 100. It does nothing
        /// if there is no previous item or no divisor.
        /// </summary>
        protected override void CalculateDenomination(CalculationItem calculationItem)
        {
            if (Items.Count == 0) return;

            if (!calculationItem.Denomination.HasValue) return;
            CalculationItem item = Items.Last();
            calculationItem.TotalInterest = item.TotalInterest / calculationItem.Denomination.Value;
            calculationItem.Principal = item.Principal / calculationItem.Denomination.Value;
            calculationItem.Debt = item.Debt / calculationItem.Denomination.Value;
            calculationItem.PaymentRest = item.PaymentRest / calculationItem.Denomination.Value;
        }

        /// <summary>
        /// Rebuilds Intervals so that each fixed redenomination date gets a marker interval with To
        /// null carrying the divisor. It also drops or shortens the final interval when interest is
        /// not counted on the last day.
        /// </summary>
        private void splitIntervalsByDenominations()
        {
            List<CalculationInterval> newIntervals = new List<CalculationInterval>();

            List<CalculationDenomination> denominations = new List<CalculationDenomination>();
            // First picks the earliest matching entry in list order, so only one date is handled
            // per interval even if several fall inside it.
            denominations.Add(new CalculationDenomination() { Date = new DateTime(1965, 8, 1), Value = 100 });
            denominations.Add(new CalculationDenomination() { Date = new DateTime(1990, 1, 1), Value = 10000 });
            denominations.Add(new CalculationDenomination() { Date = new DateTime(1992, 7, 1), Value = 10 });
            denominations.Add(new CalculationDenomination() { Date = new DateTime(1993, 10, 1), Value = 1000000 });
            denominations.Add(new CalculationDenomination() { Date = new DateTime(1994, 1, 1), Value = 1000000000 });
            denominations.Add(new CalculationDenomination() { Date = new DateTime(1994, 1, 24), Value = 13000000 });

            CalculationInterval prevInterval = null;
            foreach (var interval in this.Intervals)
            {
                // A calculation-change interval that starts exactly on a redenomination date keeps
                // its place. A marker is inserted before it only when a previous interval exists
                // and that interval was not itself a change.
                if (interval.IsCalculationChange && denominations.Any(x => x.Date == interval.From))
                {

                    CalculationDenomination denomination = denominations.First(x => x.Date == interval.From);

                    if (prevInterval != null && !prevInterval.IsCalculationChange)
                    {
                        newIntervals.Add(new CalculationInterval()
                        {
                            Rate = interval.Rate,
                            From = denomination.Date,
                            To = null,
                            Debit = null,
                            Payment = null,
                            Denomination = denomination.Value
                        });
                    }

                    newIntervals.Add(interval);
                }
                else
                {
                    // Otherwise, look for a redenomination date anywhere within the interval, both
                    // ends included.
                    if (denominations.Any(x => x.Date >= interval.From && x.Date <= interval.To))
                    {
                        CalculationDenomination denomination = denominations.First(x => x.Date >= interval.From && x.Date <= interval.To);
                        if (denomination.Date == interval.From)
                        {
                            if (prevInterval != null && !prevInterval.IsCalculationChange)
                            {
                                newIntervals.Add(new CalculationInterval()
                                {
                                    Rate = interval.Rate,
                                    From = denomination.Date,
                                    To = null,
                                    Debit = null,
                                    Payment = null,
                                    Denomination = denomination.Value
                                });
                            }

                            // An interval ending at the configured end is kept only when interest
                            // counts on the last day.
                            if(interval.To != Configuration.To || (interval.To == Configuration.To && interval.IsInterestCalculatedOnLastDay))
                                newIntervals.Add(interval);
                        }
                        else
                        {
                            // Splits around a redenomination inside the interval. The first part
                            // ends the day before the date, then a marker with To null carries the
                            // divisor, then the rest runs from the date to the original end with
                            // no debit or payment, which stay with the first part.
                            newIntervals.Add(new CalculationInterval()
                            {
                                Rate = interval.Rate,
                                From = interval.From,
                                To = denomination.Date.AddDays(-1),
                                Debit = interval.Debit,
                                Payment = interval.Payment,
                                Denomination = interval.Denomination,
                            });

                            newIntervals.Add(new CalculationInterval()
                            {
                                Rate = interval.Rate,
                                From = denomination.Date,
                                To = null,
                                Debit = null,
                                Payment = null,
                                Denomination = denomination.Value
                            });
                            newIntervals.Add(new CalculationInterval()
                            {
                                Rate = interval.Rate,
                                From = denomination.Date,
                                To = interval.To,
                                Debit = null,
                                Payment = null,
                                Denomination = interval.Denomination
                            });
                        }
                    }
                    else
                    {
                        // With no redenomination in the interval, intervals ending before the
                        // configured end pass through unchanged.
                        if (interval.To != Configuration.To)
                        {
                            newIntervals.Add(interval);
                        }
                        else if (interval.IsInterestCalculatedOnLastDay)
                        {
                            newIntervals.Add(interval);
                        }
                        else if (Configuration.Changes.Count == 1)
                        {
                            // With a single change, the final interval loses its last day, so an
                            // end of 31 December becomes 30 December. An interval that starts on
                            // the end date is dropped.
                            if (interval.From != Configuration.To)
                            {
                                CalculationInterval newInterval = new CalculationInterval()
                                {
                                    Rate = interval.Rate,
                                    From = interval.From,
                                    To = interval.To.Value.AddDays(-1),
                                    Debit = null,
                                    Payment = null,
                                };

                                newIntervals.Add(newInterval);
                            }
                        }
                        else if (interval.From < interval.To)
                        {
                            // With several changes, the final interval is shortened by one day
                            // only when it spans more than one day; a one-day final interval is
                            // dropped.
                            CalculationInterval newInterval = new CalculationInterval()
                            {
                                Rate = interval.Rate,
                                From = interval.From,
                                To = interval.To.Value.AddDays(-1),
                                Debit = null,
                                Payment = null,
                            };

                            newIntervals.Add(newInterval);
                        }
                    }
                }
                // This tracks the source interval, not the intervals just created, so the marker
                // check looks at the original schedule.
                prevInterval = interval;
            }

            // Replaces the schedule, so later code sees markers and split intervals in place of
            // the originals.
            Intervals = newIntervals;
        }
    }
}
