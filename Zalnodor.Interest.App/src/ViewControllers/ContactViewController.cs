/*
 * Fills the contact page model with resource texts and, for each text, a link with a fixed
 * position range, then opens links the view reports as clicked. A click passes the link string as
 * its first argument; the handler opens it as a mailto: address when it is an email, as-is when it
 * is a URL, and otherwise does nothing. Model values are set in initModel and the handler is
 * attached in initHandlers, each after its base version runs.
 */
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// The contact view controller.
    /// </summary>
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.Shared.ViewController{Zalnodor.Interest.App.Views.IContactView, Zalnodor.Interest.Model.ViewModels.ContactViewModel}" />
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.IViewController" />
    public class ContactViewController : ViewController<IContactView, ContactViewModel>, IViewController
    {
        #region Init members

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        public ContactViewController(IContactView view) : base(view) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public ContactViewController(IContactView view, ContactViewModel model)
            : base(view, model) { }
        
        /// <summary>
        /// Does model initialization needed after the parent initialization.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            Model.TehnicalSupport = Strings.TEHNICAL_SUPPORT_TEXT;
            // Start and Length are literals, not measured from TEHNICAL_SUPPORT_TEXT, so an edit
            // to that resource string that shifts or resizes the link text must be matched here
            // and in the other ranges below.
            Model.TehnicalSupportEmailPosition = new LinkWithPosition
            {
                Start = 304,
                Length = 22,
                Link = Strings.TEHNICAL_SUPPORT_EMAIL
            };
            Model.RenewalOfLicence = Strings.RENEWAL_OF_LICENCE_TEXT;
            Model.RenewalOfLicenceEmailPosition = new LinkWithPosition
            {
                Start = 269,
                Length = 29,
                Link = Strings.RENEWAL_OF_LICENCE_EMAIL
            };
            Model.Suggestions = Strings.SUGGESTIONS_TEXT;
            Model.SuggestionEmailPosition = new LinkWithPosition
            {
                Start = 120,
                Length = 24,
                Link = Strings.SUGGESTIONS_EMAIL
            };
            Model.CataloguingInPublication = Strings.CATALOGUING_IN_PUBLICATION_TEXT;
            Model.Impresum = Strings.IMPRESUM_TEXT;
            Model.ImpresumSite1Position = new LinkWithPosition
            {
                Start = 240,
                Length = 21,
                Link = Strings.IMPRESUM_EMAIL1
            };
            // Begins at 262, one character after the first range ends (240 + 21 = 261).
            Model.ImpresumSite2Position = new LinkWithPosition
            {
                Start = 262,
                Length = 19,
                Link = Strings.IMPRESUM_EMAIL2
            };
        }

        #endregion

        #region Init handlers

        protected override void initHandlers()
        {
            base.initHandlers();

            View.OnLinkClicked += View_OnLinkClicked;
        }

        #endregion

        #region Event handlers

        void View_OnLinkClicked(object sender, ViewEventArgs e)
        {
            // The first argument must be a string; any other type makes this cast throw.
            var url = (string)e.Arguments[0];

            // Email is tested first, so a string both checks accept opens as mailto:, and one
            // neither check accepts is ignored.
            if (url.IsValidEmail())
            {
                // Prefixing the scheme makes Process.Start treat the address as a mail link rather
                // than as a file or program name.
                url = string.Format("mailto:{0}", url);
                System.Diagnostics.Process.Start(url);
            }
            else if (url.IsValidUrl())
            {
                System.Diagnostics.Process.Start(url);
            }
        }

        #endregion
    }
}
