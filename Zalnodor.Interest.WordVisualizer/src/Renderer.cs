using System.IO;

namespace Zalnodor.Interest.WordVisualizer
{
    /// <summary>
    /// Represents a renderer that takes TextWriters or file paths as input.
    /// </summary>
    public interface IFileRenderer : IWordDocumentRenderer
    {
        /// <summary>
        /// Gets or sets the path to the input file.
        /// </summary>
        string InputFileName { get; set; }
        /// <summary>
        /// Gets or sets the path to the output file.
        /// </summary>
        string OutputFileName { get; set; }
        /// <summary>
        /// Gets or sets the input stream.
        /// </summary>
        Stream InputStream { get; set; }
    }
    /// <summary>
    /// Represents a renderer that takes renderer input, and builds a string.
    /// </summary>
    public interface IWordDocumentRenderer
    {
        /// <summary>
        /// Renders the document using the specified text writer.
        /// </summary>
        /// <param name="textWriter">The renderer output.</param>
        void Render(TextWriter textWriter);
    }
}
