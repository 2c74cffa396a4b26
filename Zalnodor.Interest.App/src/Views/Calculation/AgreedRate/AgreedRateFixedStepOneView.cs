/*
 * Shows the first step of the agreed fixed rate calculation. The fixed rate fields are docked to
 * the top, above an embedded BaseStepOneView for the debits and payments. Both views work on one
 * model: RefreshUI hands the model to the embedded view before filling the rate fields.
 * RefreshModel and PerformValidation run the embedded view first for reading and last for
 * checking. Validation reads the controls into the model itself, then checks the rate fields
 * before the embedded checks.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Calculation.BaseStepOne;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Calculation.AgreedRate
{
    /// <summary>
    /// First step of the agreed fixed rate calculation: the fixed rate, what it is added to, and
    /// how the rate follows its reference, above the debits and payments.
    /// </summary>
    public class AgreedRateFixedStepOneView : AgreedRateFixedStepOneViewUC, IAgreedRateFixedStepOneView
    {
        /// <summary>
        /// Fills the space below the rate fields and shares this view's model.
        /// </summary>
        private BaseStepOneView baseStepOneView;
        private ComboBox comboBoxRateTypes;
        private ComboBox comboBoxPredefinedRates;
        private TextBox textBoxRateValue;
        private CheckBox checkBoxIsReductedFixedPartForNegativeRates;
        private ComboBox comboBoxMaturity;
        private ComboBox comboBoxPeriodOfConvergement;
        private DateTimePicker dateTimePickerPeriodOfConvergementStartDate;
        private TextBox textBoxApplicationOfInterestBeforeStartPeriodOfConvergement;

        public AgreedRateFixedStepOneView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BindingContext = new BindingContext();
            this.baseStepOneView = new BaseStepOneView { Dock = DockStyle.Fill };

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Top);
            this.textBoxRateValue = panelFields.AddText("Fiksna stopa (%)");
            this.comboBoxRateTypes = panelFields.AddField("Vrsta stope", new ComboBox { Width = 250, DropDownStyle = ComboBoxStyle.DropDownList });
            this.comboBoxPredefinedRates = panelFields.AddField("Referentna stopa", new ComboBox { Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "RateTitle" });
            this.comboBoxMaturity = panelFields.AddChoice("Ročnost stope",
                StepViewFields.Option(AgreedRateFixedMaturity.Monthly, "Mesečna"),
                StepViewFields.Option(AgreedRateFixedMaturity.Quarterly, "Tromesečna"),
                StepViewFields.Option(AgreedRateFixedMaturity.BiAnnual, "Šestomesečna"));
            this.comboBoxPeriodOfConvergement = panelFields.AddChoice("Usklađivanje stope",
                StepViewFields.Option(AgreedRateFixedPeriodOfConvergement.OnEveryChange, "Pri svakoj promeni"),
                StepViewFields.Option(AgreedRateFixedPeriodOfConvergement.Every1Month, "Svakog meseca"),
                StepViewFields.Option(AgreedRateFixedPeriodOfConvergement.Every3Month, "Svaka tri meseca"),
                StepViewFields.Option(AgreedRateFixedPeriodOfConvergement.Every6Month, "Svakih šest meseci"));
            this.dateTimePickerPeriodOfConvergementStartDate = panelFields.AddDate("Početak usklađivanja", true);
            this.textBoxApplicationOfInterestBeforeStartPeriodOfConvergement = panelFields.AddText("Dana pre usklađivanja");
            this.checkBoxIsReductedFixedPartForNegativeRates = panelFields.AddCheck("Umanjenje fiksnog dela za negativne stope");

            this.Controls.Add(this.baseStepOneView);
            this.Controls.Add(panelFields);
        }

        public override void RefreshUI()
        {
            // The same model instance is handed over, so the embedded view and this one write into
            // one object.
            this.baseStepOneView.Model = this.Model;
            this.baseStepOneView.RefreshUI();

            this.textBoxRateValue.ShowNumber(this.Model.RateValue);
            // The source, display and value members all come from the model. The values are ints,
            // which is why SelectedValue is set and read through an int cast.
            this.comboBoxRateTypes.DataSource = this.Model.RateTypes.DataSource;
            this.comboBoxRateTypes.DisplayMember = this.Model.RateTypes.DisplayMember;
            this.comboBoxRateTypes.ValueMember = this.Model.RateTypes.ValueMember;
            this.comboBoxRateTypes.SelectedValue = (int)this.Model.SelectedRateType;
            // DataSource is set before SelectedItem, so the selection is made among the items just
            // bound.
            this.comboBoxPredefinedRates.DataSource = this.Model.PredefinedRates;
            this.comboBoxPredefinedRates.SelectedItem = this.Model.SelectedPredefinedRate;
            this.comboBoxMaturity.ShowChoice(this.Model.SelectedMaturity);
            this.comboBoxPeriodOfConvergement.ShowChoice(this.Model.SelectedPeriodOfConvergement);
            this.dateTimePickerPeriodOfConvergementStartDate.ShowDate(this.Model.PeriodOfConvergementStartDate);
            this.textBoxApplicationOfInterestBeforeStartPeriodOfConvergement.ShowNumber(this.Model.ApplicationOfInterestBeforeStartPeriodOfConvergement);
            this.checkBoxIsReductedFixedPartForNegativeRates.Checked = this.Model.IsReductedFixedPartForNegativeRates;
        }

        public override void RefreshModel()
        {
            // The embedded view reads its own fields into the shared model before the rate fields
            // are read.
            this.baseStepOneView.RefreshModel();

            this.Model.RateValue = this.textBoxRateValue.ReadNumber();
            // With no rate type selected, SelectedValue is null and the model keeps its previous
            // type.
            if (this.comboBoxRateTypes.SelectedValue != null)
            {
                this.Model.SelectedRateType = (MyRateType)(int)this.comboBoxRateTypes.SelectedValue;
            }
            // An empty selection gives null, which PerformValidation refuses for a predefined rate
            // type.
            this.Model.SelectedPredefinedRate = (PredefinedRateViewModel)this.comboBoxPredefinedRates.SelectedItem;
            this.Model.SelectedMaturity = this.comboBoxMaturity.SelectedChoice(this.Model.SelectedMaturity);
            this.Model.SelectedPeriodOfConvergement = this.comboBoxPeriodOfConvergement.SelectedChoice(this.Model.SelectedPeriodOfConvergement);
            this.Model.PeriodOfConvergementStartDate = this.dateTimePickerPeriodOfConvergementStartDate.ReadDate();
            // The cast to int? keeps an empty reading as null.
            this.Model.ApplicationOfInterestBeforeStartPeriodOfConvergement = (int?)this.textBoxApplicationOfInterestBeforeStartPeriodOfConvergement.ReadNumber();
            this.Model.IsReductedFixedPartForNegativeRates = this.checkBoxIsReductedFixedPartForNegativeRates.Checked;
        }

        /// <summary>
        /// The fixed rate is required, and a predefined rate type needs its reference rate.
        /// </summary>
        public bool PerformValidation()
        {
            // The controls are read first, so the checks apply to what is on screen.
            this.RefreshModel();

            if (!this.Model.RateValue.HasValue)
            {
                return StepViewFields.Refuse(Strings.FIXED_RATE_WRONG_FORMAT);
            }

            // A reference rate is needed only for the PREDEFINED type; other types pass without
            // one.
            if (this.Model.SelectedRateType == MyRateType.PREDEFINED && this.Model.SelectedPredefinedRate == null)
            {
                return StepViewFields.Refuse(Strings.NEED_TO_SELECT_REFERENCE_RATE);
            }

            // The embedded checks run only when both rate checks pass, so the first failure
            // decides the result.
            return this.baseStepOneView.PerformValidation();
        }
    }
}
