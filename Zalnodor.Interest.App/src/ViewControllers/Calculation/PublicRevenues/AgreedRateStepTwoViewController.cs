/*
 * Controls the second step of the public-revenues agreed-rate calculation. It fills in the method
 * descriptions and picks the calculation options. The options come from fixed getters that ignore
 * the model's state, so the active and recommended choices always come out the same. It also shows
 * the repayment-method choice only when the step-one payments start with a dated payment.
 */
using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;
using System.Linq;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.PublicRevenues
{
    public class AgreedRateStepTwoViewController : ViewController<IAgreedRateStepTwoView, AgreedRateStepTwoViewModel>, IViewController
    {

        public AgreedRateStepTwoViewController(IAgreedRateStepTwoView view) : base(view)
        {
        }

        public AgreedRateStepTwoViewController(IAgreedRateStepTwoView view, AgreedRateStepTwoViewModel model) : base(view, model)
        {
        }

        protected override void initModel()
        {
            base.initModel();
            // Defaults are filled in first, so the two public-revenue descriptions set next
            // overwrite them and are not lost.
            Model.PopulateDescriptionsWithDefaultValues();
            Model.DescriptionForMethodsOfCalculationCombined = Strings.METHODS_OF_CALCULATION_COMBINED_DESCRIPTION_FOR_PUBLIC_REVENUES;
            Model.DescriptionForRepaymentMethodCombined = Strings.REPAYMENT_METHOD_COMBINED_DESCRIPTION_FOR_PUBLIC_REVENUES;
        }

        /// <summary>
        /// Writes the active choices. The method below writes the recommended choices through the
        /// same four getters, so both sets match: COMBINED, DEBIT_CURRENT_CAPITAL, FROM_PAYMENT and
        /// FROM_TO.
        /// </summary>
        public void SetDefaultActionsInterestStepTwoDependiongOnConditions()
        {
          
            Model.MethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
            Model.PaymentMethod = GetRepaymentMethodDependingOnConditions();
            Model.ModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
            Model.MethodOfCalculatingInterest = GetMethodOfCalculatingInterestDependingOnConditions();

        }

        /// <summary>
        /// Calling this and the method above in either order gives the same values, because each
        /// getter returns a constant.
        /// </summary>
        public void SetRecommendedActionsInterestStepTwoDependiongOnConditions()
        {
            Model.RecommendedMethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
            Model.RecommendedPaymentMethod = GetRepaymentMethodDependingOnConditions();
            Model.RecommendedModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
            Model.RecommendedMethodOfCalculatingInterest = GetMethodOfCalculatingInterestDependingOnConditions();
        }


        private CalculationMethod GetMethodOfCalculationDependingOnConditions()
        {
            return CalculationMethod.COMBINED;
        }

        private MethodOfCalculatingInterest GetMethodOfCalculatingInterestDependingOnConditions()
        {
            return MethodOfCalculatingInterest.FROM_TO;
        }

        private TransferOfEquityAtCombinedMethod GetTransferOfEquityAtCombinedMethodDependingOnConditions()
        {
            return TransferOfEquityAtCombinedMethod.LEAVE_AS_DEBIT;
        }

        private CalculationPaymentMethod GetRepaymentMethodDependingOnConditions()
        {
            return CalculationPaymentMethod.DEBIT_CURRENT_CAPITAL;
        }

        private CalculationMode GetMethodsOfCalculationsDependingOnConditions()
        {
            return CalculationMode.FROM_PAYMENT;
        }
        /// <summary>
        /// Visible only when at least one payment exists and the first one has a date. For example,
        /// an empty list or a first payment with a null Date hides the choice.
        /// </summary>
        public void SetVisibilityRepaymentMethod()
        {
            // The count check runs first and && short-circuits, so FirstOrDefault is only read
            // when an element exists.
            if(Model.BaseStepOneViewModel.Payments.Count>0 && Model.BaseStepOneViewModel.Payments.FirstOrDefault().Date !=null)
             Model.IsRepaymentMethodVisible = true;
            else
                Model.IsRepaymentMethodVisible = false;

        }



    }
}
