/*
 * Fills step two of a discount-rate calculation with fixed choices for calculation method, payment
 * method and calculation mode. The same three private getters feed both the current choices and
 * the recommended ones, so both sets start out equal. Whether the repayment method is shown
 * depends on the step-one payments, so SetRepaymentMethodVisibility gives a useful answer only
 * once those payments are in the model.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Zalnodor.Interest.App.Interfaces.Views.Calculation;
using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.PublicRevenues
{
    public class DiscountRateStepTwoViewController : ViewControllers.Shared.ViewController<IDiscountRateStepTwoView, DiscountRateStepTwoViewModel>, IViewController
    {
        [ExcludeFromCodeCoverage]
        public DiscountRateStepTwoViewController(IDiscountRateStepTwoView view)
            : base(view)
        {
        }

        [ExcludeFromCodeCoverage]
        public DiscountRateStepTwoViewController(IDiscountRateStepTwoView view, DiscountRateStepTwoViewModel model)
            : base(view, model)
        {
        }

        [ExcludeFromCodeCoverage]
        protected override void initModel()
        {
            base.initModel();
            // Runs after the base setup, so the defaults go onto the model that setup prepared.
            Model.PopulateDescriptionsWithDefaultValues();
        }

        /// <summary>
        /// Overwrites whatever the user had chosen with the same values the recommended setter
        /// stores.
        /// </summary>
        public void SetDefaultActionsInterestStepTwoDependiongOnConditions()
        {
            Model.MethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
            Model.PaymentMethod = GetRepaymentMethodDependingOnConditions();
            Model.ModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
        }

        public void SetRecommendedActionsInterestStepTwoDependiongOnConditions()
        {
            Model.RecommendedMethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
            Model.RecommendedPaymentMethod = GetRepaymentMethodDependingOnConditions();
            Model.RecommendedModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
        }

        /// <summary>
        /// Returns the same value on every call; no input is read.
        /// </summary>
        private CalculationMethod GetMethodOfCalculationDependingOnConditions()
        {
            return CalculationMethod.MaximumDailyBalance;
        }

        private CalculationPaymentMethod GetRepaymentMethodDependingOnConditions()
        {
            return CalculationPaymentMethod.SharedProportionalCapital;
        }

        private CalculationMode GetMethodsOfCalculationsDependingOnConditions()
        {
            return CalculationMode.PropertyTaxPlusDailyCompoundInterest;
        }

        [ExcludeFromCodeCoverage]
        protected override void initHandlers()
        {
            base.initHandlers();
        }

        public void SetRepaymentMethodVisibility()
        {
            // The Count check runs first, so the first payment is only read when the list is
            // non-empty. For example, a single payment with no date hides the repayment method.
            if (Model.BaseStepOneViewModel.Payments.Count > 0 && Model.BaseStepOneViewModel.Payments.FirstOrDefault().Date != null)
                Model.IsRepaymentMethodVisible = true;
            else
                Model.IsRepaymentMethodVisible = false;
        }
    }
}
