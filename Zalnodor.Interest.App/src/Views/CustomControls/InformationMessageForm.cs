/*
 * Builds a modal message window entirely in code: a wrapping text label above a row of buttons,
 * one per requested DialogResult, inside a single-column table that the auto-sizing form grows or
 * shrinks around. The public constructor asks for a single OK button, and the protected one lets
 * derived forms ask for several. Each button carries its result, so pressing it ends ShowDialog
 * with that value. The first button also answers the Enter key.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.CustomControls
{
    /// <summary>
    /// Modal message window with one button; ShowDialog returns DialogResult.OK when it is pressed.
    /// </summary>
    public class InformationMessageForm : Form
    {
        public InformationMessageForm(string message, string caption) : this(message, caption, DialogResult.OK) { }

        /// <summary>
        /// One button per result, in the given order; each closes the window with its result.
        /// </summary>
        protected InformationMessageForm(string message, string caption, params DialogResult[] results)
        {
            this.Text = caption;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Colors.INFORMATION_MESSAGE_BACKGROUND.ToColor();

            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Padding = new Padding(12) };
            // MaximumSize with width 420 and height 0 makes a long message wrap at 420 pixels
            // while its height grows without limit.
            layout.Controls.Add(new Label
            {
                Text = message,
                AutoSize = true,
                MaximumSize = new Size(420, 0),
                Margin = new Padding(3, 3, 3, 15),
                ForeColor = Colors.INFORMATION_MESSAGE_TEXT.ToColor()
            });

            var buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Anchor = AnchorStyles.Right };
            foreach (var result in results)
            {
                // OK gets "U redu" and Yes gets "Da"; every other result, such as No or Cancel,
                // falls through to "Ne".
                var button = new Button
                {
                    Text = result == DialogResult.OK ? "U redu" : result == DialogResult.Yes ? "Da" : "Ne",
                    DialogResult = result,
                    Size = new Size(90, 28),
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Colors.COMMAND_BUTTONS_BACKGROUND_V6.ToColor(),
                    ForeColor = Colors.BUTTON_TEXT.ToColor()
                };
                button.FlatAppearance.BorderSize = 0;
                buttons.Controls.Add(button);
            }
            layout.Controls.Add(buttons);
            this.Controls.Add(layout);

            // The first button in the given order becomes the Enter-key button, so results must
            // hold at least one value, or there is no Controls[0] to cast.
            this.AcceptButton = (Button)buttons.Controls[0];
        }
    }
}
