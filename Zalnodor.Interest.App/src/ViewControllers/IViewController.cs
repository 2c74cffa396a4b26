namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// Marker for every view controller, so MainViewController can hold whichever one drives the
    /// content area.
    /// </summary>
    public interface IViewController
    {
    }
}
