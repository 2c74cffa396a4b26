/*
 * Data for the debitors list report: archived calculation rows and the heading settings. Both
 * start null.
 */
using System.Collections.Generic;

namespace Zalnodor.Interest.Model.ViewModels.Archive
{
    public class DebitorsListReportViewModel : IViewModel
    {
        public List<ArchivedCalculationData> ArchivedCalculationsData { get; set; }
        public HeadingViewModel HeadingSettings { get; set; }
    }
}
