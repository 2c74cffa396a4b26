/*
 * Drives the second step of the interest calculation, working on a step-two model that also holds
 * the step-one model. When the model is initialised, its descriptions are filled with default
 * values. Two public setters write the calculation method, payment method and calculation mode,
 * either as the current selections or as the recommended ones. A third method decides whether the
 * repayment method is shown, based on the step-one payments.
 */
using System.Linq;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.ViewControllers
{
    public class BaseStepTwoViewController : ViewController<IBaseStepTwoView, BaseStepTwoViewModel>
    {
        public BaseStepOneViewController BaseStepOneViewController { get; private set; }

        public BaseStepTwoViewController(IBaseStepTwoView view)
            : base(view)
        {

        }

        public BaseStepTwoViewController(IBaseStepTwoView view, BaseStepTwoViewModel model)
            : base(view, model)
        {

        }

        protected override void initModel()
        {
            base.initModel();

            // This runs after the base class's own model setup, so the descriptions are filled
            // each time the controller initialises its model.
            base.Model.PopulateDescriptionsWithDefaultValues();
        }

        protected override void initHandlers()
        {
            base.initHandlers();
        }

        /// <summary>
        /// This writes into the active selections. The recommended variant below writes the same
        /// values into separate Recommended properties, so after both calls each active value
        /// equals its recommended one.
        /// </summary>
        public void SetDefaultActionsForeignCurencyStepTwoDependiongOnConditions()
        {
            this.Model.MethodOfCalculation = GetMethodOfCalculationDependingOnConditions();

            this.Model.PaymentMethod = GetRepaymentMethodDependingOnConditions();

            this.Model.ModeOfCalculation = GetModeOfCalculationsDependingOnConditions();
        }

        public void SetRecommendedActionsForeignCurencyStepTwoDependiongOnConditions()
        {
            this.Model.RecommendedMethodOfCalculation = GetMethodOfCalculationDependingOnConditions();

            this.Model.RecommendedPaymentMethod = GetRepaymentMethodDependingOnConditions();

            this.Model.RecommendedModeOfCalculation = GetModeOfCalculationsDependingOnConditions();
        }

        public void SetRepaymentMethodVisibility()
        {
            // The method is visible only when at least one step-one payment exists and the first
            // one has a non-null Date. An empty list fails the Count check first and sets it to
            // false.
            if (this.Model.BaseStepOneViewModel.Payments.Count > 0 && (this.Model.BaseStepOneViewModel.Payments.FirstOrDefault()).Date != null)
                this.Model.IsRepaymentMethodVisible = true;
            else
                this.Model.IsRepaymentMethodVisible = false;
        }

        /// <summary>
        /// Whatever their names say, each of these three helpers ignores the model and returns one
        /// fixed value: Proportional, Sum and Interest.
        /// </summary>
        private CalculationMethod GetMethodOfCalculationDependingOnConditions()
        {
            return CalculationMethod.Proportional;
        }

        private CalculationPaymentMethod GetRepaymentMethodDependingOnConditions()
        {
            return CalculationPaymentMethod.Sum;
        }

        private CalculationMode GetModeOfCalculationsDependingOnConditions()
        {
            return CalculationMode.Interest;
        }
    }
}
