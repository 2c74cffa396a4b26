/*
 * Carries the letterhead settings to the view. The parameterless constructor leaves every member
 * at its default, and the second constructor copies the two texts and the three apply flags from a
 * Heading.
 */
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Letterhead settings. The image paths are not stored with the heading; the caller sets
    /// them from the files kept on disk.
    /// </summary>
    public class HeadingViewModel : IViewModel
    {
        public string HeaderText { get; set; }
        public string HeaderImagePath { get; set; }
        public string FooterText { get; set; }
        public string FooterImagePath { get; set; }
        public bool ApplyingHeadingConfigurationForCalculation { get; set; }
        public bool ApplyingHeadingConfigurationForLetter { get; set; }
        public bool ApplyingHeadingConfigurationForDebitorsList { get; set; }

        public HeadingViewModel()
        {
        }

        /// <summary>
        /// heading is read with no null check, so passing null throws a NullReferenceException
        /// before any member is set.
        /// </summary>
        public HeadingViewModel(Heading heading)
        {
            HeaderText = heading.HeaderText;
            FooterText = heading.FooterText;
            ApplyingHeadingConfigurationForCalculation = heading.ApplyingHeadingConfigurationForCalculation;
            ApplyingHeadingConfigurationForLetter = heading.ApplyingHeadingConfigurationForLetter;
            ApplyingHeadingConfigurationForDebitorsList = heading.ApplyingHeadingConfigurationForDebitorsList;
        }
    }
}
