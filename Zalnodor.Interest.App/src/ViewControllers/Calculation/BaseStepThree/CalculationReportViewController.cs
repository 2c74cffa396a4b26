/*
 * Sets up the calculation report's heading when its model is initialised. The first stored heading
 * record comes from this controller's own RatesDbContext and is wrapped in a HeadingViewModel. The
 * header and footer image paths are then set from the file system helper.
 */
using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.App.Interfaces.Views.Calculation.BaseStepThree;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Reports;
using System.Linq;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.BaseStepThree
{
    internal class CalculationReportViewController : ViewController<ICalculationReportView, CalculationReportViewModel>, IViewController
    {
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        public CalculationReportViewController(ICalculationReportView view) : base(view)
        {
        }

        public CalculationReportViewController(ICalculationReportView view, CalculationReportViewModel model) : base(view, model)
        {

        }

        protected override void initModel()
        {
            base.initModel();
            #region Load heading settings
            // Only the first heading row is used; with no rows, FirstOrDefault passes null to the
            // view model constructor.
            Model.HeadingSettings = new HeadingViewModel(_dbContextLocal.Headings.FirstOrDefault());
            // These paths are set after construction, so they replace any image path the heading
            // view model held, and they come from the file system rather than the database.
            Model.HeadingSettings.HeaderImagePath = FileSystemHelper.Instance.GetHeadingHeaderImagePath();
            Model.HeadingSettings.FooterImagePath = FileSystemHelper.Instance.GetHeadingFooterImagePath();
            #endregion
        }
    }
}
