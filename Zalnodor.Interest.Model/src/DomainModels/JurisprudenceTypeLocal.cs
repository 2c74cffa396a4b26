using System.ComponentModel.DataAnnotations.Schema;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// Copy of the server's row; the Id is the server's.
    /// </summary>
    public class JurisprudenceTypeLocal
    {
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Deleted { get; set; }

        public byte[] Version { get; set; }
    }
}
