/*
 * Computes interest for an agreed rate made of a rate table value plus a configured fixed margin,
 * over the period from Configuration.From to Configuration.To. CalculateIntervals turns the rates
 * into dated intervals, clipped to that period and split by month or year. The other overrides
 * work on one CalculationItem at a time. Each reads the last entry already in Items as the carried
 * principal, total interest and payment remainder. CalculateInterest reads the item's Coefficient,
 * so CalculateCoefficient must run first. Configuration.DoTransferOfEquity is shared state: the
 * state methods switch it off after applying it once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;

namespace Zalnodor.Interest.Calculations
{
    /// <summary>
    /// Калькуляција конкретне камате за објекат AgreedRateFixedCalculation
    /// за одређени временски интервал ("од" и "до")
    /// </summary>
    public class AgreedRateFixedWithPublicRevenuesCalculation : Calculation<AgreedRateFixedCalculationConfiguration>
    {
        /// <summary>
        /// Прецизност заокруживања
        /// </summary>
        private const int NumberOfDecimals = 2;

        #region Override-ovane fje

        /// <summary>
        /// Рачунање интервала за одабрани период и конфигурацију
        /// </summary>
        protected override void CalculateIntervals()
        {
            // Clearing first means a second run does not add intervals on top of those from an
            // earlier run.
            Intervals.Clear();

            var rates = GetRates();

            for (var i = 0; i < rates.Count; i++)
            {
                // Rate is a percentage: a table value of 3 plus a FixedRate of 2 gives 5.
                var interval = new CalculationInterval
                {
                    From = rates[i].FromDate,
                    Rate = rates[i].Value + Configuration.FixedRate.Value,
                    IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
                    ConfigurationTo = Configuration.To
                };

                // A rate that began before the period is clipped, so a rate starting Jan 1 with
                // From set to Feb 10 gives an interval starting Feb 10.
                if (interval.From < Configuration.From)
                {
                    interval.From = Configuration.From;
                }

                // Each interval ends the day before the next rate starts, so intervals do not
                // overlap. For example, a next rate starting Mar 1 gives Feb 28, or Feb 29 in a
                // leap year. The last rate runs to Configuration.To.
                if (i + 1 < rates.Count)
                {
                    interval.To = rates[i + 1].FromDate.AddDays(-1);
                }
                else
                {
                    interval.To = Configuration.To;
                }

                // Only Annual splits by year. Monthly, Daily and any other value split by month,
                // and Configuration.Changes is passed to the split in every case.
                switch (Configuration.CrossSectionType)
                {
                    case CalculationCrossSectionType.Monthly:
                        Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
                        break;
                    case CalculationCrossSectionType.Annual:
                        Intervals.AddRange(interval.SplitByYear(Configuration.Changes));
                        break;
                    case CalculationCrossSectionType.Daily:
                    default:
                        Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
                        break;
                }
            }
        }

        /// <summary>
        /// Рачуна коефицијент
        /// </summary>
        /// <param name="calculationItem">Ставка калкулације</param>
        protected override void CalculateCoefficient(CalculationItem calculationItem)
        {
            // Starting from zero means Proportional, and any method value not listed, end with a
            // zero coefficient.
            calculationItem.Coefficient = 0.0M;
            // The year length comes from the item's start year, so an item crossing a year
            // boundary uses that single year's day count.
            var yearDays = GetTotalDaysInYear(calculationItem.StartDate.Year);

            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    // Example: 5% for 73 of 365 days gives 1.05^0.2 - 1 ≈ 0.009806. The power is
                    // taken in double, so precision is limited to double before converting back to
                    // decimal. Casting Days to decimal keeps the day ratio from being integer
                    // division.
                    calculationItem.Coefficient = (decimal)Math.Pow((double)(1 + (calculationItem.Rate / 100)), (double)((decimal)calculationItem.Days / yearDays)) - 1.0M;
                    break;
                case CalculationMethod.Proportional:
                    break;
                case CalculationMethod.Simple:
                    // Example: 5 / 100 * (73 / 365) = 0.01.
                    calculationItem.Coefficient = calculationItem.Rate / 100 * ((decimal)calculationItem.Days / yearDays);
                    break;
            }

            // CalculateInterest multiplies by this rounded value, not the unrounded one.
            calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
        }

        /// <summary>
        /// Рачуна камату
        /// </summary>
        /// <param name="calculationItem">Ставка калкулације</param>
        protected override void CalculateInterest(CalculationItem calculationItem)
        {
            // The last item in Items is treated as the previous one. When Items is empty,
            // principal, total interest and remainder all start at zero.
            var lastCalculationItemFromPreviousInterval = Items.LastOrDefault();

            // Основица
            var principal = lastCalculationItemFromPreviousInterval != null ? lastCalculationItemFromPreviousInterval.Principal : 0.0M;

            // претходна обрачуната укупна камата
            var totalInterest = lastCalculationItemFromPreviousInterval != null ? lastCalculationItemFromPreviousInterval.TotalInterest : 0.0M;

            // Плаћени дуг
            var paymentRest = lastCalculationItemFromPreviousInterval != null ? lastCalculationItemFromPreviousInterval.PaymentRest : 0.0M;

            #region Цесија
            // The flag is not cleared here; CalculateState and CalculateStateNegative clear it.
            // The transfer therefore reaches this method only if interest is computed before state
            // for the same item.
            if (lastCalculationItemFromPreviousInterval != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.Principal:
                        // This option leaves the carried principal unchanged.
                        principal = lastCalculationItemFromPreviousInterval.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.PrincipalAndTotalInterest:
                        // Total interest is folded into principal and restarts at zero, so
                        // principal 1000 with interest 50 becomes principal 1050 with interest 0.
                        principal = lastCalculationItemFromPreviousInterval.Principal + lastCalculationItemFromPreviousInterval.TotalInterest;
                        totalInterest = 0.0M;

                        // With Method3 and Balance, the payment remainder is applied against the
                        // new principal immediately.
                        if (Configuration.PaymentMethod == CalculationPaymentMethod.Method3 &&
                            Configuration.MethodOfCalculatingInterest == MethodOfCalculatingInterest.Balance)
                        {

                            // дуг после плаћања
                            var tempPrincipal = principal - paymentRest;

                            // није постоји вишак уплате
                            if (tempPrincipal >= 0)
                            {
                                principal = tempPrincipal;
                                // CalculateState also sets PaidPrincipal and PaymentRest on the
                                // item, so whichever of the two methods runs later determines the
                                // stored values.
                                calculationItem.PaidPrincipal = paymentRest;
                                calculationItem.PaymentRest = 0.0M;
                            }
                            else
                            {
                                // PaidPrincipal is taken before principal is zeroed. Example: 1050
                                // against a remainder of 1200 gives PaidPrincipal 1050, principal
                                // 0 and PaymentRest 150.
                                calculationItem.PaidPrincipal = principal;
                                principal = 0.0M;
                                calculationItem.PaymentRest = Math.Abs(tempPrincipal);
                            }
                        }
                        break;
                }
            }
            #endregion

            // Укупна камата до тренутка задужења, односно раздужења
            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    // Обрачунату камату заокружите на две децимале
                    calculationItem.AccruedInterest = (principal + totalInterest) * calculationItem.Coefficient;
                    // Math.Round on a decimal sends midpoints to the even digit, so 10.2963
                    // becomes 10.30 and 10.125 becomes 10.12.
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
                // Proportional leaves AccruedInterest at whatever value the item already holds.
                case CalculationMethod.Proportional:
                    break;
                case CalculationMethod.Simple:
                    // Обрачунату камату заокружите на две децимале
                    calculationItem.AccruedInterest = principal * calculationItem.Coefficient;
                    calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
                    break;
            }

            // The principal adjusted above stays local to this method. The item's Principal is set
            // by the state methods.
            calculationItem.TotalInterest = totalInterest + calculationItem.AccruedInterest;
        }

        /// <summary>
        /// Рачуна стање калкулације
        /// </summary>
        /// <param name="calculationItem">Ставка калкулације</param>
        protected override void CalculateState(CalculationItem calculationItem)
        {
            // Carries values over from the previous item just as CalculateInterest does.
            var lastCalculationItemFromPreviousInterval = Items.LastOrDefault();

            // Основица
            var principal = lastCalculationItemFromPreviousInterval != null ? lastCalculationItemFromPreviousInterval.Principal : 0.0M;

            // Плаћени дуг
            var paymentRest = lastCalculationItemFromPreviousInterval != null ? lastCalculationItemFromPreviousInterval.PaymentRest : 0.0M;

            // Задужење
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0M;

            #region Цесија
            // The same transfer adjustment is made here, but total interest is not touched.
            if (lastCalculationItemFromPreviousInterval != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.Principal:
                        principal = lastCalculationItemFromPreviousInterval.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.PrincipalAndTotalInterest:
                        principal = lastCalculationItemFromPreviousInterval.Principal + lastCalculationItemFromPreviousInterval.TotalInterest;
                        break;
                }

                // Switching the flag off means the transfer is applied only at the first item that
                // reaches it. Later items take the carried values as they are.
                Configuration.DoTransferOfEquity = false;
            }
            #endregion

            // The net balance is previous principal plus new debit minus leftover payment, for
            // example 1000 + 200 - 300 = 900. That gives Principal 900, PaidPrincipal 300 and
            // PaymentRest 0.
            var tempPrincipal = principal + debit - paymentRest;
            // расподела плаћеног на главну обавезу

            // није постоји вишак уплате
            if (tempPrincipal >= 0)
            {
                calculationItem.Principal = tempPrincipal;
                calculationItem.PaidPrincipal = paymentRest;
                calculationItem.PaymentRest = 0.0M;
            }
            else
            {
                // Overpayment case. Example: principal 1000, no debit and a remainder of 1500 give
                // -500. The result is Principal 0 and PaymentRest 500. PaidPrincipal is 1000 under
                // Method3 with Balance, and otherwise the debit, here 0.
                if (Configuration.PaymentMethod == CalculationPaymentMethod.Method3 &&
                    Configuration.MethodOfCalculatingInterest == MethodOfCalculatingInterest.Balance &&
                    !calculationItem.Debit.HasValue)
                {
                    calculationItem.PaidPrincipal = principal;
                }
                else
                {
                    calculationItem.PaidPrincipal = debit;
                }

                calculationItem.Principal = 0.0M;

                // основица је 0, па је остатак плаћања 
                calculationItem.PaymentRest = Math.Abs(tempPrincipal);
            }
        }

        /// <summary>
        /// Рачуна стање калкулације
        /// када постоје негативни интервали
        /// </summary>
        /// <param name="calculationItem">Ставка калкулације</param>
        protected override void CalculateStateNegative(CalculationItem calculationItem)
        {
            // Unlike CalculateState, this variant lets principal go negative and never carries a
            // payment remainder forward.
            var lastCalculationItemFromPreviousInterval = Items.LastOrDefault();

            // Основица за претходни интервал
            var principal = lastCalculationItemFromPreviousInterval != null ? lastCalculationItemFromPreviousInterval.Principal : 0.0M;

            // Плаћени дуг за претходни интервал
            var paymentRest = lastCalculationItemFromPreviousInterval != null ? lastCalculationItemFromPreviousInterval.PaymentRest : 0.0M;

            // Задужење за тренутни интервал
            var debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0M;

            // Same one-time transfer adjustment as in CalculateState, also switching the flag off.
            if (lastCalculationItemFromPreviousInterval != null && Configuration.DoTransferOfEquity)
            {
                switch (Configuration.TransferOfEquityAtCombinedMethod)
                {
                    case TransferOfEquityAtCombinedMethod.Principal:
                        principal = lastCalculationItemFromPreviousInterval.Principal;
                        break;
                    case TransferOfEquityAtCombinedMethod.PrincipalAndTotalInterest:
                        principal = lastCalculationItemFromPreviousInterval.Principal + lastCalculationItemFromPreviousInterval.TotalInterest;
                        break;
                }

                Configuration.DoTransferOfEquity = false;
            }

            var tempPrincipal = principal + debit - paymentRest;

            // није постоји вишак уплате
            if (tempPrincipal >= 0)
            {
                // With a non-negative previous principal, the remainder is absorbed into the new
                // principal and nothing is counted as paid.
                if (principal >= 0)
                {
                    calculationItem.Principal = tempPrincipal;
                    calculationItem.PaidPrincipal = 0.0M;
                    calculationItem.PaymentRest = 0.0M;
                }
                else
                {
                    // A negative previous principal counts as paid once a debit brings the balance
                    // back up. For example, -200 followed by a debit of 500 gives Principal 300
                    // and PaidPrincipal 200.
                    calculationItem.PaidPrincipal = Math.Abs(principal);
                    calculationItem.Principal = tempPrincipal;
                    calculationItem.PaymentRest = 0.0M;
                }
            }
            else
            {
                // An overpayment stays as negative principal. For example, 100 with a remainder of
                // 300 gives Principal -200, and PaidPrincipal equals the debit, here 0.
                calculationItem.Principal = tempPrincipal;
                calculationItem.PaidPrincipal = debit;

                // основица није 0, па је остатак плаћања 0
                calculationItem.PaymentRest = 0.0M;
            }
        }

        #endregion
    }
}
