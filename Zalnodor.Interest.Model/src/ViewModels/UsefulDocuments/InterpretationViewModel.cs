/*
 * List entry for an interpretation document. It holds only the Id and Name, copied from an
 * InterpretationLocal, or left at their defaults when built empty.
 */
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Model.ViewModels.UsefulDocuments
{
    public class InterpretationViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public InterpretationViewModel()
        {
        }

        public InterpretationViewModel(InterpretationLocal interpretation)
        {
            Id = interpretation.Id;
            Name = interpretation.Name;
        }
    }
}
