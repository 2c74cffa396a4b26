/*
 * Letterhead settings screen built in code: two image previews with buttons that pick their files,
 * header and footer texts, three apply flags and a save button. Texts and flags move between
 * screen and model through RefreshUI and RefreshModel. The image paths change only through
 * ChooseImage, which writes the picked path into the model and then redraws everything from it.
 * Saving copies the screen into the model and raises OnButtonSaveClicked for its subscriber to
 * store.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Settings
{
    /// <summary>
    /// Letterhead of the printed reports: a header and a footer image with their texts, and where
    /// the letterhead is applied.
    /// </summary>
    public class HeadingView : HeadingViewUC, IHeadingView
    {
        public event ViewEventHandler OnButtonSaveClicked;

        /// <summary>
        /// Zoom scales the picture to fit the 80-pixel-high box while keeping its aspect ratio, on
        /// a white background.
        /// </summary>
        private PictureBox pictureBoxHeader = new PictureBox { Height = 80, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };
        private PictureBox pictureBoxFooter = new PictureBox { Height = 80, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };
        private TextBox textBoxHeaderText = new TextBox { Multiline = true, Height = 50 };
        private TextBox textBoxFooterText = new TextBox { Multiline = true, Height = 50 };
        private CheckBox checkBoxForCalculation = new CheckBox { Text = "Primeni na obračun" };
        private CheckBox checkBoxForLetter = new CheckBox { Text = "Primeni na opomenu" };
        private CheckBox checkBoxForDebitorsList = new CheckBox { Text = "Primeni na spisak dužnika" };

        public HeadingView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.HEADER_TEXT.ToColor();

            Controls.Add(ViewLayout.Fields(
                "Slika zaglavlja", pictureBoxHeader,
                null, ViewLayout.CommandButton("Izaberi sliku zaglavlja", null, (sender, e) => ChooseImage(path => Model.HeaderImagePath = path)),
                "Tekst zaglavlja", textBoxHeaderText,
                "Slika podnožja", pictureBoxFooter,
                null, ViewLayout.CommandButton("Izaberi sliku podnožja", null, (sender, e) => ChooseImage(path => Model.FooterImagePath = path)),
                "Tekst podnožja", textBoxFooterText,
                null, checkBoxForCalculation,
                null, checkBoxForLetter,
                null, checkBoxForDebitorsList));
            Controls.Add(ViewLayout.Buttons(ViewLayout.CommandButton("Sačuvaj", Icons.SAVE, buttonSave_Click)));
            Controls.Add(ViewLayout.Title(Strings.MAIN_MENU_ITEM_SETTINGS_LETTER_HEAD));
        }

        public override void RefreshUI()
        {
            // A path that does not point to an existing file gives a null image, which leaves the
            // preview empty.
            pictureBoxHeader.Image = LoadImage(Model.HeaderImagePath);
            pictureBoxFooter.Image = LoadImage(Model.FooterImagePath);
            textBoxHeaderText.Text = Model.HeaderText;
            textBoxFooterText.Text = Model.FooterText;
            checkBoxForCalculation.Checked = Model.ApplyingHeadingConfigurationForCalculation;
            checkBoxForLetter.Checked = Model.ApplyingHeadingConfigurationForLetter;
            checkBoxForDebitorsList.Checked = Model.ApplyingHeadingConfigurationForDebitorsList;
        }

        /// <summary>
        /// The image paths are set when an image is chosen.
        /// </summary>
        public override void RefreshModel()
        {
            // The paths are left alone here, so a refresh never clears an image that was chosen
            // earlier.
            Model.HeaderText = textBoxHeaderText.Text;
            Model.FooterText = textBoxFooterText.Text;
            Model.ApplyingHeadingConfigurationForCalculation = checkBoxForCalculation.Checked;
            Model.ApplyingHeadingConfigurationForLetter = checkBoxForLetter.Checked;
            Model.ApplyingHeadingConfigurationForDebitorsList = checkBoxForDebitorsList.Checked;
        }

        /// <summary>
        /// The file is read into memory, so it stays free to be overwritten when the image is
        /// stored.
        /// </summary>
        private static Image LoadImage(string path)
        {
            // Image.FromStream needs its stream to stay open for as long as the image is in use,
            // so the MemoryStream is not disposed here. File.Exists returns false for a null path,
            // so no read is tried then.
            return File.Exists(path) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(path))) : null;
        }

        private void ChooseImage(Action<string> setPath)
        {
            // The filter lets only png, jpg, jpeg, bmp and gif files be picked.
            using (var dialog = new OpenFileDialog { Filter = "Slike|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // RefreshModel must run first because the RefreshUI below reloads every field
                    // from the model. Without it, text and ticks changed since the last refresh
                    // would be overwritten with the old model values.
                    RefreshModel();
                    // The callback sets either HeaderImagePath or FooterImagePath, so one method
                    // serves both picture buttons.
                    setPath(dialog.FileName);
                    // Reloading shows the new image at once; a cancelled dialog leaves the model
                    // and screen unchanged.
                    RefreshUI();
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The current texts and flags go into the model so the save handler sees them; the
            // image paths are already there.
            RefreshModel();
            if (OnButtonSaveClicked != null) OnButtonSaveClicked(this, new ViewEventArgs());
        }
    }
}
