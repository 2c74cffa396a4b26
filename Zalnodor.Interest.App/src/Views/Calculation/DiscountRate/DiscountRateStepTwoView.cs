/*
 * Shows the shared second-step choices of BaseStepTwoView with the two discount rate methods and
 * passes every refresh through to it.
 */
namespace Zalnodor.Interest.App.Views.Calculation.DiscountRate
{
    using System.Windows.Forms;
    using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
    using Zalnodor.Interest.App.Views.Shared;
    using Zalnodor.Interest.Model.Calculations;

    /// <summary>
    /// Second step of the discount rate calculation: the BaseStepTwoView choices, with the
    /// discount rate's conformal and proportional methods.
    /// </summary>
    public class DiscountRateStepTwoView : DiscountRateStepTwoViewUC, IDiscountRateStepTwoView
    {
        private BaseStepTwoView baseStepTwoView;

        public DiscountRateStepTwoView()
        {
            this.baseStepTwoView = new BaseStepTwoView(
                StepViewFields.Option(CalculationMethod.LinearAccruedInterest, "Konformna"),
                StepViewFields.Option(CalculationMethod.OverdraftInterestRates, "Proporcionalna")) { Dock = DockStyle.Fill };
            this.Controls.Add(this.baseStepTwoView);
        }

        public override void RefreshUI()
        {
            // The model is handed to the base view on every refresh, before the base view uses it.
            // RefreshModel does not hand it over, so it relies on RefreshUI having run first.
            this.baseStepTwoView.Model = this.Model;
            this.baseStepTwoView.RefreshUI();
        }

        public override void RefreshModel()
        {
            this.baseStepTwoView.RefreshModel();
        }
    }
}
