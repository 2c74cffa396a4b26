/*
 * Step-two model for agreed rate calculations; both constructors only pass through to
 * BaseStepTwoViewModel.
 */
using Zalnodor.Interest.Model.Calculations;

namespace Zalnodor.Interest.Model.ViewModels
{
    public class AgreedRateStepTwoViewModel : BaseStepTwoViewModel
    {
        public AgreedRateStepTwoViewModel()
        {
        }

        public AgreedRateStepTwoViewModel(CalculationConfiguration configuration) : base(configuration)
        {
        }
    }
}
