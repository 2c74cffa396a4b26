/*
 * Entity of the letter settings. It holds the three letter texts, a flag for including creditor
 * information, and an optional creditor linked through the nullable CreditorId.
 */
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// Letter settings: the texts of the letter sent with a calculation and its creditor.
    /// </summary>
    public class Letter
    {
        public int Id { get; set; }

        public bool ApplyCreditorInformation { get; set; }

        public string IntroductoryText { get; set; }

        public string ExplantationText { get; set; }

        public string WarningText { get; set; }

        /// <summary>
        /// Nullable, so a letter can exist without any creditor row.
        /// </summary>
        public int? CreditorId { get; set; }

        public virtual Creditor Creditor { get; set; }

        public Letter()
        {
        }

        /// <summary>
        /// Builds the entity from the form. A fresh Creditor is created from the view model's
        /// fields each time rather than looked up, so its Id and CreditorId stay unset here.
        /// </summary>
        public Letter(LetterViewModel viewModel)
        {
            ApplyCreditorInformation = viewModel.ApplyCreditorInformation;
            IntroductoryText = viewModel.IntroductoryText;
            ExplantationText = viewModel.ExplantationText;
            WarningText = viewModel.WarningText;
            // With no creditor in the view model, both Creditor and CreditorId stay null.
            if (viewModel.Creditor != null)
            {
                Creditor = new Creditor
                {
                    Name = viewModel.Creditor.Name,
                    Adress = viewModel.Creditor.Adress,
                    Telephone = viewModel.Creditor.Telephone,
                    Location = viewModel.Creditor.Location,
                    Account = viewModel.Creditor.Account,
                    AuthorizedPerson = viewModel.Creditor.AuthorizedPerson
                };
            }
        }
    }
}
