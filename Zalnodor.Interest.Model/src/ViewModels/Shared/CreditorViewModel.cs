/*
 * Editable copy of a stored Creditor. The second constructor copies all six fields one to one, so
 * any field added to Creditor needs a matching line here.
 */
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Model.ViewModels.Shared
{
    /// <summary>
    /// The creditor set on the letter settings screen.
    /// </summary>
    public class CreditorViewModel
    {
        public string Name { get; set; }
        public string Adress { get; set; }
        public string Telephone { get; set; }
        public string Location { get; set; }
        public string Account { get; set; }
        public string AuthorizedPerson { get; set; }

        /// <summary>
        /// Leaves every field null for a new creditor.
        /// </summary>
        public CreditorViewModel()
        {
        }

        public CreditorViewModel(Creditor creditor)
        {
            Name = creditor.Name;
            Adress = creditor.Adress;
            Telephone = creditor.Telephone;
            Location = creditor.Location;
            Account = creditor.Account;
            AuthorizedPerson = creditor.AuthorizedPerson;
        }
    }
}
