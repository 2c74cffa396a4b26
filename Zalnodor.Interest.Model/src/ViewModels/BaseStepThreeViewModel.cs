/*
 * View model of a calculation's third step, built either fresh or from a stored
 * CalculationConfiguration. It carries three groups: the report rows, the options and rate source
 * the result was computed with, and the report fields with debitor and creditor that the user
 * edits. Neither constructor sets the options group, so the caller copies it in. The constructors
 * differ in defaults: a fresh model is dated today and gets empty persons, a loaded one keeps the
 * stored date even when it is null.
 */
using System;
using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Shared;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step three of a calculation (saving and printing): the settings the result was made with,
    /// its rows, and the report fields entered by the user.
    /// </summary>
    public class BaseStepThreeViewModel : IViewModel
    {
        public string Title { get; set; }
        /// <summary>
        /// Title and IsEditCalculation are set by neither constructor and stay null and false until
        /// the caller assigns them.
        /// </summary>
        public bool IsEditCalculation { get; set; }
        public bool ShowAccountNumberAndDate { get; set; }
        public List<CalculationItemViewModel> CalculationItems { get; set; }

        public CalculationMethod MethodOfCalculation { get; set; }
        public CalculationPaymentMethod RepaymentMethod { get; set; }
        public CalculationMode ModeOfCalculation { get; set; }
        /// <summary>
        /// Nullable, unlike the other options, so a calculation can carry no transfer-of-equity
        /// choice.
        /// </summary>
        public TransferOfEquityAtCombinedMethod? TransferOfEquityCombinedMethod { get; set; }
        public ApplicationRateOfRetailPrice ApplicationRateRetailPrice { get; set; }
        public ApplicationOfPenaltyInterestRate ApplicationOfPenaltyInterestRate { get; set; }
        public MethodOfCalculatingInterest MethodOfCalculatingInterest { get; set; }
        /// <summary>
        /// Nullable, so "not chosen" stays apart from false.
        /// </summary>
        public bool? IsInterestCalculatedOnLastDay { get; set; }
        public DateTime EndDateForInterestCalculation { get; set; }
        public CalculationRateType RateType { get; set; }
        public CalculationType CalculationType { get; set; }
        public decimal? FixedRateValue { get; set; }
        public MyRateType MyRateType { get; set; }
        public string MyRateTitle { get; set; }
        public string ForeignCurrencyRateAbbreviation { get; set; }
        public AgreedRateFixedMaturity AgreedRateFixedMaturity { get; set; }
        public AgreedRateFixedPeriodOfConvergement AgreedRateFixedPeriodOfConvergement { get; set; }
        public DateTime? AgreedRateFixedPeriodOfConvergementStartDate { get; set; }

        /// <summary>
        /// Report fields edited by the user and kept in the configuration; the second constructor
        /// reloads exactly these.
        /// </summary>
        public string AuthorizedPerson { get; set; }
        public string Designation { get; set; }
        public DateTime? Date { get; set; }
        public string ReportNote { get; set; }
        public string Location { get; set; }
        public PersonViewModel Debitor { get; set; }
        public PersonViewModel Creditor { get; set; }

        /// <summary>
        /// Empty rows, today's date and blank persons, so a new form can bind Debitor and Creditor
        /// fields without null checks.
        /// </summary>
        public BaseStepThreeViewModel()
        {
            CalculationItems = new List<CalculationItemViewModel>();
            Date = DateTime.Today;
            Debitor = new PersonViewModel();
            Creditor = new PersonViewModel();
        }

        /// <summary>
        /// Takes the report fields of a stored calculation.
        /// </summary>
        public BaseStepThreeViewModel(CalculationConfiguration configuration)
        {
            CalculationItems = new List<CalculationItemViewModel>();
            AuthorizedPerson = configuration.AuthorizedPerson;
            Designation = configuration.Designation;
            // Copied as stored; a null stored date is not replaced by today.
            Date = configuration.Date;
            ReportNote = configuration.ReportNote;
            Location = configuration.Location;
            // Each person is wrapped through the PersonViewModel constructor rather than left null
            // as in the stored configuration.
            Debitor = new PersonViewModel(configuration.Debitor);
            Creditor = new PersonViewModel(configuration.Creditor);
        }
    }
}
