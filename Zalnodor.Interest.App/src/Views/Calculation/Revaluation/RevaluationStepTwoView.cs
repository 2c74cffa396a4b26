/*
 * Shows the revaluation's title and a single choice of how negative rates are calculated.
 * RefreshUI and RefreshModel copy that choice between the combo box and Model.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.Calculations;

namespace Zalnodor.Interest.App.Views.Calculation.Revaluation
{
    /// <summary>
    /// Second step of the revaluation. Method, repayment and calendar do not apply to it, so the
    /// only choice is how negative rates are treated, with the recommended option starred.
    /// </summary>
    public class RevaluationStepTwoView : RevaluationStepTwoViewUC, IRevaluationStepTwoView
    {
        private Label labelTitle;
        private ComboBox comboBoxMethodFoCalculationForNegativeRate;

        public RevaluationStepTwoView()
        {
            this.labelTitle = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 14f), TextAlign = ContentAlignment.MiddleLeft };

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Fill);
            this.comboBoxMethodFoCalculationForNegativeRate = panelFields.AddChoice("Obračun za negativne stope",
                StepViewFields.Option(MethodFoCalculationForNegativeRate.WithoutNegativeInterest, "Bez negativnog"),
                StepViewFields.Option(MethodFoCalculationForNegativeRate.WithNegativeInterest, "Sa negativnim"));

            // The fill panel is added before the title, so the title docks at the top and the
            // panel takes the rest.
            this.Controls.Add(panelFields);
            this.Controls.Add(this.labelTitle);
        }

        public override void RefreshUI()
        {
            this.labelTitle.Text = this.Model.Title?.ToUpper();
            // Besides the current value, the helper receives the model's recommended method, which
            // is how that option gets marked.
            this.comboBoxMethodFoCalculationForNegativeRate.ShowChoice(this.Model.MethodFoCalculationForNegativeRate, this.Model.RecommendedMethodFoCalculationForNegativeRate);
        }

        public override void RefreshModel()
        {
            // Writes the box's choice back, with SelectedChoice also receiving the model's current
            // value.
            this.Model.MethodFoCalculationForNegativeRate = this.comboBoxMethodFoCalculationForNegativeRate.SelectedChoice(this.Model.MethodFoCalculationForNegativeRate);
        }
    }
}
