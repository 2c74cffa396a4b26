/*
 * Controller for the letter report. It loads the heading settings as the other report controllers
 * do, and copies the introductory, explanation and warning texts and the creditor option from the
 * first stored letter.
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
	public class LetterReportViewController : ViewController<ILetterReportView, LetterReportViewModel> 
	{
		/// <summary>
		/// Ready before the base constructor calls initModel, because field initializers run first.
		/// </summary>
		protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

		public LetterReportViewController(ILetterReportView view) : base(view) { }
		public LetterReportViewController(ILetterReportView view, LetterReportViewModel model) : base(view, model) { }

		protected override void initModel()
		{
			base.initModel();

			Model.HeadingSettings = new HeadingViewModel(_dbContextLocal.Headings.FirstOrDefault());
			Model.HeadingSettings.HeaderImagePath = FileSystemHelper.Instance.GetHeadingHeaderImagePath();
			Model.HeadingSettings.FooterImagePath = FileSystemHelper.Instance.GetHeadingFooterImagePath();

			LetterViewModel letterViewModel = new LetterViewModel(_dbContextLocal.Letters.FirstOrDefault());

			Model.IntroductoryText = letterViewModel.IntroductoryText;
			Model.ExplantationText = letterViewModel.ExplantationText;
			Model.WarningText = letterViewModel.WarningText;
			Model.ApplyCreditorInformation = letterViewModel.ApplyCreditorInformation;

			// The creditor is copied only when ApplyCreditorInformation is true; otherwise
			// CreditorFromConfiguration keeps whatever value the model already had.
			if (Model.ApplyCreditorInformation)
				Model.CreditorFromConfiguration = letterViewModel.Creditor;
		}

		protected override void initHandlers()
		{
			base.initHandlers();
		}
	}
}
