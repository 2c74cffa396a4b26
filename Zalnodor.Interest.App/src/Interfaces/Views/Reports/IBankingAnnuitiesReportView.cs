using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels.Reports;

namespace Zalnodor.Interest.App.Interfaces.Views.Reports
{
    /// <summary>
    /// Report of a banking annuities calculation.
    /// </summary>
    public interface IBankingAnnuitiesReportView : IView<BankingAnnuitiesReportViewModel>
    {
    }
}
