/*
 * Fills a header strip with the user name, the rates database update time and a help button styled
 * from shared colors, and raises OnHelpItemSelected when help is clicked.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Shared
{
    public partial class HeaderView : HeaderViewUC, IHeaderView
    {
        public event ViewEventHandler OnHelpItemSelected;

        public HeaderView()
        {
            InitializeComponent();

            this.BackColor = Colors.MAIN_HEADER_BACKGROUND.ToColor();

            this.labelUpToDate.ForeColor = Colors.HEADER_TEXT.ToColor();
            this.labelUserName.ForeColor = Colors.HEADER_TEXT.ToColor();

            this.helpButton.Image = Icons.HELP;
            this.helpButton.BackColor = Colors.MAIN_HEADER_BACKGROUND.ToColor();
            this.toolTipHeaderView.SetToolTip(this.helpButton, Strings.APPLICATION_HELP);
        }

        public override void RefreshUI()
        {
            // Rebuilds both label texts from the bound model, with the update time placed after
            // the localized prefix and a space.
            this.labelUpToDate.Text = Strings.DATABASE_UPDATED_AT + " " + Model.RatesDatabaseUpdatedAt.ToString();
            this.labelUserName.Text = Model.UserName;
        }

        public override void RefreshModel()
        {
            // NTD
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // The event is raised only when a handler is attached, so with no listener a click
            // does nothing.
            if (OnHelpItemSelected != null)
            {
                OnHelpItemSelected(sender, new ViewEventArgs());
            }
        }
    }
}
