using System.ComponentModel.DataAnnotations.Schema;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// Word document copied from the server; the Id is the server's.
    /// </summary>
    public class InterpretationLocal
    {
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        public string Name { get; set; }

        public byte[] Text { get; set; }

        public bool Deleted { get; set; }

        public byte[] Version { get; set; }
    }
}
