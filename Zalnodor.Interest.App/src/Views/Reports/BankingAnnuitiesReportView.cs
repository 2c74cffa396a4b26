/*
 * Shows the banking annuities report in a ReportViewer whose five named datasets are fed by
 * binding sources created in the designer. RefreshUI copies the attached model's heading settings,
 * creditor, debitor, step-two data and calculation items into those sources and then re-renders.
 * Load switches to print layout at 100 percent zoom and renders once. Model must be assigned
 * before RefreshUI runs.
 */
using Microsoft.Reporting.WinForms;
using Zalnodor.Interest.App.Interfaces.Views.Reports;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Reports;
using Zalnodor.Interest.Resources;
using System;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.Reports
{
    /// <summary>
    /// Closes the generic ViewContainer over the report view model, so the form below derives from
    /// a non-generic class.
    /// </summary>
    public class BankingAnnuitiesReportViewContainer : ViewContainer<Model.ViewModels.Reports.BankingAnnuitiesReportViewModel>
    {
        public BankingAnnuitiesReportViewContainer() : base() { }
    }

    public partial class BankingAnnuitiesReportView : BankingAnnuitiesReportViewContainer, IBankingAnnuitiesReportView
    {
        public BankingAnnuitiesReportView() : base()
        {
            InitializeComponent();
            this.Text = Strings.BANKING_ANUITETS_REPORT_TITLE;
        }

        private void BankingAnnuitiesReportView_Load(object sender, EventArgs e)
        {
            // Allows the report to show images referenced from outside the report definition.
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = ZoomMode.Percent;
            this.reportViewer1.ZoomPercent = 100;

            this.reportViewer1.ReportExport += ReportViewer1_ReportExport;
            this.reportViewer1.RenderingComplete += ReportViewer1_RenderingComplete;
            this.reportViewer1.RefreshReport();
        }

        public override void RefreshUI()
        {
            this.HeadingViewModelBindingSource.DataSource = this.Model.HeadingSettings;
            // Creditor and debitor share one type, so each needs its own binding source to reach
            // its own dataset (DataSetPersonCreditor and DataSetPersonDebitor).
            this.PersonViewModelBindingSource.DataSource = this.Model.BankingAnnuitiesStepTwoViewModel.Creditor;
            this.PersonViewModelBindingSource1.DataSource = this.Model.BankingAnnuitiesStepTwoViewModel.Debitor;
            this.BankingAnnuitiesStepTwoViewModelBindingSource.DataSource = this.Model.BankingAnnuitiesStepTwoViewModel;
            this.BankingAnnuitiesCalculationItemViewModelBindingSource.DataSource = this.Model.BankingAnnuitiesStepTwoViewModel.CalculationItems;
            // Without re-rendering, the viewer keeps showing the data it read before these sources
            // changed.
            reportViewer1.RefreshReport();
        }

        private void ReportViewer1_RenderingComplete(object sender, RenderingCompleteEventArgs e) { }

        private void ReportViewer1_ReportExport(object sender, ReportExportEventArgs e) { }

        private void PersonViewModelBindingSource_CurrentChanged(object sender, EventArgs e) { }
    }
}
