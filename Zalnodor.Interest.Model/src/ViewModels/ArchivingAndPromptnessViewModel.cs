/*
 * Carries when the rates database was last updated, or null if unset.
 */
using System;

namespace Zalnodor.Interest.Model.ViewModels
{
    public class ArchivingAndPromptnessViewModel : IViewModel
    {
        public DateTime? RatesDatabaseUpdatedAt { get; set; }
    }
}
