using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IForeignCurrencyStepOneView
    /// </summary>
    public interface IForeignCurrencyStepOneView : IView<ForeignCurrencyStepOneViewModel>
    {
        /// <summary>
        /// Method for performing validation logic
        /// </summary>
        /// <returns>true if validation is successful, false otherwise</returns>
        bool PerformValidation();
    }
}
