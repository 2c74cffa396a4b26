using System.Collections.Generic;
using Zalnodor.Interest.Model.ViewModels.UsefulDocuments;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// One list of useful documents (chosen by Type) and the document opened from it.
    /// </summary>
    public class UsefulDocumentsViewModel : IViewModel
    {
        public UsefulDocumentsType Type { get; set; }
        public List<RegulationViewModel> Regulations { get; set; }
        public List<JurisprudenceViewModel> Jurisprudences { get; set; }
        public List<InterpretationViewModel> Interpretations { get; set; }
        public string SelectedDocumentName { get; set; }
        public string SelectedDocumentText { get; set; }
    }
}
