/*
 * Shows the letter report in a ReportViewer fed by five binding sources. On load the viewer is set
 * to print layout at 100% zoom with external images enabled, and then rendered. RefreshUI rebinds
 * each source to part of the current model and renders the report again.
 */
using Microsoft.Reporting.WinForms;
using Zalnodor.Interest.App.Interfaces.Views.Archive;
using Zalnodor.Interest.Resources;
using System;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers.Archive
{
    public partial class LetterReportView : LetterReportViewReportContainer, ILetterReportView
    {


        public LetterReportView()
        {
            InitializeComponent();
            Text = Strings.LETTER_REPORT_TITLE;

        }

        private void LetterReportView_Load(object sender, EventArgs e)
        {
            // External images must be enabled before the render call that follows.
            reportViewer1.LocalReport.EnableExternalImages = true;
            this.reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
            this.reportViewer1.ZoomPercent = 100;
            this.reportViewer1.RefreshReport();
        }


        public override void RefreshUI()
        {

            // Each binding source backs a named report data set. The debtor goes to
            // personViewModelBindingSource1 and the creditor to personViewModelBindingSource,
            // matching DataSetPersonDebitor and DataSetPersonCreditor.
            this.LetterReportViewModelBindingSource.DataSource = this.Model;
            this.HeadingViewModelBindingSource.DataSource = this.Model.HeadingSettings;
            this.creditorViewModelBindingSource.DataSource = this.Model.CreditorFromConfiguration;
            this.personViewModelBindingSource1.DataSource = this.Model.DebitorFromCalculation;
            this.personViewModelBindingSource.DataSource = this.Model.CreditorFromCalculation;
            this.reportViewer1.Refresh();
            // RefreshReport re-renders with the newly bound data. Refresh only repaints the
            // control.
            this.reportViewer1.RefreshReport();
        }

        private void reportViewer1_Load(object sender, EventArgs e)
        {

        }
    }
}
