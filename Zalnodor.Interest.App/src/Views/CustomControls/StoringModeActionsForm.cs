/*
 * Shows a small fixed-size dialog with two buttons. One button records StoringMode.Update and the
 * other records StoringMode.SaveNew, and each then closes the form. The choice is exposed through
 * SelectedStoringMode, which starts as null. A caller that shows the form and reads the property
 * afterwards can therefore tell a window closed without a choice (null) from a picked mode. Both
 * buttons get the same flat styling in the constructor, after InitializeComponent has created
 * them.
 */
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree;
using Zalnodor.Interest.Resources;
using System;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.CustomControls
{
    /// <summary>
    /// Really simple Form, to be used for opening Save/Update choice window.
    /// </summary>
    public partial class StoringModeActionsForm : Form
    {
        private int _positionX;
        private int _positionY;
        private Button buttonUpdateCurrent;
        private Button buttonSaveNew;

        /// <summary>
        /// Null means no button was clicked; only the two click handlers set a value.
        /// </summary>
        public StoringMode? SelectedStoringMode { get; set; }
        
        public StoringModeActionsForm(int positionX = 0, int positionY = 0)
        {
            InitializeComponent();
            _positionX = positionX;
            _positionY = positionY;

            this.Text = "";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterParent;

            this.BackColor = Colors.BUTTON_TEXT.ToColor();
            // Must follow InitializeComponent, which creates the buttons; before it both fields
            // are still null.
            SetButtonStyle(this.buttonUpdateCurrent);
            SetButtonStyle(this.buttonSaveNew);

            this.SelectedStoringMode = null;

            this.Load += StoringModeActionsForm_Load;
        }

        private void StoringModeActionsForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// With a flat style and zero border size, BackColor fills the whole button; the text uses
        /// the same colour as the form background.
        /// </summary>
        private void SetButtonStyle(Button button)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;

            button.BackColor = Colors.COMMAND_BUTTONS_BACKGROUND_V6.ToColor();
            button.ForeColor = Colors.BUTTON_TEXT.ToColor();
            button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        private void buttonUpdateCurrent_Click(object sender, EventArgs e)
        {
            // Set before Close, so the value is already in place when the caller regains control
            // after the form closes.
            this.SelectedStoringMode = StoringMode.Update;
            this.Close();
        }

        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            this.SelectedStoringMode = StoringMode.SaveNew;
            this.Close();
        }
    }
}
