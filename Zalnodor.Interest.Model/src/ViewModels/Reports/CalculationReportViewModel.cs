/*
 * Report data for a calculation: step-three data plus heading settings. The step-three model is
 * created empty up front, while HeadingSettings stays null.
 */
namespace Zalnodor.Interest.Model.ViewModels.Reports
{
    public class CalculationReportViewModel : IViewModel
    {
        public BaseStepThreeViewModel BaseStepThreeViewModel { get; set; }
        public HeadingViewModel HeadingSettings { get; set; }

        public CalculationReportViewModel()
        {
            BaseStepThreeViewModel = new BaseStepThreeViewModel();
        }
    }
}
