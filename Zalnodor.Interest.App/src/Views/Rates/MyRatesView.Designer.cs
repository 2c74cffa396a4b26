namespace Zalnodor.Interest.App.Views.Rates
{
    partial class MyRatesView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTitleInformation = new System.Windows.Forms.Button();
            this.labelMyRatesTitle = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.buttonTitleInformation, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelMyRatesTitle, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(584, 32);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // buttonTitleInformation
            // 
            this.buttonTitleInformation.FlatAppearance.BorderSize = 0;
            this.buttonTitleInformation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTitleInformation.Location = new System.Drawing.Point(552, 0);
            this.buttonTitleInformation.Margin = new System.Windows.Forms.Padding(0);
            this.buttonTitleInformation.Name = "buttonTitleInformation";
            this.buttonTitleInformation.Size = new System.Drawing.Size(32, 32);
            this.buttonTitleInformation.TabIndex = 1;
            this.buttonTitleInformation.UseVisualStyleBackColor = true;
            this.buttonTitleInformation.Click += new System.EventHandler(this.buttonTitleInformation_Click);
            // 
            // labelMyRatesTitle
            // 
            this.labelMyRatesTitle.AutoSize = true;
            this.labelMyRatesTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMyRatesTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMyRatesTitle.Location = new System.Drawing.Point(35, 3);
            this.labelMyRatesTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelMyRatesTitle.Name = "labelMyRatesTitle";
            this.labelMyRatesTitle.Size = new System.Drawing.Size(514, 26);
            this.labelMyRatesTitle.TabIndex = 0;
            this.labelMyRatesTitle.Text = "MOJE STOPE";
            this.labelMyRatesTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(8, 40);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(584, 552);
            this.tabControl.TabIndex = 5;
            // 
            // MyRatesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MyRatesView";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(600, 600);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonTitleInformation;
        private System.Windows.Forms.Label labelMyRatesTitle;
        private System.Windows.Forms.TabControl tabControl;
    }
}
