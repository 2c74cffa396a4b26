/*
 * Writes one HTML script element that loads a fixed external script file, through a single shared
 * instance exposed by Instance. Render keeps no state and emits the same line on every call.
 */
using System.IO;

namespace Zalnodor.Interest.WordVisualizer
{
    public class JavaScriptLinkRenderer : IWordDocumentRenderer
    {
        #region Singleton Implementation

        static JavaScriptLinkRenderer _instance = null;

        JavaScriptLinkRenderer()
        { }

        public static JavaScriptLinkRenderer Instance
        {
            get
            {
                // The object is created on the first read of Instance, and every later read
                // returns it. The private constructor prevents other instances.
                if (_instance == null)
                    _instance = new JavaScriptLinkRenderer();
                return _instance;
            }
        }

        #endregion

        public void Render(TextWriter textWriter)
        {
            string scriptUri = "http://www.whale.to/script.js";
            // An explicit closing tag is written because HTML parsers do not treat a self-closed
            // script element as closed.
            string htmlString = "<script type=\"text/javascript\" src=\"" + scriptUri + "\"></script>";
            textWriter.WriteLine(htmlString);
        }
    }
}
