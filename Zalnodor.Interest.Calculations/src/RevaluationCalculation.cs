/*
 * Builds the dated intervals for a revaluation calculation and supplies the per-item steps of the
 * Calculation base class: coefficient, interest, principal and payment state, and denomination
 * rescaling. CalculateIntervals turns the rate list into intervals bounded by the configuration's
 * From and To. It splits them by month and then passes the list to splitIntervalsByDenominations,
 * which inserts marker intervals on fixed denomination dates and trims the closing interval. Each
 * per-item method reads prior state from the last entry in Items and writes onto the given item,
 * so results depend on Items holding the preceding item when the method runs.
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
    /// Класа која представља алатку (weapon, tool) која врши прерачун
    /// </summary>
    public class RevaluationCalculation : Calculation<RevaluationCalculationConfiguration>
    {
        /// <summary>
        /// Decimal places for accrued interest amounts in CalculateInterest; coefficients are
        /// rounded to CoefficientMaxNumberOfDecimals instead.
        /// </summary>
        private const int NumberOfDecimals = 2;

        /// <summary>
        /// Прорачун свих интервала за задату конфигурацију.
        /// </summary>
        protected override void CalculateIntervals()
        {
            List<Rate> rates = this.GetRates();

            for (int i = 0; i < rates.Count; i++)
            {
                // IsInterestCalculatedOnLastDay is nullable and read with .Value, so the
                // configuration must set it or this throws InvalidOperationException.
                CalculationInterval interval = new CalculationInterval()
                {
                    From = rates[i].FromDate,
                    Rate = rates[i].Value,
                    IsInterestCalculatedOnLastDay = this.Configuration.IsInterestCalculatedOnLastDay.Value,
                    ConfigurationTo = this.Configuration.To,
                    CanHaveDenomnation = true
                };

                // A rate that began before the calculation start is clamped; e.g. a rate from 1
                // January with Configuration.From on 15 January gives an interval starting 15
                // January.
                if (interval.From < this.Configuration.From)
                {
                    interval.From = this.Configuration.From;
                }

                // Rates are taken as ordered by FromDate: an interval ends the day before the next
                // rate begins, and the last one runs to Configuration.To. E.g. rates from 1 March
                // and 1 April give a first interval ending 31 March.
                if (i + 1 < rates.Count)
                {
                    interval.To = rates[i + 1].FromDate.AddDays(-1);
                }
                else
                {
                    interval.To = this.Configuration.To;
                }

                // SplitByMonth breaks the rate interval further using Configuration.Changes, and
                // the pieces are appended in order after earlier rates.
                this.Intervals.AddRange(interval.SplitByMonth(this.Configuration.Changes));
                // Runs over every interval collected so far, not just the new pieces, and sets the
                // same configured flag on each.
                this.Intervals.ForEach(x => x.IsInterestCalculatedOnLastDay = this.Configuration.IsInterestCalculatedOnLastDay.Value);
            }

            // Runs once after all rate intervals exist, so denomination dates are checked against
            // the complete month-split list.
            this.splitIntervalsByDenominations();
        }

        /// <summary>
        /// Прорачун коефицијента за дати CalculationItem. У овом струмент/алатки се користи формула (1+r/100).
        /// </summary>
        /// <param name="calculationItem">
        /// Тачка прорачуна за коју се врши тражени прорачун.
        /// </param>
        protected override void CalculateCoefficient(CalculationItem calculationItem)
        {
            // The coefficient starts at zero, so an ignored negative rate and the SimpleInterest
            // method both leave it at 0.
            calculationItem.Coefficient = 0.0M;
            // With the Ignores option a negative rate yields no coefficient; under any other
            // option a negative rate goes through the formulas and gives a negative coefficient.
            if (this.Configuration.MethodFoCalculationForNegativeRate == MethodFoCalculationForNegativeRate.Ignores && calculationItem.Rate < 0)
            {
                return;
            }

            int year = calculationItem.StartDate.Year;
            int month = calculationItem.StartDate.Month;
            // The item's day count is set against the length of the month it starts in, so a full
            // month gives an exponent or factor of 1.
            int totalDaysInMonth = this.GetTotalDaysInMonth(year, month);

            DateTime janFirst1994 = new DateTime(1994, 1, 1);
            DateTime janTwentyThird1994 = new DateTime(1994, 1, 23);
            // Items lying entirely between 1 and 23 January 1994 use 23 as the month length
            // instead of 31.
            if (calculationItem.StartDate >= janFirst1994 && calculationItem.EndDate <= janTwentyThird1994)
            {
                totalDaysInMonth = 23;
            }

            switch (this.Configuration.Method)
            {
                case CalculationMethod.ComoundInterest:
                    // Compound: (1 + r/100)^(days/monthDays) - 1, computed in double. E.g. rate 3
                    // over 15 days of a 30-day month: 1.03^0.5 - 1 ≈ 0.014889.
                    calculationItem.Coefficient = (decimal)Math.Pow((double)((calculationItem.Rate / 100) + 1), (double)(calculationItem.Days / (decimal)totalDaysInMonth)) - 1.0M;
                    break;
                case CalculationMethod.SimpleInterest:
                    break;
                case CalculationMethod.YearlyComoundInterest:
                    // Linear share of the monthly rate: rate 3 over 15 of 30 days gives 0.03 × 0.5
                    // = 0.015.
                    calculationItem.Coefficient = (calculationItem.Rate / 100) * (calculationItem.Days / (decimal)totalDaysInMonth);
                    break;
            }
            // Every branch, including the zero result, is rounded here before interest uses it.
            calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
        }

        /// <summary>
        /// Прорачун камате за дати CalculationItem.
        /// </summary>
        /// <param name="calculationItem">
        /// Тачка прорачуна за коју се врши тражени прорачун.
        /// </param>
        protected override void CalculateInterest(CalculationItem calculationItem)
        {
            // The last entry in Items is treated as the preceding item; with no items the previous
            // principal and interest are zero, so the first item accrues nothing.
            CalculationItem lastItem = this.Items.LastOrDefault();

            decimal prevPrincipal = lastItem != null ? lastItem.Principal : 0.0M;
            decimal prevTotalInterest = lastItem != null ? lastItem.TotalInterest : 0.0M;

            switch (this.Configuration.Method)
            {
                case CalculationMethod.ComoundInterest:
                    // The coefficient applies to principal plus interest accrued so far: principal
                    // 1000, total interest 50, coefficient 0.015 gives 15.75.
                    calculationItem.AccruedInterest = (prevPrincipal + prevTotalInterest) * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, RevaluationCalculation.NumberOfDecimals);
                    break;
                case CalculationMethod.SimpleInterest:
                    break;
                case CalculationMethod.YearlyComoundInterest:
                    // Only the previous principal earns interest here: the same figures give 1000
                    // × 0.015 = 15.00.
                    calculationItem.AccruedInterest = prevPrincipal * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, RevaluationCalculation.NumberOfDecimals);
                    break;
            }

            // The running total carries the previous total plus this item's AccruedInterest, which
            // the SimpleInterest branch does not assign.
            calculationItem.TotalInterest = prevTotalInterest + calculationItem.AccruedInterest;
        }

        /// <summary>
        /// Прорачун дуга, отплате и стања дута за дати CalculationItem.
        /// </summary>
        /// <param name="calculationItem">
        /// Тачка прорачуна за коју се врши тражени прорачун.
        /// </param>
        protected override void CalculateState(CalculationItem calculationItem)
        {
            CalculationItem lastItem = this.Items.LastOrDefault();

            decimal prevPrincipal = lastItem != null ? lastItem.Principal : 0.0M;
            decimal prevPaymentRest = lastItem != null ? lastItem.PaymentRest : 0.0M;
            decimal currentDebit = calculationItem.Debit ?? 0.0M;

            // Payments left over from earlier items (PaymentRest) are set against the previous
            // principal plus the new debit.
            decimal paymentBalance = prevPrincipal + currentDebit - prevPaymentRest;

            // E.g. principal 100, debit 20, rest 50 gives balance 70, and all 50 counts as paid.
            // With rest 150 the balance is -30: principal becomes 0, paid principal 120, and 30
            // carries forward as PaymentRest.
            if (paymentBalance >= 0)
            {
                calculationItem.Principal = paymentBalance;
                calculationItem.PaidPrincipal = prevPaymentRest;
                calculationItem.PaymentRest = 0.0M;
            }
            else
            {
                calculationItem.Principal = 0.0M;
                calculationItem.PaidPrincipal = prevPrincipal + currentDebit;
                calculationItem.PaymentRest = Math.Abs(paymentBalance);
            }
        }

        /// <summary>
        /// Прорачун дуга, отплате и стања дута за дати CalculationItem ако постоји негативна расхада.
        /// </summary>
        /// <param name="calculationItem">
        /// Тачка прорачуна за коју се врши тражени прорачун.
        /// </param>
        protected override void CalculateStateNegative(CalculationItem calculationItem)
        {
            CalculationItem lastItem = this.Items.LastOrDefault();

            decimal prevPrincipal = lastItem != null ? lastItem.Principal : 0.0M;
            decimal prevPaymentRest = lastItem != null ? lastItem.PaymentRest : 0.0M;
            decimal currentDebit = calculationItem.Debit ?? 0.0M;

            // Same balance as CalculateState, but here the principal is allowed to go negative
            // instead of turning into PaymentRest.
            decimal paymentBalance = prevPrincipal + currentDebit - prevPaymentRest;

            if (paymentBalance >= 0)
            {
                // When the previous principal was negative and the new balance is not, its
                // absolute value is reported as paid; e.g. previous -40, debit 100, no rest gives
                // principal 60 and paid principal 40.
                if (prevPrincipal >= 0)
                {
                    calculationItem.Principal = paymentBalance;
                    calculationItem.PaidPrincipal = 0.0M;
                    calculationItem.PaymentRest = 0.0M;
                }
                else
                { 
                    calculationItem.PaidPrincipal = Math.Abs(prevPrincipal);
                    calculationItem.Principal = paymentBalance;
                    calculationItem.PaymentRest = 0.0M;
                }
            }
            else
            {
                // A negative balance stays as a negative principal, PaymentRest is cleared, and
                // the current debit is reported as paid principal.
                calculationItem.Principal = paymentBalance;
                calculationItem.PaidPrincipal = currentDebit;
                calculationItem.PaymentRest = 0.0M;
            }
        }

        /// <summary>
        /// Прерачунавање остварене камате, стања главнице, стања обуставе и стања дуга за дену миналуте.
        /// </summary>
        /// <param name="calculationItem">
        /// Тачка прорачуна за коју се врши тражени прорачун.
        /// </param>
        protected override void CalculateDenomination(CalculationItem calculationItem)
        {
            // Nothing is rescaled for the first item or for items without a denomination.
            if (this.Items.Count == 0)
            {
                return;
            }

            if (!calculationItem.Denomination.HasValue)
            {
                return;
            }

            // The four balances of the preceding item are divided by the denomination value
            // without rounding; e.g. principal 5,000,000 with denomination 10,000 becomes 500. No
            // other field of the item is set here.
            CalculationItem lastItem = this.Items.Last();
            calculationItem.TotalInterest = lastItem.TotalInterest / calculationItem.Denomination.Value; //остварена камата
            calculationItem.Principal = lastItem.Principal / calculationItem.Denomination.Value; //стања главнице
            calculationItem.Debt = lastItem.Debt / calculationItem.Denomination.Value; // стања дуга
            calculationItem.PaymentRest = lastItem.PaymentRest / calculationItem.Denomination.Value; // стања обуставе 
        }

        /// <summary>
        /// Деси се на неком интервалу долази до мењања валуте, и како у листи рачунских интервала нема
        /// овог интервала, вршимо манипулацију и раздвајамо тај интервал на два арм додајемо новодобијени интервал.
        /// Такође повећавамо тренутну денарницу.
        /// </summary>
        private void splitIntervalsByDenominations()
        {
            // The result goes into a new list that replaces Intervals at the end, since Intervals
            // is being enumerated during the loop.
            List<CalculationInterval> intervals = new List<CalculationInterval>();

            // Fixed denomination dates and divisors, matched only by exact date equality or by
            // falling inside an interval's From..To range.
            List<CalculationDenomination> denominations = new List<CalculationDenomination>();
            denominations.Add(new CalculationDenomination { Date = new DateTime(1965, 8, 1), Value = 100 });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1990, 1, 1), Value = 10000 });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1992, 7, 1), Value = 10 });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1993, 10, 1), Value = 1000000 });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1994, 1, 1), Value = 1000000000 });
            denominations.Add(new CalculationDenomination { Date = new DateTime(1994, 1, 24), Value = 13000000 });

            // Holds the input interval from the previous iteration, so no marker is inserted
            // before the very first interval or after one that was itself a calculation change.
            CalculationInterval previousInterval = null;

            foreach (var interval in Intervals)
            {
                // Case one: a calculation-change interval starting exactly on a denomination date
                // is kept, preceded by a marker when the previous interval allows it.
                if (interval.IsCalculationChange && denominations.Any(x => x.Date == interval.From))
                {
                    var denomination = denominations.First(x => x.Date == interval.From);
                    if (previousInterval != null && !previousInterval.IsCalculationChange)
                    {
                        // Marker interval: no To, Debit or Payment, only the rate and the
                        // denomination value for that date.
                        intervals.Add(new CalculationInterval()
                        {
                            Rate = interval.Rate,
                            From = denomination.Date,
                            To = null,
                            Debit = null,
                            Payment = null,
                            Denomination = denomination.Value
                        });
                    }

                    intervals.Add(interval);
                }
                else if (denominations.Any(x => x.Date >= interval.From && x.Date <= interval.To))
                {
                    // Case two: a denomination date falls within From..To. Only the first match in
                    // list order is used, and an interval with no To never matches because the
                    // lifted comparison is false.
                    var denomination = denominations.First(x => x.Date >= interval.From && x.Date <= interval.To);
                    if (denomination.Date == interval.From)
                    {
                        if (previousInterval != null && !previousInterval.IsCalculationChange)
                        {
                            intervals.Add(new CalculationInterval()
                            {
                                Rate = interval.Rate,
                                From = denomination.Date,
                                To = null,
                                Debit = null,
                                Payment = null,
                                Denomination = denomination.Value
                            });
                        }

                        // An interval starting on a denomination date and ending at
                        // Configuration.To is dropped when interest is not calculated on the last
                        // day.
                        if (interval.To != null && interval.To == this.Configuration.To)
                        {
                            if (interval.IsInterestCalculatedOnLastDay)
                            {
                                intervals.Add(interval);
                            }
                        }
                        else
                        {
                            intervals.Add(interval);
                        }
                    }
                    else
                    {
                        // A denomination date inside the interval splits it into three parts: the
                        // days before it, the marker, and the remainder from the denomination
                        // date. Debit and payment stay with the first real part only.
                        intervals.Add(new CalculationInterval()
                        {
                            Rate = interval.Rate,
                            From = interval.From,
                            To = denomination.Date.AddDays(-1),
                            Debit = interval.Debit,
                            Payment = interval.Payment,
                            Denomination = interval.Denomination
                        });
                        // The marker and the remainder both start on the denomination date; the
                        // remainder keeps the old Denomination and the interval's original end.
                        intervals.Add(new CalculationInterval()
                        {
                            Rate = interval.Rate,
                            From = denomination.Date,
                            To = null,
                            Debit = null,
                            Payment = null,
                            Denomination = denomination.Value
                        });
                        intervals.Add(new CalculationInterval()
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
                    // Case three, no denomination: an interval ending at Configuration.To is kept
                    // whole only when interest is calculated on the last day. Otherwise it becomes
                    // a copy ending one day earlier (1–31 March becomes 1–30 March) that drops
                    // Debit, Payment and Denomination.
                    if (interval.To != null && interval.To == this.Configuration.To)
                    {
                        if (interval.IsInterestCalculatedOnLastDay)
                        {
                            intervals.Add(interval);
                        }
                        else
                        {
                            // With a single change the copy is skipped when the interval starts on
                            // Configuration.To, where it would end before it starts; otherwise the
                            // copy is made only when From is earlier than To.
                            if (this.Configuration.Changes.Count == 1)                            
                            {
                                if (interval.From != this.Configuration.To)
                                {
                                    intervals.Add(new CalculationInterval()
                                    {
                                        Rate = interval.Rate,
                                        From = interval.From,
                                        To = interval.To.Value.AddDays(-1),
                                        Debit = null,
                                        Payment = null
                                    });
                                }
                            }
                            else if (interval.From < interval.To)
                            {
                                intervals.Add(new CalculationInterval()
                                {
                                    Rate = interval.Rate,
                                    From = interval.From,
                                    To = interval.To.Value.AddDays(-1),
                                    Debit = null,
                                    Payment = null
                                });
                            }
                        }
                    }
                    else
                    {
                        // Intervals that do not end at Configuration.To pass through unchanged.
                        intervals.Add(interval);
                    }
                }

                // Only the input interval is remembered here, never a marker or a shortened copy
                // added in this iteration.
                previousInterval = interval;
            }

            // Markers, split parts and trimmed copies now replace the month-split list that
            // CalculateIntervals built.
            Intervals = intervals;
        }
    }
}
