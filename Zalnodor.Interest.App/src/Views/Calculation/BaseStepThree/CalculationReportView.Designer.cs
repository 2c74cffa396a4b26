namespace Zalnodor.Interest.App.Views.Calculation.BaseStepThree
{
    partial class CalculationReportView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculationReportView));
            this.PersonCreditorViewModelBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.PersonDebitorViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.HeadingViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CalculationItemViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BaseStepThreeViewModelListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CreditorViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.PersonCreditorViewModelBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonDebitorViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeadingViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalculationItemViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseStepThreeViewModelListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreditorViewModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // PersonCreditorViewModelBindingSource1
            // 
            this.PersonCreditorViewModelBindingSource1.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Shared.PersonViewModel);
            // 
            // PersonDebitorViewModelBindingSource
            // 
            this.PersonDebitorViewModelBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Shared.PersonViewModel);
            // 
            // HeadingViewModelBindingSource
            // 
            this.HeadingViewModelBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.HeadingViewModel);
            // 
            // CalculationItemViewModelBindingSource
            // 
            this.CalculationItemViewModelBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Calculation.CalculationItemViewModel);
            // 
            // BaseStepThreeViewModelListBindingSource
            // 
            this.BaseStepThreeViewModelListBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree.BaseStepThreeViewModelList);
            // 
            // CreditorViewModelBindingSource
            // 
            this.CreditorViewModelBindingSource.DataSource = typeof(Zalnodor.Interest.Model.ViewModels.Shared.CreditorViewModel);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSetPersonCreditor";
            reportDataSource1.Value = this.PersonCreditorViewModelBindingSource1;
            reportDataSource2.Name = "DataSetPersonDebitor";
            reportDataSource2.Value = this.PersonDebitorViewModelBindingSource;
            reportDataSource3.Name = "DataSetHeadingSettings";
            reportDataSource3.Value = this.HeadingViewModelBindingSource;
            reportDataSource4.Name = "DataSetCalculationItemViewModel";
            reportDataSource4.Value = this.CalculationItemViewModelBindingSource;
            reportDataSource5.Name = "DataSetBaseStepThree";
            reportDataSource5.Value = this.BaseStepThreeViewModelListBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Zalnodor.Interest.App.Reports.CalculationPortraitReport.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(985, 706);
            this.reportViewer1.TabIndex = 0;
            // 
            // CalculationReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 706);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CalculationReportView";
            this.Text = "CalculationReportView";
            this.Load += new System.EventHandler(this.CalculationReportView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PersonCreditorViewModelBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonDebitorViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeadingViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalculationItemViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseStepThreeViewModelListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreditorViewModelBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource CreditorViewModelBindingSource;
        private System.Windows.Forms.BindingSource PersonDebitorViewModelBindingSource;
        private System.Windows.Forms.BindingSource HeadingViewModelBindingSource;
        private System.Windows.Forms.BindingSource PersonCreditorViewModelBindingSource1;
        private System.Windows.Forms.BindingSource CalculationItemViewModelBindingSource;
        private System.Windows.Forms.BindingSource BaseStepThreeViewModelListBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
    }
}
