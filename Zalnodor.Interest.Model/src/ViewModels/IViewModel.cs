namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Marks a class as the model of a view (View, ViewContainer, ViewController).
    /// </summary>
    public interface IViewModel
    {
    }
}
