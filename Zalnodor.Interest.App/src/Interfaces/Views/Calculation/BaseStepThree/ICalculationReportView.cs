using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels.Reports;

namespace Zalnodor.Interest.App.Interfaces.Views.Calculation.BaseStepThree
{
    /// <summary>
    /// Report of a calculation, ready to print or export.
    /// </summary>
    public interface ICalculationReportView : IView<CalculationReportViewModel>
    {
    }
}
