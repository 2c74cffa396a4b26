using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// A court decision (Word document in Text) copied from the server; the Id is the server's.
    /// </summary>
    public class JurisprudenceLocal
    {
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        public string Name { get; set; }

        public string CourtType { get; set; }

        public DateTime? ReleaseDate { get; set; }

        public byte[] Text { get; set; }

        public bool Deleted { get; set; }

        public byte[] Version { get; set; }

        public virtual JurisprudenceTypeLocal Type { get; set; }
    }
}
