using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels.Shared;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Letter settings: the texts of the letter and the creditor it is sent for.
    /// </summary>
    public class LetterViewModel : IViewModel
    {
        public bool ApplyCreditorInformation { get; set; }
        public string IntroductoryText { get; set; }
        public string ExplantationText { get; set; }
        public string WarningText { get; set; }
        public CreditorViewModel Creditor { get; set; }

        /// <summary>
        /// The default texts: the databases are seeded with them, and the letter settings restore them.
        /// </summary>
        public LetterViewModel()
        {
            IntroductoryText = "Prema našoj evidenciji, imate dospelo a neizmireno dugovanje prema nama.";
            ExplantationText = "Dug sa zateznom kamatom obračunatom do današnjeg dana iznosi:";
            WarningText = "Molimo Vas da dug izmirite u roku od osam dana od prijema ove opomene. U suprotnom ćemo potraživanje naplatiti sudskim putem, o Vašem trošku.";
            Creditor = new CreditorViewModel();
        }

        public LetterViewModel(Letter letter)
        {
            ApplyCreditorInformation = letter.ApplyCreditorInformation;
            IntroductoryText = letter.IntroductoryText;
            ExplantationText = letter.ExplantationText;
            WarningText = letter.WarningText;
            // A letter imported from the previous version may have no creditor.
            Creditor = letter.Creditor != null ? new CreditorViewModel(letter.Creditor) : new CreditorViewModel();
        }
    }
}
