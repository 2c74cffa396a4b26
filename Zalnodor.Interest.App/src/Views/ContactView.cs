/*
 * Lists the contact sections as bold titles over wrapped texts whose marked character ranges are
 * links. RefreshUI rebuilds the list from Model each time. A click on any link raises
 * OnLinkClicked carrying that link's data.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// Contact texts; each link inside them raises OnLinkClicked with the link's address.
    /// </summary>
    public class ContactView : View<ContactViewModel>, IContactView
    {
        public event ViewEventHandler OnLinkClicked;

        /// <summary>
        /// Top-down flow with no wrapping keeps one section per row, and AutoScroll lets long texts
        /// scroll vertically.
        /// </summary>
        private FlowLayoutPanel panelTexts = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill,
            FlowDirection = FlowDirection.TopDown,
            WrapContents = false,
            AutoScroll = true
        };

        public ContactView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.HEADER_TEXT.ToColor();

            Controls.Add(panelTexts);
            Controls.Add(ViewLayout.Title(Strings.MAIN_MENU_ITEM_CONTACT));
        }

        public override void RefreshUI()
        {
            // Clearing first keeps repeated refreshes from adding the sections twice.
            panelTexts.Controls.Clear();
            AddText("Tehnička podrška", Model.TehnicalSupport, Model.TehnicalSupportEmailPosition);
            AddText("Obnova licence", Model.RenewalOfLicence, Model.RenewalOfLicenceEmailPosition);
            AddText("Predlozi i sugestije", Model.Suggestions, Model.SuggestionEmailPosition);
            // No positions are passed, so this text has no links at all.
            AddText("CIP - Katalogizacija u publikaciji", Model.CataloguingInPublication);
            AddText("Impresum", Model.Impresum, Model.ImpresumSite1Position, Model.ImpresumSite2Position);
        }

        private void AddText(string title, string text, params LinkWithPosition[] links)
        {
            // A maximum height of 0 means no limit, so the text wraps at 700 pixels and grows
            // downward.
            var linkLabel = new LinkLabel { Text = text, AutoSize = true, MaximumSize = new System.Drawing.Size(700, 0) };
            // A new LinkLabel treats its whole text as one link. Clearing it leaves only the given
            // ranges clickable.
            linkLabel.Links.Clear();
            foreach (var link in links)
            {
                // Start and Length count characters of the text: Start 10 with Length 5 makes
                // characters 10 to 14 the link, and Link becomes its LinkData.
                linkLabel.Links.Add(link.Start, link.Length, link.Link);
            }
            linkLabel.LinkClicked += linkLabel_LinkClicked;

            panelTexts.Controls.Add(new Label { Text = title, AutoSize = true, Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold), Margin = new Padding(3, 15, 3, 3) });
            panelTexts.Controls.Add(linkLabel);
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Listeners receive the clicked link's LinkData, which is the Link value stored in
            // AddText.
            if (OnLinkClicked != null) OnLinkClicked(this, new ViewEventArgs(e.Link.LinkData));
        }
    }
}
