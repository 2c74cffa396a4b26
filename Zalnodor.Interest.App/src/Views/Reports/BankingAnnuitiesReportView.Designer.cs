namespace Zalnodor.Interest.App.Views.Reports {
    partial class BankingAnnuitiesReportView {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.BindingSource PersonViewModelBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource HeadingViewModelBindingSource;
        private System.Windows.Forms.BindingSource BankingAnnuitiesCalculationItemViewModelBindingSource;
        private System.Windows.Forms.BindingSource BankingAnnuitiesStepTwoViewModelBindingSource;
        private System.Windows.Forms.BindingSource PersonViewModelBindingSource1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BankingAnnuitiesReportView));
            this.PersonViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PersonViewModelBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.HeadingViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BankingAnnuitiesCalculationItemViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BankingAnnuitiesStepTwoViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.PersonViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonViewModelBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeadingViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BankingAnnuitiesCalculationItemViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BankingAnnuitiesStepTwoViewModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // PersonViewModelBindingSource
            // 
            this.PersonViewModelBindingSource.DataSource = typeof(Model.ViewModels.Shared.PersonViewModel);
            // 
            // PersonViewModelBindingSource1
            // 
            this.PersonViewModelBindingSource1.DataSource = typeof(Model.ViewModels.Shared.PersonViewModel);
            // 
            // HeadingViewModelBindingSource
            // 
            this.HeadingViewModelBindingSource.DataSource = typeof(Model.ViewModels.HeadingViewModel);
            // 
            // BankingAnnuitiesCalculationItemViewModelBindingSource
            // 
            this.BankingAnnuitiesCalculationItemViewModelBindingSource.DataSource = typeof(Model.ViewModels.Calculation.BankingAnnuities.BankingAnnuitiesCalculationItemViewModel);
            // 
            // BankingAnnuitiesStepTwoViewModelBindingSource
            // 
            this.BankingAnnuitiesStepTwoViewModelBindingSource.DataSource = typeof(Model.ViewModels.Calculation.BankingAnnuities.BankingAnnuitiesStepTwoViewModel);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSetPersonCreditor";
            reportDataSource1.Value = this.PersonViewModelBindingSource;
            reportDataSource2.Name = "DataSetPersonDebitor";
            reportDataSource2.Value = this.PersonViewModelBindingSource1;
            reportDataSource3.Name = "DataSetHeadingSettings";
            reportDataSource3.Value = this.HeadingViewModelBindingSource;
            reportDataSource4.Name = "DataSetBankingAnnuitiesCalculationItems";
            reportDataSource4.Value = this.BankingAnnuitiesCalculationItemViewModelBindingSource;
            reportDataSource5.Name = "DataSetBankingAnnuititesStepTwo";
            reportDataSource5.Value = this.BankingAnnuitiesStepTwoViewModelBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Zalnodor.Interest.App.Reports.BankingAnnuitiesReport.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(985, 706);
            this.reportViewer1.TabIndex = 1;
            // 
            // BankingAnnuitiesReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 706);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BankingAnnuitiesReportView";
            this.Text = "BankingAnnuitiesReportView";
            this.Load += new System.EventHandler(this.BankingAnnuitiesReportView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PersonViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonViewModelBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeadingViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BankingAnnuitiesCalculationItemViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BankingAnnuitiesStepTwoViewModelBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
