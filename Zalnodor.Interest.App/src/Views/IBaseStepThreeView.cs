/*
 * Third-step view bound to BaseStepThreeViewModel, raising save, export and print button events.
 */
using Zalnodor.Interest.App.ViewControllers;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    public interface IBaseStepThreeView : IView<BaseStepThreeViewModel>
    {
        event ViewEventHandler OnButtonSaveClicked;
        event ViewEventHandler OnButtonExportClicked;
        event ViewEventHandler OnButtonPrintClicked;

        /// <summary>
        /// Receives whether the calculation already exists, so saving validation can take that into
        /// account.
        /// </summary>
        bool PerformSavingValidation(bool isCalculationAlreadyExists);
    }
}
