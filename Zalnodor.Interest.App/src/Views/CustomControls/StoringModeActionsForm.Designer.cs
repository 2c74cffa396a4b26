namespace Zalnodor.Interest.App.Views.CustomControls
{
    partial class StoringModeActionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoringModeActionsForm));
            this.buttonUpdateCurrent = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonUpdateCurrent
            // 
            this.buttonUpdateCurrent.Location = new System.Drawing.Point(12, 12);
            this.buttonUpdateCurrent.Name = "buttonUpdateCurrent";
            this.buttonUpdateCurrent.Size = new System.Drawing.Size(260, 23);
            this.buttonUpdateCurrent.TabIndex = 0;
            this.buttonUpdateCurrent.Text = "Snimi preko već postojećeg";
            this.buttonUpdateCurrent.UseVisualStyleBackColor = true;
            this.buttonUpdateCurrent.Click += new System.EventHandler(this.buttonUpdateCurrent_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(12, 41);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(260, 23);
            this.buttonSaveNew.TabIndex = 1;
            this.buttonSaveNew.Text = "Snimi kao novi";
            this.buttonSaveNew.UseVisualStyleBackColor = true;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // StoringModeActionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 71);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.buttonUpdateCurrent);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StoringModeActionsForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
