/*
 * Day-count and coefficient helpers shared by Calculation<T> subclasses. Configuration.Mode fixes
 * the lengths of the year and the month, and Configuration.Method picks compound or simple growth.
 * Each coefficient helper turns a percentage rate and a day count into the fraction by which a
 * balance grows over that span, and callers such as CalculateCoefficient round it afterwards.
 * Compound results are computed with double-precision Math.Pow, and Advance yields 0 in all four
 * coefficient helpers.
 */
using System;

namespace Zalnodor.Interest.Calculations
{
    using Model.Calculations;


    public abstract partial class Calculation<T> where T : CalculationConfiguration
    {
        /// <summary>
        /// DayOrBaseDayCount uses the real calendar year (365, or 366 in a leap year). Actual and
        /// MonthOrBaseMonthCount use 360. Any other mode falls back to the initial 360.
        /// </summary>
        protected int GetTotalDaysInYear(DateTime date)
        {
            int totalDaysInYear = 360;

            switch (Configuration.Mode)
            {
                case CalculationMode.DayOrBaseDayCount:
                    totalDaysInYear = DateTime.IsLeapYear(date.Year) ? 366 : 365;
                    break;
                case CalculationMode.Actual:
                    totalDaysInYear = 360;
                    break;
                case CalculationMode.MonthOrBaseMonthCount:
                    totalDaysInYear = 360;
                    break;
            }

            return totalDaysInYear;
        }

        /// <summary>
        /// DayOrBaseDayCount and MonthOrBaseMonthCount use the real month length, for example 28
        /// for February 2023. Actual, and any unmatched mode, use 30.
        /// </summary>
        protected int GetTotalDaysInMonth(DateTime date)
        {
            int totalDaysInMonth = 30;

            switch (Configuration.Mode)
            {
                case CalculationMode.DayOrBaseDayCount:
                    totalDaysInMonth = DateTime.DaysInMonth(date.Year, date.Month);
                    break;
                case CalculationMode.Actual:
                    totalDaysInMonth = 30;
                    break;
                case CalculationMode.MonthOrBaseMonthCount:
                    totalDaysInMonth = DateTime.DaysInMonth(date.Year, date.Month);
                    break;
            }

            return totalDaysInMonth;
        }

        /// <summary>
        /// Same table as the DateTime overload, keyed by year alone.
        /// </summary>
        protected int GetTotalDaysInYear(int year)
        {
            int totalDaysInYear = 360;

            switch (Configuration.Mode)
            {
                case CalculationMode.DayOrBaseDayCount:
                    totalDaysInYear = DateTime.IsLeapYear(year) ? 366 : 365;
                    break;
                case CalculationMode.Actual:
                    totalDaysInYear = 360;
                    break;
                case CalculationMode.MonthOrBaseMonthCount:
                    totalDaysInYear = 360;
                    break;
            }

            return totalDaysInYear;
        }

        /// <summary>
        /// Same table as the DateTime overload. The month must be 1–12, or DateTime.DaysInMonth
        /// throws.
        /// </summary>
        protected int GetTotalDaysInMonth(int year, int month)
        {
            int totalDaysInMonth = 30;
            switch (Configuration.Mode)
            {
                case CalculationMode.DayOrBaseDayCount:
                    totalDaysInMonth = DateTime.DaysInMonth(year, month);
                    break;
                case CalculationMode.Actual:
                    totalDaysInMonth = 30;
                    break;
                case CalculationMode.MonthOrBaseMonthCount:
                    totalDaysInMonth = DateTime.DaysInMonth(year, month);
                    break;
            }

            return totalDaysInMonth;
        }

        /// <summary>
        /// The rate is applied per day, with no year or month divisor. Example with rate 1 and 2
        /// days: Compound gives 1.01² − 1 = 0.0201, and Simple gives 1 × 2 / 100 = 0.02.
        /// </summary>
        protected decimal GetDailyCoefficient(decimal rate, int days, int year, int month, int day)
        {
            decimal coefficientForInterval = 0.0M;
            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    coefficientForInterval = (decimal)(Math.Pow((double)((rate / 100.0M) + 1), (double)days)) - 1.0M;
                    break;
                case CalculationMethod.Advance:
                    break;
                case CalculationMethod.Simple:
                    coefficientForInterval = (rate * days) / 100;
                    break;
            }

