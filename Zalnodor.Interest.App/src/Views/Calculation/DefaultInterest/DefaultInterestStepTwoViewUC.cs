namespace Zalnodor.Interest.App.Views.Calculation.DefaultInterest
{
    using Zalnodor.Interest.App.Views.Shared;
    using Zalnodor.Interest.Model.ViewModels;

    /// <summary>
    /// A concrete implementation that wraps a user control.
    /// </summary>
    public class DefaultInterestStepTwoViewUC : View<DefaultInterestStepTwoViewModel>
    {
    }
}
