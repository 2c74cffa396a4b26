using System.ComponentModel.DataAnnotations.Schema;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// A regulation (Word document in Text) copied from the server; the Id is the server's.
    /// </summary>
    public class RegulationLocal
    {
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        public string Name { get; set; }

        public string OfficialGazette { get; set; }

        public byte[] Text { get; set; }

        public bool Deleted { get; set; }

        public byte[] Version { get; set; }

        public virtual RegulationValidTypeLocal ValidType { get; set; }
    }
}
