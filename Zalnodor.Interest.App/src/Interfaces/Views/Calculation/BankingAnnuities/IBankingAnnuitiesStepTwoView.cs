/*
 * View for the second banking annuities step, bound to BankingAnnuitiesStepTwoViewModel and
 * raising one event when export-and-print is clicked.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities;

namespace Zalnodor.Interest.App.Interfaces.Views.Calculation.BankingAnnuities
{
    public interface IBankingAnnuitiesStepTwoView : IView<BankingAnnuitiesStepTwoViewModel>
    {
        event ViewEventHandler OnButtonExportAndPrintClicked;
    }
}
