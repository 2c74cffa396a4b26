/*
 * Phone registration screen with a read-only control key, a registration key field and a name
 * field, plus register and cancel buttons that only raise events for a subscriber to act on.
 * RefreshUI fills all three boxes from the model. RefreshModel copies back only the two editable
 * ones. Accept refreshes the model before raising its event, so the handler sees the typed keys,
 * and cancel does not.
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
    /// Registration by phone: the user reads out the control key and types in the registration key
    /// given back.
    /// </summary>
    public class PhoneRegistrationView : View<PhoneRegistrationViewModel>, IPhoneRegistrationView
    {
        public event ViewEventHandler OnAcceptSelected;
        public event ViewEventHandler OnCancelSelected;

        /// <summary>
        /// Read-only, so the control key can be read and copied but not edited.
        /// </summary>
        private TextBox textBoxControlKey = new TextBox { ReadOnly = true };
        private TextBox textBoxRegistrationKey = new TextBox();
        private TextBox textBoxFirstNameAndLastName = new TextBox();

        public PhoneRegistrationView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.BUTTON_TEXT.ToColor();

            Controls.Add(ViewLayout.Fields(
                "Kontrolni ključ", textBoxControlKey,
                "Registracioni ključ", textBoxRegistrationKey,
                "Ime i prezime / naziv firme", textBoxFirstNameAndLastName));
            Controls.Add(ViewLayout.Buttons(
                ViewLayout.CommandButton("Registruj", Icons.LOGIN_IPHONE, buttonAccept_Click),
                ViewLayout.CommandButton("Odustani", null, buttonCancel_Click)));
            Controls.Add(ViewLayout.Title("Registracija putem telefona"));
        }

        public override void RefreshUI()
        {
            // The control key flows one way, from the model to the screen, and RefreshModel never
            // writes it back.
            textBoxControlKey.Text = Model.ControlKey;
            textBoxRegistrationKey.Text = Model.RegistrationKey;
            textBoxFirstNameAndLastName.Text = Model.FirstNameAndLastName;
        }

        public override void RefreshModel()
        {
            // Both keys are taken exactly as typed, with no trimming or format check here.
            Model.RegistrationKey = textBoxRegistrationKey.Text;
            Model.FirstNameAndLastName = textBoxFirstNameAndLastName.Text;
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // The controller reads the model, so the typed values are copied into it first.
            RefreshModel();
            if (OnAcceptSelected != null) OnAcceptSelected(this, new ViewEventArgs());
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The model is not refreshed on cancel, so anything typed since the last RefreshUI
            // stays out of it.
            if (OnCancelSelected != null) OnCancelSelected(this, new ViewEventArgs());
        }
    }
}
