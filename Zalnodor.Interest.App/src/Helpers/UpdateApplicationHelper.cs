namespace Zalnodor.Interest.App.Helpers
{
    /// <summary>
    /// Contents of update.psc, written by the updater: ShowMesage 1 means the last update has not
    /// been announced yet.
    /// </summary>
    public class UpdateApplicationHelper
    {
        public int ShowMesage { get; set; }

        public string Text { get; set; }
    }
}
