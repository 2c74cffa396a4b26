/*
 * Borderless, centred 500 by 300 start-up window with a stretched background image and a status
 * line at the bottom that SetStatusInfo overwrites on each call.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.SplashScreen;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.SplashScreen
{
    /// <summary>
    /// Borderless start-up window with a status line along its bottom edge.
    /// </summary>
    public class SplashScreenForm : Form, ISplashScreen
    {
        private Label labelStatus;

        public SplashScreenForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(500, 300);
            this.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            this.BackgroundImage = Icons.SPLASH_BACKKGROUND_V6;
            this.BackgroundImageLayout = ImageLayout.Stretch;

            this.labelStatus = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 30,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
                ForeColor = Colors.BUTTON_TEXT.ToColor()
            };
            this.Controls.Add(this.labelStatus);
        }

        public void SetStatusInfo(string NewStatusInfo)
        {
            // Replaces the whole status line; earlier messages are not kept.
            this.labelStatus.Text = NewStatusInfo;
        }
    }
}
