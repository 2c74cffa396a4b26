using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App
{
    partial class MainForm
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.contentPanel = new System.Windows.Forms.Panel();
            this.headerView = new global::Zalnodor.Interest.App.Views.Shared.HeaderView();
            this.mainMenuView = new global::Zalnodor.Interest.App.Views.Shared.MainMenuView();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(210, 30);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(798, 699);
            this.contentPanel.TabIndex = 2;
            // 
            // headerView
            // 
            this.headerView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(62)))), ((int)(((byte)(80)))));
            this.headerView.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerView.Location = new System.Drawing.Point(0, 0);
            this.headerView.MinimumSize = new System.Drawing.Size(0, 30);
            this.headerView.Model = null;
            this.headerView.Name = "headerView";
            this.headerView.Size = new System.Drawing.Size(1008, 30);
            this.headerView.TabIndex = 1;
            // 
            // mainMenuView
            // 
            this.mainMenuView.Dock = System.Windows.Forms.DockStyle.Left;
            this.mainMenuView.Location = new System.Drawing.Point(0, 30);
            this.mainMenuView.MaximumSize = new System.Drawing.Size(300, 5000);
            this.mainMenuView.Model = null;
            this.mainMenuView.Name = "mainMenuView";
            this.mainMenuView.Size = new System.Drawing.Size(210, 699);
            this.mainMenuView.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.mainMenuView);
            this.Controls.Add(this.headerView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "MainForm";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }
        #endregion

        private HeaderView headerView;
        private System.Windows.Forms.Panel contentPanel;
        private MainMenuView mainMenuView;
    }
}
