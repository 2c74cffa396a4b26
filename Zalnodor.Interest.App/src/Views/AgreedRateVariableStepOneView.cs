using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Calculation.BaseStepOne;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// First step of the agreed variable rate calculation: which of the user's own rate tables
    /// applies to the debits and payments shown beneath.
    /// </summary>
    public class AgreedRateVariableStepOneView : AgreedRateVariableStepOneViewUC, IAgreedRateVariableStepOneView
    {
        private BaseStepOneView baseStepOneView;
        private ComboBox comboBoxMyRates;

        public AgreedRateVariableStepOneView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BindingContext = new BindingContext();
            this.baseStepOneView = new BaseStepOneView { Dock = DockStyle.Fill };

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Top);
            this.comboBoxMyRates = panelFields.AddField("Moja stopa", new ComboBox { Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "RateName" });

            this.Controls.Add(this.baseStepOneView);
            this.Controls.Add(panelFields);
        }

        public override void RefreshUI()
        {
            this.baseStepOneView.Model = this.Model;
            this.baseStepOneView.RefreshUI();
            this.comboBoxMyRates.DataSource = this.Model.MyRates;
            this.comboBoxMyRates.SelectedItem = this.Model.SelectedRate;
        }

        public override void RefreshModel()
        {
            this.baseStepOneView.RefreshModel();
            this.Model.SelectedRate = (MyRateViewModel)this.comboBoxMyRates.SelectedItem;
        }

        /// <summary>
        /// Only tables whose every rate has a date are offered; without one there is nothing to
        /// calculate with.
        /// </summary>
        public bool PerformValidation()
        {
            this.RefreshModel();

            if (this.Model.SelectedRate == null)
            {
                return StepViewFields.Refuse(Strings.NEED_TO_SELECT_MY_RATES_TABLE);
            }

            return this.baseStepOneView.PerformValidation();
        }
    }
}
