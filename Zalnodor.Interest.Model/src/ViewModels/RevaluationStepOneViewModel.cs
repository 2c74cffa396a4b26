/*
 * Step-one data for revaluation: the two consumer price index tables and the selected rate type,
 * which defaults to CONSUMER_PRICE_INDEX. No constructor fills either rate table.
 */
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step one of the revaluation calculation: debits, payments and which consumer price index
    /// revalues them.
    /// </summary>
    public class RevaluationStepOneViewModel : BaseStepOneViewModel
    {
        public PredefinedRateViewModel ConsumerPriceIndexRate { get; set; }
        public PredefinedRateViewModel ConsumerPriceIndexBGRate { get; set; }
        public CalculationRateType SelectedRateType { get; set; }

        public RevaluationStepOneViewModel()
        {
            SelectedRateType = CalculationRateType.CONSUMER_PRICE_INDEX;
        }

        /// <summary>
        /// The source must be a BaseStepOneViewModel, or the cast throws InvalidCastException. The
        /// rate type is reset to the default rather than taken from the source.
        /// </summary>
        public RevaluationStepOneViewModel(IViewModel source) : base((BaseStepOneViewModel)source)
        {
            SelectedRateType = CalculationRateType.CONSUMER_PRICE_INDEX;
        }

        /// <summary>
        /// Here the rate type comes from the saved configuration instead of the default.
        /// </summary>
        public RevaluationStepOneViewModel(RevaluationCalculationConfiguration configuration) : base(configuration)
        {
            SelectedRateType = configuration.RateType;
        }
    }
}
