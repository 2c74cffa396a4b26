/*
 * Holds one regulation's data, with an optional ValidTypeId and a navigation reference linking it
 * to at most one RegulationValidType.
 */
namespace Zalnodor.Interest.Synchronization
{
    public class Regulation
    {
        public int Id { get; set; }
        /// <summary>
        /// Null means no valid type is assigned.
        /// </summary>
        public int? ValidTypeId { get; set; }
        public string OfficialGazette { get; set; }
        public string Name { get; set; }
        public byte[] Text { get; set; }
        public bool Deleted { get; set; }
        public byte[] Version { get; set; }

        public virtual RegulationValidType RegulationValidType { get; set; }
    }
}
