/*
 * Shows the debtors list as a local RDLC report inside a ReportViewer that fills the window. Two
 * binding sources are registered with the report once, in the constructor, under the report's data
 * set names. RefreshUI then only points them at the model's archived rows and heading settings and
 * re-renders the report. The Load handler sets the page display and zoom the first time the window
 * is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Zalnodor.Interest.App.Interfaces.Views.Archive;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels.Archive;

namespace Zalnodor.Interest.App.ViewControllers.Archive
{
    /// <summary>
    /// A window that contains the debtors list report.
    /// </summary>
    public class DebitorsListReportViewReportContainer : ViewContainer<DebitorsListReportViewModel>
    {
    }

    /// <summary>
    /// Report of the marked archive rows under the letterhead, built like LetterReportView.
    /// </summary>
    public class DebitorsListReportView : DebitorsListReportViewReportContainer, IDebitorsListReportView
    {
        /// <summary>
        /// Docked to fill, so the report takes the whole client area of the window.
        /// </summary>
        private ReportViewer reportViewer1 = new ReportViewer { Dock = DockStyle.Fill };
        private BindingSource archivedCalculationDataBindingSource = new BindingSource();
        private BindingSource headingViewModelBindingSource = new BindingSource();

        public DebitorsListReportView()
        {
            this.Text = "Spisak dužnika";
            this.ClientSize = new Size(984, 662);

            // A ReportDataSource name must equal a data set name declared in the report
            // definition; otherwise the report cannot find its data and fails to render.
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSetArchivedCalculationsData", Value = archivedCalculationDataBindingSource });
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSetHeadingSettings", Value = headingViewModelBindingSource });
            // The embedded resource name is the assembly's namespace-qualified path to the .rdlc
            // file, so moving or renaming the file breaks it.
            reportViewer1.LocalReport.ReportEmbeddedResource = "Zalnodor.Interest.App.Reports.DebitorsListReport.rdlc";
            this.Controls.Add(reportViewer1);

            this.Load += DebitorsListReportView_Load;
        }

        private void DebitorsListReportView_Load(object sender, EventArgs e)
        {
            // Needed so the report can load the heading images referenced by path.
            reportViewer1.LocalReport.EnableExternalImages = true;
            // Print layout shows the pages as they would be printed, at a fixed 100 percent zoom.
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.ZoomPercent = 100;
            reportViewer1.RefreshReport();
        }

        public override void RefreshUI()
        {
            // The binding sources stay registered with the report, so only their DataSource
            // changes; RefreshReport makes the viewer read them again.
            archivedCalculationDataBindingSource.DataSource = this.Model.ArchivedCalculationsData;
            headingViewModelBindingSource.DataSource = this.Model.HeadingSettings;
            reportViewer1.RefreshReport();
        }
    }
}
