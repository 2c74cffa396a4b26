/*
 * Internet registration screen with two text fields and register and cancel buttons, built in code
 * and exchanged with the model through RefreshUI and RefreshModel. The buttons only raise events,
 * and whoever subscribes does the registering or closing. Accept copies the typed text into the
 * model before raising its event, while cancel leaves the model as it was.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.Registration;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels.Registration;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Registration
{
    /// <summary>
    /// Registration over the internet: the user's name and the GID code from the licence.
    /// </summary>
    public class InternetRegistrationView : View<InternetRegistrationViewModel>, IInternetRegistrationView
    {
        /// <summary>
        /// Either event may have no subscriber; the click handlers check for null and then do
        /// nothing.
        /// </summary>
        public event ViewEventHandler OnAcceptSelected;
        public event ViewEventHandler OnCancelSelected;

        private TextBox textBoxFirstNameAndLastName = new TextBox();
        private TextBox textBoxGid = new TextBox();

        public InternetRegistrationView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.BUTTON_TEXT.ToColor();

            Controls.Add(ViewLayout.Fields(
                "Ime i prezime / naziv firme", textBoxFirstNameAndLastName,
                "GID kod", textBoxGid));
            Controls.Add(ViewLayout.Buttons(
                ViewLayout.CommandButton("Registruj", Icons.LOGIN_INTERNET, buttonAccept_Click),
                ViewLayout.CommandButton("Odustani", null, buttonCancel_Click)));
            Controls.Add(ViewLayout.Title("Registracija putem interneta"));
        }

        public override void RefreshUI()
        {
            textBoxFirstNameAndLastName.Text = Model.FirstNameAndLastName;
            textBoxGid.Text = Model.Gid;
        }

        public override void RefreshModel()
        {
            // Values are stored exactly as typed, with no trimming or checking in this view.
            Model.FirstNameAndLastName = textBoxFirstNameAndLastName.Text;
            Model.Gid = textBoxGid.Text;
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // The controller reads the model, so the typed values are copied into it first.
            RefreshModel();
            if (OnAcceptSelected != null) OnAcceptSelected(this, new ViewEventArgs());
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel does not call RefreshModel, so text typed since the last RefreshUI is not
            // copied into the model.
            if (OnCancelSelected != null) OnCancelSelected(this, new ViewEventArgs());
        }
    }
}
