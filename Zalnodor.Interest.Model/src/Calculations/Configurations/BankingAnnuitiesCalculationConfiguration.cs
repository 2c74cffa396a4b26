/*
 * Holds the inputs of a credit repaid in monthly annuities: amount, term in months, start,
 * repayment and convergement dates, and a rate mode with a dependent rate or a list of independent
 * rates. It also holds optional grace-period and intercalar-interest settings. Two computed
 * properties derive the grace-period end and the last annuity date from these inputs. The class
 * implements ICalculationConfiguration directly rather than deriving from the shared configuration
 * class.
 */
using System;
using System.Collections.Generic;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    /// <summary>
    /// A credit repaid in monthly annuities.
    /// </summary>
    public class BankingAnnuitiesCalculationConfiguration : ICalculationConfiguration
    {
        public int Id { get; set; }

        public decimal CreditAmount { get; set; }

        public int RepaymentCreditInMonths { get; set; }

        public DateTime CreditStartDate { get; set; }

        public DateTime StartDateOfCreditRepayment { get; set; }

        public DateTime FirstAnuityRepaymentDate { get; set; }

        public DateTime ConvergementStartDate { get; set; }

        public int ApplicationOfInterestBeforeStartPeriodOfConvergement { get; set; }

        public CalculationMethod Method { get; set; }

        public CalculationMode CalculationCalendarMethod { get; set; }

        public RateMode RateMode { get; set; }

        public decimal? AnnualInterestRateDepended { get; set; }

        public virtual List<Rate> AnnualInterestRatesIndependent { get; set; }

        public CalculationRateType SelectedCalculationRateTypeDepended { get; set; }

        public Months SelectedMonthDepended { get; set; }

        public Period SelectedPeriodOfConvergement { get; set; }

        public bool IsReductedFixedPartForNegativeRates { get; set; }

        public bool UseGracePeriod { get; set; }

        public DateTime? StartDateOfGracePeriod { get; set; }

        /// <summary>
        /// Length of the grace period in months.
        /// </summary>
        public int? DurationOfGracePeriod { get; set; }

        public bool UseIntercalarInterest { get; set; }

        public IntercalarInterestRateCalculationOptions IntercalarInterestRateCalculationOption { get; set; }

        public PostingOfIntercalarInterestOnCredit PostingOfIntercalarInterest { get; set; }

        public decimal IntercalarFixedRate { get; set; }

        /// <summary>
        /// With no start date the result is null, and with no duration it equals the start. For
        /// example, a start of 31 January plus one month gives the last day of February, because
        /// AddMonths clamps the day.
        /// </summary>
        public DateTime? EndDateOfGracePeriod => StartDateOfGracePeriod?.AddMonths(DurationOfGracePeriod ?? 0);

        /// <summary>
        /// The day of the last annuity, RepaymentCreditInMonths - 1 months after the first. A
        /// first annuity on the last day of a month keeps to the last day.
        /// </summary>
        public DateTime? EndDateOfCreditRepayment
        {
            get
            {
                // For example, a first annuity on 15 March with a 12-month term gives 15 February
                // of the next year.
                var date = FirstAnuityRepaymentDate.AddMonths(RepaymentCreditInMonths - 1);
                // AddMonths clamps the day down but never extends it, so 30 April plus one month
                // gives 30 May. This step moves it to 31 May so that month-end schedules stay at
                // month end.
                if (FirstAnuityRepaymentDate.Day == DateTime.DaysInMonth(FirstAnuityRepaymentDate.Year, FirstAnuityRepaymentDate.Month))
                    date = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
                return date;
            }
        }

        public BankingAnnuitiesCalculationConfiguration()
        {
            // Starts with an empty rate list, so callers can add independent rates without first
            // checking for null.
            AnnualInterestRatesIndependent = new List<Rate>();
        }
    }
}
