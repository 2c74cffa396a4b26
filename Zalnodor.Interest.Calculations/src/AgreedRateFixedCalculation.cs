/*
 * Builds an interest schedule in which a fixed agreed rate is applied either alone or as a margin
 * on top of reference rates. The choice is driven by Configuration.MyRateType. CalculateIntervals
 * turns the configured period into rate intervals in Intervals, and CalculateCoefficient turns
 * each item's rate and day count into a growth factor using the shared day-count helpers.
 * CalculateInterest and the two state methods treat the last entry already in Items as the
 * previous state, so the item being computed should not yet be in Items. The item's coefficient
 * must be set before its interest is computed.
 */
namespace Zalnodor.Interest.Calculations
{
    using Zalnodor.Interest.Model.DomainModels;

    using System;
    using System.Linq;

    using Model.Calculations;
    using Model.Calculations.Configurations;

    /// <summary>
    /// The rate type decides two things: how the configured period is cut into intervals, and which
    /// coefficient helper (daily, monthly or yearly) prices each item.
    /// </summary>
    public class AgreedRateFixedCalculation : Calculation<AgreedRateFixedCalculationConfiguration>
    {
        /// <summary>
        /// Accrued interest is rounded to 2 decimals, while coefficients keep
        /// CoefficientMaxNumberOfDecimals.
        /// </summary>
        private const int NumberOfDecimals = 2;

