using System;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.UsefulDocuments
{
    /// <summary>
    /// The documents of one kind (Model.Type) on the left, the selected one, rendered to a page,
    /// on the right.
    /// </summary>
    public class UsefulDocumentsView : View<UsefulDocumentsViewModel>, IUsefulDocumentsView
    {
        public event ViewEventHandler OnDocumentSelected;
        public event ViewEventHandler OnDocumentSearch;
        public event ViewEventHandler UpdateAllUsefulDocumentsClicked;

        private Label labelTitle = ViewLayout.Title("");
        private TextBox textBoxSearch = new TextBox { Width = 250, Margin = new Padding(3, 8, 3, 3) };
        private ProgressBar progressBarUpdate = new ProgressBar { Minimum = 0, Maximum = 100, Width = 120, Margin = new Padding(3, 8, 3, 3) };
        // RefreshUI binds the list before the view is laid out; Mono's ListBox bound with no height
        // hides its first item (with a single item it throws on every paint), so it keeps a height.
        private ListBox listBoxDocuments = new ListBox { Dock = DockStyle.Left, Width = 320, IntegralHeight = false, MinimumSize = new System.Drawing.Size(0, 100) };
        private Label labelDocumentName = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private WebBrowser webBrowserDocument = new WebBrowser { Dock = DockStyle.Fill };

        public UsefulDocumentsView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.HEADER_TEXT.ToColor();

            // Click, unlike SelectedIndexChanged, is not raised when RefreshUI rebinds the list.
            listBoxDocuments.Click += listBoxDocuments_Click;

            var commands = ViewLayout.Buttons(
                textBoxSearch,
                ViewLayout.CommandButton("Pretraži", Icons.SEARCH, buttonSearch_Click),
                ViewLayout.CommandButton("Ažuriraj sva dokumenta", Icons.UPDATE, buttonUpdateAll_Click),
                progressBarUpdate);
            commands.Dock = DockStyle.Top;

            Controls.Add(webBrowserDocument);
            Controls.Add(labelDocumentName);
            Controls.Add(listBoxDocuments);
            Controls.Add(commands);
            Controls.Add(labelTitle);
        }

        /// <summary>
        /// The list is bound again only when the controller has replaced it, so a selection stays
        /// marked while its document is shown.
        /// </summary>
        public override void RefreshUI()
        {
            object documents = null;
            switch (Model.Type)
            {
                case UsefulDocumentsType.Regulations:
                    labelTitle.Text = Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS_REGULATIONS;
                    documents = Model.Regulations;
                    break;
                case UsefulDocumentsType.Jurisprudences:
                    labelTitle.Text = Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS_JURISPRUDENCE_AND_OFFICIAL_OPINIONS;
                    documents = Model.Jurisprudences;
                    break;
                case UsefulDocumentsType.Interpretations:
                    labelTitle.Text = Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS_INTERPRETATIONS;
                    documents = Model.Interpretations;
                    break;
            }

            if (listBoxDocuments.DataSource != documents)
            {
                listBoxDocuments.DataSource = documents;
                listBoxDocuments.DisplayMember = "Name";
                listBoxDocuments.SelectedIndex = -1;
            }

            labelDocumentName.Text = Model.SelectedDocumentName;
            // The controller gives the path of the page rendered from the document, or null or
            // an empty string when there is none.
            if (!string.IsNullOrEmpty(Model.SelectedDocumentText))
            {
                webBrowserDocument.Navigate(Model.SelectedDocumentText);
            }
        }

        public void ReportProgress(int value)
        {
            progressBarUpdate.Value = value;
            progressBarUpdate.Update();
        }

        private void listBoxDocuments_Click(object sender, EventArgs e)
        {
            if (listBoxDocuments.SelectedIndex >= 0 && OnDocumentSelected != null)
            {
                OnDocumentSelected(this, new ViewEventArgs(listBoxDocuments.SelectedIndex));
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (OnDocumentSearch != null) OnDocumentSearch(this, new ViewEventArgs(textBoxSearch.Text));
        }

        private void buttonUpdateAll_Click(object sender, EventArgs e)
        {
            if (UpdateAllUsefulDocumentsClicked != null) UpdateAllUsefulDocumentsClicked(this, new ViewEventArgs());
        }
    }
}
