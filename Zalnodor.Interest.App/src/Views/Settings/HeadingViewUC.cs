/*
 * Declares a view typed by HeadingViewModel through the generic Shared.View base, adding no
 * members.
 */
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views.Settings
{
    public class HeadingViewUC: Shared.View<HeadingViewModel>
    {
        /// <summary>
        /// Empty body; only the base class's parameterless constructor runs.
        /// </summary>
        public HeadingViewUC()
        {

        }
    }
}
