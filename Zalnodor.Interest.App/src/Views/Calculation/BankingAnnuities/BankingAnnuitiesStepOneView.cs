/*
 * Collects the inputs of a banking annuity credit into Model and checks them before the next step.
 * RefreshUI copies model values into the controls, and RefreshModel copies them back.
 * PerformValidation first runs RefreshModel, so it always judges what is on screen, and it stops
 * at the first rule that fails. The own-rates grid is bound to the model's rate list itself, so
 * rows edited or added there change that list directly and RefreshModel never copies rates.
 * RefreshUI must run before the grid is used, because it is what attaches the list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Calculation.BankingAnnuities
{
    /// <summary>
    /// First step of the banking annuities calculation: the credit, its repayment, its interest
    /// rate (own rates by date, or a reference rate plus a fixed part), the grace period and the
    /// intercalar interest.
    /// </summary>
    public class BankingAnnuitiesStepOneView : BankingAnnuitiesStepOneViewUC, IBankingAnnuitiesStepOneView
    {
        private TextBox textBoxCreditAmount;
        private TextBox textBoxRepaymentCreditInMonths;
        private DateTimePicker dateTimePickerCreditStartDate;
        private DateTimePicker dateTimePickerStartDateOfCreditRepayment;
        private DateTimePicker dateTimePickerFirstAnuityRepaymentDate;
        private ComboBox comboBoxCalculationMethod;
        private ComboBox comboBoxCalculationCalendarMethod;
        private ComboBox comboBoxRateMode;
        /// <summary>
        /// Set in RefreshUI to the model's own rate list. Until then it has no data source. New
        /// rows the grid asks for are added through it into that list.
        /// </summary>
        private BindingSource bindingSourceRatesIndependent;
        /// <summary>
        /// AllowUserToAddRows is off, so the grid has no empty template row, and new rows come only
        /// through its CanAddNewRow event, handled below.
        /// </summary>
        private RateDataGridView dataGridViewRatesIndependent;
        private ComboBox comboBoxCalculationRateTypeDepended;
        private ComboBox comboBoxMonthDepended;
        private TextBox textBoxAnnualInterestRateDepended;
        private ComboBox comboBoxPeriodOfConvergement;
        private DateTimePicker dateTimePickerConvergementStartDate;
        private TextBox textBoxApplicationOfInterestBeforeStartPeriodOfConvergement;
        private CheckBox checkBoxIsReductedFixedPartForNegativeRates;
        private CheckBox checkBoxUseGracePeriod;
        private DateTimePicker dateTimePickerStartDateOfGracePeriod;
        private TextBox textBoxDurationOfGracePeriod;
        private CheckBox checkBoxUseIntercalarInterest;
        private ComboBox comboBoxIntercalarInterestRateCalculationOption;
        private TextBox textBoxIntercalarFixedRate;
        private ComboBox comboBoxPostingOfIntercalarInterest;

        public BankingAnnuitiesStepOneView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Every field goes into one filling flow panel in the order it is added. Each Add helper
        /// returns the created control, which is kept in a field for RefreshUI and RefreshModel.
        /// </summary>
        private void InitializeComponent()
        {
            this.BindingContext = new BindingContext();

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Fill);
            this.textBoxCreditAmount = panelFields.AddText("Iznos kredita");
            this.textBoxRepaymentCreditInMonths = panelFields.AddText("Rok otplate (meseci)");
            this.dateTimePickerCreditStartDate = panelFields.AddDate("Datum puštanja kredita");
            this.dateTimePickerStartDateOfCreditRepayment = panelFields.AddDate("Početak otplate");
            this.dateTimePickerFirstAnuityRepaymentDate = panelFields.AddDate("Datum prvog anuiteta");
            this.comboBoxCalculationMethod = panelFields.AddChoice("Metod obračuna",
                StepViewFields.Option(CalculationMethod.Compound, "Proporcionalni"),
                StepViewFields.Option(CalculationMethod.Linear, "Konformni"));
            this.comboBoxCalculationCalendarMethod = panelFields.AddChoice("Kalendarski metod",
                StepViewFields.Option(CalculationMode.English, "Stvarni broj dana / 365"),
                StepViewFields.Option(CalculationMode.Actual360, "Stvarni broj dana / 360"),
                StepViewFields.Option(CalculationMode.German, "30 / 360"));
            this.comboBoxRateMode = panelFields.AddChoice("Kamatna stopa",
                StepViewFields.Option(RateMode.Independet, "Sopstvene stope po datumima"),
                StepViewFields.Option(RateMode.Dependet, "Referentna stopa uvećana za fiksni deo"));
            this.bindingSourceRatesIndependent = new BindingSource();
            this.dataGridViewRatesIndependent = panelFields.AddField("Sopstvene stope", new RateDataGridView { Width = 400, Height = 150, AllowUserToAddRows = false, DataSource = this.bindingSourceRatesIndependent });
            this.dataGridViewRatesIndependent.CanAddNewRow += (sender, e) => this.bindingSourceRatesIndependent.AddNew();
            this.dataGridViewRatesIndependent.CaptionColumns();
            this.comboBoxCalculationRateTypeDepended = panelFields.AddChoice("Referentna stopa",
                StepViewFields.Option(CalculationRateType.Euribor, "EURIBOR"),
                StepViewFields.Option(CalculationRateType.LiborCHF, "LIBOR CHF"));
            this.comboBoxMonthDepended = panelFields.AddChoice("Ročnost referentne stope",
                StepViewFields.Option(Months.OneMonth, "Jednomesečna"),
                StepViewFields.Option(Months.ThreeMonth, "Tromesečna"),
                StepViewFields.Option(Months.SixMonths, "Šestomesečna"));
            this.textBoxAnnualInterestRateDepended = panelFields.AddText("Fiksni deo stope (%)");
            this.comboBoxPeriodOfConvergement = panelFields.AddChoice("Usklađivanje stope",
                StepViewFields.Option(Period.OneMonth, "Svakog meseca"),
                StepViewFields.Option(Period.ThreeMonth, "Svaka tri meseca"),
                StepViewFields.Option(Period.SixMonths, "Svakih šest meseci"));
            this.dateTimePickerConvergementStartDate = panelFields.AddDate("Početak usklađivanja");
            this.textBoxApplicationOfInterestBeforeStartPeriodOfConvergement = panelFields.AddText("Dana pre usklađivanja");
            this.checkBoxIsReductedFixedPartForNegativeRates = panelFields.AddCheck("Umanjenje fiksnog dela za negativne stope");
            this.checkBoxUseGracePeriod = panelFields.AddCheck("Grejs period");
            this.dateTimePickerStartDateOfGracePeriod = panelFields.AddDate("Početak grejs perioda", true);
            this.textBoxDurationOfGracePeriod = panelFields.AddText("Trajanje grejs perioda (meseci)");
            this.checkBoxUseIntercalarInterest = panelFields.AddCheck("Interkalarna kamata");
            this.comboBoxIntercalarInterestRateCalculationOption = panelFields.AddChoice("Stopa interkalarne kamate",
                StepViewFields.Option(IntercalarInterestRateCalculationOptions.FIXED_RATE, "Fiksna stopa"),
                StepViewFields.Option(IntercalarInterestRateCalculationOptions.PartialInterval, "Stopa za delimični period"));
            this.textBoxIntercalarFixedRate = panelFields.AddText("Fiksna interkalarna stopa (%)");
            this.comboBoxPostingOfIntercalarInterest = panelFields.AddChoice("Interkalarna kamata se",
                StepViewFields.Option(PostingOfIntercalarInterestOnCredit.YesAdditional, "pripisuje kreditu"));

            this.Controls.Add(panelFields);
        }

        public override void RefreshUI()
        {
            this.textBoxCreditAmount.ShowNumber(this.Model.CreditAmount);
            this.textBoxRepaymentCreditInMonths.ShowNumber(this.Model.RepaymentCreditInMonths);
            this.dateTimePickerCreditStartDate.ShowDate(this.Model.CreditStartDate);
            this.dateTimePickerStartDateOfCreditRepayment.ShowDate(this.Model.StartDateOfCreditRepayment);
            this.dateTimePickerFirstAnuityRepaymentDate.ShowDate(this.Model.FirstAnuityRepaymentDate);
            this.comboBoxCalculationMethod.ShowChoice(this.Model.SelectedCalculationMethod);
            this.comboBoxCalculationCalendarMethod.ShowChoice(this.Model.SelectedCalculationCalendarMethod);
            this.comboBoxRateMode.ShowChoice(this.Model.SelectedRateModeType);
            // Rows are added from the last one, so an empty table starts with one blank rate.
            if (this.Model.AnnualInterestRatesIndependent.Count == 0)
            {
                // The blank row goes into the model's list itself, not only into the grid, so it
                // is still there after RefreshModel. Validation counts only rows with a Date, so
                // this row alone does not pass it.
                this.Model.AnnualInterestRatesIndependent.Add(new RateViewModel());
            }
            // Bound after the possible blank row is added, so the grid shows that row.
            this.bindingSourceRatesIndependent.DataSource = this.Model.AnnualInterestRatesIndependent;
            this.comboBoxCalculationRateTypeDepended.ShowChoice(this.Model.SelectedCalculationRateTypeDepended);
            this.comboBoxMonthDepended.ShowChoice(this.Model.SelectedMonthDepended);
            this.textBoxAnnualInterestRateDepended.ShowNumber(this.Model.AnnualInterestRateDepended);
            this.comboBoxPeriodOfConvergement.ShowChoice(this.Model.SelectedPeriodOfConvergement);
            this.dateTimePickerConvergementStartDate.ShowDate(this.Model.ConvergementStartDate);
            this.textBoxApplicationOfInterestBeforeStartPeriodOfConvergement.ShowNumber(this.Model.ApplicationOfInterestBeforeStartPeriodOfConvergement);
            this.checkBoxIsReductedFixedPartForNegativeRates.Checked = this.Model.IsReductedFixedPartForNegativeRates;
            // UseGracePeriod is nullable here, so null shows as unchecked. RefreshModel then
            // writes back a plain true or false.
            this.checkBoxUseGracePeriod.Checked = this.Model.UseGracePeriod == true;
            this.dateTimePickerStartDateOfGracePeriod.ShowDate(this.Model.StartDateOfGracePeriod);
            this.textBoxDurationOfGracePeriod.ShowNumber(this.Model.DurationOfGracePeriod);
            this.checkBoxUseIntercalarInterest.Checked = this.Model.UseIntercalarInterest;
            this.comboBoxIntercalarInterestRateCalculationOption.ShowChoice(this.Model.SelectedIntercalarInterestRateCalculationOption);
            this.textBoxIntercalarFixedRate.ShowNumber(this.Model.IntercalarFixedRate);
            this.comboBoxPostingOfIntercalarInterest.ShowChoice(this.Model.SelectedPostingOfIntercalarInterest);
        }

        public override void RefreshModel()
        {
            // Commits the cell still being edited, so its value reaches the rate list before
            // anything reads it. Without this, a rate typed into a cell the user has not yet left
            // would be missing from validation.
            this.dataGridViewRatesIndependent.EndEdit();
            this.Model.CreditAmount = this.textBoxCreditAmount.ReadNumber();
            // The cast drops any fraction, so an entry read as 12.7 months is stored as 12. A null
            // reading stays null and PerformValidation refuses it.
            this.Model.RepaymentCreditInMonths = (int?)this.textBoxRepaymentCreditInMonths.ReadNumber();
            // .Date drops the time of day. These pickers always hold a value, so these three dates
            // are never null, unlike the grace start read through ReadDate.
            this.Model.CreditStartDate = this.dateTimePickerCreditStartDate.Value.Date;
            this.Model.StartDateOfCreditRepayment = this.dateTimePickerStartDateOfCreditRepayment.Value.Date;
            this.Model.FirstAnuityRepaymentDate = this.dateTimePickerFirstAnuityRepaymentDate.Value.Date;
            this.Model.SelectedCalculationMethod = this.comboBoxCalculationMethod.SelectedChoice(this.Model.SelectedCalculationMethod);
            this.Model.SelectedCalculationCalendarMethod = this.comboBoxCalculationCalendarMethod.SelectedChoice(this.Model.SelectedCalculationCalendarMethod);
            this.Model.SelectedRateModeType = this.comboBoxRateMode.SelectedChoice(this.Model.SelectedRateModeType);
            this.Model.SelectedCalculationRateTypeDepended = this.comboBoxCalculationRateTypeDepended.SelectedChoice(this.Model.SelectedCalculationRateTypeDepended);
            this.Model.SelectedMonthDepended = this.comboBoxMonthDepended.SelectedChoice(this.Model.SelectedMonthDepended);
            // Kept null when nothing is read. PerformValidation refuses that in the reference-rate
            // mode, and the own-rates mode ignores it.
            this.Model.AnnualInterestRateDepended = this.textBoxAnnualInterestRateDepended.ReadNumber();
            this.Model.SelectedPeriodOfConvergement = this.comboBoxPeriodOfConvergement.SelectedChoice(this.Model.SelectedPeriodOfConvergement);
            this.Model.ConvergementStartDate = this.dateTimePickerConvergementStartDate.Value.Date;
            // Unlike the term, a missing value becomes 0 days here, so this field is never null
            // after RefreshModel.
            this.Model.ApplicationOfInterestBeforeStartPeriodOfConvergement = (int?)(this.textBoxApplicationOfInterestBeforeStartPeriodOfConvergement.ReadNumber() ?? 0);
            this.Model.IsReductedFixedPartForNegativeRates = this.checkBoxIsReductedFixedPartForNegativeRates.Checked;
            this.Model.UseGracePeriod = this.checkBoxUseGracePeriod.Checked;
            // May be null, which is why validation checks HasValue on it when the grace period is
            // on.
            this.Model.StartDateOfGracePeriod = this.dateTimePickerStartDateOfGracePeriod.ReadDate();
            this.Model.DurationOfGracePeriod = (int?)this.textBoxDurationOfGracePeriod.ReadNumber();
            this.Model.UseIntercalarInterest = this.checkBoxUseIntercalarInterest.Checked;
            this.Model.SelectedIntercalarInterestRateCalculationOption = this.comboBoxIntercalarInterestRateCalculationOption.SelectedChoice(this.Model.SelectedIntercalarInterestRateCalculationOption);
            // A missing fixed intercalar rate becomes 0 rather than null.
            this.Model.IntercalarFixedRate = this.textBoxIntercalarFixedRate.ReadNumber() ?? 0;
            this.Model.SelectedPostingOfIntercalarInterest = this.comboBoxPostingOfIntercalarInterest.SelectedChoice(this.Model.SelectedPostingOfIntercalarInterest);
        }

        /// <summary>
        /// Amount and term are required; own rates need one dated rate, a reference rate needs
        /// its fixed part and stored rates from the credit's start; a grace period needs its start
        /// and length.
        /// </summary>
        public bool PerformValidation()
        {
            // Validation works on the model, so the controls are read first. The model keeps these
            // values even when a check below fails.
            this.RefreshModel();

            // The checks run in this order and the first failure returns with its message, so only
            // one problem is reported at a time.
            if (!this.Model.CreditAmount.HasValue || this.Model.CreditAmount <= 0)
            {
                return StepViewFields.Refuse(Strings.CREDIT_AMOUNT_WRONG_FORMAT);
            }

            if (!this.Model.RepaymentCreditInMonths.HasValue || this.Model.RepaymentCreditInMonths <= 0)
            {
                return StepViewFields.Refuse(Strings.REPAYMENT_PERIOD_WRONG_FORMAT);
            }

            // Only a date is required. A row with a date counts whatever its rate, and undated
            // rows, like the blank one RefreshUI adds, are ignored.
            if (this.Model.SelectedRateModeType == RateMode.Independet && !this.Model.AnnualInterestRatesIndependent.Any(a => a.Date.HasValue))
            {
                return StepViewFields.Refuse(Strings.NEED_TO_ENTER_AT_LEAST_ONE_OWN_RATE_WITH_DATE);
            }

            if (this.Model.SelectedRateModeType == RateMode.Dependet)
            {
                // LiborCHF uses the oldest stored LIBOR date. Every other reference type, EURIBOR
                // included, uses the EURIBOR one.
                DateTime? rateOldestDate = this.Model.SelectedCalculationRateTypeDepended == CalculationRateType.LiborCHF ? this.Model.LiborRateOldestDate : this.Model.EuriborRateOldestDate;

                if (!this.Model.AnnualInterestRateDepended.HasValue)
                {
                    return StepViewFields.Refuse(Strings.FIXED_PART_OF_RATE_WRONG_FORMAT);
                }

                // Reference rates must reach back to the credit start. A credit starting one day
                // before the oldest stored rate is refused, one starting on that day passes, and
                // having no stored rates at all is also refused.
                if (!rateOldestDate.HasValue || this.Model.CreditStartDate < rateOldestDate.Value)
                {
                    return StepViewFields.Refuse(Strings.NO_REFERENCE_RATES_FOR_CREDIT_START_DATE);
                }
            }

            // Checked only when the grace period is on, and only for the presence of both values.
            if (this.Model.UseGracePeriod == true && (!this.Model.StartDateOfGracePeriod.HasValue || !this.Model.DurationOfGracePeriod.HasValue))
            {
                return StepViewFields.Refuse(Strings.NEED_TO_ENTER_GRACE_PERIOD_START_AND_DURATION);
            }

            return true;
        }
    }
}
