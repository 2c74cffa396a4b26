/*
 * View bound to ArchivingAndPromptnessViewModel, raising events for database import, database
 * export and accepting reregistration.
 */
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.App.Views.Shared;

namespace Zalnodor.Interest.App.Views
{
    public interface IArchivingAndPromptnessView : IView<ArchivingAndPromptnessViewModel>
    {
        event ViewEventHandler OnImportDatabase;
        event ViewEventHandler OnExportDatabase;
        event ViewEventHandler OnAcceptReregistrationSelected;
    }
}
