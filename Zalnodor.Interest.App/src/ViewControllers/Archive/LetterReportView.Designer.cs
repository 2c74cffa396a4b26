namespace Zalnodor.Interest.App.ViewControllers.Archive
{
    partial class LetterReportView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LetterReportView));
            this.LetterReportViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.creditorViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.personViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.personViewModelBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.HeadingViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.LetterReportViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.creditorViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.personViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.personViewModelBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeadingViewModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // LetterReportViewModelBindingSource
            // 
            this.LetterReportViewModelBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Archive.LetterReportViewModel);
            // 
            // creditorViewModelBindingSource
            // 
            this.creditorViewModelBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Shared.CreditorViewModel);
            // 
            // personViewModelBindingSource
            // 
            this.personViewModelBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Shared.PersonViewModel);
            // 
            // personViewModelBindingSource1
            // 
            this.personViewModelBindingSource1.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Shared.PersonViewModel);
            // 
            // HeadingViewModelBindingSource
            // 
            this.HeadingViewModelBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.HeadingViewModel);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.LetterReportViewModelBindingSource;
            reportDataSource2.Name = "DataSetCreditorFromConfiguration";
            reportDataSource2.Value = this.creditorViewModelBindingSource;
            reportDataSource3.Name = "DataSetPersonCreditor";
            reportDataSource3.Value = this.personViewModelBindingSource;
            reportDataSource4.Name = "DataSetPersonDebitor";
            reportDataSource4.Value = this.personViewModelBindingSource1;
            reportDataSource5.Name = "DataSetHeadingSettings";
            reportDataSource5.Value = this.HeadingViewModelBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Zalnodor.Interest.App.Reports.LetterReport.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(984, 662);
            this.reportViewer1.TabIndex = 1;
            this.reportViewer1.Load += new System.EventHandler(this.reportViewer1_Load);
            // 
            // LetterReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 662);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LetterReportView";
            this.Text = "LetterReportView";
            this.Load += new System.EventHandler(this.LetterReportView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LetterReportViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.creditorViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.personViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.personViewModelBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeadingViewModelBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource LetterReportViewModelBindingSource;
        private System.Windows.Forms.BindingSource creditorViewModelBindingSource;
        private System.Windows.Forms.BindingSource personViewModelBindingSource;
        private System.Windows.Forms.BindingSource personViewModelBindingSource1;
        private System.Windows.Forms.BindingSource HeadingViewModelBindingSource;
    }
}
