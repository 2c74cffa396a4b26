/*
 * Prepares the second revaluation step: after the base initialization it loads default
 * descriptions and replaces the two negative-rate descriptions with revaluation wording. Four
 * private getters supply the calculation method, payment method, mode and negative-rate method;
 * none reads the model, so each always yields the same value.
 * SetDefaultActionsStepTwoDependiongOnConditions writes them as the current choices and
 * SetRecommendedActionsStepTwoDependiongOnConditions as the recommendations, so the two sets match
 * whenever both are called. SetRepaymentMethodVisibility reads the step one payments held in
 * BaseStepOneViewModel.
 */
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;
using System.Linq;

namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// The revaluation step two view controller.
    /// </summary>
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.Shared.ViewController{Zalnodor.Interest.App.Views.IRevaluationStepTwoView, Zalnodor.Interest.Model.ViewModels.RevaluationStepTwoViewModel}" />
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.IViewController" />
    public class RevaluationStepTwoViewController : ViewController<IRevaluationStepTwoView, RevaluationStepTwoViewModel>,IViewController
    {
        #region Init members

        /// <summary>
        /// Initializes a new instance of the <see cref="RevaluationStepTwoViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        public RevaluationStepTwoViewController(IRevaluationStepTwoView view) : base(view) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RevaluationStepTwoViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public RevaluationStepTwoViewController(IRevaluationStepTwoView view, RevaluationStepTwoViewModel model)
            : base(view, model) { }

        /// <summary>
        /// Does the model initialization needed after the parent initialization.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            // Runs before the next two assignments so the revaluation texts they set are the ones
            // kept, even if the defaults touch the same properties.
            Model.PopulateDescriptionsWithDefaultValues();
            Model.DescriptionForMethodFoCalculationForNegativeRateWithoutNegative = Strings.METHOD_FOR_CALCULATION_FOR_NEGATIVE_RATE_WITHOUT_NEGATIVE_DESCRIPTION_FOR_REVALUATION;
            Model.DescriptionForNegativeCalculationForNegativeRateWithNegative = Strings.METHOD_FOR_CALCULATION_FOR_NEGATIVE_RATE_WITH_NEGATIVE_DESCRIPTION_FOR_REVALUATION;
        }

        /// <summary>
        /// Gets the recommended method of calculation depending on conditions.
        /// </summary>
        /// <returns></returns>
        private CalculationMethod GetMethodOfCalculationDependingOnConditions()
        {
            // Returns NotApplicable without looking at any conditions, as do the payment and mode
            // getters below.
            return CalculationMethod.NotApplicable;
        }

        private CalculationPaymentMethod GetRepaymentMethodDependingOnConditions()
        {
            return CalculationPaymentMethod.NotApplicable;
        }

        /// <summary>
        /// Gets the recommended methods of calculation depending on conditions.
        /// </summary>
        /// <returns></returns>
        private CalculationMode GetMethodsOfCalculationsDependingOnConditions()
        {
            return CalculationMode.NotApplicable;
        }

        private MethodFoCalculationForNegativeRate GetMethodFoCalculationForNegativeRate()
        {
            // Unlike the other three getters, this yields a concrete choice, so both the current
            // and recommended negative-rate method become WithoutNegativeInterest.
            return MethodFoCalculationForNegativeRate.WithoutNegativeInterest;
        }

        #endregion
        /// <summary>
        /// Overwrites whatever was chosen for all four options; calling it after the user changes
        /// them resets those choices.
        /// </summary>
        public void SetDefaultActionsStepTwoDependiongOnConditions()
        {
            this.Model.MethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
            this.Model.PaymentMethod = GetRepaymentMethodDependingOnConditions();
            this.Model.ModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
            this.Model.MethodFoCalculationForNegativeRate = GetMethodFoCalculationForNegativeRate();
        }

        /// <summary>
        /// Uses the same getters as the default setter, so each recommended value equals the
        /// matching default.
        /// </summary>
        public void SetRecommendedActionsStepTwoDependiongOnConditions()
        {
            this.Model.RecommendedMethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
            this.Model.RecommendedPaymentMethod = GetRepaymentMethodDependingOnConditions();
            this.Model.RecommendedModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
            this.Model.RecommendedMethodFoCalculationForNegativeRate = GetMethodFoCalculationForNegativeRate();
        }
        public void SetRepaymentMethodVisibility()
        {
            // Count > 0 guarantees FirstOrDefault returns an element. Visible only when the first
            // payment is dated: no payments gives false, and a first payment with a null Date
            // gives false even if later ones have dates.
            if (Model.BaseStepOneViewModel.Payments.Count > 0
                && Model.BaseStepOneViewModel.Payments.FirstOrDefault().Date != null)
                Model.IsRepaymentMethodVisible = true;
            else
                Model.IsRepaymentMethodVisible = false;
        }
    }
}
