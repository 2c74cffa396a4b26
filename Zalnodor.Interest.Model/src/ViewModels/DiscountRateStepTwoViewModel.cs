/*
 * Step-two view model for the discount rate calculation. It adds nothing to BaseStepTwoViewModel
 * and only forwards the configuration to it.
 */
using Zalnodor.Interest.Model.Calculations;

namespace Zalnodor.Interest.Model.ViewModels
{
    public class DiscountRateStepTwoViewModel : BaseStepTwoViewModel
    {
        public DiscountRateStepTwoViewModel()
        {
        }

        public DiscountRateStepTwoViewModel(CalculationConfiguration configuration) : base(configuration)
        {
        }
    }
}
