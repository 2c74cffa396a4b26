using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IBankingAnnuitiesStepOneView interface
    /// </summary>
    public interface IBankingAnnuitiesStepOneView : IView<BankingAnnuitiesStepOneViewModel>
    {
        /// <summary>
        /// Method for performing validation logic
        /// </summary>
        /// <returns>true if validation is successful, false otherwise</returns>
        bool PerformValidation();
    }
}
