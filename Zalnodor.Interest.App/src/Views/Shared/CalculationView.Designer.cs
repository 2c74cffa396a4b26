namespace Zalnodor.Interest.App.Views.Shared
{
    partial class CalculationView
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
            this.panelContent = new System.Windows.Forms.Panel();
            this.tableLayoutPanelNavigation = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(600, 540);
            this.panelContent.TabIndex = 1;
            // 
            // tableLayoutPanelNavigation
            // 
            this.tableLayoutPanelNavigation.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tableLayoutPanelNavigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.tableLayoutPanelNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanelNavigation.Location = new System.Drawing.Point(0, 540);
            this.tableLayoutPanelNavigation.Name = "tableLayoutPanelNavigation";
            this.tableLayoutPanelNavigation.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanelNavigation.RowCount = 1;
            this.tableLayoutPanelNavigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelNavigation.Size = new System.Drawing.Size(600, 60);
            this.tableLayoutPanelNavigation.TabIndex = 2;
            // 
            // CalculationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.tableLayoutPanelNavigation);
            this.Name = "CalculationView";
            this.Size = new System.Drawing.Size(600, 600);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNavigation;
    }
}
