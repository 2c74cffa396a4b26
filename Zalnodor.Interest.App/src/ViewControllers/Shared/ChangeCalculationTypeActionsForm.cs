/*
 * Shows three buttons and records which one the user pressed. Each click handler stores the
 * matching ChangeCalculationTypeActions value in SelectedAction and then closes the form, so the
 * caller reads SelectedAction once the form has closed. The constructor replaces the designer's
 * settings with a blank title, a fixed border without maximize or minimize boxes, and a position
 * centred on the parent form.
 */
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;
using System;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers.Shared
{
    public partial class ChangeCalculationTypeActionsForm : Form
    {
        public ChangeCalculationTypeActions SelectedAction { get; set; }

        public ChangeCalculationTypeActionsForm()
        {
            InitializeComponent();
            
            this.Text = "";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterParent;
            this.BackColor = Colors.BUTTON_TEXT.ToColor();

            SetButtonStyle(buttonStartNew);
            SetButtonStyle(buttonStartNewAndCarryPaymentsAndDebits);
            SetButtonStyle(buttonStayHere);

            // Default result, so closing the form from its title bar without pressing any button
            // leaves StayHere in SelectedAction.
            this.SelectedAction = ChangeCalculationTypeActions.StayHere;
        }

        /// <summary>
        /// Gives a button a flat, borderless look, with text in the same colour as the form's
        /// background.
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

        private void buttonStartNew_Click(object sender, EventArgs e)
        {
            this.SelectedAction = ChangeCalculationTypeActions.StartNew;
            this.Close();
        }

        private void buttonStartNewAndCarryPaymentsAndDebits_Click(object sender, EventArgs e)
        {
            this.SelectedAction = ChangeCalculationTypeActions.StartNewAndCarryPaymentsAndDebits;
            this.Close();
        }

        private void buttonStayHere_Click(object sender, EventArgs e)
        {
            this.SelectedAction = ChangeCalculationTypeActions.StayHere;
            this.Close();
        }
    }
}
