// Stand-in for Microsoft.Reporting.WinForms (the ReportViewer control), which is not served on NuGet.
// It has only the members the App calls and no rendering engine: RefreshReport reads the data sets and their
// fields from the embedded .rdlc and shows each data set's rows as plain text, then raises RenderingComplete;
// its one toolbar button raises ReportExport for "Excel" and saves that text.
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public enum DisplayMode { Normal, PrintLayout }

    public enum ZoomMode { FullPage, PageWidth, Percent }

    public class ReportViewer : UserControl
    {
        private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public ReportViewer()
        {
            var export = new Button { Dock = DockStyle.Top, Text = "Excel" };
            export.Click += (sender, e) =>
            {
                var args = new ReportExportEventArgs(new RenderingExtension { Name = "EXCEL", LocalizedName = "Excel" });
                this.ReportExport?.Invoke(this, args);
                if (!args.Cancel)
                    this.ExportDialog(args.Extension, args.DeviceInfo, null);
            };
            this.Controls.Add(this.text);
            this.Controls.Add(export);
        }

        public event EventHandler<RenderingCompleteEventArgs> RenderingComplete;

        public event EventHandler<ReportExportEventArgs> ReportExport;

        public LocalReport LocalReport { get; } = new LocalReport();

        public DisplayMode DisplayMode { get; private set; }

        /// <summary>
        /// ZoomMode and ZoomPercent are only stored; the real viewer scales the report by them, but
        /// this stub never reads them.
        /// </summary>
        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; } = 100;

        /// <summary>
        /// Only records the mode: the real viewer switches to a print preview for PrintLayout,
        /// while this stub shows the same text in either mode.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            this.DisplayMode = mode;
        }

        public void RefreshReport()
        {
            // The real viewer processes the report in the background, so data sources filled right after
            // RefreshReport still reach it; the stand-in renders on the next turn of the message loop.
            if (this.IsHandleCreated)
                this.BeginInvoke(new Action(this.Render));
            else
                this.Render();
        }

        /// <summary>
        /// The format and deviceInfo are ignored, so the file always gets the text box contents,
        /// where the real viewer renders the report in the chosen format.
        /// </summary>
        public DialogResult ExportDialog(RenderingExtension format, string deviceInfo, string fileName)
        {
            if (fileName == null)
            {
                using (var dialog = new SaveFileDialog())
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return DialogResult.Cancel;
                    fileName = dialog.FileName;
                }
            }

            File.WriteAllText(fileName, this.text.Text);
            return DialogResult.OK;
        }

        private void Render()
        {
            this.text.Text = this.LocalReport.ToText();
            this.RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs());
        }
    }

    public class LocalReport
    {
        private string reportEmbeddedResource;
        private Assembly resourceAssembly;

        /// <summary>
        /// Stored but never read here, whereas the real LocalReport uses it to allow images from
        /// outside the report.
        /// </summary>
        public bool EnableExternalImages { get; set; }

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        /// <summary>Like the real one, the resource is looked up in the assembly that names it.</summary>
        public string ReportEmbeddedResource
        {
            get { return this.reportEmbeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.reportEmbeddedResource = value; this.resourceAssembly = Assembly.GetCallingAssembly(); }
        }

        internal string ToText()
        {
            XDocument definition;
            using (Stream stream = this.resourceAssembly.GetManifestResourceStream(this.reportEmbeddedResource))
                definition = XDocument.Load(stream ?? throw new InvalidOperationException("The report definition '" + this.reportEmbeddedResource + "' is not embedded."));

            var text = new StringBuilder(this.reportEmbeddedResource).AppendLine();
            foreach (XElement dataSet in definition.Descendants().Where(e => e.Name.LocalName == "DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                ReportDataSource source = this.DataSources.FirstOrDefault(d => d.Name == name)
                    ?? throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + name + "'.");
                var fields = dataSet.Descendants().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).ToList();
                text.AppendLine().AppendLine(name);
                foreach (object row in source.Value as IEnumerable ?? new[] { source.Value })
                    text.AppendLine(string.Join("; ", fields.Select(f => f + ": " + row.GetType().GetProperty(f)?.GetValue(row))));
            }

            return text.ToString();
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class RenderingExtension
    {
        public string Name { get; set; }

        public string LocalizedName { get; set; }
    }

    public class RenderingCompleteEventArgs : EventArgs
    {
    }

    public class ReportExportEventArgs : CancelEventArgs
    {
        public ReportExportEventArgs(RenderingExtension extension)
        {
            this.Extension = extension;
        }

        public RenderingExtension Extension { get; }

        public string DeviceInfo { get; set; }
    }
}
