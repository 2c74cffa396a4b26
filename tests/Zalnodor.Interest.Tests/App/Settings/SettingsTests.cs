/*
 * Drives the settings, useful documents and help screens through the main window as a user would:
 * it opens menus, types into controls and clicks buttons while AppTestHelper answers and collects
 * modal messages. Where a file dialog would block, private view events are raised directly by
 * reflection. Each test then reads the persisted result back through something fresh: a new report
 * controller, a new SettingsHelper or a new RatesDbContext. This keeps what was stored apart from
 * what the screen still shows. Database rows are seeded directly, Word files are built in memory
 * by Docx, and every test closes its main window at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.App.ViewControllers;
using Zalnodor.Interest.App.ViewControllers.Archive;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views.Help;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Archive;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.WordVisualizer;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// Settings, useful documents and help, each opened from the main menu as the user does.
    /// </summary>
    [Collection("Database")]
    public class SettingsTests
    {
        /// <summary>
        /// The content controller's concrete type differs per menu item, so its View property is
        /// read by reflection and used as a plain Control.
        /// </summary>
        static Control ContentView(MainViewController controller) =>
            (Control)controller.ContentViewController.GetType().GetProperty("View").GetValue(controller.ContentViewController);

        /// <summary>
        /// Finds exactly one button with this caption anywhere under the view; Single throws if
        /// there is none or more than one. Returns the texts of the modal messages the click
        /// raised.
        /// </summary>
        static List<string> Click(Control view, string text) =>
            AppTestHelper.AnswerModals(AppTestHelper.Descendants(view).OfType<Button>().Single(b => b.Text == text).PerformClick);

        /// <summary>
        /// Calls the protected OnClick, so the control goes through the same path as a mouse click;
        /// a CheckBox with AutoCheck toggles there, and Click handlers run.
        /// </summary>
        static void UserClick(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>
        /// Raises a view event as the view does once its file dialog has been answered.
        /// </summary>
        static List<string> Raise(object view, string eventName, string path) =>
            AppTestHelper.AnswerModals(() => ((Delegate)view.GetType().GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view))
                .DynamicInvoke(view, new App.Views.Shared.ViewEventArgs(path)));

        /// <summary>
        /// Builds a minimal .docx in memory: one paragraph per string, each with a bookmark named
        /// after its first word (all with Id "0"), plus a default Normal paragraph style. For
        /// example, "Uvod u program" gives the bookmark "Uvod".
        /// </summary>
        static byte[] Docx(params string[] paragraphs)
        {
            using (var stream = new MemoryStream())
            {
                // The package is written into the stream only when the document is disposed, so
                // ToArray must come after this using block ends.
                using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    var main = document.AddMainDocumentPart();
                    main.Document = new W.Document(new W.Body(paragraphs.Select(p => new W.Paragraph(
                        new W.BookmarkStart { Id = "0", Name = p.Split(' ')[0] }, new W.Run(new W.Text(p))))));
                    main.AddNewPart<StyleDefinitionsPart>().Styles = new W.Styles(
                        new W.Style(new W.StyleName { Val = "Normal" }) { Type = W.StyleValues.Paragraph, StyleId = "Normal", Default = true });
                }
                return stream.ToArray();
            }
        }

        [Fact]
        public void LetterIsSavedForTheLetterReportCancelDropsEditsAndDefaultsComeBackUnsaved()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_SETTINGS, Strings.MAIN_MENU_ITEM_SETTINGS_LETTER);
            var view = ContentView(controller);
            // The first TextBox under the letter view is taken to be the introductory text.
            var introductoryText = AppTestHelper.Descendants(view).OfType<TextBox>().First();

            introductoryText.Text = "Dugujete nam iznos iz obračuna.";
            // The saved text is what the later report must see; the next steps check that neither
            // Cancel nor the default button overwrite it in the database.
            Assert.Contains(Click(view, "Sačuvaj"), m => m.Contains("uspešno sačuvana"));
            introductoryText.Text = "Izmena koja se ne čuva";
            // Cancel reloads the last saved text, throwing away the unsaved edit.
            Click(view, "Otkaži");
            Assert.Equal("Dugujete nam iznos iz obračuna.", introductoryText.Text);
            // This resets the box to the view model's default, but it must not store it; the
            // report below still reads the text saved earlier.
            Click(view, "Vrati podrazumevano");
            Assert.Equal(new LetterViewModel().IntroductoryText, introductoryText.Text);

            // A new report controller loads the letter settings itself, so its text comes from
            // storage and not from the open view.
            var report = new LetterReportViewController(new LetterReportView(), new LetterReportViewModel());
            Assert.Equal("Dugujete nam iznos iz obračuna.", report.Model.IntroductoryText);
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void LetterheadStoresTheChosenImagesAndIsReadBackForTheReports()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_SETTINGS, Strings.MAIN_MENU_ITEM_SETTINGS_LETTER_HEAD);
            var headingController = (HeadingViewController)controller.ContentViewController;
            // Two 40x10 solid-colour PNGs in temporary files, one for the header and one for the
            // footer.
            var images = new[] { Color.Red, Color.Blue }.Select(color =>
            {
                var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
                using (var bitmap = new Bitmap(40, 10)) { using (var g = Graphics.FromImage(bitmap)) g.Clear(color); bitmap.Save(path, ImageFormat.Png); }
                return path;
            }).ToArray();

            // what the view's image choice sets
            headingController.Model.HeaderImagePath = images[0];
            headingController.Model.FooterImagePath = images[1];
            // The first TextBox under the heading view is taken to be the header text.
            AppTestHelper.Descendants(headingController.View as Control).OfType<TextBox>().First().Text = "Advokatska kancelarija";
            Assert.Contains(Click(headingController.View as Control, "Sačuvaj"), m => m.Contains(Strings.HEADING_SETTINGS_SUCCESSFULY_SAVED));

            var report = new LetterReportViewController(new LetterReportView(), new LetterReportViewModel());
            Assert.Equal("Advokatska kancelarija", report.Model.HeadingSettings.HeaderText);
            // Compares file contents rather than paths, so the check holds whichever file the
            // stored path names.
            Assert.Equal(File.ReadAllBytes(images[0]), File.ReadAllBytes(report.Model.HeadingSettings.HeaderImagePath));
            Assert.Equal(File.ReadAllBytes(images[1]), File.ReadAllBytes(report.Model.HeadingSettings.FooterImagePath));
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void ExportedDatabaseImportedBackGivesBackItsRowsAndRatesDate()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            // A fixed timestamp, so the later import can be checked to bring back exactly this
            // value.
            var updatedAt = new DateTime(2025, 12, 1, 8, 30, 0);
            using (var db = new RatesDbContext())
            {
                db.PromptnessInformations.Add(new PromptnessInformation(updatedAt));
                db.SaveChanges();
            }
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_SETTINGS, Strings.MAIN_MENU_ITEM_SETTINGS_ARCHIVING_AND_UPDATING);
            var archivingController = (App.ViewControllers.Settings.ArchivingAndPromptnessViewController)controller.ContentViewController;
            // Opening the screen loads the rates update time from the database into the model.
            Assert.Equal(updatedAt, archivingController.Model.RatesDatabaseUpdatedAt);
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

            // Exports into a new empty temporary folder; the file is expected there as
            // RatesDb.sdf.
            Assert.Contains(Raise(archivingController.View, "OnExportDatabase", folder), m => m.Contains("uspešno izvezena"));
            using (var db = new RatesDbContext())
            {
                // Changes made after the export: one new MyRate row and a newer update time. The
                // import must undo both.
                db.MyRates.Add(new MyRate { Name = "Posle izvoza" });
                db.PromptnessInformations.Single().RatesDatabaseUpdatedAt = DateTime.Now;
                db.SaveChanges();
            }
            // The export file is imported back over the changed database.
            Assert.Contains(Raise(archivingController.View, "OnImportDatabase", Path.Combine(folder, "RatesDb.sdf")), m => m.Contains("uspešno uvezena"));

            using (var db = new RatesDbContext())
                Assert.Empty(db.MyRates);
            // The model shows the exported time again, so the screen reloads from the imported
            // database.
            Assert.Equal(updatedAt, archivingController.Model.RatesDatabaseUpdatedAt);
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void AutomaticUpdatesTurnedOffStayOffAtTheNextStart()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_SETTINGS, Strings.MAIN_MENU_ITEM_SETTINGS_UPDATES);
            var checkBox = AppTestHelper.Descendants(ContentView(controller)).OfType<CheckBox>().Single();
            // Automatic updates start out enabled.
            Assert.True(checkBox.Checked);

            // Goes through OnClick, so the CheckBox toggles and its handlers store the new
            // setting.
            UserClick(checkBox);

            // a new start: a new SettingsHelper reads the stored settings
            var nextStart = (SettingsHelper)Activator.CreateInstance(typeof(SettingsHelper), true);
            // Activator with nonPublic true reaches a constructor that is not public; Init loads
            // the stored settings into this new instance.
            nextStart.Init();
            Assert.False(nextStart.IsAutomaticUpdatesEnabled);
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void UsefulDocumentIsFoundRenderedToHtmlAndItsUpdateIsRefusedHere()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            // Sets the renderer's static startup path before any document is rendered in this
            // test.
            WordDocumentDisplayRenderer.StartupPath = Application.StartupPath;
            using (var db = new RatesDbContext())
            {
                // as the synchronizer stores them: the server's ids, the Word file in Text
                var valid = db.RegulationValidTypes.Add(new RegulationValidTypeLocal { Id = 1, Name = "Vazeci" });
                // Text holds the bytes of a generated .docx, which the screen renders to HTML on
                // selection.
                db.Regulations.Add(new RegulationLocal { Id = 7, Name = "Zakon o zateznoj kamati", ValidType = valid, Text = Docx("Dužnik koji zadocni duguje zateznu kamatu.") });
                db.Regulations.Add(new RegulationLocal { Id = 8, Name = "Zakon o obligacionim odnosima", ValidType = valid, Text = Docx("Obligacije") });
                db.SaveChanges();
            }
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS, Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS_REGULATIONS);
            var documentsController = (UsefulDocumentsViewController)controller.ContentViewController;
            var view = (Control)documentsController.View;
            var list = AppTestHelper.Descendants(view).OfType<ListBox>().Single();
            // With no search text, both stored regulations are listed.
            Assert.Equal(2, list.Items.Count);

            // "zatezn" occurs only in the first regulation's name, so the search should leave one
            // item.
            AppTestHelper.Descendants(view).OfType<TextBox>().Single().Text = "zatezn";
            Click(view, "Pretraži");
            list.SelectedIndex = 0;
            // Setting SelectedIndex alone is not enough; the click is what makes the controller
            // load and render the document.
            UserClick(list);

            Assert.Equal(new[] { "Zakon o zateznoj kamati" }, documentsController.Model.Regulations.Select(r => r.Name));
            Assert.Equal("Zakon o zateznoj kamati", documentsController.Model.SelectedDocumentName);
            // SelectedDocumentText holds a path to the rendered HTML file; "ž" appears there as
            // the numeric reference &#382;.
            Assert.Contains("Du&#382;nik koji zadocni duguje zateznu kamatu.", File.ReadAllText(documentsController.Model.SelectedDocumentText));

            // offline, so the update stops at the first check
            Assert.Contains(Click(view, "Ažuriraj sva dokumenta"), m => m.Contains(Strings.NO_INTERNET_CONNECTION_MESSAGE));
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void HelpWindowShowsTheLocalHelpDocumentAsHtmlWithItsBookmarks()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            WordDocumentDisplayRenderer.StartupPath = Application.StartupPath;
            using (var db = new RatesDbContext())
            {
                // Docx names each bookmark after a paragraph's first word, so this document
                // carries the bookmarks "Uvod" and "Obracun".
                db.Help.Add(new HelpLocal { Id = 1, Name = "PomocV6", Text = Docx("Uvod u program", "Obracun kamate po danima") });
                db.SaveChanges();
            }

            // The menu handler is private, so it is invoked by reflection with null sender and
            // arguments.
            typeof(MainViewController).GetMethod("View_OnHelpItemSelected", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(controller, new object[] { null, null });
            // Processes pending window messages so the help form is created and listed in
            // OpenForms before it is looked up.
            Application.DoEvents();
            // Last picks the most recently opened help form, in case an earlier one is still open.
            var help = Application.OpenForms.OfType<HelpForm>().Last();

            Assert.Contains("Obracun kamate po danima", File.ReadAllText(help.Model.Path));
            // The bookmarks are read back in document order.
            Assert.Equal(new[] { "Uvod", "Obracun" }, help.Model.Bookmarks);
            help.Close();
            AppTestHelper.AnswerModals(form.Close);
        }
    }
}
