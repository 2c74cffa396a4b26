/*
 * Revaluation step one wraps the shared BaseStepOneView under a panel with a combo box offering
 * the two consumer price index rates. RefreshUI hands the model to the base view and then selects
 * the entry whose rate type matches the model. PerformValidation copies the screen into the model,
 * refuses when no index is chosen, and otherwise lets the base view decide.
 */
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Calculation.BaseStepOne;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// First step of the revaluation: which consumer price index revalues the debits and
    /// payments shown beneath.
    /// </summary>
    public class RevaluationStepOneView : RevaluationStepOneViewUC, IRevaluationStepOneView
    {
        private BaseStepOneView baseStepOneView;
        private ComboBox comboBoxRates;

        public RevaluationStepOneView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BindingContext = new BindingContext();
            this.baseStepOneView = new BaseStepOneView { Dock = DockStyle.Fill };

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Top);
            this.comboBoxRates = panelFields.AddField("Indeks potrošačkih cena", new ComboBox { Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "RateTitle" });

            this.Controls.Add(this.baseStepOneView);
            this.Controls.Add(panelFields);
        }

        public override void RefreshUI()
        {
            this.baseStepOneView.Model = this.Model;
            this.baseStepOneView.RefreshUI();
            // The list always holds exactly two entries in this order: ConsumerPriceIndexRate,
            // then ConsumerPriceIndexBGRate.
            this.comboBoxRates.DataSource = new[] { this.Model.ConsumerPriceIndexRate, this.Model.ConsumerPriceIndexBGRate };
            // The entry whose PredefinedRateType equals SelectedRateType is picked. If neither
            // matches, FirstOrDefault gives null and the combo is left with no selection, which
            // PerformValidation then refuses.
            this.comboBoxRates.SelectedItem = ((PredefinedRateViewModel[])this.comboBoxRates.DataSource).FirstOrDefault(a => a.PredefinedRateType == this.Model.SelectedRateType);
        }

        public override void RefreshModel()
        {
            this.baseStepOneView.RefreshModel();

            // With nothing selected, the previous SelectedRateType is kept, not cleared.
            if (this.comboBoxRates.SelectedItem != null)
            {
                this.Model.SelectedRateType = ((PredefinedRateViewModel)this.comboBoxRates.SelectedItem).PredefinedRateType;
            }
        }

        public bool PerformValidation()
        {
            this.RefreshModel();

            // This check runs before the base view's, so a missing index is reported first and the
            // base checks are skipped.
            if (this.comboBoxRates.SelectedItem == null)
            {
                return StepViewFields.Refuse(Strings.NEED_TO_SELECT_CONSUMER_PRICE_INDEX);
            }

            return this.baseStepOneView.PerformValidation();
        }
    }
}
