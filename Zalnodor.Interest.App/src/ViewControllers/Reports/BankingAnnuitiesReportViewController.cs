/*
 * Report controller for banking annuities. During base construction it fills the model's heading
 * settings from the first Heading row in its own context, plus the header and footer image paths.
 */
using Zalnodor.Interest.App.Interfaces.Views.Reports;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Archive;
using Zalnodor.Interest.Model.ViewModels.Reports;
using System.Linq;
using Zalnodor.Interest.App.Helpers;

namespace Zalnodor.Interest.App.ViewControllers.Reports
{
	public class BankingAnnuitiesReportViewController : ViewController<IBankingAnnuitiesReportView, BankingAnnuitiesReportViewModel> 
	{
		/// <summary>
		/// Created by a field initializer, so it exists before the base constructor invokes the
		/// initModel override.
		/// </summary>
		protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

		public BankingAnnuitiesReportViewController(IBankingAnnuitiesReportView view) : base(view) { }
		public BankingAnnuitiesReportViewController(IBankingAnnuitiesReportView view, BankingAnnuitiesReportViewModel model) : base(view, model) { }

		protected override void initModel()
		{
			base.initModel();

			// When no Heading row exists, FirstOrDefault passes null to HeadingViewModel.
			Model.HeadingSettings = new HeadingViewModel(_dbContextLocal.Headings.FirstOrDefault());
			Model.HeadingSettings.HeaderImagePath = FileSystemHelper.Instance.GetHeadingHeaderImagePath();
			Model.HeadingSettings.FooterImagePath = FileSystemHelper.Instance.GetHeadingFooterImagePath();
		}
	}
}
