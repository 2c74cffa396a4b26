/*
 * Empty view class bound to ArchiveViewModel through the shared generic View base.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

public class ArchiveViewUC : Zalnodor.Interest.App.Views.Shared.View<Zalnodor.Interest.Model.ViewModels.ArchiveViewModel>
{
    public ArchiveViewUC()
    {
    }
}
