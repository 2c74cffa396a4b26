namespace Zalnodor.Interest.App.Views.Shared
{
    partial class HeaderView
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
            this.helpButton = new System.Windows.Forms.Button();
            this.labelUpToDate = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.toolTipHeaderView = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.SystemColors.ControlDark;
            this.helpButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.helpButton.FlatAppearance.BorderSize = 0;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpButton.Location = new System.Drawing.Point(766, 0);
            this.helpButton.Margin = new System.Windows.Forms.Padding(0);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(34, 30);
            this.helpButton.TabIndex = 0;
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // labelUpToDate
            // 
            this.labelUpToDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUpToDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpToDate.Location = new System.Drawing.Point(300, 0);
            this.labelUpToDate.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelUpToDate.Name = "labelUpToDate";
            this.labelUpToDate.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.labelUpToDate.Size = new System.Drawing.Size(466, 30);
            this.labelUpToDate.TabIndex = 2;
            this.labelUpToDate.Text = "Poslednje ažuriranje";
            this.labelUpToDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelUserName
            // 
            this.labelUserName.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUserName.Location = new System.Drawing.Point(0, 0);
            this.labelUserName.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.labelUserName.Size = new System.Drawing.Size(300, 30);
            this.labelUserName.TabIndex = 3;
            this.labelUserName.Text = "Naziv korisnika";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HeaderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelUpToDate);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.helpButton);
            this.MinimumSize = new System.Drawing.Size(0, 30);
            this.Name = "HeaderView";
            this.Size = new System.Drawing.Size(800, 30);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Label labelUpToDate;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.ToolTip toolTipHeaderView;
    }
}
