/*
 * Gathers everything the letter report needs: the total debit, the debitor and creditor saved with
 * the calculation, a creditor from configuration, the heading settings and the letter texts.
 */
using Zalnodor.Interest.Model.ViewModels.Shared;

namespace Zalnodor.Interest.Model.ViewModels.Archive
{
    public class LetterReportViewModel : IViewModel
    {
        /// <summary>
        /// Set by the caller; nothing here sums it from calculation rows.
        /// </summary>
        public decimal TotalDebit { get; set; }
        public PersonViewModel DebitorFromCalculation { get; set; }
        public PersonViewModel CreditorFromCalculation { get; set; }
        /// <summary>
        /// A CreditorViewModel, unlike the two PersonViewModel persons above.
        /// </summary>
        public CreditorViewModel CreditorFromConfiguration { get; set; }
        public HeadingViewModel HeadingSettings { get; set; }
        public string IntroductoryText { get; set; }
        public string ExplantationText { get; set; }
        public string WarningText { get; set; }
        public bool ApplyCreditorInformation { get; set; }
    }
}
