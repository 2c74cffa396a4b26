/*
 * Exercises two rules of the discount-rate engine through CalculationProbe, a subclass that only
 * forwards to the engine's own members. The first rule is how many days the year and month of a
 * date count under each calculation mode. The second is how one payment is split between owed
 * interest and principal under each payment method. Both set only the configuration fields a rule
 * reads and leave the rest at their defaults.
 */
using System;
using Xunit;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// Opens the engine's day counts and payment split to the tests.
    /// </summary>
    public class CalculationProbe : DiscountRateCalculation
    {
        public int DaysInYear(DateTime date) => GetTotalDaysInYear(date);

        public int DaysInMonth(DateTime date) => GetTotalDaysInMonth(date);

        /// <summary>
        /// CalculatePayment changes the item in place; the test reads its fields afterwards.
        /// </summary>
        public void Pay(CalculationItem item) => CalculatePayment(item);
    }

    public class CalculationRulesTests
    {
        // The App's names for the engine's DayOrBaseDayCount, Actual and MonthOrBaseMonthCount.
        [Theory]
        [InlineData(CalculationMode.English, 366, 29)]
        [InlineData(CalculationMode.German, 360, 30)]
        [InlineData(CalculationMode.French, 360, 29)]
        public void DaysInYearAndMonthFollowTheMode(CalculationMode mode, int daysInYear, int daysInMonth)
        {
            var probe = new CalculationProbe { Configuration = new DiscountRateCalculationConfiguration { Mode = mode } };

            // 10 February 2020 falls in a leap-year February, so actual counts (366, 29) differ
            // from base counts (360, 30).
            Assert.Equal(new[] { daysInYear, daysInMonth }, new[] { probe.DaysInYear(new DateTime(2020, 2, 10)), probe.DaysInMonth(new DateTime(2020, 2, 10)) });
        }

        // 30 interest and 50 principal owed; paid interest, interest left, paid principal, principal left, overpayment.
        [Theory]
        [InlineData(CalculationPaymentMethod.InterestThenPrincipal, MethodOfCalculatingInterest.WithoutNegative, 60, 30, 0, 30, 20, 0)]
        [InlineData(CalculationPaymentMethod.PrincipalThenInterest, MethodOfCalculatingInterest.WithoutNegative, 60, 10, 20, 50, 0, 0)]
        [InlineData(CalculationPaymentMethod.PrincipalOnly, MethodOfCalculatingInterest.WithoutNegative, 60, 0, 30, 50, 0, 10)]
        [InlineData(CalculationPaymentMethod.InterestThenPrincipal, MethodOfCalculatingInterest.WithNegative, 100, 30, 0, 50, -20, 0)]
        public void PaymentPaysInterestAndPrincipalInTheChosenOrder(CalculationPaymentMethod paymentMethod, MethodOfCalculatingInterest method, int payment,
            int paidInterest, int totalInterest, int paidPrincipal, int principal, int paymentRest)
        {
            var probe = new CalculationProbe { Configuration = new DiscountRateCalculationConfiguration { PaymentMethod = paymentMethod, MethodOfCalculatingInterest = method } };
            var item = new CalculationItem { TotalInterest = 30m, Principal = 50m, Payment = payment };

            // Example, interest first: 60 pays all 30 interest and leaves 30 for principal, so 20
            // principal remains. Principal first: 50 clears principal and 10 pays interest, so 20
            // interest remains. Principal only: 50 clears principal and 10 is overpayment. With
            // negative: 100 pays 30 interest and 70 principal, so principal becomes -20 and
            // nothing is left over.
            probe.Pay(item);

            Assert.Equal(new decimal[] { paidInterest, totalInterest, paidPrincipal, principal, paymentRest },
                new[] { item.PaidInterest, item.TotalInterest, item.PaidPrincipal, item.Principal, item.PaymentRest });
        }
    }
}
