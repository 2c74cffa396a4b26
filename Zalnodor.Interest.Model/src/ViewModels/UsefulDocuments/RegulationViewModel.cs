using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Model.ViewModels.UsefulDocuments
{
    /// <summary>
    /// A regulation in the useful documents list. ValidType is the Id of its validity type.
    /// </summary>
    public class RegulationViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? ValidType { get; set; }

        public RegulationViewModel()
        {
        }

        public RegulationViewModel(RegulationLocal regulation)
        {
            Id = regulation.Id;
            Name = regulation.Name;
            ValidType = regulation.ValidType.Id;
        }
    }
}
