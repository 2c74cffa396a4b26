using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues
{
    /// <summary>
    /// Second step of the agreed rate calculations.
    /// </summary>
    public interface IAgreedRateStepTwoView : IView<AgreedRateStepTwoViewModel>
    {
    }
}
