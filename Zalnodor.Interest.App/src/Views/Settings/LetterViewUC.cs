/*
 * Defines a view type for LetterViewModel that takes all behavior from the generic View base.
 */
namespace Zalnodor.Interest.App.Views.Settings
{
    using Zalnodor.Interest.App.Views.Shared;
    using Zalnodor.Interest.Model.ViewModels;

    public class LetterViewUC : View<LetterViewModel>
    {
        /// <summary>
        /// Does no setup beyond the base class constructor.
        /// </summary>
        public LetterViewUC()
        {

        }
    }
}
