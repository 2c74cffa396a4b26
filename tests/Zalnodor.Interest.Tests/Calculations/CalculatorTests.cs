/*
 * Runs each interest calculator on hand-worked cases and checks the item rows it produces. Each
 * test hands Seed the rate records it needs, builds a configuration with Configure, Debit and
 * Payment, runs Calculate and compares columns of Items. Where a configuration splits into
 * sub-configurations, the parts are assigned to one calculation object in order and calculated one
 * by one, and the rows of later parts follow on from those of earlier parts. The banking annuity
 * tests build a configuration directly and give the same repayment plan on a repeated call.
 * AssertEnd reads only the last row, which holds the running balances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using static Zalnodor.Interest.Tests.CalculationTestData;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// Each calculator on rates it reads from the local database: a debit, a payment, a rate change and its own option,
    /// worked out by hand (English mode: actual days of a 365 or 366 day year; interest first unless said otherwise).
    /// The tests read tables or years of their own.
    /// </summary>
    [Collection("Database")]
    public class CalculatorTests : IClassFixture<NewRatesDatabase>
    {
        /// <summary>
        /// Compares the last row's principal, total interest and debt as one array, so a failure
        /// shows all three together; in every expected triple below the debt is principal plus
        /// total interest, e.g. 906.20 + 16.31 = 922.51.
        /// </summary>
        private static void AssertEnd(List<CalculationItem> items, decimal principal, decimal totalInterest, decimal debt)
        {
            // Last throws on an empty list, so a calculator that produced no rows fails here
            // rather than passing on default values.
            var last = items.Last();
            Assert.Equal(new[] { principal, totalInterest, debt }, new[] { last.Principal, last.TotalInterest, last.Debt });
        }

        /// <summary>
        /// The rows are debit, interest up to the payment, payment, interest up to the rate change
        /// and interest from it; the 1 March rate cuts an interval with no event of its own, and
        /// since the payment cleared the 6.20 the final total is 5.07 + 11.24 = 16.31.
        /// </summary>
        [Fact]
        public void DiscountRateSplitsAtTheRateChange()
        {
            Seed(Rate<EskontRateLocal>(Day(2021, 1, 1), 7.3m), Rate<EskontRateLocal>(Day(2021, 3, 1), 14.6m));
            var calculation = new DiscountRateCalculation
            {
                Configuration = Configure(new DiscountRateCalculationConfiguration { Method = CalculationMethod.OverdraftInterestRates, Mode = CalculationMode.English },
                    Day(2021, 3, 31), Debit(Day(2021, 1, 1), 1000m), Payment(Day(2021, 2, 1), 100m))
            };

            calculation.Calculate();

            // Debit; 1000 × 7.3 % × 31/365 = 6.20; the payment pays 6.20 interest and 93.80 principal;
            // 906.20 × 7.3 % × 28/365 = 5.07; from the rate change 906.20 × 14.6 % × 31/365 = 11.24.
            Assert.Equal(new[] { 0m, 6.20m, 0m, 5.07m, 11.24m }, calculation.Items.Select(x => x.AccruedInterest));
            AssertEnd(calculation.Items, 906.20m, 16.31m, 922.51m);
        }

        /// <summary>
        /// The second Calculate appends one row to the January rows; its configuration holds no
        /// debit, yet 5.60 = 1000 × 7.3 % × 28/365, so the 1000 principal is carried over from the
        /// rows already there.
        /// </summary>
        [Fact]
        public void SecondCalculateTakesOnlyTheNewIntervals()
        {
            // As the App runs one calculation over consecutive sub-configurations.
            Seed(Rate<EskontRateLocal>(Day(2022, 1, 1), 7.3m));
            var calculation = new DiscountRateCalculation
            {
                Configuration = Configure(new DiscountRateCalculationConfiguration { Method = CalculationMethod.OverdraftInterestRates, Mode = CalculationMode.English },
                    Day(2022, 1, 31), Debit(Day(2022, 1, 1), 1000m))
            };
            calculation.Calculate();
            // Set by hand instead of through Configure; it starts the day after the first period's
            // last day, so January's 31 days and February's 28 are each counted once.
            calculation.Configuration = new DiscountRateCalculationConfiguration
            {
                Method = CalculationMethod.OverdraftInterestRates, Mode = CalculationMode.English, From = Day(2022, 2, 1), To = Day(2022, 2, 28), IsInterestCalculatedOnLastDay = true
            };

            calculation.Calculate();

            // Debit, 1000 × 7.3 % × 31/365 = 6.20, then February only: 1000 × 7.3 % × 28/365 = 5.60.
            Assert.Equal(new[] { 0m, 6.20m, 5.60m }, calculation.Items.Select(x => x.AccruedInterest));
        }

        /// <summary>
        /// Row 2 is the first row at the yearly rate, and its principal already holds the 23.15
        /// posted from the monthly part: 1000 + 23.15 = 1023.15; the payment pays 7.14 + 10.23 =
        /// 17.37 interest, so only 19.75 is left in the final total.
        /// </summary>
        [Fact]
        public void DefaultInterestPostsInterestToPrincipalWhereTheYearlyRateStarts()
        {
            Seed(Rate<InterestRSRateLocal>(Day(2012, 12, 1), 3m), Rate<InterestRSRateLocal>(Day(2012, 12, 25), 36.5m));
            var configuration = Configure(new DefaultInterestCalculationConfiguration(ApplicationOfPenaltyInterestRate.WitoutApplicationOfArticleFour)
            {
                Mode = CalculationMode.English,
                ApplicationRateOfRetailPrice = ApplicationRateOfRetailPrice.WithoutApplicationRateRC,
                TransferOfEquityAtCombinedMethod = TransferOfEquityAtCombinedMethod.WithPostingOfInterest
            }, Day(2013, 1, 31), Debit(Day(2012, 12, 1), 1000m), Payment(Day(2013, 1, 11), 100m));
            var calculation = new DefaultInterestCalculation();

            // Each part is assigned and calculated in turn on the same object, so a part starts
            // from the balances the part before left in Items.
            foreach (var subConfiguration in configuration.GetSubConfigurations())
            {
                calculation.Configuration = subConfiguration;
                calculation.Calculate();
            }

            // Monthly 3 % conformally over 24 of 31 days: 1000 × (1.03^(24/31) − 1) = 23.15. From 25 December the
            // yearly 36.5 % on 1023.15 principal: × 7/366 = 7.14, × 10/365 = 10.23; the payment pays 17.37 interest
            // and 82.63 principal; 940.52 × 36.5 % × 21/365 = 19.75.
            Assert.Equal(new[] { 0m, 23.15m, 7.14m, 10.23m, 0m, 19.75m }, calculation.Items.Select(x => x.AccruedInterest));
            // Checks the posting itself, not just the interest that follows from it.
            Assert.Equal(1023.15m, calculation.Items[2].Principal);
            AssertEnd(calculation.Items, 940.52m, 19.75m, 960.27m);
        }

        /// <summary>
        /// The payment of 130,000,000 clears the 122435331.85 interest and takes 7564668.15 off the
        /// principal; after the division only 3.64 interest is left, so the final total is 3.64 +
        /// 5.66 = 9.30. Row 1 ends on 19 January, the day before the payment, covering 10 days from
        /// 10 January.
        /// </summary>
        [Fact]
        public void DefaultInterestRedenominatesInsideTheMonth()
        {
            Seed(Rate<InterestRSRateLocal>(Day(1994, 1, 1), 23m));
            var configuration = Configure(new DefaultInterestCalculationConfiguration(ApplicationOfPenaltyInterestRate.WitoutApplicationOfArticleFour)
            {
                Mode = CalculationMode.English,
                ApplicationRateOfRetailPrice = ApplicationRateOfRetailPrice.WithoutApplicationRateRC
            }, Day(1994, 1, 31), Debit(Day(1994, 1, 10), 1300000000m), Payment(Day(1994, 1, 20), 130000000m));
            var calculation = new DefaultInterestCalculation();

            foreach (var subConfiguration in configuration.GetSubConfigurations())
            {
                calculation.Configuration = subConfiguration;
                calculation.Calculate();
            }

            // 20-31 January is cut where the dinar is divided by 13,000,000 on 24 January; up to 23 January the
            // month counts 23 days. 1.3e9 × (1.23^(10/23) − 1) = 122435331.85; the payment leaves 1292435331.85
            // principal; × (1.23^(4/23) − 1) = 47378612.79; divided: 99.42 principal and 3.64 interest;
            // 103.06 × (1.23^(8/31) − 1) = 5.66.
            Assert.Equal(new DateTime?[] { null, Day(1994, 1, 19), null, Day(1994, 1, 23), null, Day(1994, 1, 31) }, calculation.Items.Select(x => x.EndDate));
            Assert.Equal(new[] { 0m, 122435331.85m, 0m, 47378612.79m, 0m, 5.66m }, calculation.Items.Select(x => x.AccruedInterest));
            // Row 4 is the division row; it accrues nothing and carries the divisor.
            Assert.Equal(13000000m, calculation.Items[4].Denomination);
            AssertEnd(calculation.Items, 99.42m, 9.30m, 108.72m);
        }

        /// <summary>
        /// Days are 1-20 January, 21-31 January and the 28 days of February; the payment pays 8.00
        /// interest and 92 principal, and the final total is 4.00 + 15.25 = 19.25.
        /// </summary>
        [Fact]
        public void AgreedRateFixedWithDefaultInterestAddsTheFixedRateToTheDebitorRate()
        {
            Seed(Rate<ArticleFourInterestRSRateLocal>(Day(2013, 1, 1), 7.3m), Rate<ArticleFourInterestRSRateLocal>(Day(2013, 2, 1), 14.6m));
            var configuration = Configure(new AgreedRateFixedCalculationConfiguration
            {
                MyRateType = MyRateType.PREDEFINED, RateType = CalculationRateType.DEFAULT_INTEREST_DEBITOR, FixedRate = 7.3m, Mode = CalculationMode.English
            }, Day(2013, 2, 28), Debit(Day(2013, 1, 1), 1000m), Payment(Day(2013, 1, 21), 100m));
            var calculation = new AgreedRateFixedWithDefaultInterestCalculation();

            // The agreed-rate configuration is split with GetDefaultInterestSubConfigurations to
            // suit the calculator used here.
            foreach (var subConfiguration in configuration.GetDefaultInterestSubConfigurations())
            {
                calculation.Configuration = subConfiguration;
                calculation.Calculate();
            }

            // 7.3 + 7.3 %: 1000 × 14.6 % × 20/365 = 8.00; the payment leaves 908 principal; × 11/365 = 4.00;
            // 14.6 + 7.3 %: 908 × 21.9 % × 28/365 = 15.25.
            Assert.Equal(new[] { 0m, 8.00m, 0m, 4.00m, 15.25m }, calculation.Items.Select(x => x.AccruedInterest));
            AssertEnd(calculation.Items, 908m, 19.25m, 927.25m);
        }

        /// <summary>
        /// 1000 × 7.3 % × 20/365 = 4.00 is paid by the 2015 payment. The 2.10 + 1.91 accrued before
        /// the 2016 payment stays unpaid because that payment goes on principal alone. It enters
        /// the final total: 2.10 + 1.91 + 0.85 + 5.47 = 10.33.
        /// </summary>
        [Fact]
        public void PublicRevenuesCombinedPaymentPaysInterestFirstIn2015AndPrincipalFirstIn2016()
        {
            Seed(Rate<JPRateLocal>(Day(2015, 12, 1), 7.3m), Rate<JPRateLocal>(Day(2016, 1, 1), 7.32m), Rate<JPRateLocal>(Day(2016, 1, 16), 14.64m));
            var configuration = Configure(new PublicRevenuesCalculationConfiguration
            {
                Method = CalculationMethod.Simple, PaymentMethod = CalculationPaymentMethod.Combined, Mode = CalculationMode.English
            }, Day(2016, 1, 31), Debit(Day(2015, 12, 1), 1000m), Payment(Day(2015, 12, 21), 50m), Payment(Day(2016, 1, 11), 100m));
            var calculation = new PublicRevenuesCalculation();

            foreach (var subConfiguration in configuration.GetSubConfigurations())
            {
                calculation.Configuration = subConfiguration;
                calculation.Calculate();
            }

            // 1000 × 7.3 % × 20/365 = 4.00, paid first, 954 left; × 11/365 = 2.10; 954 × 7.32 % × 10/366 = 1.91;
            // 100 paid on principal alone, 854 left; × 5/366 = 0.85; 854 × 14.64 % × 16/366 = 5.47.
            Assert.Equal(new[] { 0m, 4.00m, 0m, 2.10m, 1.91m, 0m, 0.85m, 5.47m }, calculation.Items.Select(x => x.AccruedInterest));
            // Row 2 is the 2015 payment and row 5 the 2016 payment; the contrast between them is
            // the point of the test.
            Assert.Equal(new[] { 4m, 0m }, new[] { calculation.Items[2].PaidInterest, calculation.Items[5].PaidInterest });
            AssertEnd(calculation.Items, 854m, 10.33m, 864.33m);
        }

        /// <summary>
        /// At the start of 2013 the unpaid 3.79 is posted to principal, 902 + 3.79 = 905.79, so the
        /// final total interest holds only the 5.44 accrued in January.
        /// </summary>
        [Fact]
        public void AgreedRateFixedWithPublicRevenuesCombinedMethodPostsInterestWhereConformalStarts()
        {
            Seed(Rate<JPRateLocal>(Day(2012, 12, 1), 3.66m), Rate<JPRateLocal>(Day(2013, 1, 1), 3.64m));
            var configuration = Configure(new AgreedRateFixedCalculationConfiguration
            {
                MyRateType = MyRateType.PREDEFINED, RateType = CalculationRateType.PUBLIC_REVENUE, FixedRate = 3.66m, Method = CalculationMethod.Combined,
                TransferOfEquityAtCombinedMethod = TransferOfEquityAtCombinedMethod.WithPostingInterest, Mode = CalculationMode.English
            }, Day(2013, 1, 31), Debit(Day(2012, 12, 1), 1000m), Payment(Day(2012, 12, 11), 100m));
            var calculation = new AgreedRateFixedWithPublicRevenuesCalculation();

            foreach (var subConfiguration in configuration.GetPublicRevenuesSubConfigurations())
            {
                calculation.Configuration = subConfiguration;
                calculation.Calculate();
            }

            // 3.66 + 3.66 % proportionally: 1000 × 7.32 % × 10/366 = 2.00, paid, 902 left; × 21/366 = 3.79. From 2013
            // 3.64 + 3.66 % conformally on 905.79: × (1.073^(31/365) − 1) = 5.44.
            Assert.Equal(new[] { 0m, 2.00m, 0m, 3.79m, 5.44m }, calculation.Items.Select(x => x.AccruedInterest));
            AssertEnd(calculation.Items, 905.79m, 5.44m, 911.23m);
        }

        /// <summary>
        /// No Mode is set, as the consumer price index rates are taken by whole months. The payment
        /// of 5 pays 1.55 interest and 3.45 principal: 10 − 3.45 = 6.55.
        /// </summary>
        [Fact]
        public void RevaluationDividesTheBalancesOnTheRedenominationDate()
        {
            Seed(Rate<ConsumerPriceIndexRateLocal>(Day(1989, 12, 1), 10m), Rate<ConsumerPriceIndexRateLocal>(Day(1990, 1, 1), 5m),
                Rate<ConsumerPriceIndexRateLocal>(Day(1990, 2, 1), 2m));
            var calculation = new RevaluationCalculation
            {
                Configuration = Configure(new RevaluationCalculationConfiguration { RateType = CalculationRateType.CONSUMER_PRICE_INDEX },
                    Day(1990, 2, 28), Debit(Day(1989, 12, 1), 100000m), Payment(Day(1990, 2, 1), 5m))
            };

            calculation.Calculate();

            // Monthly rates by whole months: 100000 × 10 % = 10000; on 1 January 1990 divided by 10000: 10 principal,
            // 1 interest; 11 × 5 % = 0.55; the payment pays 1.55 interest, 6.55 principal left; 6.55 × 2 % = 0.13.
            Assert.Equal(new[] { 0m, 10000m, 0m, 0.55m, 0m, 0.13m }, calculation.Items.Select(x => x.AccruedInterest));
            // Row 2 is the division row; Denomination is nullable, hence Value.
            Assert.Equal(new[] { 10000m, 10m }, new[] { calculation.Items[2].Denomination.Value, calculation.Items[2].Principal });
            AssertEnd(calculation.Items, 6.55m, 0.13m, 6.68m);
        }

        /// <summary>
        /// After the 1e9 division 1.3e9 principal and 1.3e9 interest are owed. The January doubling
        /// adds 2.6e9, and 5.2e9 / 13e6 = 400 splits into 100 principal and 300 interest. The final
        /// total is 300 + 78.35 = 378.35, with 2^(8/31) − 1 ≈ 0.1959.
        /// </summary>
        [Fact]
        public void RevaluationDividesTwiceInJanuary1994()
        {
            Seed(Rate<ConsumerPriceIndexBGRateLocal>(Day(1993, 12, 1), 100m), Rate<ConsumerPriceIndexBGRateLocal>(Day(1994, 1, 1), 100m));
            var calculation = new RevaluationCalculation
            {
                Configuration = Configure(new RevaluationCalculationConfiguration { RateType = CalculationRateType.CONSUMER_PRICE_INDEX_BG },
                    Day(1994, 1, 31), Debit(Day(1993, 12, 1), 1300000000000000000m))
            };

            calculation.Calculate();

            // December doubles 1.3e18; divided by 1e9 on 1 January; 1-23 January count as the whole month and double
            // the 2.6e9 owed again; divided by 13e6 on 24 January: 100 principal, 300 interest; × (2^(8/31) − 1) = 78.35.
            Assert.Equal(new DateTime?[] { null, Day(1993, 12, 31), null, Day(1994, 1, 23), null, Day(1994, 1, 31) }, calculation.Items.Select(x => x.EndDate));
            Assert.Equal(new[] { 0m, 1300000000000000000m, 0m, 2600000000m, 0m, 78.35m }, calculation.Items.Select(x => x.AccruedInterest));
            AssertEnd(calculation.Items, 100m, 378.35m, 478.35m);
        }

        /// <summary>
        /// February's −3 + 1 = −2 % would give 920 × −2 % = −18.40; with WithoutNegativeInterest
        /// row 3 accrues 0 instead.
        /// </summary>
        [Fact]
        public void AgreedRateFixedWithRevaluationCountsNoInterestForANegativeRate()
        {
            Seed(Rate<ConsumerPriceIndexBGRateLocal>(Day(2021, 1, 1), 1m), Rate<ConsumerPriceIndexBGRateLocal>(Day(2021, 2, 1), -3m));
            var calculation = new AgreedRateFixedWithRevaluationCalculation
            {
                Configuration = Configure(new AgreedRateFixedCalculationConfiguration
                {
                    MyRateType = MyRateType.PREDEFINED, RateType = CalculationRateType.DEFAULT_INTEREST_REVALUATION, FixedRate = 1m,
                    MethodFoCalculationForNegativeRate = MethodFoCalculationForNegativeRate.WithoutNegativeInterest
                }, Day(2021, 2, 28), Debit(Day(2021, 1, 1), 1000m), Payment(Day(2021, 2, 1), 100m))
            };

            calculation.Calculate();

            // 1 + 1 % a month: 1000 × 2 % = 20.00, paid, 920 left; -3 + 1 % counts nothing.
            Assert.Equal(new[] { 0m, 20.00m, 0m, 0m }, calculation.Items.Select(x => x.AccruedInterest));
            AssertEnd(calculation.Items, 920m, 0m, 920m);
        }

        /// <summary>
        /// The first interval stops on 2 March though no seeded rate changes there: 30 days from 1
        /// February at 6 %. The 3.65 % seeded from 1 January applies only from 3 March, and the 1
        /// April change cuts at 31 March. The payment pays 4.93 + 1.20 = 6.13 interest and 93.87
        /// principal.
        /// </summary>
        [Fact]
        public void ForeignCurrencySpecialRelationTakesSixPercentUntilMarch2001()
        {
            Seed(Rate<EuroInterestRSRateLocal>(Day(2001, 1, 1), 3.65m), Rate<EuroInterestRSRateLocal>(Day(2001, 4, 1), 7.3m));
            var calculation = new ForeignCurrencyCalculation
            {
                Configuration = Configure(new ForeignCurrencyCalculationConfiguration
                {
                    RateType = CalculationRateType.EURO_INTEREST_RS, PersonsRelationType = PersonsRelationType.SpecialRelation,
                    Method = CalculationMethod.Proportional, Mode = CalculationMode.English
                }, Day(2001, 4, 30), Debit(Day(2001, 2, 1), 1000m), Payment(Day(2001, 3, 15), 100m))
            };

            calculation.Calculate();

            // 1000 × 6 % × 30/365 = 4.93 up to 2 March; 1000 × 3.65 % × 12/365 = 1.20; the payment pays 6.13 interest,
            // 906.13 left; × 3.65 % × 17/365 = 1.54; 906.13 × 7.3 % × 30/365 = 5.44.
            Assert.Equal(new DateTime?[] { null, Day(2001, 3, 2), Day(2001, 3, 14), null, Day(2001, 3, 31), Day(2001, 4, 30) }, calculation.Items.Select(x => x.EndDate));
            Assert.Equal(new[] { 0m, 4.93m, 1.20m, 0m, 1.54m, 5.44m }, calculation.Items.Select(x => x.AccruedInterest));
            AssertEnd(calculation.Items, 906.13m, 6.98m, 913.11m);
        }

        /// <summary>
        /// The rate is monthly, so days are divided by the length of their month, 31 for January
        /// and 28 for February 2021; the 15 February value cuts February into two 14-day halves.
        /// </summary>
        [Fact]
        public void AgreedRateVariableSplitsByTheTypeOfTheUsersRate()
        {
            // The user's rate and its dated values are built in memory and handed to Seed; the
            // configuration refers to it by Id.
            var myRate = new MyRate { Name = "Ugovorena", Type = MyRateType.MyRateInXttM };
            myRate.Values.Add(new MyRateValue { Date = Day(2021, 1, 1), Value = 3.1m });
            myRate.Values.Add(new MyRateValue { Date = Day(2021, 2, 15), Value = 5.6m });
            Seed(myRate);
            var calculation = new AgreedRateVariableCalculation
            {
                Configuration = Configure(new AgreedRateVariableCalculationConfiguration { MyRateId = myRate.Id, Method = CalculationMethod.Simple, Mode = CalculationMode.English },
                    Day(2021, 2, 28), Debit(Day(2021, 1, 1), 1000m), Payment(Day(2021, 1, 21), 100m))
            };

            calculation.Calculate();

            // A monthly rate, by days of the month: 1000 × 3.1 % × 20/31 = 20.00, paid, 920 left; × 11/31 = 10.12;
            // 920 × 3.1 % × 14/28 = 14.26; 920 × 5.6 % × 14/28 = 25.76.
            Assert.Equal(new[] { 0m, 20.00m, 0m, 10.12m, 14.26m, 25.76m }, calculation.Items.Select(x => x.AccruedInterest));
            AssertEnd(calculation.Items, 920m, 50.14m, 970.14m);
        }

        /// <summary>
        /// The rate is the one-month Euribor plus the fixed 4.3. Nothing is seeded for 1 February,
        /// so February uses January's 3 + 4.3 = 7.3 %, and March uses 6.65 + 4.3 = 10.95 %. The
        /// start dates show February still cut at its first day, each month being its own period.
        /// </summary>
        [Fact]
        public void AgreedRateFixedCombinedTakesEuriborOfEveryMonthPlusTheFixedRate()
        {
            Seed(new EuriborRateLocal { FromDate = Day(2021, 1, 1), OneMonthRate = 3m }, new EuriborRateLocal { FromDate = Day(2021, 3, 1), OneMonthRate = 6.65m });
            var calculation = new AgreedRateFixedCalculation
            {
                Configuration = Configure(new AgreedRateFixedCalculationConfiguration
                {
                    MyRateType = MyRateType.PREDEFINED, RateType = CalculationRateType.EURIBOR, FixedRate = 4.3m, IsReductedFixedPartForNegativeRates = false,
                    AgreedRateFixedMaturity = AgreedRateFixedMaturity.Monthly, AgreedRateFixedPeriodOfConvergement = AgreedRateFixedPeriodOfConvergement.Every1Month,
                    AgreedRateFixedPeriodOfConvergementStartDate = Day(2021, 1, 1), AgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergement = 0,
                    Method = CalculationMethod.Simple, Mode = CalculationMode.English
                }, Day(2021, 3, 31), Debit(Day(2021, 1, 1), 1000m), Payment(Day(2021, 2, 11), 100m))
            };

            calculation.Calculate();

            // January and February both take the January fixing: 1000 × 7.3 % × 31/365 = 6.20, × 10/365 = 2.00; the
            // payment pays 8.20 interest, 908.20 left; × 18/365 = 3.27; March 908.20 × 10.95 % × 31/365 = 8.45.
            Assert.Equal(new[] { Day(2021, 1, 1), Day(2021, 1, 1), Day(2021, 2, 1), Day(2021, 2, 11), Day(2021, 2, 11), Day(2021, 3, 1) }, calculation.Items.Select(x => x.StartDate));
            Assert.Equal(new[] { 0m, 6.20m, 2.00m, 0m, 3.27m, 8.45m }, calculation.Items.Select(x => x.AccruedInterest));
            AssertEnd(calculation.Items, 908.20m, 11.72m, 919.92m);
        }

        /// <summary>
        /// With a 1 % margin-free Libor of 0 and q = 1.005, the first annuity 404.01 repays 398.01
        /// principal, leaving 801.99. The second is 801.99 × q²(q − 1)/(q² − 1) = 404.00, leaving
        /// 402.00. The last row pays that 402.00 plus 4.02 at 6 + 6 = 12 %.
        /// </summary>
        [Fact]
        public void BankingAnnuitiesRefixLiborEveryMonth()
        {
            Seed(new LiborCHFRateLocal { FromDate = Day(2021, 1, 1), OneMonthRate = 0m }, new LiborCHFRateLocal { FromDate = Day(2021, 3, 1), OneMonthRate = 6m });
            var calculation = new BankingAnnuitiesCalculation
            {
                Configuration = new BankingAnnuitiesCalculationConfiguration
                {
                    CreditAmount = 1200m, RepaymentCreditInMonths = 3, CreditStartDate = Day(2021, 1, 1), StartDateOfCreditRepayment = Day(2021, 1, 1),
                    FirstAnuityRepaymentDate = Day(2021, 2, 1), Method = CalculationMethod.Compound, CalculationCalendarMethod = CalculationMode.German,
                    RateMode = RateMode.Dependet, AnnualInterestRateDepended = 6m, SelectedCalculationRateTypeDepended = CalculationRateType.LiborCHF,
                    SelectedMonthDepended = Months.OneMonth, SelectedPeriodOfConvergement = Period.OneMonth, ConvergementStartDate = Day(2021, 1, 1)
                }
            };

            calculation.Calculate();
            // The asserts below still expect exactly four rows, so a second Calculate here must
            // not append as the interest calculations above do.
            calculation.Calculate();

            // The second call gives the same plan. 6 % margin + Libor, 30/360: 1200 × 6 % / 12 = 6.00 interest, annuity 1200 × q³(q − 1)/(q³ − 1) at q = 1.005
            // is 404.01; 801.99 × 0.5 % = 4.01, annuity 404.00; Libor 6 from March: 402 × 1 % = 4.02, annuity 406.02.
            Assert.Equal(new[] { 0m, 6m, 6m, 12m }, calculation.Items.Select(x => x.Rate));
            Assert.Equal(new[] { 0m, 6.00m, 4.01m, 4.02m }, calculation.Items.Select(x => x.InterestPayments));
            Assert.Equal(new[] { 0m, 404.01m, 404.00m, 406.02m }, calculation.Items.Select(x => x.Annuity));
            Assert.Equal(new[] { 1200m, 801.99m, 402.00m, 0m }, calculation.Items.Select(x => x.CreditAtPeriodEnd));
            // The first row marks the credit start on its own date; each later row starts where the one before ends.
            Assert.Equal(new[] { Day(2021, 1, 1), Day(2021, 1, 1), Day(2021, 2, 1), Day(2021, 3, 1) }, calculation.Items.Select(x => x.IntervalStartDate));
        }

        /// <summary>
        /// No Seed is needed, as the rates come from AnnualInterestRatesIndependent. Period 1 on 15
        /// February repays principal; period 2 falls on the grace start, 15 March, and period 3 one
        /// month later on 15 April.
        /// </summary>
        [Fact]
        public void BankingAnnuitiesWithOwnRatesRepayNoPrincipalFromTheGraceStartDate()
        {
            var calculation = new BankingAnnuitiesCalculation
            {
                Configuration = new BankingAnnuitiesCalculationConfiguration
                {
                    CreditAmount = 1200m, RepaymentCreditInMonths = 6, CreditStartDate = Day(2020, 1, 15), StartDateOfCreditRepayment = Day(2020, 1, 15),
                    FirstAnuityRepaymentDate = Day(2020, 2, 15), Method = CalculationMethod.Compound, CalculationCalendarMethod = CalculationMode.English,
                    RateMode = RateMode.Independet, AnnualInterestRatesIndependent = { new Rate { FromDate = Day(2020, 1, 15), Value = 6m } },
                    UseGracePeriod = true, StartDateOfGracePeriod = Day(2020, 3, 15), DurationOfGracePeriod = 1
                }
            };

            // Period > 0 leaves out the opening credit row, which repays nothing either.
            calculation.Calculate();

            // The repayments on the grace start date and on its end date pay interest only.
            Assert.Equal(new[] { 2, 3 }, calculation.Items.Where(x => x.Period > 0 && x.PrincipalPayments == 0m).Select(x => x.Period));
        }

        /// <summary>
        /// Dec 15-31 gives 17 days and Jan 1-14 gives 14. 1200 × 6 % × 17/366 = 3.34426 and ×
        /// 14/365 = 2.76164 sum to 6.1059, which rounds to 6.11. Rounding each part first would
        /// give 3.34 + 2.76 = 6.10, so the assert requires rounding only after the sum.
        /// </summary>
        [Fact]
        public void BankingAnnuitiesCountsTheDaysOfARowAcrossTheYearEnd()
        {
            // A Libor of 0 leaves only the 6 % margin, so the year lengths are the only thing that
            // shapes the interest.
            Seed(new LiborCHFRateLocal { FromDate = Day(2024, 12, 1), OneMonthRate = 0m });
            var calculation = new BankingAnnuitiesCalculation
            {
                Configuration = new BankingAnnuitiesCalculationConfiguration
                {
                    CreditAmount = 1200m, RepaymentCreditInMonths = 1, CreditStartDate = Day(2024, 12, 15), StartDateOfCreditRepayment = Day(2024, 12, 15),
                    FirstAnuityRepaymentDate = Day(2025, 1, 15), Method = CalculationMethod.Compound, CalculationCalendarMethod = CalculationMode.English,
                    RateMode = RateMode.Dependet, AnnualInterestRateDepended = 6m, SelectedCalculationRateTypeDepended = CalculationRateType.LiborCHF,
                    SelectedMonthDepended = Months.OneMonth, SelectedPeriodOfConvergement = Period.OneMonth, ConvergementStartDate = Day(2024, 12, 15)
                }
            };

            calculation.Calculate();

            // 17 days of 2024 (a leap year) and 14 of 2025: the row counts 31 days, and its interest takes each part at its own year length.
            var row = calculation.Items.Last();
            Assert.Equal(31, row.DaysInInterval);
            Assert.Equal(Math.Round(1200m * 6m * 17m / 36600m + 1200m * 6m * 14m / 36500m, 2), row.InterestPayments);
        }
    }

}
