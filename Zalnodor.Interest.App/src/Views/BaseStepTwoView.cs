/*
 * Shows the second step of a calculation: four choice boxes, each filled from the model with its
 * recommended option. The methods of calculation come from the constructor, so a derived step
 * passes its own list while the public constructor offers the foreign currency pair. RefreshUI
 * shows the chosen and recommended values and hides the repayment order when the model says so.
 * RefreshModel reads all four boxes back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.Calculations;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// Second step of a calculation: the calendar method, the method of calculation, the order
    /// of repayment and the handling of negative interest, each with its recommended option
    /// starred. The repayment order is shown only when there are payments. The discount rate step
    /// shows this one with its own methods of calculation.
    /// </summary>
    public class BaseStepTwoView : BaseStepTwoViewUC, IBaseStepTwoView
    {
        private Label labelTitle;
        private ComboBox comboBoxModeOfCalculation;
        private ComboBox comboBoxMethodOfCalculation;
        private ComboBox comboBoxPaymentMethod;
        private ComboBox comboBoxMethodOfCalculatingInterest;

        /// <summary>
        /// The foreign currency methods: conformal or proportional.
        /// </summary>
        public BaseStepTwoView() : this(
            StepViewFields.Option(CalculationMethod.Comfortable, "Konformna"),
            StepViewFields.Option(CalculationMethod.Proportional, "Proporcionalna"))
        {
        }

        /// <summary>
        /// Derived steps in this assembly call this with their own methods; the options appear in
        /// the order given.
        /// </summary>
        internal BaseStepTwoView(params KeyValuePair<CalculationMethod, string>[] methodsOfCalculation)
        {
            this.InitializeComponent(methodsOfCalculation);
        }

        private void InitializeComponent(KeyValuePair<CalculationMethod, string>[] methodsOfCalculation)
        {
            this.labelTitle = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 14f), TextAlign = ContentAlignment.MiddleLeft };

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Fill);
            this.comboBoxModeOfCalculation = panelFields.AddChoice("Kalendarske metode obračunavanja",
                StepViewFields.Option(CalculationMode.English, "Engleska"),
                StepViewFields.Option(CalculationMode.German, "Nemačka"),
                StepViewFields.Option(CalculationMode.French, "Francuska"));
            this.comboBoxMethodOfCalculation = panelFields.AddChoice("Metode obračuna", methodsOfCalculation);
            this.comboBoxPaymentMethod = panelFields.AddChoice("Redosled namirenja (način otplate)",
                StepViewFields.Option(CalculationPaymentMethod.InterestThenPrincipal, "Kamata pa glavnica"),
                StepViewFields.Option(CalculationPaymentMethod.PrincipalThenInterest, "Glavnica pa kamata"),
                StepViewFields.Option(CalculationPaymentMethod.PrincipalOnly, "Glavnica"));
            this.comboBoxMethodOfCalculatingInterest = panelFields.AddChoice("Način obračunavanja kamate",
                StepViewFields.Option(MethodOfCalculatingInterest.WithoutNegative, "Bez negativnog"),
                StepViewFields.Option(MethodOfCalculatingInterest.WithNegative, "Sa negativnim"));

            this.Controls.Add(panelFields);
            this.Controls.Add(this.labelTitle);
        }

        public override void RefreshUI()
        {
            this.labelTitle.Text = this.Model.Title?.ToUpper();
            // Each box gets both the chosen value and the recommended one, which is the one
            // starred.
            this.comboBoxModeOfCalculation.ShowChoice(this.Model.ModeOfCalculation, this.Model.RecommendedModeOfCalculation);
            this.comboBoxMethodOfCalculation.ShowChoice(this.Model.MethodOfCalculation, this.Model.RecommendedMethodOfCalculation);
            this.comboBoxPaymentMethod.ShowChoice(this.Model.PaymentMethod, this.Model.RecommendedPaymentMethod);
            // The box's parent is hidden, so the whole field goes with it. The box is still read
            // in RefreshModel, so a hidden repayment order keeps whatever value the box holds.
            this.comboBoxPaymentMethod.Parent.Visible = this.Model.IsRepaymentMethodVisible;
            this.comboBoxMethodOfCalculatingInterest.ShowChoice(this.Model.MethodOfCalculatingInterest, this.Model.RecommendedMethodOfCalculatingInterest);
        }

        public override void RefreshModel()
        {
            // The model's current value is passed along with the box, and the model takes what
            // SelectedChoice returns.
            this.Model.ModeOfCalculation = this.comboBoxModeOfCalculation.SelectedChoice(this.Model.ModeOfCalculation);
            this.Model.MethodOfCalculation = this.comboBoxMethodOfCalculation.SelectedChoice(this.Model.MethodOfCalculation);
            this.Model.PaymentMethod = this.comboBoxPaymentMethod.SelectedChoice(this.Model.PaymentMethod);
            this.Model.MethodOfCalculatingInterest = this.comboBoxMethodOfCalculatingInterest.SelectedChoice(this.Model.MethodOfCalculatingInterest);
        }
    }
}
