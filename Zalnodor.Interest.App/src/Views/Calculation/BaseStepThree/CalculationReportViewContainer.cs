using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Reports;

namespace Zalnodor.Interest.App.Views.Calculation.BaseStepThree
{
    /// <summary>
    /// A view that contains the report.
    /// </summary>
    public class CalculationReportViewContainer : ViewContainer<CalculationReportViewModel>
    {
    }
}
