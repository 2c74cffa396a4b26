namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// A link inside a text: where it starts, how long it is and where it leads.
    /// </summary>
    public class LinkWithPosition
    {
        public int Start { get; set; }
        public int Length { get; set; }
        public string Link { get; set; }
    }
}
