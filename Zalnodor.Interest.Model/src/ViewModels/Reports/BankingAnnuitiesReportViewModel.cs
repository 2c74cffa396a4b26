/*
 * Report data for a banking annuities calculation: its step-two data and the heading settings.
 * Neither property is initialised here.
 */
using Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities;

namespace Zalnodor.Interest.Model.ViewModels.Reports
{
    public class BankingAnnuitiesReportViewModel : IViewModel
    {
        public BankingAnnuitiesStepTwoViewModel BankingAnnuitiesStepTwoViewModel { get; set; }
        public HeadingViewModel HeadingSettings { get; set; }
    }
}
