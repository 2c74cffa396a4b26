namespace Zalnodor.Interest.App.Views.Calculation.BaseStepThree
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;
    using Zalnodor.Interest.App.Interfaces.Views.Calculation.BaseStepThree;

    /// <summary>
    /// The end result view before printing.
    /// </summary>
    public partial class CalculationReportView : CalculationReportViewContainer, ICalculationReportView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationReportView"/> class.
        /// </summary>
        public CalculationReportView()
        {
            this.InitializeComponent();

            this.Text = Resources.Strings.CALCULATION_REPORT_TITLE;
        }

        #region Private methods

        /// <summary>
        /// View is loading.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void CalculationReportView_Load(object sender, EventArgs e)
        {
            this.reportViewer1.LocalReport.EnableExternalImages = true;

            // The embedded report must be chosen before RefreshReport, because the resource is
            // loaded when the report is rendered.
            this.SelectProperCalculationReport();
            this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = ZoomMode.Percent;
            this.reportViewer1.ZoomPercent = 100;
            // These handlers are attached on every Load, so a second Load would make each export
            // run twice.
            this.reportViewer1.ReportExport += this.reportViewer1_ReportExport;
            this.reportViewer1.RenderingComplete += this.reportViewer1_RenderingComplete;

            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// The procedure to select the proper report.
        /// </summary>
        private void SelectProperCalculationReport()
        {
            // The landscape report is used when any row has a payment, account number and date are
            // shown, or any row has denomination "D"; every other case gets the portrait report,
            // which is also the designer default.
            if (this.Model.BaseStepThreeViewModel.CalculationItems.Any(x => x.Payment.HasValue) || this.Model.BaseStepThreeViewModel.ShowAccountNumberAndDate || this.Model.BaseStepThreeViewModel.CalculationItems.Any(x => x.Denomination == "D"))
            {
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "Zalnodor.Interest.App.Reports.CalculationReport.rdlc";
            }
            else
            {
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "Zalnodor.Interest.App.Reports.CalculationPortraitReport.rdlc";
            }
        }

        /// <summary>
        /// The report rendering has finished.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The arguments.</param>
        private void reportViewer1_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
        }

        /// <summary>
        /// Report exporting has started.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The arguments.</param>
        private void reportViewer1_ReportExport(object sender, ReportExportEventArgs e)
        {
            if (sender != null)
            {
                string extension;
                SaveFileDialog saveFileDialog;

                // Only the format whose localized name is exactly "Excel" is intercepted; other
                // formats use the viewer's normal export path.
                switch (e.Extension.LocalizedName)
                {
                    case "Excel":
                        // Cancelling stops the viewer's own export so the file goes to the path
                        // picked below; if the user dismisses the dialog, nothing is exported.
                        e.Cancel = true;

                        extension = ".xls";
                        saveFileDialog = new SaveFileDialog
                        {
                            Title = "Save As",
                            CheckPathExists = true,
                            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                            Filter = e.Extension.LocalizedName + " (*" + extension + ")|*" + extension + "|All files(*.*)|*.*",
                            FilterIndex = 0
                        };

                        if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // ExportDialog is given the chosen file name, so the export writes
                            // there instead of asking again.
                            this.reportViewer1.ExportDialog(e.Extension, e.DeviceInfo, saveFileDialog.FileName);
                        }

                        break;
                }
            }
        }

        #endregion Private methods

        #region Protected methods

        /// <summary>
        /// Call this only when the internal Model is changed.
        /// </summary>
        public override void RefreshUI()
        {
            // Each binding source feeds the report dataset of the same name wired in
            // InitializeComponent; renaming a dataset in the report breaks this link.
            this.HeadingViewModelBindingSource.DataSource = this.Model.HeadingSettings;
            this.PersonDebitorViewModelBindingSource.DataSource = this.Model.BaseStepThreeViewModel.Debitor;
            this.PersonCreditorViewModelBindingSource1.DataSource = this.Model.BaseStepThreeViewModel.Creditor;
            this.CalculationItemViewModelBindingSource.DataSource = this.Model.BaseStepThreeViewModel.CalculationItems;

            this.BaseStepThreeViewModelListBindingSource.DataSource = this.Model.BaseStepThreeViewModel;
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Protected methods
    }
}
