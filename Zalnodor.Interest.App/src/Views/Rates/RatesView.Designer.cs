namespace Zalnodor.Interest.App.Views.Rates
{
    partial class RatesView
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
            this.tableLayoutPanelFormHeading = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTitleInformation = new System.Windows.Forms.Button();
            this.buttonUpdateAllRates = new System.Windows.Forms.Button();
            this.labelRatesTitle = new System.Windows.Forms.Label();
            this.progressBarUpdateRates = new System.Windows.Forms.ProgressBar();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanelFormHeading.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelFormHeading
            // 
            this.tableLayoutPanelFormHeading.ColumnCount = 5;
            this.tableLayoutPanelFormHeading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 172F));
            this.tableLayoutPanelFormHeading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFormHeading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelFormHeading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelFormHeading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelFormHeading.Controls.Add(this.buttonTitleInformation, 4, 0);
            this.tableLayoutPanelFormHeading.Controls.Add(this.buttonUpdateAllRates, 2, 0);
            this.tableLayoutPanelFormHeading.Controls.Add(this.labelRatesTitle, 1, 0);
            this.tableLayoutPanelFormHeading.Controls.Add(this.progressBarUpdateRates, 3, 0);
            this.tableLayoutPanelFormHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelFormHeading.Location = new System.Drawing.Point(8, 3);
            this.tableLayoutPanelFormHeading.Name = "tableLayoutPanelFormHeading";
            this.tableLayoutPanelFormHeading.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tableLayoutPanelFormHeading.RowCount = 1;
            this.tableLayoutPanelFormHeading.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFormHeading.Size = new System.Drawing.Size(589, 32);
            this.tableLayoutPanelFormHeading.TabIndex = 4;
            // 
            // buttonTitleInformation
            // 
            this.buttonTitleInformation.FlatAppearance.BorderSize = 0;
            this.buttonTitleInformation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTitleInformation.Location = new System.Drawing.Point(557, 0);
            this.buttonTitleInformation.Margin = new System.Windows.Forms.Padding(0);
            this.buttonTitleInformation.Name = "buttonTitleInformation";
            this.buttonTitleInformation.Size = new System.Drawing.Size(32, 32);
            this.buttonTitleInformation.TabIndex = 1;
            this.buttonTitleInformation.UseVisualStyleBackColor = true;
            this.buttonTitleInformation.Click += new System.EventHandler(this.ButtonTitleInformationClick);
            // 
            // buttonUpdateAllRates
            // 
            this.buttonUpdateAllRates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonUpdateAllRates.Location = new System.Drawing.Point(417, 0);
            this.buttonUpdateAllRates.Margin = new System.Windows.Forms.Padding(0);
            this.buttonUpdateAllRates.Name = "buttonUpdateAllRates";
            this.buttonUpdateAllRates.Size = new System.Drawing.Size(70, 32);
            this.buttonUpdateAllRates.TabIndex = 2;
            this.buttonUpdateAllRates.Text = "Ažuriraj sve stope";
            this.buttonUpdateAllRates.UseVisualStyleBackColor = true;
            this.buttonUpdateAllRates.Click += new System.EventHandler(this.ButtonUpdateAllRatesClick);
            // 
            // labelRatesTitle
            // 
            this.labelRatesTitle.AutoSize = true;
            this.labelRatesTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRatesTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRatesTitle.Location = new System.Drawing.Point(175, 3);
            this.labelRatesTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelRatesTitle.Name = "labelRatesTitle";
            this.labelRatesTitle.Size = new System.Drawing.Size(239, 26);
            this.labelRatesTitle.TabIndex = 0;
            this.labelRatesTitle.Text = "STOPE";
            this.labelRatesTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBarUpdateRates
            // 
            this.progressBarUpdateRates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarUpdateRates.Location = new System.Drawing.Point(490, 8);
            this.progressBarUpdateRates.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.progressBarUpdateRates.Name = "progressBarUpdateRates";
            this.progressBarUpdateRates.Size = new System.Drawing.Size(64, 16);
            this.progressBarUpdateRates.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarUpdateRates.TabIndex = 3;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 10);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Drawing.Point(0, 0);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(589, 524);
            this.tabControl.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 569);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(589, 28);
            this.panel1.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(589, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "NAPOMENA: Primer Soft d.o.o. ne garantuje za tačnost podataka koji se ručno unose u program.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel2.Location = new System.Drawing.Point(8, 35);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panel2.Size = new System.Drawing.Size(589, 534);
            this.panel2.TabIndex = 7;
            // 
            // RatesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanelFormHeading);
            this.Name = "RatesView";
            this.Padding = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.Size = new System.Drawing.Size(600, 600);
            this.tableLayoutPanelFormHeading.ResumeLayout(false);
            this.tableLayoutPanelFormHeading.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFormHeading;
        private System.Windows.Forms.Label labelRatesTitle;
        private System.Windows.Forms.Button buttonTitleInformation;
        private System.Windows.Forms.Button buttonUpdateAllRates;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ProgressBar progressBarUpdateRates;
    }
}
