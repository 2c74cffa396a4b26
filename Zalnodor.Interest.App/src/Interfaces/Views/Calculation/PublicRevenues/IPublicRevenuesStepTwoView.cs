using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues
{
    /// <summary>
    /// Second step of the public revenues calculation.
    /// </summary>
    public interface IPublicRevenuesStepTwoView : IView<PublicRevenuesStepTwoViewModel>
    {
    }
}
