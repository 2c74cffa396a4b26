using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IBaseStepOneView interface
    /// </summary>
    public interface IBaseStepOneView : IView<BaseStepOneViewModel>
    {
        /// <summary>
        /// Method for performing validation logic
        /// </summary>
        /// <returns>true if validation is successful, false otherwise</returns>
        bool PerformValidation();
    }
}
