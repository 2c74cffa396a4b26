/*
 * Holds the step-two choice of how negative rates are handled in a revaluation, together with a
 * recommended twin and two description texts. Both configuration constructors let the base class
 * copy the shared settings and then take only the chosen method. The recommended value and the
 * texts are left for other code to assign.
 */
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step two of the revaluation calculation, also used by an agreed fixed rate on a
    /// revaluation rate.
    /// </summary>
    public class RevaluationStepTwoViewModel : BaseStepTwoViewModel
    {
        public MethodFoCalculationForNegativeRate MethodFoCalculationForNegativeRate { get; set; }
        /// <summary>
        /// No constructor sets this, so it stays at the enum default until assigned.
        /// </summary>
        public MethodFoCalculationForNegativeRate RecommendedMethodFoCalculationForNegativeRate { get; set; }
        public string DescriptionForMethodFoCalculationForNegativeRateWithoutNegative { get; set; }
        public string DescriptionForNegativeCalculationForNegativeRateWithNegative { get; set; }

        public RevaluationStepTwoViewModel()
        {
        }

        public RevaluationStepTwoViewModel(RevaluationCalculationConfiguration configuration) : base(configuration)
        {
            MethodFoCalculationForNegativeRate = configuration.MethodFoCalculationForNegativeRate;
        }

        public RevaluationStepTwoViewModel(AgreedRateFixedCalculationConfiguration configuration) : base(configuration)
        {
            MethodFoCalculationForNegativeRate = configuration.MethodFoCalculationForNegativeRate;
        }
    }
}
