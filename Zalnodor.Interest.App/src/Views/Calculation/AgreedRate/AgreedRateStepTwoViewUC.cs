using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views.Calculation.AgreedRate
{
    /// <summary>
    /// Second step of the agreed rate calculations; all behaviour comes from the View base bound
    /// to AgreedRateStepTwoViewModel.
    /// </summary>
    public class AgreedRateStepTwoViewUC : View<AgreedRateStepTwoViewModel>
    {
    }
}
