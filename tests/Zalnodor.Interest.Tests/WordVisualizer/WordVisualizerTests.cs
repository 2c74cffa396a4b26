/*
 * Builds small Word documents in a temporary folder with the Open XML SDK, renders each one
 * through WordDocumentDisplayRenderer into an HTML file and checks fragments of that HTML. Render
 * writes the package, sets the shared StartupPath, renders, reads the output and deletes the
 * folder before returning. So the asserts work only on the returned string and on what the
 * renderer object still holds in memory.
 */
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using Zalnodor.Interest.WordVisualizer;

namespace Zalnodor.Interest.Tests
{
    public class WordVisualizerTests
    {
        /// <summary>
        /// Elements in before become the paragraph's first children, ahead of its one text run,
        /// which puts a BookmarkStart in front of the text.
        /// </summary>
        static Paragraph Para(string text, params OpenXmlElement[] before)
        {
            var paragraph = new Paragraph(before);
            paragraph.AppendChild(new Run(new Text(text)));
            return paragraph;
        }

        static TableCell Cell(string text) => new TableCell(Para(text));

        // Makes a .docx with a default paragraph style, as Word writes it, and renders it the way the App does.
        static (string html, WordDocumentDisplayRenderer renderer) Render(params OpenXmlElement[] body)
        {
            // A random folder name keeps runs from sharing files; the whole folder is removed at
            // the end of Render.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var docx = Path.Combine(dir, "dokument.docx");
            // Disposing the document saves and closes the package, so the renderer below opens a
            // complete file.
            using (var document = WordprocessingDocument.Create(docx, WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                main.Document = new Document(new Body(body));
                // The only style is a default Normal paragraph style, which is why unstyled
                // paragraphs come out with class="Normal".
                main.AddNewPart<StyleDefinitionsPart>().Styles = new Styles(
                    new Style(new StyleName { Val = "Normal" }) { Type = StyleValues.Paragraph, StyleId = "Normal", Default = true });
            }
            // StartupPath is static and shared by every renderer, so it is set before each render;
            // it points inside the temporary folder.
            WordDocumentDisplayRenderer.StartupPath = Path.Combine(dir, "app");
            var renderer = new WordDocumentDisplayRenderer
            {
                InputFileName = docx,
                OutputFileName = Path.Combine(dir, "dokument.html"),
                UseCssFile = false,
                UseJavaScriptFile = false
            };
            renderer.Render(null);
            // Read before the folder is deleted on the next line.
            var html = File.ReadAllText(renderer.OutputFileName);
            Directory.Delete(dir, true);
            return (html, renderer);
        }

        [Fact]
        public void RendersParagraphsAndTableIntoHtml()
        {
            var (html, _) = Render(
                Para("Zatezna kamata"),
                Para("Obračun po stopi"),
                new Table(
                    new TableRow(Cell("Datum"), Cell("Stopa")),
                    new TableRow(Cell("01.01.2020"), Cell("8,25"))));

            // Empty class and style attributes are still written on unformatted paragraphs and
            // spans, so the exact markup is asserted.
            Assert.Contains("<p class=\"Normal\" style=\"\"><span class=\"\" style=\"\">Zatezna kamata</span></p>", html);
            // The č is written as the numeric character reference for U+010D, 269 in decimal.
            Assert.Contains("Obra&#269;un po stopi", html);
            Assert.Contains("<tr><td style=\"\"><p class=\"Normal\" style=\"\"><span class=\"\" style=\"\">Datum</span></p>", html);
            Assert.Contains(">01.01.2020<", html);
            Assert.Contains(">8,25<", html);
        }

        [Fact]
        public void RunFormattingCellWidthAndThinBorderAreRendered()
        {
            // 2880 dxa are twentieths of a point: 144 pt, × 96/72 = 192 px. Border size 4 is in
            // eighths of a point, 0.5 pt, and the auto colour comes out black.
            var (html, _) = Render(
                new Paragraph(new Run(new RunProperties(new RunStyle { Val = "Naglasak" }, new Bold()), new Text("Ukupno"))),
                new Table(new TableRow(new TableCell(
                    new TableCellProperties(new TableCellWidth { Width = "2880", Type = TableWidthUnitValues.Dxa },
                        new TableCellBorders(new TopBorder { Val = BorderValues.Single, Size = 4, Color = "auto" })),
                    Para("Iznos")))));

            // The run style's id becomes the span's class and Bold becomes an inline font-weight.
            Assert.Contains("<span class=\"Naglasak\" style=\"font-weight: bold;\">Ukupno</span>", html);
            Assert.Contains("width: 192px;", html);
            Assert.Contains("border-top: 0.5pt solid #000000", html);
        }

        [Fact]
        public void BookmarkedParagraphGetsItsIdAndIsListed()
        {
            // The bookmark's name, not its Id, becomes the paragraph's id attribute.
            var (html, renderer) = Render(Para("Pomoc", new BookmarkStart { Id = "0", Name = "Uvod" }));

            Assert.Contains("<p id=\"Uvod\" class=\"Normal\"", html);
            // DocumentBookmarks is read from the returned renderer after its files are gone, so
            // the names stay in memory.
            Assert.Equal(new[] { "Uvod" }, renderer.DocumentBookmarks);
        }
    }
}
