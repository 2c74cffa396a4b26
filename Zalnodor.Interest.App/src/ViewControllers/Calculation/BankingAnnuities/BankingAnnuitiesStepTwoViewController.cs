/*
 * Controller for the second banking-annuities step that adds an export-and-print action, which
 * opens a report for the current data. The handler builds a report view and report model, puts
 * this controller's model into it, and creates the report controller, whose base constructor loads
 * the heading and refreshes the view.
 */
using Zalnodor.Interest.App.Interfaces.Views.Calculation.BankingAnnuities;
using Zalnodor.Interest.App.Interfaces.Views.Reports;
using Zalnodor.Interest.App.Views.Reports;
using Zalnodor.Interest.App.ViewControllers.Reports;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities;
using Zalnodor.Interest.Model.ViewModels.Reports;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.BankingAnnuities
{
	public class BankingAnnuitiesStepTwoViewController : ViewController<IBankingAnnuitiesStepTwoView, BankingAnnuitiesStepTwoViewModel>
	{
		public BankingAnnuitiesStepTwoViewController(IBankingAnnuitiesStepTwoView view) : base(view) { }
		public BankingAnnuitiesStepTwoViewController(IBankingAnnuitiesStepTwoView view, BankingAnnuitiesStepTwoViewModel model) : base (view, model) { }

		protected override void initHandlers()
		{
			// Calling the base keeps the OnViewLoaded subscription.
			base.initHandlers();

			View.OnButtonExportAndPrintClicked += new ViewEventHandler(View_OnButtonExportAndPrintClicked);
		}

		private void View_OnButtonExportAndPrintClicked(object sender, ViewEventArgs e)
		{
			var reportView = new BankingAnnuitiesReportView();
			var reportViewModel = new BankingAnnuitiesReportViewModel();

			reportViewModel.BankingAnnuitiesStepTwoViewModel = this.Model;

			var reportViewController = new BankingAnnuitiesReportViewController(reportView, reportViewModel);

			// The report is refreshed again after Show, so the visible view reflects the model.
			reportView.Show();
			reportViewController.View.RefreshUI();
		}
	}
}
