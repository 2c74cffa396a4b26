namespace Zalnodor.Interest.App.Views.Shared
{
    /// <summary>
    /// Abstract view event handler delegate
    /// </summary>
    /// <param name="sender">A class that has fired an event</param>
    /// <param name="e">Event arguments as parameter class</param>
    public delegate void ViewEventHandler(object sender, ViewEventArgs e);
}
