/*
 * Archive screen model. The filter fields hold the user's criteria: mark, names, a date range,
 * method and type. ArchivedCalculationsData holds the matching rows.
 */
using System;
using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels.Archive;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Archive screen: the filter values and the rows that pass them.
    /// </summary>
    public class ArchiveViewModel : IViewModel
    {
        public List<ArchivedCalculationData> ArchivedCalculationsData { get; set; }
        public string InternalMark { get; set; }
        public string CreditorName { get; set; }
        public string DebitorName { get; set; }
        /// <summary>
        /// The date bounds and both selections are nullable; null means nothing was chosen for that
        /// filter.
        /// </summary>
        public DateTime? ArchiveDateFrom { get; set; }
        public DateTime? ArchiveDateTo { get; set; }
        public CalculationMethod? SelectedCalculationMethod { get; set; }
        public CalculationType? SelectedCalculationType { get; set; }

        public ArchiveViewModel()
        {
            // Starts empty, so a screen without results can loop over it without a null check.
            ArchivedCalculationsData = new List<ArchivedCalculationData>();
        }
    }
}
