/*
 * List entry for a jurisprudence document. It holds only the Id and Name, copied from a
 * JurisprudenceLocal, or left at their defaults when built empty.
 */
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Model.ViewModels.UsefulDocuments
{
    public class JurisprudenceViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public JurisprudenceViewModel()
        {
        }

        public JurisprudenceViewModel(JurisprudenceLocal jurisprudence)
        {
            Id = jurisprudence.Id;
            Name = jurisprudence.Name;
        }
    }
}
