/*
 * Settings screen for the demand letter: three long texts, a flag for applying creditor data and
 * six creditor fields, with save, cancel and restore-to-defaults buttons. RefreshUI fills the
 * boxes from the model, using an empty creditor when none is set. Every button goes through Raise,
 * which copies the screen into the model and then raises that button's event. Each handler
 * therefore works on what is typed now, and saving, discarding or resetting is left to the
 * subscriber.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Settings
{
    /// <summary>
    /// Texts of the demand letter and the creditor printed on it.
    /// </summary>
    public class LetterView : LetterViewUC, ILetterView
    {
        public event ViewEventHandler OnButtonSaveClicked;
        public event ViewEventHandler OnButtonCancelClicked;
        public event ViewEventHandler OnButtonRestoreToDefaultsClicked;

        /// <summary>
        /// The three letter texts are 70-pixel multiline boxes with a vertical scroll bar for
        /// longer text.
        /// </summary>
        private TextBox textBoxIntroductoryText = new TextBox { Multiline = true, Height = 70, ScrollBars = ScrollBars.Vertical };
        private TextBox textBoxExplantationText = new TextBox { Multiline = true, Height = 70, ScrollBars = ScrollBars.Vertical };
        private TextBox textBoxWarningText = new TextBox { Multiline = true, Height = 70, ScrollBars = ScrollBars.Vertical };
        private CheckBox checkBoxApplyCreditorInformation = new CheckBox { Text = "Primeni podatke o poveriocu" };
        private TextBox textBoxCreditorName = new TextBox();
        private TextBox textBoxCreditorAdress = new TextBox();
        private TextBox textBoxCreditorTelephone = new TextBox();
        private TextBox textBoxCreditorLocation = new TextBox();
        private TextBox textBoxCreditorAccount = new TextBox();
        private TextBox textBoxCreditorAuthorizedPerson = new TextBox();

        public LetterView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.HEADER_TEXT.ToColor();

            Controls.Add(ViewLayout.Fields(
                "Uvodni tekst", textBoxIntroductoryText,
                "Obrazloženje", textBoxExplantationText,
                "Upozorenje", textBoxWarningText,
                null, checkBoxApplyCreditorInformation,
                "Poverilac", textBoxCreditorName,
                "Adresa", textBoxCreditorAdress,
                "Telefon", textBoxCreditorTelephone,
                "Mesto", textBoxCreditorLocation,
                "Tekući račun", textBoxCreditorAccount,
                "Ovlašćeno lice", textBoxCreditorAuthorizedPerson));
            // Cancel and restore also pass through Raise, so the model already holds the typed
            // text when their handlers run.
            Controls.Add(ViewLayout.Buttons(
                ViewLayout.CommandButton("Sačuvaj", Icons.SAVE, (sender, e) => Raise(OnButtonSaveClicked)),
                ViewLayout.CommandButton("Otkaži", Icons.CLEAR, (sender, e) => Raise(OnButtonCancelClicked)),
                ViewLayout.CommandButton("Vrati podrazumevano", Icons.RESTORE_DEFAULT, (sender, e) => Raise(OnButtonRestoreToDefaultsClicked))));
            Controls.Add(ViewLayout.Title(Strings.MAIN_MENU_ITEM_SETTINGS_LETTER));
        }

        public override void RefreshUI()
        {
            textBoxIntroductoryText.Text = Model.IntroductoryText;
            textBoxExplantationText.Text = Model.ExplantationText;
            textBoxWarningText.Text = Model.WarningText;
            // The checkbox only sets a flag; the creditor boxes stay editable and are saved
            // whichever way it is ticked.
            checkBoxApplyCreditorInformation.Checked = Model.ApplyCreditorInformation;

            // A null Creditor is replaced by a fresh empty view model, so the creditor boxes take
            // its default values and nothing is read through a null reference.
            var creditor = Model.Creditor ?? new CreditorViewModel();
            textBoxCreditorName.Text = creditor.Name;
            textBoxCreditorAdress.Text = creditor.Adress;
            textBoxCreditorTelephone.Text = creditor.Telephone;
            textBoxCreditorLocation.Text = creditor.Location;
            textBoxCreditorAccount.Text = creditor.Account;
            textBoxCreditorAuthorizedPerson.Text = creditor.AuthorizedPerson;
        }

        public override void RefreshModel()
        {
            Model.IntroductoryText = textBoxIntroductoryText.Text;
            Model.ExplantationText = textBoxExplantationText.Text;
            Model.WarningText = textBoxWarningText.Text;
            Model.ApplyCreditorInformation = checkBoxApplyCreditorInformation.Checked;
            // A new CreditorViewModel is built on every call and replaces whatever object
            // Model.Creditor held, even when all six boxes are empty.
            Model.Creditor = new CreditorViewModel
            {
                Name = textBoxCreditorName.Text,
                Adress = textBoxCreditorAdress.Text,
                Telephone = textBoxCreditorTelephone.Text,
                Location = textBoxCreditorLocation.Text,
                Account = textBoxCreditorAccount.Text,
                AuthorizedPerson = textBoxCreditorAuthorizedPerson.Text
            };
        }

        /// <summary>
        /// The model is always refreshed, even when the handler has no subscriber; then only that
        /// copy happens.
        /// </summary>
        private void Raise(ViewEventHandler handler)
        {
            RefreshModel();
            if (handler != null) handler(this, new ViewEventArgs());
        }
    }
}
