/*
 * Shows the help text by turning a Word document stored in the local database into an HTML file.
 * When the view raises OnTextOpening, the handler makes sure a temp folder and two placeholder
 * files exist under the application's startup path. It then loads the help record named "PomocV6",
 * writes its bytes to the .docx file and renders that file to HTML. Finally it copies the
 * document's bookmarks and the HTML path onto the model. Any exception is swallowed, so the model
 * keeps whatever values were set before the failure.
 */
using Zalnodor.Interest.App.ViewControllers;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.App.Interfaces.Views.Help;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels.Help;
using Zalnodor.Interest.WordVisualizer;
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers.Help
{
    internal class HelpViewController : ViewController<IHelpView, HelpViewModel>
    {
        /// <summary>
        /// A single context is created per controller instance and is used only for the help
        /// lookup.
        /// </summary>
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();
        
        public HelpViewController(IHelpView view)
            : base(view)
        {
        }

        public HelpViewController(IHelpView view, HelpViewModel model)
            : base(view, model) { }
        protected override void initHandlers()
        {
            base.initHandlers();

            // Nothing is rendered until the view raises this event, and each time it is raised the
            // whole process runs again.
            View.OnTextOpening += View_OnTextOpening;
        }
        private void View_OnTextOpening(object sender, ViewEventArgs e)
        {
            //----- Check if temp exists, if not --> create file structure.
            if (!Directory.Exists(Application.StartupPath + @"\temp"))
                Directory.CreateDirectory(Application.StartupPath + @"\temp");

            string pathDocx = Application.StartupPath + @"\temp\pomoc.docx";
            string pathHtml = Application.StartupPath + @"\temp\pomoc.html";
            if (!File.Exists(pathDocx))
            {
                // Closing the stream releases the file handle, so the later write and render can
                // open the same file.
                FileStream fs = File.Create(pathDocx);
                fs.Close();
            }
            if (!File.Exists(pathHtml))
            {
                FileStream fs = File.Create(pathHtml);
                fs.Close();
            }
            //---- Get help document -> Visualize it as HTML.

            try
            {
                // SingleOrDefault throws if two records share this name, and the catch below
                // absorbs that. If no record exists, the model stays as it was.
                HelpLocal help = _dbContextLocal.Help.SingleOrDefault(x => x.Name == "PomocV6");
                if (help != null)
                {
                    File.WriteAllBytes(pathDocx, help.Text);
                    // If the .docx is missing after the write, Path is cleared, but rendering is
                    // still attempted.
                    if (!File.Exists(pathDocx))
                        Model.Path = null;

                    var renderer = new WordDocumentDisplayRenderer
                        {
                            InputFileName = pathDocx,
                            OutputFileName = pathHtml,
                            UseCssFile = false,
                            UseJavaScriptFile = false
                        };

                    renderer.Render(null);
                    
                    Model.Bookmarks = renderer.DocumentBookmarks;

                    // Path is set only once the HTML file exists, so a render that produces no
                    // file leaves Path as it was before.
                    if (File.Exists(pathHtml))
                        Model.Path =
                            pathHtml;
                }
            }
            catch (Exception)
            {

            }

        }
    }
}
