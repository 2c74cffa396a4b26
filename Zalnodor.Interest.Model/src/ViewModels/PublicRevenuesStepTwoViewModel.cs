/*
 * Holds the step-two choice for a public revenues calculation: the transfer-of-equity option, its
 * recommended twin and the two description texts for its alternatives. Both configuration
 * constructors let the base class copy the shared settings and then take just that one option. The
 * recommended value and the texts stay unset here.
 */
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step two of the public revenues calculation, also used by an agreed fixed rate on the
    /// public revenues rate.
    /// </summary>
    public class PublicRevenuesStepTwoViewModel : BaseStepTwoViewModel
    {
        public TransferOfEquityAtCombinedMethod TransferOfEquityAtCombinedMethod { get; set; }
        /// <summary>
        /// Neither constructor sets this, so it stays at the enum default until assigned.
        /// </summary>
        public TransferOfEquityAtCombinedMethod RecommendedTransferOfEquityAtCombinedMethod { get; set; }
        public string DescriptionForTransferOfEquityAtCombinedMethodWithoutPostingOfInterest { get; set; }
        public string DescriptionForTransferOfEquityAtCombinedMethodWithPostingOfInterest { get; set; }

        public PublicRevenuesStepTwoViewModel()
        {
        }

        public PublicRevenuesStepTwoViewModel(PublicRevenuesCalculationConfiguration configuration) : base(configuration)
        {
            TransferOfEquityAtCombinedMethod = configuration.TransferOfEquityAtCombinedMethod;
        }

        public PublicRevenuesStepTwoViewModel(AgreedRateFixedCalculationConfiguration configuration) : base(configuration)
        {
            TransferOfEquityAtCombinedMethod = configuration.TransferOfEquityAtCombinedMethod;
        }
    }
}
