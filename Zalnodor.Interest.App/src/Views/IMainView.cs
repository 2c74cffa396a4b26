/*
 * Main window view bound to MainViewModel that exposes the header and main menu as child views,
 * raises one activation event per destination, and accepts a WinForms UserControl to show through
 * SwitchView. Each event uses ViewEventHandler, so a destination is told apart by which event
 * fires rather than by its arguments.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IMainView interface
    /// </summary>
    public interface IMainView : IView<MainViewModel>
    {
        /// <summary>
        /// Exposed read-only so a subscriber can attach to header and menu events directly on these
        /// child views.
        /// </summary>
        IHeaderView HeaderView { get; }
        IMainMenuView MainMenuView { get; }
        /// <summary>
        /// The numbered calculation-type events cover types 1, 2 and 4 through 9.
        /// </summary>
        event ViewEventHandler OnCalculationType1Activated;
        event ViewEventHandler OnCalculationType2Activated;
        event ViewEventHandler OnCalculationType4Activated;
        event ViewEventHandler OnCalculationType5Activated;
        event ViewEventHandler OnCalculationType6Activated;
        event ViewEventHandler OnCalculationType7Activated;
        event ViewEventHandler OnCalculationType8Activated;
        event ViewEventHandler OnCalculationType9Activated;
        event ViewEventHandler OnArchivesActivated;
        event ViewEventHandler OnRatesActivated;
        event ViewEventHandler OnMyRatesActivated;
        event ViewEventHandler OnUsefulDocumentsRegulationsActivated;
        event ViewEventHandler OnUsefulDocumentsJurisprudenceAndOfficialOpinionsActivated;
        event ViewEventHandler OnUsefulDocumentsInterpretationsActivated;
        event ViewEventHandler OnCourtFeesCalculatorActivated;
        event ViewEventHandler OnLetterSettingsActivated;
        event ViewEventHandler OnLetterHeadSettingsActivated;
        event ViewEventHandler OnArchivingAndUpdatingSettingsActivated;
        event ViewEventHandler OnUpdatesSettingsActivated;
        event ViewEventHandler OnContactActivated;
    
        /// <summary>
        /// Takes the WinForms UserControl to switch the main content to.
        /// </summary>
        void SwitchView(UserControl view);
    }
}
