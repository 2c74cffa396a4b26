/*
 * View model of a calculation's second step, with the wrapped step-one model. For method, payment
 * method, mode and interest method it keeps both the user's choice and the recommended one, and it
 * holds visibility flags and a description text for every option. One constructor loads the
 * choices from a stored configuration. PopulateDescriptionsWithDefaultValues fills the texts,
 * after which a specific calculator may overwrite some.
 */
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step two of a calculation: how it is calculated, the recommended choices beside the chosen
    /// ones, and the description shown for each choice.
    /// </summary>
    public class BaseStepTwoViewModel : IViewModel
    {
        public string Title { get; set; }
        /// <summary>
        /// The step-one inputs this step continues from; neither constructor sets it.
        /// </summary>
        public BaseStepOneViewModel BaseStepOneViewModel { get; set; }

        /// <summary>
        /// The user's current choices; the second constructor loads them from the configuration's
        /// Method, PaymentMethod, Mode and MethodOfCalculatingInterest.
        /// </summary>
        public CalculationMethod MethodOfCalculation { get; set; }
        public CalculationPaymentMethod PaymentMethod { get; set; }
        public CalculationMode ModeOfCalculation { get; set; }
        public MethodOfCalculatingInterest MethodOfCalculatingInterest { get; set; }

        /// <summary>
        /// Recommended values kept beside the chosen ones so both can be shown; no constructor sets
        /// them, so they stay at the enums' zero values until the caller assigns them.
        /// </summary>
        public CalculationMethod RecommendedMethodOfCalculation { get; set; }
        public CalculationPaymentMethod RecommendedPaymentMethod { get; set; }
        public CalculationMode RecommendedModeOfCalculation { get; set; }
        public MethodOfCalculatingInterest RecommendedMethodOfCalculatingInterest { get; set; }

        /// <summary>
        /// Both flags default to false, so these sections stay hidden unless the caller turns them
        /// on.
        /// </summary>
        public bool IsRepaymentMethodVisible { get; set; }
        public bool IsMethodsOfCalculationVisible { get; set; }

        /// <summary>
        /// Each description stays null until PopulateDescriptionsWithDefaultValues or a calculator
        /// assigns it.
        /// </summary>
        public string DescriptionForMethodsOfCalculationSimple { get; set; }
        public string DescriptionForMethodsOfCalculationConformal { get; set; }
        public string DescriptionForMethodsOfCalculationCombined { get; set; }
        public string DescriptionForMethodsOfCalculationsEngland { get; set; }
        public string DescriptionForMethodsOfCalculationsFrench { get; set; }
        public string DescriptionForMethodsOfCalculationsGerman { get; set; }
        public string DescriptionForRepaymentMethodInterestAndPrincipal { get; set; }
        public string DescriptionForRepaymentMethodPrincipalAndInterest { get; set; }
        public string DescriptionForRepaymentMethodOnlyPrincipal { get; set; }
        public string DescriptionForRepaymentMethodCombined { get; set; }
        public string DescriptionForMethodOfCalculatingInterestWithoutNegative { get; set; }
        public string DescriptionForMethodOfCalculatingInterestWithNegative { get; set; }

        public BaseStepTwoViewModel()
        {
        }

        /// <summary>
        /// Takes the choices a stored calculation was made with.
        /// </summary>
        public BaseStepTwoViewModel(CalculationConfiguration configuration)
        {
            MethodOfCalculation = configuration.Method;
            PaymentMethod = configuration.PaymentMethod;
            ModeOfCalculation = configuration.Mode;
            MethodOfCalculatingInterest = configuration.MethodOfCalculatingInterest;
        }

        /// <summary>
        /// Sets the general description of every choice; a calculator with its own wording sets
        /// that afterwards.
        /// </summary>
        public void PopulateDescriptionsWithDefaultValues()
        {
            DescriptionForMethodsOfCalculationSimple = Strings.METHODS_OF_CALCULATION_SIMPLE_DESCRIPTION;
            DescriptionForMethodsOfCalculationConformal = Strings.METHODS_OF_CALCULATION_CONFORMAL_DESCRIPTION;
            DescriptionForMethodsOfCalculationCombined = Strings.METHODS_OF_CALCULATION_COMBINED_DESCRIPTION;
            DescriptionForMethodsOfCalculationsEngland = Strings.METHODS_OF_CALCULATIONS_ENGLAND_DESCRIPTION;
            DescriptionForMethodsOfCalculationsFrench = Strings.METHODS_OF_CALCULATIONS_FRENCH_DESCRIPTION;
            DescriptionForMethodsOfCalculationsGerman = Strings.METHODS_OF_CALCULATIONS_GERMAN_DESCRIPTION;
            DescriptionForRepaymentMethodInterestAndPrincipal = Strings.REPAYMENT_METHOD_INTEREST_AND_PRINCIPAL_DESCRIPTION;
            DescriptionForRepaymentMethodPrincipalAndInterest = Strings.REPAYMENT_METHOD_PRINCIPAL_AND_INTEREST_DESCRIPTION;
            DescriptionForRepaymentMethodOnlyPrincipal = Strings.REPAYMENT_METHOD_ONLY_PRINCIPAL_DESCRIPTION;
            DescriptionForRepaymentMethodCombined = Strings.REPAYMENT_METHOD_COMBINED_DESCRIPTION;
            DescriptionForMethodOfCalculatingInterestWithoutNegative = Strings.METHOD_OF_CALCULATING_INTEREST_WITHOUT_NEGATIVE_DESCRIPTION;
            DescriptionForMethodOfCalculatingInterestWithNegative = Strings.METHOD_OF_CALCULATING_INTEREST_WITH_NEGATIVE_DESCRIPTION;
        }
    }
}
