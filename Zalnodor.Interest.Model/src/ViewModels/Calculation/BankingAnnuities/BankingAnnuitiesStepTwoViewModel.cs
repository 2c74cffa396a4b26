/*
 * Model of the second banking annuities step. It shows the step-one inputs beside the computed
 * plan rows, together with the debitor and creditor and a report note for the intercalar fixed
 * rate. Several inputs are nullable in step one but plain values here, so the caller must supply
 * them.
 */
using System;
using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Model.ViewModels.Shared;

namespace Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities
{
    /// <summary>
    /// Step two of the banking annuities calculation: the inputs of step one as shown with the
    /// plan, and the plan itself.
    /// </summary>
    public class BankingAnnuitiesStepTwoViewModel : IViewModel
    {
        public decimal? CreditAmount { get; set; }
        /// <summary>
        /// Not nullable, unlike step one, so a missing term reads as zero.
        /// </summary>
        public int RepaymentCreditInMonths { get; set; }
        /// <summary>
        /// Two rate fields with near-identical names: AnnualInterestRateInDepended is a plain
        /// decimal, while AnnualInterestRateDepended below is nullable.
        /// </summary>
        public decimal AnnualInterestRateInDepended { get; set; }
        /// <summary>
        /// Not created by the constructor, so it stays null unless assigned, unlike step one, which
        /// starts it empty.
        /// </summary>
        public List<RateViewModel> AnnualInterestRatesIndependent { get; set; }
        public DateTime StartDateOfCreditRepayment { get; set; }
        public CalculationMethod CalculationMethod { get; set; }
        public decimal? AnnualInterestRateDepended { get; set; }
        public CalculationRateType CalculationRateType { get; set; }
        public Months Months { get; set; }
        public RateMode RateMode { get; set; }
        public DateTime CreditStartDate { get; set; }
        public decimal IntercalarFixedRate { get; set; }
        public DateTime FirstAnuityRepaymentDate { get; set; }
        public CalculationMode SelectedCalculationCalendarMethod { get; set; }
        public IntercalarInterestRateCalculationOptions SelectedIntercalarInterestRateCalculationOption { get; set; }
        public PostingOfIntercalarInterestOnCredit SelectedPostingOfIntercalarInterest { get; set; }
        public bool UseIntercalarInterest { get; set; }
        public string ReportNoteForInteralarFixedRate { get; set; }
        public List<BankingAnnuitiesCalculationItemViewModel> CalculationItems { get; set; }
        public PersonViewModel Debitor { get; set; }
        public PersonViewModel Creditor { get; set; }

        /// <summary>
        /// Starts with an empty plan and blank persons so the view can bind their fields without
        /// null checks.
        /// </summary>
        public BankingAnnuitiesStepTwoViewModel()
        {
            CalculationItems = new List<BankingAnnuitiesCalculationItemViewModel>();
            Debitor = new PersonViewModel();
            Creditor = new PersonViewModel();
        }
    }
}
