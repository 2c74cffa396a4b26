namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Texts of the contact screen, each with the position of the link it holds.
    /// </summary>
    public class ContactViewModel : IViewModel
    {
        public string TehnicalSupport { get; set; }
        public LinkWithPosition TehnicalSupportEmailPosition { get; set; }
        public string RenewalOfLicence { get; set; }
        public LinkWithPosition RenewalOfLicenceEmailPosition { get; set; }
        public string Suggestions { get; set; }
        public LinkWithPosition SuggestionEmailPosition { get; set; }
        public string CataloguingInPublication { get; set; }
        public string Impresum { get; set; }
        public LinkWithPosition ImpresumSite1Position { get; set; }
        public LinkWithPosition ImpresumSite2Position { get; set; }
    }
}
