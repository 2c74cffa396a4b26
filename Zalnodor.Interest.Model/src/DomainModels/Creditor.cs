/*
 * Entity holding a creditor's contact, location, account and authorized person. It has no
 * navigation back to Letter, which points to it through CreditorId.
 */
namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// The creditor printed on letters.
    /// </summary>
    public class Creditor
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Adress { get; set; }

        public string Telephone { get; set; }

        public string Location { get; set; }

        public string Account { get; set; }

        public string AuthorizedPerson { get; set; }
    }
}
