/*
 * Writes one HTML link element that attaches a fixed external stylesheet, through a single shared
 * instance exposed by Instance. Render keeps no state and emits the same line on every call.
 */
using System.IO;

namespace Zalnodor.Interest.WordVisualizer
{
    public class CssLinkRenderer : IWordDocumentRenderer
    {
        #region Singleton Implementation

        static CssLinkRenderer _instance = null;

        CssLinkRenderer()
        { }

        public static CssLinkRenderer Instance
        {
            get
            {
                // The object is created on the first read of Instance and reused on every later
                // read. The private constructor prevents other instances.
                if (_instance == null)
                    _instance = new CssLinkRenderer();
                return _instance;
            }
        }

        #endregion

        public void Render(TextWriter textWriter)
        {
            string cssUri = "http://www.whale.to/style.css";
            string htmlString = "<link type=\"text/css\" rel=\"Stylesheet\" href=\"" + cssUri + "\" />";
            textWriter.WriteLine(htmlString);
        }
    }
}