        /// <summary>
        /// Appends to Intervals without clearing it. FixedRate and IsInterestCalculatedOnLastDay
        /// must hold values, because reading .Value on an empty nullable throws
        /// InvalidOperationException. A MyRateType outside the four cases adds no intervals.
        /// </summary>
        protected override void CalculateIntervals()
        {
            CalculationInterval calculationInterval;

            switch (Configuration.MyRateType)
            {
                case MyRateType.Basic:
                    // Basic, Monthly and Annual all start from one interval spanning From to To at
                    // FixedRate. They differ only in the split method that receives Changes.
                    calculationInterval = new CalculationInterval
                    {
                        From = Configuration.From,
                        To = Configuration.To,
                        Rate = Configuration.FixedRate.Value,
                        IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                        ConfigurationTo = Configuration.To
                    };
                    Intervals.AddRange(calculationInterval.SplitByChanges(Configuration.Changes));
                    break;
                case MyRateType.Monthly:
                    calculationInterval = new CalculationInterval
                    {
                        From = Configuration.From,
                        To = Configuration.To,
                        Rate = Configuration.FixedRate.Value,
                        IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                        ConfigurationTo = Configuration.To
                    };
                    Intervals.AddRange(calculationInterval.SplitByMonth(Configuration.Changes));
                    break;
                case MyRateType.Annual:
                    calculationInterval = new CalculationInterval
                    {
                        From = Configuration.From,
                        To = Configuration.To,
                        Rate = Configuration.FixedRate.Value,
                        IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                        ConfigurationTo = Configuration.To
                    };
                    Intervals.AddRange(calculationInterval.SplitByYear(Configuration.Changes));
                    break;

                case MyRateType.Combined:
                    // Without bounds, GetRates is asked for rates with no date limits.
                    var rates = GetRates();

                    if (rates.Count > 0)
                    {
                        // Each rate opens an interval at its FromDate, clamped up to
                        // Configuration.From. The interval ends the day before the next rate's
                        // FromDate, and the last one ends at Configuration.To. This relies on
                        // rates being in ascending FromDate order. Example: rates from Jan 1 and
                        // Mar 15, with From Feb 1 and To Dec 31, give Feb 1–Mar 14 and Mar 15–Dec
                        // 31.
                        for (int index = 0; index < rates.Count; index++)
                        {
                            calculationInterval = new CalculationInterval
                            {
                                From = rates[index].FromDate,
                                Rate = rates[index].Value + Configuration.FixedRate.Value,
                                IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                                ConfigurationTo = Configuration.To
                            };

                            if (calculationInterval.From < Configuration.From)
                            {
                                calculationInterval.From = Configuration.From;
                            }

                            if (index + 1 < rates.Count)
                            {
                                calculationInterval.To = rates[index + 1].FromDate.AddDays(-1);
                            }
                            else
                            {
                                calculationInterval.To = Configuration.To;
                            }

                            Intervals.AddRange(calculationInterval.SplitByYear(Configuration.Changes));
                        }
                    }
                    else
                    {
                        // Fallback when GetRates returns nothing: Euribor/Libor rates are
                        // requested from the convergence start date.
                        // AgreedRateFixedPeriodOfConvergementStartDate must have a value, and only
                        // its date part is passed on.
                        var rateSelector = Configuration.AgreedRateFixedPeriodOfConvergement;
                        var periodOfConvergementStartDate = Configuration.AgreedRateFixedPeriodOfConvergementStartDate;

                        var rates2 = GetEuriborOrLiborRates(rateSelector, periodOfConvergementStartDate.Value.Date, Configuration.AgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergement);
                        for (int index = 0; index < rates2.Count; index++)
                        {
                            // If AgreedRateFixedMaturity matches none of the three cases,
                            // rateValue stays 0 and the interval carries FixedRate alone.
                            decimal rateValue = 0.00M;
                            switch (Configuration.AgreedRateFixedMaturity)
                            {
                                case Model.Calculations.AgreedRateFixedMaturity.Monthly:
                                    // When the flag is set, a negative reference rate is kept and
                                    // lowers the total: -0.5 + 2.0 = 1.5. Otherwise it is floored
                                    // at 0, giving 2.0.
                                    if (Configuration.IsReductedFixedPartForNegativeRates.Value) rateValue = rates2[index].OneMonthRate;
                                    else
                                    {
                                        if (rates2[index].OneMonthRate < 0) rateValue = 0;
                                        else rateValue = rates2[index].OneMonthRate;
                                    }

                                    break;
                                case Model.Calculations.AgreedRateFixedMaturity.Quarterly:
                                    if (Configuration.IsReductedFixedPartForNegativeRates.Value) rateValue = rates2[index].ThreeMonthsRate;
                                    else
                                    {
                                        if (rates2[index].ThreeMonthsRate < 0) rateValue = 0;
                                        else rateValue = rates2[index].ThreeMonthsRate;
                                    }

                                    break;
                                case Model.Calculations.AgreedRateFixedMaturity.BiAnnual:
                                    if (Configuration.IsReductedFixedPartForNegativeRates.Value) rateValue = rates2[index].SixMonthsRate;
                                    else
                                    {
                                        if (rates2[index].SixMonthsRate < 0) rateValue = 0;
                                        else rateValue = rates2[index].SixMonthsRate;
                                    }

                                    break;
                            }

                            // Built and bounded exactly like the GetRates branch above.
                            calculationInterval = new CalculationInterval
                            {
                                From = rates2[index].FromDate,
                                Rate = rateValue + Configuration.FixedRate.Value,
                                IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                                ConfigurationTo = Configuration.To
                            };

                            if (calculationInterval.From < Configuration.From)
                            {
                                calculationInterval.From = Configuration.From;
                            }

                            if (index + 1 < rates2.Count)
                            {
                                calculationInterval.To = rates2[index + 1].FromDate.AddDays(-1);
                            }
                            else
                            {
                                calculationInterval.To = Configuration.To;
                            }

                            Intervals.AddRange(calculationInterval.SplitByYear(Configuration.Changes));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts from 0, so an unmatched rate type yields a coefficient of 0. Only the item's
        /// StartDate selects the month or year whose length is used, even if the item runs into the
        /// next one. Basic hands the rate straight to the daily helper, so it is applied per day.
        /// Combined prices like Annual.
        /// </summary>
        protected override void CalculateCoefficient(CalculationItem calculationItem)
        {
            calculationItem.Coefficient = 0.0M;

            var currentTime = calculationItem.StartDate;

            switch (Configuration.MyRateType)
            {
                case MyRateType.Basic:
                    calculationItem.Coefficient = GetDailyCoefficient(calculationItem.Rate, calculationItem.Days,
                        currentTime.Year, currentTime.Month, currentTime.Day);
                    break;
                case MyRateType.Monthly:
                    calculationItem.Coefficient = GetMonthlyCoefficient(calculationItem.Rate, calculationItem.Days,
                        currentTime.Year, currentTime.Month);
                    break;
                case MyRateType.Annual:
                    calculationItem.Coefficient = GetYearlyCoefficient(calculationItem.Rate, calculationItem.Days,
                        currentTime.Year);
                    break;
                case MyRateType.Combined:
                    calculationItem.Coefficient = GetYearlyCoefficient(calculationItem.Rate, calculationItem.Days,
                        currentTime.Year);
                    break;
            }

            calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
        }

        /// <summary>
        /// Before the first item there is no previous entry, so the principal is 0 and accrued
        /// interest is 0. Example with previous principal 1000, previous total interest 50 and
        /// coefficient 0.01: Compound gives (1050 × 0.01) = 10.50, and Simple gives 10.00. Advance
        /// does not assign AccruedInterest, so the total adds whatever the item already holds.
        /// </summary>
        protected override void CalculateInterest(CalculationItem calculationItem)
        {
            var lastCalculation = Items.LastOrDefault();
            decimal lastPrincipal = lastCalculation?.Principal ?? 0.0M;
            decimal lastTotalInterest = lastCalculation?.TotalInterest ?? 0.0M;

            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    calculationItem.AccruedInterest = (lastPrincipal + lastTotalInterest) * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                case CalculationMethod.Advance:
                    break;
                case CalculationMethod.Simple:
                    calculationItem.AccruedInterest = lastPrincipal * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
            }

            calculationItem.TotalInterest = lastTotalInterest + calculationItem.AccruedInterest;
        }

        /// <summary>
        /// Any payment rest left over from earlier is used against the previous principal plus the
        /// new debit. Example: 100 + 20 − 50 = 70 leaves principal 70, records 50 as paid, and
        /// clears the rest.
        /// </summary>
        protected override void CalculateState(CalculationItem calculationItem)
        {
            var lastCalculation = Items.LastOrDefault();
            decimal lastPrincipal = lastCalculation?.Principal ?? 0.0M;
            decimal lastPaymentRest = lastCalculation?.PaymentRest ?? 0.0M;
            decimal currentCalculationDebit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0M;

            var difference = lastPrincipal + currentCalculationDebit - lastPaymentRest;
            // Example: previous principal 100, debit 20, payment rest 150 gives difference -30.
            // Principal becomes 0, 120 is recorded as paid, and 30 is carried forward.
            if (difference >= 0.0M)
            {
                calculationItem.Principal = difference;
                calculationItem.PaidPrincipal = lastPaymentRest;
                calculationItem.PaymentRest = 0.0M;
            }
            else
            {
                calculationItem.Principal = 0.0M;
                calculationItem.PaidPrincipal = lastPrincipal + currentCalculationDebit;
                calculationItem.PaymentRest = Math.Abs(difference);
            }
        }

        /// <summary>
        /// Unlike CalculateState, this lets the principal go negative and always clears
        /// PaymentRest.
        /// </summary>
        protected override void CalculateStateNegative(CalculationItem calculationItem)
        {
            var lastCalculation = Items.LastOrDefault();
            decimal lastPrincipal = lastCalculation?.Principal ?? 0.0M;
            decimal lastPaymentRest = lastCalculation?.PaymentRest ?? 0.0M;
            decimal currentCalculationDebit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0M;

            var difference = lastPrincipal + currentCalculationDebit - lastPaymentRest;
            if (difference >= 0.0M)
            {
                // Example: previous principal −30 and debit 50 give difference 20. The earlier
                // negative balance of 30 is recorded as paid and the principal becomes 20.
                if (lastPrincipal >= 0.0M)
                {
                    calculationItem.Principal = difference;
                    calculationItem.PaidPrincipal = 0.0M;
                    calculationItem.PaymentRest = 0.0M;
                }
                else
                {
                    calculationItem.PaidPrincipal = Math.Abs(lastPrincipal);
                    calculationItem.Principal = difference;
                    calculationItem.PaymentRest = 0.0M;
                }
            }
            else
            {
                // Example: previous principal 10 and debit −40 give principal −30, and the debit
                // −40 is recorded as PaidPrincipal.
                calculationItem.Principal = difference;
                calculationItem.PaidPrincipal = currentCalculationDebit;
                calculationItem.PaymentRest = 0.0M;
            }
        }
    }
}
