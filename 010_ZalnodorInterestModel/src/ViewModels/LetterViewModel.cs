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

        public LetterViewModel()
        {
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
