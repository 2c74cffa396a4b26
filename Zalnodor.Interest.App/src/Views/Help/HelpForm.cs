using System;
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.Help;
using Zalnodor.Interest.App.ViewControllers.Help;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Help;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Help
{
    /// <summary>
    /// Help window: the help document rendered to a page, and its bookmarks to jump to. It sets up
    /// its own controller, which renders the document when the window loads.
    /// </summary>
    public class HelpForm : ViewContainer<HelpViewModel>, IHelpView
    {
        public event ViewEventHandler OnTextOpening;

        private ListBox listBoxBookmarks = new ListBox { Dock = DockStyle.Left, Width = 250, IntegralHeight = false };
        private WebBrowser webBrowserHelp = new WebBrowser { Dock = DockStyle.Fill };

        public HelpForm()
        {
            this.Text = Strings.APPLICATION_HELP;
            this.ClientSize = new Size(1000, 700);
            this.StartPosition = FormStartPosition.CenterScreen;

            this.Controls.Add(webBrowserHelp);
            this.Controls.Add(listBoxBookmarks);

            listBoxBookmarks.Click += listBoxBookmarks_Click;
            this.OnViewLoaded += HelpForm_OnViewLoaded;

            new HelpViewController(this);
        }

        private void HelpForm_OnViewLoaded(object sender, ViewEventArgs e)
        {
            if (OnTextOpening != null) OnTextOpening(this, new ViewEventArgs());
            RefreshUI();
        }

        /// <summary>
        /// Path stays null until the help document has been rendered.
        /// </summary>
        public override void RefreshUI()
        {
            listBoxBookmarks.DataSource = Model.Bookmarks;
            if (!string.IsNullOrEmpty(Model.Path))
            {
                webBrowserHelp.Navigate(Model.Path);
            }
        }

        /// <summary>
        /// Each bookmark is the id of a paragraph in the rendered page.
        /// </summary>
        private void listBoxBookmarks_Click(object sender, EventArgs e)
        {
            if (listBoxBookmarks.SelectedItem != null && !string.IsNullOrEmpty(Model.Path))
            {
                webBrowserHelp.Navigate(new Uri(Model.Path).AbsoluteUri + "#" + listBoxBookmarks.SelectedItem);
            }
        }
    }
}
