/*
 * Converts a WordprocessingML (.docx) package into a standalone HTML file. Render opens the input
 * read-only, copies its images into a temp media folder, and writes a head with a CSS block built
 * from the style definitions. It then walks the body's top-level paragraphs, tables and bookmarks.
 * Each formatting element set (pPr, rPr, tblPr, tcPr, borders) passes through CreateCssProperties
 * to become inline CSS. Two static fields carry state across these calls: the bookmark list and
 * the output path, which CreateCssProperties reads. Render sets both before any rendering method
 * runs, and all instances share them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using System.Globalization;
using System.Diagnostics;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using System.Drawing;

namespace Zalnodor.Interest.WordVisualizer
{
    /// <summary>
    /// Everything except the properties and Render is static and is reached through Render.
    /// </summary>
    public class WordDocumentDisplayRenderer : IFileRenderer, IWordDocumentRenderer
    {
        public bool UseCssFile { get; set; }
        public bool UseJavaScriptFile { get; set; }
        /// <summary>
        /// Shared by all instances and null until the first Render, which creates or clears it. It
        /// then receives every bookmark name, from paragraph-level and body-level bookmarkStart
        /// elements, in document order.
        /// </summary>
        static List<string> _documentBookmarks = null;

        /// <summary>
        /// Returns the static list itself, so callers see the names from the most recent render,
        /// and a later render clears that same list in place.
        /// </summary>
        public System.Collections.Generic.List<string> DocumentBookmarks
        {
            get
            {
                return _documentBookmarks;
            }
        }

        #region Constants

        /// <summary>
        /// Namespace URIs used to build XNames for element lookups; CreateCssProperties instead
        /// matches on the literal 'w:' prefix.
        /// </summary>
        public const string WordProcessingMLNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        public const string DrawingMLNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
        public const string WordprocessingDrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        public const string WordprocessingPictureNamespace = "http://schemas.openxmlformats.org/drawingml/2006/picture";
        public const string RelationshipsNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        public const string VmlNamespace = "urn:schemas-microsoft-com:vml";

        #endregion
        //
        public static string StartupPath { get; set; }
        /// <summary>
        /// Render opens this package, and its file name, without the folder, becomes the HTML
        /// title.
        /// </summary>
        public string InputFileName { get; set; }
        /// <summary>
        /// Render creates or overwrites this file; its text also decides in CreateCssProperties
        /// whether a font-family is emitted.
        /// </summary>
        public string OutputFileName { get; set; }
        public Stream InputStream { get; set; }
        //
        static String outputFileName;
        /// <summary>
        /// Renders the Open XML WordProcessingML document as HTML to a text writer.
        /// </summary>
        /// <param name="textWriter">The text writer that receives the HTML document.</param>
        public void Render(TextWriter textWriter)
        {
            // Prepares StartupPath\temp\media\, where CopyDocumentMedia saves images. Leftover
            // files from earlier renders are deleted best-effort, and failures such as a locked
            // file are ignored.
            if (!Directory.Exists(StartupPath + @"\temp\media\")) Directory.CreateDirectory(StartupPath + @"\temp\media\");
            else
            {
                foreach (FileInfo fi in new DirectoryInfo(StartupPath + @"\temp\media\").GetFiles())
                {
                    try { fi.Delete(); }
                    catch { }
                }
            }

            // Creates or truncates the output file; the using block flushes and closes it even
            // when rendering throws.
            using (var outWriter = new StreamWriter(OutputFileName))
            {
                // Must be set before RenderStyles and RenderDocument run, because
                // CreateCssProperties reads this static copy when it meets w:rFonts.
                outputFileName = OutputFileName;
                // The second argument false opens the package read-only, so it is never modified.
                using (WordprocessingDocument document = WordprocessingDocument.Open(InputFileName, false))
                {
                    // Reset per render so the list holds only this document's bookmarks.
                    if (_documentBookmarks == null) _documentBookmarks = new List<string>();
                    else _documentBookmarks.Clear();
                    CopyDocumentMedia(document);

                    outWriter.WriteLine("<html>");
                    //----------HEAD
                    outWriter.WriteLine("  <head>");
                    outWriter.WriteLine("    <title>" + HtmlEncode(Path.GetFileName(InputFileName)) + "</title>");
                    if (UseCssFile)
                        CssLinkRenderer.Instance.Render(outWriter);

                    if (UseJavaScriptFile)
                        JavaScriptLinkRenderer.Instance.Render(outWriter);

                    // Emits the style block inside head; every class selector in it is scoped to
                    // #Document, the div written below.
                    RenderStyles(outWriter, document);

                    outWriter.WriteLine("  </head>");
                    //------BODY
                    outWriter.WriteLine("  <body>");
                    // This id is the scope that every generated CSS rule in RenderStyles targets.
                    outWriter.WriteLine("   <div id='Document'>");
                    RenderDocument(outWriter, document);
                    outWriter.WriteLine("   </div>");
                    outWriter.WriteLine("  </body>");
                    //kapanýþ 
                    outWriter.WriteLine("</html>");
                }
            }
        }

        /// <summary>
        /// Turns one formatting element and all of its descendants into a CSS declaration string.
        /// The reader visits every element below the node it was created from, so nested groups all
        /// contribute: the sides of a pBdr or tcBorders, or an rPr inside pPr. When one property is
        /// declared twice, the later declaration wins in the browser. Unlisted elements add
        /// nothing.
        /// </summary>
        static string CreateCssProperties(XmlReader reader)
        {
            StringBuilder sb = new StringBuilder();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {

                    // Matching uses the prefixed, lower-cased qualified name. 'w:tblW' therefore
                    // matches 'w:tblw', but an element is only recognised when it carries the 'w'
                    // prefix.
                    switch (reader.Name.ToLower())
                    {
                        // A border needs both size and color; sz is read as eighths of a point.
                        // For example, sz=12 with color=auto on top gives 'border-top: 1.5pt solid
                        // #000000 ;'.
                        case "w:left":
                        case "w:right":
                        case "w:top":
                        case "w:bottom":
                            if (reader.HasAttributes)
                            {
                                var sz = reader.GetAttribute("w:sz");
                                var color = reader.GetAttribute("w:color");
                                if (!string.IsNullOrEmpty(sz) && !string.IsNullOrEmpty(color))
                                {
                                    sb.Append("border-" + reader.Name.ToLower().Replace("w:", "") + ": ");
                                    // A non-integer size makes int.Parse throw, and the exception
                                    // propagates to the calling render method.
                                    double width = int.Parse(sz) / 8.0;
                                    // Invariant culture keeps the decimal separator a dot, e.g.
                                    // '1.5' rather than '1,5' under a comma-decimal culture.
                                    sz = width.ToString(CultureInfo.InvariantCulture) + "pt ";
                                    sb.Append(sz);
                                    sb.Append("solid ");
                                    if (color == "auto")
                                        color = "000000";
                                    sb.Append("#" + color + " ");
                                    sb.Append(";");
                                }
                            }
                            break;

                        // Only the shading fill is used, prefixed with '#' as-is; fill='FFFF00'
                        // gives 'background-color: #FFFF00;'.
                        case "w:shd":
                            if (reader.HasAttributes)
                            {
                                var fill = reader.GetAttribute("w:fill");
                                if (!string.IsNullOrEmpty(fill))
                                {
                                    sb.Append("background-color: #" + fill + ";");
                                }
                            }
                            break;

                        case "w:jc":
                            if (reader.HasAttributes)
                            {
                                var val = reader.GetAttribute("w:val");
                                if (!string.IsNullOrEmpty(val))
                                {
                                    // 'both' becomes 'justify'; any other value, such as 'center'
                                    // or 'right', goes into text-align unchanged.
                                    sb.Append("text-align: " + (val.Equals("both") ? "justify" : val) + ";");
                                }
                            }
                            break;

                        // The font named in w:ascii is never written. Any element with one gets
                        // Verdana, unless the output file name contains 'modelDocument', in which
                        // case no font-family is emitted at all.
                        case "w:rfonts":
                            if (reader.HasAttributes)
                            {
                                var font = reader.GetAttribute("w:ascii");
                                if (!string.IsNullOrEmpty(font))
                                {
                                    if (!outputFileName.Contains("modelDocument"))
                                        sb.Append("font-family: Verdana;");
                                }
                            }
                            break;

                        // Presence alone makes text bold, because a w:val on w:b is not read; the
                        // same holds for caps, italic, strike and underline below.
                        case "w:b":
                            sb.Append("font-weight: bold;");
                            break;

                        case "w:color":
                            if (reader.HasAttributes)
                            {
                                var val = reader.GetAttribute("w:val");
                                if (!string.IsNullOrEmpty(val))
                                {
                                    sb.Append("color: #" + val + ";");
                                }
                            }
                            break;

                        // All caps and small caps both map to small-caps.
                        case "w:caps":
                        case "w:smallcaps":
                            sb.Append("font-variant: small-caps;");
                            break;

                        case "w:em":
                        case "w:i":
                            sb.Append("font-style: italic;");
                            break;

                        case "w:strike":
                            sb.Append("text-decoration: striketrough;");
                            break;

                        // The integer expression truncates: w:val 24 gives 24 * 3 = 72, and 72 / 5
                        // = 14, written as 'font-size: 14pt;'.
                        case "w:sz":
                            if (reader.HasAttributes)
                            {
                                var val = reader.GetAttribute("w:val");
                                if (!string.IsNullOrEmpty(val))
                                {
                                    int fontSize = int.Parse(val) * 3 / 5;
                                    val = fontSize + "pt";
                                    sb.Append("font-size: " + val + ";");
                                }
                            }
                            break;

                        case "w:u":
                            sb.Append("text-decoration: underline;");
                            break;

                        // Table and cell widths; both the value and its type are required,
                        // otherwise nothing is emitted.
                        case "w:tblw":
                        case "w:tcw":
                            if (reader.HasAttributes)
                            {
                                var width = reader.GetAttribute("w:w");
                                var unit = reader.GetAttribute("w:type");

                                if (!string.IsNullOrEmpty(width) && !string.IsNullOrEmpty(unit))
                                {
                                    switch (unit)
                                    {
                                        case "pct":
                                            // 'pct' values are fiftieths of a percent and become a
                                            // fixed pixel width. Full width, 5000, gives 5000 * 16
                                            // / 100 = 800px.
                                            int percent = int.Parse(width) * 16 / 100;
                                            width = percent + "px";
                                            sb.Append("width: " + width + ";");
                                            break;

                                        case "dxa":
                                            // 'dxa' values are twentieths of a point.
                                            // Left-to-right integer division truncates at each
                                            // step: 2880 * 8 = 23040, then / 6 = 3840, then / 20 =
                                            // 192px.
                                            int w = int.Parse(width) * 8 / 6 / 20;
                                            width = w + "px";
                                            sb.Append("width: " + width + ";");
                                            break;

                                        default:
                                            // Other types, such as 'auto' or 'nil', emit no width
                                            // and are only logged to the debug output.
                                            Debug.WriteLine("Unknown width type.");
                                            break;
                                    }
                                }
                            }
                            break;

                        // The w:type value is copied unchanged into table-layout.
                        case "w:tbllayout":
                            if (reader.HasAttributes)
                            {
                                var type = reader.GetAttribute("w:type");
                                if (!string.IsNullOrEmpty(type))
                                {
                                    sb.Append("table-layout: " + type + ";");
                                }
                            }
                            break;

                        // Inner horizontal and vertical table borders produce nothing, like any
                        // unlisted element.
                        case "w:insideh":
                        case "w:insidev":
                        default:
                            break;
                    }
                }
            }

            // Empty when nothing matched; callers then write an empty style attribute.
            return sb.ToString();
        }

        /// <summary>
        /// Returns the styleId of the paragraph style marked w:default=true, with spaces removed so
        /// it matches the class names RenderStyles emits. First() throws when no such style exists.
        /// RenderDocument calls this outside any try, so that exception ends Render.
        /// </summary>
        static string GetDefaultStyleName(WordprocessingDocument document)
        {
            XNamespace w = WordProcessingMLNamespace;

            XDocument styleDefinitionsDocument = XDocument.Load(XmlReader.Create(new StreamReader(document.MainDocumentPart.StyleDefinitionsPart.GetStream())));
            // Retrieves the default paragraph style configured in the document.
            if (styleDefinitionsDocument.Root == null)
                return (null);

            var defaultStyle = styleDefinitionsDocument.Root.Elements(w + "style")
                .Where(l_style => (string)l_style.Attribute(w + "type") == "paragraph" && (bool?)l_style.Attribute(w + "default") == true).First();

            var defaultStyleId = (string)defaultStyle.Attribute(w + "styleId");

            // A default style without a styleId yields null; paragraphs without a pStyle then get
            // an empty class attribute.
            return defaultStyleId == null ? null : defaultStyleId.Replace(" ", "");
        }


        /// <summary>
        /// Writes the document-wide style block: one fixed rule for the highlighted relation links,
        /// then one rule per style definition.
        /// </summary>
        static void RenderStyles(TextWriter textWriter, WordprocessingDocument document)
        {
            XNamespace w = WordProcessingMLNamespace;
            //<style>
            XDocument styleDefinitionsDocument = XDocument.Load(XmlReader.Create(new StreamReader(document.MainDocumentPart.StyleDefinitionsPart.GetStream())));

            // The query is lazy, so CreateCssProperties runs for each style only while the foreach
            // below enumerates it, after '<style>' and '<!--' are already written. Stripping
            // spaces from styleId keeps class names equal to those RenderParagraph and RenderTable
            // put in class attributes.
            var query = from style in styleDefinitionsDocument.Root.Descendants(w + "style")
                        let styleParagraphStyle = style.Elements(w + "pPr").FirstOrDefault()
                        let styleRunStyle = style.Elements(w + "rPr").FirstOrDefault()
                        select new
                        {
                            // A missing styleId or name casts to null and Replace then throws.
                            // Nothing catches that here, so Render ends with the head half
                            // written.
                            CssClassName = ((string)style.Attribute(w + "styleId")).Replace(" ", ""),
                            StyleType = ((string)style.Element(w + "name").Attribute(w + "val")).Replace(" ", ""),
                            ParagraphStyle = styleParagraphStyle != null ? CreateCssProperties(styleParagraphStyle.CreateReader()) : "",
                            RunStyle = styleRunStyle != null ? CreateCssProperties(styleRunStyle.CreateReader()) : "",
                        };
            //<style>
            textWriter.WriteLine("<style>");
            // RenderParagraph applies this class to hyperlinks whose target contains one of its
            // relation markers.
            textWriter.WriteLine(".relation-hyperlink { color:#FFF; background-color:#666666; border:1px solid #666666; text-decoration:none; font-weight:bold; padding:2px 5px; }");
            // The rules sit inside an HTML comment marker within the style element.
            textWriter.WriteLine("<!--");
            foreach (var style in query)
            {
                // Paragraph and run properties of one style merge into a single rule, e.g.
                // '#Document .Heading1{text-align: center;font-weight: bold;}'.
                textWriter.Write("#Document ." + CssText(style.CssClassName) + "{");
                textWriter.Write(CssText(style.ParagraphStyle));
                textWriter.Write(CssText(style.RunStyle));
                textWriter.Write("}");
                textWriter.WriteLine();
            }
            textWriter.WriteLine("-->");
            textWriter.WriteLine("</style>");
        }

        /// <summary>
        /// Walks only the direct children of w:body, in order, and dispatches paragraphs, tables
        /// and stand-alone bookmark starts. Everything else, including section properties, is
        /// skipped with a debug message.
        /// </summary>
        static void RenderDocument(TextWriter textWriter, WordprocessingDocument document)
        {
            XNamespace w = WordProcessingMLNamespace;
            XNamespace rels = RelationshipsNamespace;
            XNamespace a = DrawingMLNamespace;
            XNamespace wp = WordprocessingDrawingNamespace;
            XName w_r = w + "r";
            XName w_ins = w + "ins";
            XName w_hyperlink = w + "hyperlink";

            XDocument main = XDocument.Load(XmlReader.Create(new StreamReader(document.MainDocumentPart.GetStream())));

            // Resolved once and passed down, so paragraphs and tables without their own style
            // reuse it.
            var defaultStyle = GetDefaultStyleName(document);
            // A main part without a root or a body element stops the render with an exception.
            if (main.Root == null) throw new NullReferenceException();
            if (main.Root.Element(w + "body") == null) throw new NullReferenceException();

            var p_html_Collection = from l_element in main.Root.Element(w + "body").Elements()
                                    select l_element;

            foreach (var l_element in p_html_Collection)
            {

                switch (l_element.Name.LocalName)
                {
                    case "p":
                        RenderParagraph(textWriter, document, l_element, defaultStyle);
                        break;

                    case "tbl":
                        RenderTable(textWriter, document, l_element, defaultStyle);
                        break;

                    case "bookmarkStart":
                        RenderBookmark(textWriter, document, l_element);
                        break;

                    default:
                        Debug.WriteLine("Unknown HTML element.");
                        break;
                }
            }
        }

        /// <summary>
        /// Emits one p per w:p. Its class comes from pStyle with spaces removed, falling back to
        /// the default style, and its inline style comes from all of pPr. The first bookmarkStart
        /// directly in the paragraph becomes the p's id and is recorded in the bookmark list. Runs
        /// are then written in order as spans: hyperlinks are wrapped in anchors, and drawings or
        /// VML pictures come before the run text.
        /// </summary>
        static void RenderParagraph(TextWriter textWriter, WordprocessingDocument document, XContainer paragraph, string defaultStyle)
        {
            XNamespace w = WordProcessingMLNamespace;
            XNamespace rels = RelationshipsNamespace;
            XNamespace a = DrawingMLNamespace;
            XNamespace wp = WordprocessingDrawingNamespace;
            XName w_r = w + "r";
            XName w_ins = w + "ins";
            XName w_hyperlink = w + "hyperlink";

            // Any exception silently abandons the rest of the paragraph; whatever was already
            // written stays in the output.
            try
            {
                var l_style = paragraph.Elements(w + "pPr").Elements(w + "pStyle").FirstOrDefault();
                var l_style_pPr = paragraph.Elements(w + "pPr").FirstOrDefault();

                var p_paragraphStyle = (l_style != null) ? ((string)l_style.Attribute(w + "val")).Replace(" ", "") : defaultStyle;
                // All of pPr is converted, so paragraph-mark run properties nested in pPr/rPr also
                // style the whole paragraph.
                var css_properties = l_style_pPr != null ? CreateCssProperties(l_style_pPr.CreateReader()) : "";

                // Only direct children count: plain runs, inserted-revision wrappers and
                // hyperlinks. Deleted text (w:del), smart tags and field wrappers are not
                // rendered.
                var all_runs = paragraph.Elements().Where(z => z.Name == w_r || z.Name == w_ins || z.Name == w_hyperlink);

                var l_bookmark = paragraph.Elements(w + "bookmarkStart").FirstOrDefault();

                if (l_bookmark == null) textWriter.Write(String.Format("<p class=\"{0}\" style=\"{1}\">", HtmlEncode(p_paragraphStyle), HtmlEncode(css_properties)));
                else
                {

                    var bookmark = (string)l_bookmark.Attribute(w + "name");
                    textWriter.Write(String.Format("<p id=\"{2}\" class=\"{0}\" style=\"{1}\">", HtmlEncode(p_paragraphStyle), HtmlEncode(css_properties), HtmlEncode(bookmark)));
                    // Added right after the p tag is written, so the list follows document order.
                    _documentBookmarks.Add(bookmark);
                }


                // Materialised once with ToList. For w:ins and w:hyperlink wrappers, rPr,
                // drawings, pictures and breaks are looked up on the wrapper's own children. Those
                // children are runs, so these values are usually empty, while Text uses
                // Descendants and still collects the nested w:t text.
                var l_runs =
                   (from l_run in all_runs
                    let l_run_styleNode = l_run.Elements(w + "rPr").FirstOrDefault()
                    let l_run_inheritStyle = l_run.Elements(w + "rPr").Elements(w + "rStyle").FirstOrDefault()
                    let l_run_drawings = l_run.Elements(w + "drawing")
                    let l_run_pictures = l_run.Elements(w + "pict")

                    select new
                    {
                        RunNode = l_run,
                        RunType = l_run.Name.LocalName,
                        CssStyles = l_run_styleNode != null ? CreateCssProperties(l_run_styleNode.CreateReader()) : "",
                        CssClass = l_run_inheritStyle != null ? (string)l_run_inheritStyle.Attribute(w + "val") : "",
                        Text = l_run.Descendants(w + "t").StringConcatenate(element => (string)element),
                        BreakBefore = l_run.Element(w + "br") != null,
                        ExternalRelationId = (l_run.Name == w_hyperlink) ? (string)l_run.Attribute(rels + "id") : "",
                        Drawings = l_run_drawings,
                        Pictures = l_run_pictures,
                    }).ToList();

                foreach (var run in l_runs)
                {
                    ExternalRelationship rel = null;
                    if (run.BreakBefore)
                    {
                        textWriter.WriteLine("<br />");
                    }

                    // An empty class or style ends up as an empty attribute: HtmlEncode returns
                    // null, and String.Format writes null as nothing.
                    textWriter.Write(String.Format("<span class=\"{0}\" style=\"{1}\">", HtmlEncode(run.CssClass ?? ""), HtmlEncode(run.CssStyles)));

                    if (run.RunType == "hyperlink")
                    {
                        // Looks the id up among the main part's external relationships; when none
                        // matches, no opening anchor is written.
                        rel = document.MainDocumentPart.ExternalRelationships.Where(rel0 => rel0.Id == run.ExternalRelationId).FirstOrDefault();
                        if (rel != null)
                        {
                            // The markers are compared on the upper-cased target, so case does not
                            // matter; a match gets the relation-hyperlink class styled in
                            // RenderStyles.
                            if (rel.Uri.ToString().ToUpper().Contains("PRACTICEREL") || rel.Uri.ToString().ToUpper().Contains("FORMSREL") ||
                                rel.Uri.ToString().ToUpper().Contains("RELATEDDOCSREL") || rel.Uri.ToString().ToUpper().Contains("NOTEEDITORIALREL"))

                            {
                                textWriter.Write("<a href=\"" + HtmlEncode(rel.Uri.ToString()) + "\" class=\"relation-hyperlink\">");
                            }
                            else
                            {
                                textWriter.Write("<a href=\"" + HtmlEncode(rel.Uri.ToString()) + "\">");
                            }
                        }
                    }


                    // Images come before the run text, each in its own div followed by a line
                    // break.
                    foreach (var drawing in run.Drawings)
                        RenderDrawing(textWriter, document, drawing, defaultStyle);

                    foreach (var picture in run.Pictures)
                        RenderPicture(textWriter, document, picture, defaultStyle);

                    // Text is HTML-encoded; an empty run writes nothing.
                    textWriter.Write(RenderPlainText(run.Text));

                    if (run.RunType == "hyperlink")
                    {
                        textWriter.Write("</a>");
                    }

                    textWriter.Write("</span>");
                }

                textWriter.Write("</p>");
                textWriter.WriteLine();
            }
            catch { }
        }

        /// <summary>
        /// Emits one HTML table per w:tbl. The class comes from tblStyle or the default style,
        /// align from tblPr/jc, and the inline style from the table borders; without border CSS the
        /// table falls back to border="1". Each row becomes a tr and each cell a td styled from its
        /// tcPr, holding the cell's paragraphs rendered by RenderParagraph.
        /// </summary>
        static void RenderTable(TextWriter textWriter, WordprocessingDocument document, XContainer table, string defaultStyle)
        {
            XNamespace w = WordProcessingMLNamespace;
            XNamespace rels = RelationshipsNamespace;
            XNamespace a = DrawingMLNamespace;
            XNamespace wp = WordprocessingDrawingNamespace;
            XName w_r = w + "r";
            XName w_ins = w + "ins";
            XName w_hyperlink = w + "hyperlink";

            try
            {
                var tableProperties = table.Elements(w + "tblPr").FirstOrDefault();
                var tableBorders = table.Elements(w + "tblPr").Elements(w + "tblBorders").FirstOrDefault();
                var tableStyle = table.Elements(w + "tblPr").Elements(w + "tblStyle").FirstOrDefault();

                var tRows = table.Elements(w + "tr");
                var gridCols = table.Elements(w + "tblGrid").Elements(w + "gridCol");

                var p_isLayoutProperties = table.Elements(w + "tbl").FirstOrDefault();
                // Border CSS comes from tblBorders. For example, a top border with sz=4 and
                // color=auto gives 'border-top: 0.5pt solid #000000 ;'.
                var css_properties = (p_isLayoutProperties != null ? CreateCssProperties(p_isLayoutProperties.CreateReader()) : "") + (tableBorders != null ? CreateCssProperties(tableBorders.CreateReader()) : "");

                var tableStyleName = tableStyle != null ? ((string)tableStyle.Attribute(w + "val")).Replace(" ", "") : defaultStyle;
                var p_tablePosition = "auto";

                // A jc without w:val throws here, before anything is written, and the catch
                // swallows it, so the table produces no output.
                if (table.Elements(w + "tblPr").FirstOrDefault() != null)
                {
                    if (table.Elements(w + "tblPr").FirstOrDefault().Elements(w + "jc").FirstOrDefault() != null)
                    {
                        p_tablePosition = table.Elements(w + "tblPr").FirstOrDefault().Elements(w + "jc").FirstOrDefault().Attribute(w + "val").Value;
                    }
                }


                // render table properties
                if (!string.IsNullOrEmpty(css_properties))
                    textWriter.Write(String.Format("<table class=\"{0}\" align=\"{1}\" cellspacing=\"0\" cellpadding=\"0\" hspace=\"0\" vspace=\"0\" style=\"{2}\">", HtmlEncode(tableStyleName), HtmlEncode(p_tablePosition), HtmlEncode(css_properties)));
                else
                    textWriter.Write(String.Format("<table class=\"{0}\" align=\"{1}\" border=\"1\" cellspacing=\"0\" cellpadding=\"0\" hspace=\"0\" vspace=\"0\">", HtmlEncode(tableStyleName), HtmlEncode(p_tablePosition)));

                foreach (var row in tRows)
                {
                    textWriter.Write("<tr>");

                    // find cells in the row
                    foreach (XElement cell in row.Elements(w + "tc"))
                    {
                        // render cell properties
                        var cellProperties = cell.Elements(w + "tcPr").FirstOrDefault();
                        // tcPr supplies width (tcW), shading and tcBorders. gridSpan and vMerge
                        // produce no CSS, so merged cells are written as separate cells.
                        string styles = cellProperties != null ? CreateCssProperties(cellProperties.CreateReader()) : "";
                        textWriter.Write(String.Format("<td style=\"{0}\">", HtmlEncode(styles)));

                        // render all paragraphs in a cell
                        var p_paragraphs = from l_paragraph in cell.Elements(w + "p")
                                           select l_paragraph;

                        // Only paragraphs directly inside the cell are rendered; a table nested in
                        // a cell produces nothing.
                        foreach (var l_paragraph in p_paragraphs)
                            RenderParagraph(textWriter, document, l_paragraph, defaultStyle);

                        textWriter.Write("</td>");
                    }

                    textWriter.Write("</tr>");
                }

                textWriter.Write("</table>");
                textWriter.WriteLine();
            }
            catch { }
        }

        /// <summary>
        /// Follows the DrawingML chain from inline or anchor through graphic, graphicData, pic and
        /// blipFill to blip. It returns without output at the first missing link, so charts, shapes
        /// and other non-picture graphics write nothing. The blip's r:embed id selects the
        /// ImagePart, whose file name forms the img src pointing at the copy made by
        /// CopyDocumentMedia.
        /// </summary>
        static void RenderDrawing(TextWriter textWriter, WordprocessingDocument document, XElement drawing, String defaultStyle)
        {
            XNamespace w = WordProcessingMLNamespace;
            XNamespace rels = RelationshipsNamespace;
            XNamespace a = DrawingMLNamespace;
            XNamespace wp = WordprocessingDrawingNamespace;
            XNamespace pic = WordprocessingPictureNamespace;


            try
            {
                // An inline picture is preferred; an anchored one is used only when no inline
                // element exists.
                XElement inline = drawing.Elements(wp + "inline").FirstOrDefault();
                if (inline == null)
                    inline = drawing.Elements(wp + "anchor").FirstOrDefault();

                if (inline == null)
                    return;

                XElement graphic = inline.Elements(a + "graphic").FirstOrDefault();
                if (graphic == null)
                    return;

                XElement graphicData = graphic.Elements(a + "graphicData").FirstOrDefault();
                if (graphicData == null)
                    return;

                XElement picture = graphicData.Elements(pic + "pic").FirstOrDefault();
                if (picture == null)
                    return;

                XElement blipFill = picture.Elements(pic + "blipFill").FirstOrDefault();
                if (blipFill == null)
                    return;

                XElement blip = blipFill.Elements(a + "blip").FirstOrDefault();
                if (blip == null)
                    return;

                var drawingGraphicRelId = blip.Attribute(rels + "embed");
                // A missing r:embed, or a target that is not an ImagePart, throws
                // NullReferenceException later; the catch logs it and the drawing is skipped.
                ImagePart imagePart = document.MainDocumentPart.Parts.Where(rel => rel.RelationshipId == drawingGraphicRelId.Value).Select(rel => rel.OpenXmlPart).FirstOrDefault() as ImagePart;

                String p_width_height = "";
                var l_extent = inline.Elements(wp + "extent").FirstOrDefault();
                if (l_extent != null)
                {
                    /* values are in EMUs:
                     * 914,400 EMUs to 1 inch
                     * 12,700 EMUs to 1 point*/
                    int x = EmuUnit.EmuToPixels((Int32)l_extent.Attribute("cx"));
                    // cx and cy are EMUs that EmuUnit.EmuToPixels converts; the resulting
                    // width/height string styles both the div and the img.
                    int y = EmuUnit.EmuToPixels((Int32)l_extent.Attribute("cy"));
                    p_width_height = String.Format("width:{0}px; height:{1}px;", x, y);
                }

                // The size string is built only from integers, so it is inserted without
                // HtmlEncode; without an extent, both style attributes are empty.
                textWriter.WriteLine(String.Format("<div style=\"{1}\"><img src=\"{0}\" style=\"{1}\"/></div><br />", HtmlEncode("media/" + System.IO.Path.GetFileName(imagePart.Uri.ToString())), p_width_height));
            }
            catch (Exception ex)
            {
                // Failures reach only the debug output, and the HTML simply lacks the image.
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Renders a VML picture (w:pict/v:shape/v:imagedata). The shape's style attribute is
        /// copied onto both the div and the img, and the imagedata's r:id selects the ImagePart.
        /// </summary>
        static void RenderPicture(TextWriter textWriter, WordprocessingDocument document, XContainer picture, string defaultStyle)
        {
            XNamespace w = WordProcessingMLNamespace;
            XNamespace rels = RelationshipsNamespace;
            XNamespace a = DrawingMLNamespace;
            XNamespace wp = WordprocessingDrawingNamespace;
            XNamespace ce = VmlNamespace;


            try
            {
                XElement l_shape = picture.Elements(ce + "shape").FirstOrDefault();
                // A pict without a shape or an imagedata throws NullReferenceException here; the
                // catch logs it and nothing is written.
                var imagedata = l_shape.Elements(ce + "imagedata").FirstOrDefault();

                XAttribute ce_styles = l_shape.Attribute("style");
                var pictureImageRelId = imagedata.Attribute(rels + "id");

                // Both the shape style and the image relationship id are required for any output.
                if (ce_styles == null || pictureImageRelId == null)
                    return;

                var imagePart = document.MainDocumentPart.Parts.Where(rel => rel.RelationshipId == pictureImageRelId.Value).Select(rel => rel.OpenXmlPart).FirstOrDefault() as ImagePart;
                if (imagePart == null)
                    return;

                // XAttribute.ToString() yields the whole 'style="..."' pair, so {0} inserts a
                // complete attribute rather than just its value.
                textWriter.WriteLine(String.Format("<div {0}><img src=\"{1}\" {0}/></div><br />", ce_styles, HtmlEncode("media/" + Path.GetFileName(imagePart.Uri.ToString()))));
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// A body-level bookmarkStart becomes an empty p with the name as its id, so links to
        /// '#name' can jump to it. The name also joins DocumentBookmarks.
        /// </summary>
        static void RenderBookmark(TextWriter textWriter, WordprocessingDocument document, XElement bookmark)
        {
            XNamespace w = WordProcessingMLNamespace;
            XNamespace rels = RelationshipsNamespace;
            XNamespace a = DrawingMLNamespace;
            XNamespace wp = WordprocessingDrawingNamespace;
            XNamespace ce = VmlNamespace;

            try
            {
                var name = (string)bookmark.Attribute(w + "name");
                textWriter.Write(String.Format("<p id=\"{0}\"></p>", HtmlEncode(name)));
                _documentBookmarks.Add(name);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        static string RenderPlainText(string text)
        {
            return HtmlEncode(text);
        }

        /// <summary>
        /// Replaces '&lt;' with the CSS escape \3C, so generated CSS text cannot contain a literal
        /// '&lt;/style&gt;' that would end the style element early; null stays null.
        /// </summary>
        private static string CssText(string text)
        {
            return text == null ? null : text.Replace("<", "\\3C ");
        }

        /// <summary>
        /// Saves every image part of the main document as a file named after the part. For example,
        /// /word/media/image1.png becomes StartupPath\temp\media\image1.png, matching the
        /// 'media/&lt;name&gt;' src values that RenderDrawing and RenderPicture write. Returns at
        /// once when there are no images.
        /// </summary>
        private static void CopyDocumentMedia(WordprocessingDocument document)
        {
            IEnumerable<ImagePart> imageParts = document.MainDocumentPart.ImageParts;
            if (!imageParts.Any()) return;

            try
            {
                //doküman medyalarýný temp/media altýna atar
                if (!Directory.Exists(StartupPath + @"\temp\media\")) Directory.CreateDirectory(StartupPath + @"\temp\media\");
                else
                    foreach (FileInfo fi in new DirectoryInfo(StartupPath + @"\temp\media\").GetFiles())
                    {
                        // Unlike the cleanup in Render, a file that cannot be deleted here aborts
                        // the whole copy.
                        fi.Delete();
                    }

                foreach (ImagePart ip in imageParts)
                {
                    string savePath = StartupPath + @"\temp\media\" + Path.GetFileName(ip.Uri.ToString());
                    // The part is decoded with System.Drawing; data it cannot read as an image
                    // throws and ends the copy.
                    Image img = Image.FromStream(ip.GetStream());

                    img.Save(savePath);
                }
            }
            catch (Exception exp)
            {
                // Any failure resurfaces as an ArgumentException carrying only the original
                // message, without the original type or stack trace. Render then stops before
                // writing any HTML, leaving the output file empty.
                throw new ArgumentException(exp.Message);
            }
        }

        /// <summary>
        /// Escapes the four markup characters and writes every char above 159 as a decimal entity;
        /// chars up to 159 pass through. For example, 'é' (233) becomes '&amp;#233;'. Null or empty
        /// input returns null, not an empty string.
        /// </summary>
        static string HtmlEncode(string text)
        {
            if (string.IsNullOrEmpty(text))
                return (null);

            var sb = new StringBuilder(text.Length);

            for (var i = 0; i < text.Length; i++)
            {
                switch (text[i])
                {
                    case '<':
                        sb.Append("&lt;");
                        break;
                    case '>':
                        sb.Append("&gt;");
                        break;
                    case '"':
                        sb.Append("&quot;");
                        break;
                    case '&':
                        sb.Append("&amp;");
                        break;
                    default:
                        // Works per UTF-16 code unit, so a character outside the basic plane
                        // becomes two entities, one per surrogate, e.g. '&#55357;&#56832;'.
                        if (text[i] > 159)
                        {
                            // decimal numeric entity
                            sb.Append("&#");
                            sb.Append(((int)text[i]).ToString(CultureInfo.InvariantCulture));
                            sb.Append(";");
                        }
                        else
                            sb.Append(text[i]);
                        break;
                }
            }

            return sb.ToString();
        }
    }
}