            return coefficientForInterval;
        }

        /// <summary>
        /// Scales the rate by the fraction of the month elapsed. Example in Actual mode (30-day
        /// month) with rate 1 and 15 days: Simple gives 0.01 × 0.5 = 0.005.
        /// </summary>
        protected decimal GetMonthlyCoefficient(decimal rate, int days, int year, int month)
        {
            decimal coefficientForInterval = 0.0M;
            int daysInMonth = GetTotalDaysInMonth(year, month);
            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    coefficientForInterval = (decimal)(Math.Pow((double)((rate / 100.0M) + 1), (double)(days / (decimal)daysInMonth))) - 1.0M;
                    break;
                case CalculationMethod.Advance:
                    break;
                case CalculationMethod.Simple:
                    coefficientForInterval = (rate / 100.0M) * (days / (decimal)daysInMonth);
                    break;
            }

            return coefficientForInterval;
        }
        /// <summary>
        /// Same as the other monthly overload, except for one fixed date window that changes the
        /// divisor.
        /// </summary>
        protected decimal GetMonthlyCoefficient(decimal rate, int days, DateTime calculationItemStartDate, DateTime? calculationItemEndDate)
        {
            decimal coefficientForInterval = 0.0M;
            int daysInMonth = GetTotalDaysInMonth(calculationItemStartDate.Year, calculationItemStartDate.Month);

            DateTime janFirst1994 = new DateTime(1994, 1, 1);
            DateTime janTwentyThird1994 = new DateTime(1994, 1, 23);
            // When the item starts on or after 1994-01-01 and has an end on or before 1994-01-23,
            // the month length is replaced by 23. Without an end date the normal length is kept.
            if (calculationItemStartDate >= janFirst1994 && (calculationItemEndDate.HasValue && calculationItemEndDate <= janTwentyThird1994))
            {
                daysInMonth = 23;
            }

            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    coefficientForInterval = (decimal)(Math.Pow((double)((rate / 100.0M) + 1), (double)(days / (decimal)daysInMonth))) - 1.0M;
                    break;
                case CalculationMethod.Advance:
                    break;
                case CalculationMethod.Simple:
                    coefficientForInterval = (rate / 100.0M) * (days / (decimal)daysInMonth);
                    break;
            }

            return coefficientForInterval;
        }

        /// <summary>
        /// Example with DayOrBaseDayCount in a non-leap year, rate 5 and 73 days: Simple gives 0.05
        /// × 73/365 = 0.01, and Compound gives 1.05^0.2 − 1 ≈ 0.0098.
        /// </summary>
        protected decimal GetYearlyCoefficient(decimal rate, int days, int year)
        {
            decimal coefficientForInterval = 0.0M;
            int daysInYear = GetTotalDaysInYear(year);
            switch (Configuration.Method)
            {
                case CalculationMethod.Compound:
                    coefficientForInterval = (decimal)(Math.Pow((double)((rate / 100.0M) + 1), (double)(days / (decimal)daysInYear))) - 1.0M;
                    break;
                case CalculationMethod.Advance:
                    break;
                case CalculationMethod.Simple:
                    coefficientForInterval = (rate / 100.0M) * (days / (decimal)daysInYear);
                    break;
            }

            return coefficientForInterval;
        }

        /// <summary>
        /// Keeps month-end dates on the month end. AddMonths alone would turn Apr 30 + 1 into May
        /// 30; this forces May 31. Jan 31 + 1 becomes the last day of February. Dates not on a
        /// month end are shifted by AddMonths unchanged.
        /// </summary>
        private DateTime AddMonthsToIntervalForConvergementDate(DateTime date, int rateUpdateInterval)
        {
            DateTime period;
            if (date.Day == DateTime.DaysInMonth(date.Year, date.Month))
            {
                period = date.AddMonths(rateUpdateInterval);
                int daysOfPeriodMonth = DateTime.DaysInMonth(period.Year, period.Month);
                period = new DateTime(period.Year, period.Month, daysOfPeriodMonth);
            }
            else
            {
                period = date.AddMonths(rateUpdateInterval);
            }
            return period;
        }
    }
}
