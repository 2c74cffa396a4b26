using Zalnodor.Interest.App.ViewControllers;

namespace Zalnodor.Interest.App.ViewControllers.Archive
{
    /// <summary>
    /// ArchiveViewControler event handler delegate
    /// </summary>
    /// <param name="sender">A class that has fired an event</param>
    /// <param name="e">Event arguments as parameter class</param>
    public delegate void ArchiveViewControllerEventHandler(object sender, ArchiveViewControllerEventArgs e);
}
