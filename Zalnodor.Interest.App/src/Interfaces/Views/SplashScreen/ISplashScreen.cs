namespace Zalnodor.Interest.App.Interfaces.Views.SplashScreen
{
    /// <summary>
    /// Lets controllers report startup progress on the splash screen without depending on the form
    /// type.
    /// </summary>
    public interface ISplashScreen
    {
        /// <summary>
        /// Method for setting status lable from various controllers 
        /// </summary>
        void SetStatusInfo(string NewStatusInfo);
    }
}
