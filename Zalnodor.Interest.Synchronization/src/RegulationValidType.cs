/*
 * Groups the Regulation objects that share one validity type.
 */
using System.Collections.Generic;

namespace Zalnodor.Interest.Synchronization
{
    public class RegulationValidType
    {
        public RegulationValidType()
        {
            // Starts empty so callers can add without a null check; Regulation doesn't override
            // Equals, so duplicates are judged by reference.
            this.Regulations = new HashSet<Regulation>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public bool Deleted { get; set; }
        public byte[] Version { get; set; }

        public virtual ICollection<Regulation> Regulations { get; set; }
    }
}
