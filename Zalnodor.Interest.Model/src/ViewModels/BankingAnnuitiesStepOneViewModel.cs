/*
 * Collects the inputs of the first banking annuities step. These are the credit amount and term in
 * months; the credit, repayment, first annuity and convergement dates; the rate, given either as
 * one dependent value with a rate type and month or as a dated independent list; the grace period;
 * and the intercalar interest options. The oldest available Euribor and Libor dates travel with
 * the inputs.
 */
using System;
using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step one of the banking annuities calculation: the credit, its dates and its rates.
    /// ApplicationOfInterestBeforeStartPeriodOfConvergement is a number of days.
    /// </summary>
    public class BankingAnnuitiesStepOneViewModel : IViewModel
    {
        /// <summary>
        /// Amount, term, grace switch, grace start and duration and the dependent rate are
        /// nullable, so an empty field stays null instead of reading as zero.
        /// </summary>
        public decimal? CreditAmount { get; set; }
        public int? RepaymentCreditInMonths { get; set; }
        public DateTime CreditStartDate { get; set; }
        public DateTime StartDateOfCreditRepayment { get; set; }
        public DateTime FirstAnuityRepaymentDate { get; set; }
        public DateTime ConvergementStartDate { get; set; }
        public int? ApplicationOfInterestBeforeStartPeriodOfConvergement { get; set; }
        public CalculationMethod SelectedCalculationMethod { get; set; }
        public CalculationMode SelectedCalculationCalendarMethod { get; set; }
        public RateMode SelectedRateModeType { get; set; }
        public decimal? AnnualInterestRateDepended { get; set; }
        public List<RateViewModel> AnnualInterestRatesIndependent { get; set; }
        public CalculationRateType SelectedCalculationRateTypeDepended { get; set; }
        public Months SelectedMonthDepended { get; set; }
        public Period SelectedPeriodOfConvergement { get; set; }
        public bool IsReductedFixedPartForNegativeRates { get; set; }
        public bool? UseGracePeriod { get; set; }
        public DateTime? StartDateOfGracePeriod { get; set; }
        public int? DurationOfGracePeriod { get; set; }
        public bool UseIntercalarInterest { get; set; }
        /// <summary>
        /// Not nullable, so the intercalar rate defaults to zero and the option to FIXED_RATE.
        /// </summary>
        public decimal IntercalarFixedRate { get; set; }
        public IntercalarInterestRateCalculationOptions SelectedIntercalarInterestRateCalculationOption { get; set; }
        public PostingOfIntercalarInterestOnCredit SelectedPostingOfIntercalarInterest { get; set; }
        public DateTime? EuriborRateOldestDate { get; set; }
        public DateTime? LiborRateOldestDate { get; set; }

        /// <summary>
        /// Every date starts at today, the offset at zero days, the grace period off and the rate
        /// list empty. Amount, term and grace start and duration stay null until entered.
        /// </summary>
        public BankingAnnuitiesStepOneViewModel()
        {
            CreditStartDate = DateTime.Today;
            StartDateOfCreditRepayment = DateTime.Today;
            FirstAnuityRepaymentDate = DateTime.Today;
            ConvergementStartDate = DateTime.Today;
            ApplicationOfInterestBeforeStartPeriodOfConvergement = 0;
            UseGracePeriod = false;
            AnnualInterestRatesIndependent = new List<RateViewModel>();
        }
    }
}
