/*
 * Foreign currency step one wraps the shared BaseStepOneView, which fills the page, under a field
 * panel with a rate combo box and a two-option relation choice. RefreshUI gives the base view the
 * same model and then loads the panel, and RefreshModel copies in the other direction.
 * PerformValidation first copies the screen into the model and then lets the base view decide.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Calculation.BaseStepOne;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// First step of the foreign currency calculation: the currency's rate and the relation of
    /// the parties above the debits and payments.
    /// </summary>
    public class ForeignCurrencyStepOneView : ForeignCurrencyStepOneViewUC, IForeignCurrencyStepOneView
    {
        private BaseStepOneView baseStepOneView;
        private ComboBox comboBoxPredefinedRates;
        private ComboBox comboBoxPersonsRelationType;

        public ForeignCurrencyStepOneView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The view gets its own BindingContext, so the combo box's DataSource can fill its items
        /// even before the view is placed on a form.
        /// </summary>
        private void InitializeComponent()
        {
            this.BindingContext = new BindingContext();
            this.baseStepOneView = new BaseStepOneView { Dock = DockStyle.Fill };

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Top);
            this.comboBoxPredefinedRates = panelFields.AddField("Stopa", new ComboBox { Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "RateTitle" });
            this.comboBoxPersonsRelationType = panelFields.AddChoice("Odnos stranaka",
                StepViewFields.Option(PersonsRelationType.NormalRelation, "Redovan odnos"),
                StepViewFields.Option(PersonsRelationType.SpecialRelation, "Poseban odnos"));

            this.Controls.Add(this.baseStepOneView);
            this.Controls.Add(panelFields);
        }

        public override void RefreshUI()
        {
            this.baseStepOneView.Model = this.Model;
            this.baseStepOneView.RefreshUI();
            // SelectedItem is set after DataSource because assigning a DataSource resets the
            // selection to the first item.
            this.comboBoxPredefinedRates.DataSource = this.Model.PredefinedRates;
            this.comboBoxPredefinedRates.SelectedItem = this.Model.SelectedPredefinedRate;
            this.comboBoxPersonsRelationType.ShowChoice(this.Model.PersonsRelationType);
        }

        public override void RefreshModel()
        {
            this.baseStepOneView.RefreshModel();
            this.Model.SelectedPredefinedRate = (PredefinedRateViewModel)this.comboBoxPredefinedRates.SelectedItem;
            this.Model.PersonsRelationType = this.comboBoxPersonsRelationType.SelectedChoice(this.Model.PersonsRelationType);
        }

        public bool PerformValidation()
        {
            this.RefreshModel();
            // Only the base view's checks decide the result; the rate and relation values are
            // copied into the model but not checked here.
            return this.baseStepOneView.PerformValidation();
        }
    }
}
