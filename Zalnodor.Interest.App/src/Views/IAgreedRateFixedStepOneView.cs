using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IAgreedRateFixedStepOneView interface
    /// </summary>
    public interface IAgreedRateFixedStepOneView : IView<AgreedRateFixedStepOneViewModel>
    {
        /// <summary>
        /// Method for performing validation logic
        /// </summary>
        /// <returns>true if validation is successful, false otherwise</returns>
        bool PerformValidation();
    }
}
