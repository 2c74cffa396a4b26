/*
 * Entity of the letterhead settings: header and footer text, plus three independent switches that
 * turn the heading on for calculation reports, for letters and for the debitors list.
 */
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// Letterhead settings. The header and footer images are kept as files, not here.
    /// </summary>
    public class Heading
    {
        public int Id { get; set; }

        public string HeaderText { get; set; }

        public string FooterText { get; set; }

        public bool ApplyingHeadingConfigurationForCalculation { get; set; }

        public bool ApplyingHeadingConfigurationForLetter { get; set; }

        public bool ApplyingHeadingConfigurationForDebitorsList { get; set; }

        public Heading()
        {
        }

        /// <summary>
        /// Copies the two texts and the three switches one to one. Id stays at its default, so the
        /// caller decides which stored row this replaces.
        /// </summary>
        public Heading(HeadingViewModel viewModel)
        {
            HeaderText = viewModel.HeaderText;
            FooterText = viewModel.FooterText;
            ApplyingHeadingConfigurationForCalculation = viewModel.ApplyingHeadingConfigurationForCalculation;
            ApplyingHeadingConfigurationForLetter = viewModel.ApplyingHeadingConfigurationForLetter;
            ApplyingHeadingConfigurationForDebitorsList = viewModel.ApplyingHeadingConfigurationForDebitorsList;
        }
    }
}
