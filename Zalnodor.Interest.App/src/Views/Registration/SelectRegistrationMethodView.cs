/*
 * Builds a WinForms user control with two large flat buttons, phone on the left and internet on
 * the right, each taking half the control's width. A click on either button raises its matching
 * view event with empty ViewEventArgs, and subscribers decide what happens next. The constructor
 * first builds the controls, then applies the shared colours, font and icons. RefreshUI reassigns
 * the icons to the picture boxes after the base refresh.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.Registration;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model;
using Zalnodor.Interest.Model.ViewModels.Registration;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Registration
{
    /// <summary>
    /// Represents a view where the user can select the desired method
    /// of registration.
    /// </summary>
    public class SelectRegistrationMethodView : SelectRegistrationMethodViewUC,
                                                ISelectRegistrationMethodView
    {
        /// <summary>
        /// Raised only by buttonInternet_Click; with no subscriber a click has no effect.
        /// </summary>
        public event ViewEventHandler OnInternetRegistrationSelected;
        public event ViewEventHandler OnPhoneRegistrationSelected;

        /// <summary>
        /// Nothing here assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBoxInternet;
        private PictureBox pictureBoxPhone;
        private Button buttonInternet;
        private Button buttonPhone;

        /// <summary>
        /// Creates a new instance of SelectRegistrationMethodView.
        /// </summary>
        public SelectRegistrationMethodView()
        {
            // Must come first, because the styling below dereferences the buttons this creates.
            InitializeComponent();

            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.BUTTON_TEXT.ToColor();

            // Runs after InitializeComponent, so for the same properties these values replace the
            // designer's.
            SetButtonStyle(buttonInternet);
            SetButtonStyle(buttonPhone);

            buttonInternet.Image = Icons.LOGIN_INTERNET;
            buttonPhone.Image = Icons.LOGIN_IPHONE;
        }

        public override void RefreshUI()
        {
            base.RefreshUI();

            pictureBoxPhone.Image = Icons.LOGIN_IPHONE;
            pictureBoxInternet.Image = Icons.LOGIN_INTERNET;

        }

        private void SetButtonStyle(Button button)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.Margin = new Padding(0, 0, 0, 0);
            // GraphicsUnit.Pixel makes 12 a height in pixels, not a size in points.
            button.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            button.ForeColor = Colors.BUTTON_TEXT.ToColor();
            button.FlatAppearance.MouseOverBackColor = Colors.BUTTON_BACKGROUND.ToColor();
            button.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // Overlay draws the centred icon and the bottom-centred text in the same area, so both
            // fit in one table cell.
            button.TextImageRelation = TextImageRelation.Overlay;
            button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        }

        private void pictureBoxPhone_Click(object sender, EventArgs e)
        {

        }

        private void labelPhone_Click(object sender, EventArgs e)
        {

        }

        private void pictureBoxInternet_Click(object sender, EventArgs e)
        {

        }

        private void labelInternet_Click(object sender, EventArgs e)
        {

        }

        private void buttonPhone_Click(object sender, EventArgs e)
        {
            // The null check avoids a NullReferenceException when nothing has subscribed.
            if (OnPhoneRegistrationSelected != null) OnPhoneRegistrationSelected(this, new ViewEventArgs());
        }

        private void buttonInternet_Click(object sender, EventArgs e)
        {
            if (OnInternetRegistrationSelected != null) OnInternetRegistrationSelected(this, new ViewEventArgs());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the explicit Dispose path; when disposing is
            // false, only the base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonInternet = new System.Windows.Forms.Button();
            this.buttonPhone = new System.Windows.Forms.Button();
            this.pictureBoxInternet = new System.Windows.Forms.PictureBox();
            this.pictureBoxPhone = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInternet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhone)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.buttonInternet, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonPhone, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(424, 250);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonInternet
            // 
            this.buttonInternet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonInternet.Location = new System.Drawing.Point(215, 3);
            this.buttonInternet.Name = "buttonInternet";
            this.buttonInternet.Size = new System.Drawing.Size(206, 244);
            this.buttonInternet.TabIndex = 4;
            this.buttonInternet.Text = "Registracija putem interneta";
            this.buttonInternet.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonInternet.UseVisualStyleBackColor = true;
            this.buttonInternet.Click += new System.EventHandler(this.buttonInternet_Click);
            // 
            // buttonPhone
            // 
            this.buttonPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPhone.Location = new System.Drawing.Point(3, 3);
            this.buttonPhone.Name = "buttonPhone";
            this.buttonPhone.Size = new System.Drawing.Size(206, 244);
            this.buttonPhone.TabIndex = 2;
            this.buttonPhone.Text = "Registracija putem telefona";
            this.buttonPhone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPhone.UseVisualStyleBackColor = true;
            this.buttonPhone.Click += new System.EventHandler(this.buttonPhone_Click);
            // 
            // pictureBoxInternet
            // 
            this.pictureBoxInternet.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxInternet.Location = new System.Drawing.Point(424, 0);
            this.pictureBoxInternet.Margin = new System.Windows.Forms.Padding(30, 30, 30, 20);
            this.pictureBoxInternet.Name = "pictureBoxInternet";
            this.pictureBoxInternet.Size = new System.Drawing.Size(13, 250);
            this.pictureBoxInternet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxInternet.TabIndex = 1;
            this.pictureBoxInternet.TabStop = false;
            this.pictureBoxInternet.Visible = false;
            this.pictureBoxInternet.Click += new System.EventHandler(this.pictureBoxInternet_Click);
            // 
            // pictureBoxPhone
            // 
            this.pictureBoxPhone.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxPhone.Location = new System.Drawing.Point(437, 0);
            this.pictureBoxPhone.Margin = new System.Windows.Forms.Padding(30, 30, 30, 20);
            this.pictureBoxPhone.Name = "pictureBoxPhone";
            this.pictureBoxPhone.Size = new System.Drawing.Size(13, 250);
            this.pictureBoxPhone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxPhone.TabIndex = 0;
            this.pictureBoxPhone.TabStop = false;
            this.pictureBoxPhone.Visible = false;
            this.pictureBoxPhone.Click += new System.EventHandler(this.pictureBoxPhone_Click);
            // 
            // SelectRegistrationMethodView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pictureBoxInternet);
            this.Controls.Add(this.pictureBoxPhone);
            this.Name = "SelectRegistrationMethodView";
            this.Size = new System.Drawing.Size(450, 250);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInternet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhone)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
