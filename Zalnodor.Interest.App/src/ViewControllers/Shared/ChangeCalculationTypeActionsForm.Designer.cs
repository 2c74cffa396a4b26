namespace Zalnodor.Interest.App.ViewControllers.Shared
{
    partial class ChangeCalculationTypeActionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeCalculationTypeActionsForm));
            this.buttonStartNew = new System.Windows.Forms.Button();
            this.buttonStartNewAndCarryPaymentsAndDebits = new System.Windows.Forms.Button();
            this.buttonStayHere = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonStartNew
            // 
            this.buttonStartNew.Location = new System.Drawing.Point(12, 12);
            this.buttonStartNew.Name = "buttonStartNew";
            this.buttonStartNew.Size = new System.Drawing.Size(260, 23);
            this.buttonStartNew.TabIndex = 0;
            this.buttonStartNew.Text = "Započni novi";
            this.buttonStartNew.UseVisualStyleBackColor = true;
            this.buttonStartNew.Click += new System.EventHandler(this.buttonStartNew_Click);
            // 
            // buttonStartNewAndCarryPaymentsAndDebits
            // 
            this.buttonStartNewAndCarryPaymentsAndDebits.Location = new System.Drawing.Point(12, 41);
            this.buttonStartNewAndCarryPaymentsAndDebits.Name = "buttonStartNewAndCarryPaymentsAndDebits";
            this.buttonStartNewAndCarryPaymentsAndDebits.Size = new System.Drawing.Size(260, 23);
            this.buttonStartNewAndCarryPaymentsAndDebits.TabIndex = 1;
            this.buttonStartNewAndCarryPaymentsAndDebits.Text = "Započni novi i prenesi zaduženja i uplate";
            this.buttonStartNewAndCarryPaymentsAndDebits.UseVisualStyleBackColor = true;
            this.buttonStartNewAndCarryPaymentsAndDebits.Click += new System.EventHandler(this.buttonStartNewAndCarryPaymentsAndDebits_Click);
            // 
            // buttonStayHere
            // 
            this.buttonStayHere.Location = new System.Drawing.Point(12, 70);
            this.buttonStayHere.Name = "buttonStayHere";
            this.buttonStayHere.Size = new System.Drawing.Size(260, 23);
            this.buttonStayHere.TabIndex = 2;
            this.buttonStayHere.Text = "Nastavi započeti";
            this.buttonStayHere.UseVisualStyleBackColor = true;
            this.buttonStayHere.Click += new System.EventHandler(this.buttonStayHere_Click);
            // 
            // ChangeCalculationTypeActionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 103);
            this.Controls.Add(this.buttonStayHere);
            this.Controls.Add(this.buttonStartNewAndCarryPaymentsAndDebits);
            this.Controls.Add(this.buttonStartNew);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChangeCalculationTypeActionsForm";
            this.Text = "DialogForm";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonStartNew;
        private System.Windows.Forms.Button buttonStartNewAndCarryPaymentsAndDebits;
        private System.Windows.Forms.Button buttonStayHere;
    }
}
