using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IAgreedRateVariableStepOneView interface
    /// </summary>
    public interface IAgreedRateVariableStepOneView : IView<AgreedRateVariableStepOneViewModel>
    {
        /// <summary>
        /// Method for performing validation logic
        /// </summary>
        /// <returns>true if validation is successful, false otherwise</returns>
        bool PerformValidation();
    }
}
