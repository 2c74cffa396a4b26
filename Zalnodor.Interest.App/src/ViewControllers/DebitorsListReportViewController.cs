/*
 * Controller for the debtors list report. It fills the model's heading settings from the first
 * stored Heading row, and the header and footer image paths from the file system helper.
 */
using Zalnodor.Interest.App.Interfaces.Views.Archive;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Archive;
using System.Linq;
using Zalnodor.Interest.App.Helpers;

namespace Zalnodor.Interest.App.ViewControllers
{
	public class DebitorsListReportViewController : ViewController<IDebitorsListReportView, DebitorsListReportViewModel> 
	{
		/// <summary>
		/// Field initializers run before the base constructor, so this context already exists when
		/// that constructor calls initModel.
		/// </summary>
		protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

		public DebitorsListReportViewController(IDebitorsListReportView view) : base(view) { }
		public DebitorsListReportViewController(IDebitorsListReportView view, DebitorsListReportViewModel model) : base(view, model) { }

		protected override void initModel()
		{
			base.initModel();

			Model.HeadingSettings = new HeadingViewModel(_dbContextLocal.Headings.FirstOrDefault());
			Model.HeadingSettings.HeaderImagePath = FileSystemHelper.Instance.GetHeadingHeaderImagePath();
			Model.HeadingSettings.FooterImagePath = FileSystemHelper.Instance.GetHeadingFooterImagePath();
		}

		protected override void initHandlers()
		{
			base.initHandlers();
		}
	}
}
