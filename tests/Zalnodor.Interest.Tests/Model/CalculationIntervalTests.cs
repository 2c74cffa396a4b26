/*
 * Runs the interest calculation end to end on a small case, and checks two configuration helpers
 * by themselves. TwoRatesCalculation replaces interval building with two fixed rate periods that
 * meet in mid-February. The first test calls Calculate on it and checks the items it produces,
 * then the totals CalculationSums adds up from those items. The other two tests check SplitByYear
 * on one interval, and GetSubConfigurations on a default-interest configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// The agreed rate calculation over two rate periods, as the calculations with rate tables
    /// build them, without reading the rate tables.
    /// </summary>
    public class TwoRatesCalculation : AgreedRateFixedCalculation
    {
        /// <summary>
        /// Builds two rate periods that touch, with no gap: the first ends on the 14th and the
        /// second starts on the 15th. Each period is then cut at month ends and at change dates by
        /// SplitByMonth.
        /// </summary>
        protected override void CalculateIntervals()
        {
            // Both periods keep ConfigurationTo as the end of the whole calculation and count the
            // last day. The expected day counts in the test (31, 14, 14, 31) assume both.
            var first = new CalculationInterval { From = Configuration.From, To = new DateTime(2021, 2, 14), Rate = 3.6m, ConfigurationTo = Configuration.To, IsInterestCalculatedOnLastDay = true };
            var second = new CalculationInterval { From = new DateTime(2021, 2, 15), To = Configuration.To, Rate = 7.2m, ConfigurationTo = Configuration.To, IsInterestCalculatedOnLastDay = true };
            // The first period's pieces go in before the second's, so Intervals stay in date
            // order, as the ordered item assertions expect.
            Intervals.AddRange(first.SplitByMonth(Configuration.Changes));
            Intervals.AddRange(second.SplitByMonth(Configuration.Changes));
        }
    }

    public class CalculationIntervalTests
    {
        [Fact]
        public void DebitPaymentAndRateChangeGiveIntervalsItemsAndSums()
        {
            // Simple interest in German mode. The expected amounts below use the actual number of
            // days over a 360-day year.
            var configuration = new AgreedRateFixedCalculationConfiguration
            {
                From = new DateTime(2021, 1, 1),
                To = new DateTime(2021, 3, 31),
                MyRateType = MyRateType.Annual,
                Method = CalculationMethod.Simple,
                Mode = CalculationMode.German,
                PaymentMethod = CalculationPaymentMethod.InterestThenPrincipal
            };
            // A debit on the first day produces its own item with 0 days and no interest, ahead of
            // January.
            configuration.Changes.Add(new CalculationChange { Type = CalculationChangeType.Debit, Date = new DateTime(2021, 1, 1), Amount = 1000m });
            // The payment on the first of March lands between the February and March pieces, so it
            // gets its own 0-day item.
            configuration.Changes.Add(new CalculationChange { Type = CalculationChangeType.Payment, Date = new DateTime(2021, 3, 1), Amount = 500m });
            var calculation = new TwoRatesCalculation { Configuration = configuration };

            calculation.Calculate();

            // Debit, January, 1-14 February at 3.6 %; 15-28 February, payment, March at 7.2 %.
            Assert.Equal(new int[] { 0, 31, 14, 14, 0, 31 }, calculation.Items.Select(x => x.Days));
            // Only the interval items carry an end date; the debit and payment rows have null.
            Assert.Equal(new DateTime?[] { null, new DateTime(2021, 1, 31), new DateTime(2021, 2, 14), new DateTime(2021, 2, 28), null, new DateTime(2021, 3, 31) }, calculation.Items.Select(x => x.EndDate));
            Assert.Equal(1000m, calculation.Items[0].Debit);
            Assert.Equal(500m, calculation.Items[4].Payment);
            // 1000 * 3.6 % * 31/360 = 3.10, * 14/360 = 1.40, 1000 * 7.2 % * 14/360 = 2.80; the
            // payment clears 7.30 interest and 492.70 principal; 507.30 * 7.2 % * 31/360 = 3.15.
            Assert.Equal(new decimal[] { 0m, 3.10m, 1.40m, 2.80m, 0m, 3.15m }, calculation.Items.Select(x => x.AccruedInterest));

            // CalculationSums is built only from the items, so these totals depend on nothing but
            // the rows checked above.
            var sums = new CalculationSums(calculation.Items);

            Assert.Equal(1000m, sums.TotalDebit);
            Assert.Equal(500m, sums.TotalPayment);
            // 3.10 + 1.40 + 2.80 + 3.15 = 10.45, all accrued interest, including what the payment
            // already cleared.
            Assert.Equal(10.45m, sums.TotalInterest);
            // 10.45 accrued minus the 7.30 paid = 3.15, the March interest only.
            Assert.Equal(3.15m, sums.RemaingInterest);
            // 1000 - 492.70 = 507.30.
            Assert.Equal(507.30m, sums.RemaingPrincipal);
            // 507.30 principal + 3.15 interest = 510.45.
            Assert.Equal(510.45m, sums.TotalDebt);
        }

        [Fact]
        public void SplitByYearLeavesOutTheLastDayOfTheCalculation()
        {
            // The interval crosses a year end. Its To equals ConfigurationTo and the last day is
            // not counted, so the final piece should stop one day short.
            var interval = new CalculationInterval { From = new DateTime(2020, 12, 15), To = new DateTime(2021, 1, 10), ConfigurationTo = new DateTime(2021, 1, 10), IsInterestCalculatedOnLastDay = false };

            // With an empty change list, the only cut is at the year boundary.
            var intervals = interval.SplitByYear(new List<CalculationChange>());

            Assert.Equal(new DateTime[] { new DateTime(2020, 12, 15), new DateTime(2021, 1, 1) }, intervals.Select(x => x.From));
            Assert.Equal(new DateTime?[] { new DateTime(2020, 12, 31), new DateTime(2021, 1, 9) }, intervals.Select(x => x.To));
        }

        [Fact]
        public void DefaultInterestIsSplitWhereTheYearlyRateStarts()
        {
            // The range straddles the date where GetSubConfigurations starts its second part, so
            // the result has two parts.
            var configuration = new DefaultInterestCalculationConfiguration(ApplicationOfPenaltyInterestRate.WitoutApplicationOfArticleFour)
            {
                From = new DateTime(2012, 6, 1),
                To = new DateTime(2013, 2, 28),
                ApplicationRateOfRetailPrice = ApplicationRateOfRetailPrice.WithoutApplicationRateRC
            };

            var subConfigurations = configuration.GetSubConfigurations();

            Assert.Equal(2, subConfigurations.Count);
            Assert.Equal(new DateTime(2012, 12, 24), subConfigurations[0].To);
            Assert.Equal(CalculationMethod.LinearAccruedInterest, subConfigurations[0].Method);
            Assert.Equal(CalculationCrossSectionType.ByDays, subConfigurations[0].CrossSectionType);
            Assert.False(subConfigurations[0].DoTransferOfEquity);
            Assert.Equal(new DateTime(2012, 12, 25), subConfigurations[1].From);
            Assert.Equal(new DateTime(2013, 2, 28), subConfigurations[1].To);
            // The second part changes method, cross-section type, equity transfer and rate type
            // together; the first part has none of these settings.
            Assert.Equal(CalculationMethod.OverdraftInterestRates, subConfigurations[1].Method);
            Assert.Equal(CalculationCrossSectionType.ByYears, subConfigurations[1].CrossSectionType);
            Assert.True(subConfigurations[1].DoTransferOfEquity);
            Assert.Equal(CalculationRateType.InterestRs, subConfigurations[1].RateType);
        }
    }
}
