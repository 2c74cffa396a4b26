/*
 * Controller that fills a UsefulDocumentsViewModel with regulations, jurisprudences or
 * interpretations read from a local RatesDbContext, picking the list by Model.Type, and reacts to
 * three view events. initModel loads the full list for the current type. The search handler either
 * reloads that list or filters it by name. The selection handler writes the chosen document's
 * bytes to a .docx file under the startup temp folder, renders it to HTML and stores the HTML path
 * in the model. The update handler checks connectivity and licence, runs five synchronizer steps
 * on the same context with progress after each, then reloads the model; each handler ends with
 * View.RefreshUI so the view redraws from the changed model.
 */
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.UsefulDocuments;
using Zalnodor.Interest.Registration;
using Zalnodor.Interest.Synchronization;
using Zalnodor.Interest.WordVisualizer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers
{
    public class UsefulDocumentsViewController : ViewController<IUsefulDocumentsView, UsefulDocumentsViewModel>, IViewController
    {
        private const int DOCUMENT_TABLES_COUNT = 5;
        /// <summary>
        /// One context per controller, shared by list loads, searches, document lookups and
        /// synchronization, so the initModel call after SynchronizeUsefulDocuments reads through
        /// the same context the synchronizer was given.
        /// </summary>
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        public UsefulDocumentsViewController(IUsefulDocumentsView view)
            : base(view) 
        {
        }

        public UsefulDocumentsViewController(IUsefulDocumentsView view, UsefulDocumentsViewModel model) : base(view, model) { }

        /// <summary>
        /// Runs the base initialization first, then replaces only the list that matches Model.Type;
        /// the other two lists keep whatever they held, and an unrecognised type loads nothing.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            switch (Model.Type)
            {
                case UsefulDocumentsType.Regulations:
                    initRegulations();
                    break;
                case UsefulDocumentsType.Jurisprudences:
                    initJurisprudences();
                    break;
                case UsefulDocumentsType.Interpretations:
                    initInterpretations();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Base handlers are wired first; each call adds one more subscription to the three view
        /// events, so the handlers run once per event only if this is called once.
        /// </summary>
        protected override void initHandlers()
        {
            base.initHandlers();

            View.OnDocumentSelected += new ViewEventHandler(View_OnDocumentSelected);
            View.OnDocumentSearch += new ViewEventHandler(View_OnDocumentSearch);
            View.UpdateAllUsefulDocumentsClicked += new ViewEventHandler(View_UpdateAllUsefulDocumentsClicked);
        }

        #region Event handlers

        /// <summary>
        /// Internet access is checked before database access, and each missing one gets its own
        /// message; the wait cursor covers only the two checks. Synchronization runs only for a
        /// non-null registration whose control and registration keys pass the download-rights
        /// check, otherwise the licence-expired message is shown. Any exception from the
        /// registration lookup, rights check or synchronization is caught and reported as the
        /// database being inaccessible.
        /// </summary>
        void View_UpdateAllUsefulDocumentsClicked(object sender, ViewEventArgs e)
        {
            //check connection
            Cursor.Current = Cursors.WaitCursor;
            bool hasInternetConnection = Base.InternetConnectionHelper.HasInternetConnection();
            bool hasDBConnection = RegistrationHelper.Instance.HasDatabaseAccess();
            Cursor.Current = Cursors.Default;

            if (hasInternetConnection)
            {
                if (hasDBConnection)
                {
                    try
                    {
                        var registration = RegistrationHelper.Instance.GetRegistration();

                        //check if registration licence is active
                        if (registration != null && RegistrationHelper.Instance.IsUserHaveDownloadRights(registration.ControlKey, registration.RegistrationKey))
                        {
                            //update documents
                            Cursor.Current = Cursors.WaitCursor;

                            //download documents
                            SynchronizeUsefulDocuments();

                            // Skipped when synchronization throws, because control jumps straight
                            // to the catch block.
                            Cursor.Current = Cursors.Default;

                            new InformationMessageForm(Strings.USEFUL_DOCUMENTS_ARE_SUCCESSFULLY_UPDATED, Strings.DOWNLOAD_USEFUL_DOCUMENTS_INFO_CAPTION).ShowDialog();
                        }
                        else
                        {
                            new InformationMessageForm(Strings.LICENCE_EXPIRED_INFORMATION_MESSAGE, Strings.LICENCE_EXPIRED_INFORMATION_MESSAGE_CAPTION).ShowDialog();
                        }
                    }
                    catch
                    {
                        new InformationMessageForm(Strings.DATABASE_NOT_ACCESSIBLE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                    }
                }
                else
                {
                    new InformationMessageForm(Strings.DATABASE_NOT_ACCESSIBLE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                }
            }
            else
            {
                new InformationMessageForm(Strings.NO_INTERNET_CONNECTION_MESSAGE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Runs the two type syncs first, then regulations, jurisprudences and interpretations, all
        /// on _dbContextLocal. index counts finished steps from 1 to 5, so ReportUpdateProgress
        /// receives 1 to 5 and the view gets 20, 40, 60, 80 and 100.
        /// </summary>
        private void SynchronizeUsefulDocuments()
        {
            int index = 0;

            index++;
            Synchronizer.Instance.SyncRegulationValidTypes(_dbContextLocal);
            ReportUpdateProgress(index);

            index++;
            Synchronizer.Instance.SyncJurisprudenceTypes(_dbContextLocal);
            ReportUpdateProgress(index);

            index++;
            Synchronizer.Instance.SyncRegulations(_dbContextLocal);
            ReportUpdateProgress(index);

            index++;
            Synchronizer.Instance.SyncJurisprudences(_dbContextLocal);
            ReportUpdateProgress(index);

            index++;
            Synchronizer.Instance.SyncInterpretations(_dbContextLocal);
            ReportUpdateProgress(index);

            // Rebuilds only the list for the current Model.Type from the synced context before the
            // view redraws.
            initModel();
            View.RefreshUI();
        }

        private void ReportUpdateProgress(int index)
        {
            // Converts the step count into a percentage for five steps, so step 3 reports 60; a
            // sixth step would report 120.
            View.ReportProgress(20 * index);
        }

        #region Event handlers

        /// <summary>
        /// The temp folder must exist before any get*Text method creates or writes its .docx and
        /// .html files there. The first event argument is cast to int and used as a position in the
        /// list currently shown for Model.Type, not as a database id; the matching get*Text method
        /// resolves it to an id.
        /// </summary>
        private void View_OnDocumentSelected(object sender, ViewEventArgs e)
        {
            if (!Directory.Exists(Application.StartupPath + "\\temp"))
                Directory.CreateDirectory(Application.StartupPath + "\\temp");

            int index = (int)e.Arguments[0];

            switch (Model.Type)
            {
                case UsefulDocumentsType.Regulations:
                    getRegulationText(index);
                    break;
                case UsefulDocumentsType.Jurisprudences:
                    getJurisprudenceText(index);
                    break;
                case UsefulDocumentsType.Interpretations:
                    getInterpretationText(index);
                    break;
            }

            View.RefreshUI();
        }

        /// <summary>
        /// A null or empty search text restores the unfiltered list through the init methods; any
        /// other text filters by name. In both cases only the list for Model.Type is replaced.
        /// </summary>
        private void View_OnDocumentSearch(object sender, ViewEventArgs e)
        {
            var text = (string)e.Arguments[0];

            if (string.IsNullOrEmpty(text))
            {
                switch (Model.Type)
                {
                    case UsefulDocumentsType.Regulations:
                        initRegulations();
                        break;
                    case UsefulDocumentsType.Jurisprudences:
                        initJurisprudences();
                        break;
                    case UsefulDocumentsType.Interpretations:
                        initInterpretations();
                        break;
                }
            }
            else
            {
                switch (Model.Type)
                {
                    case UsefulDocumentsType.Regulations:
                        searchRegulations(text);
                        break;
                    case UsefulDocumentsType.Jurisprudences:
                        searchJurisprudences(text);
                        break;
                    case UsefulDocumentsType.Interpretations:
                        searchInterpretations(text);
                        break;
                }
            }

            View.RefreshUI();
        }

        #endregion

        /// <summary>
        /// Loads non-deleted regulations and lists them in two groups, ValidType 1 first and
        /// ValidType 2 second, each ordered by Name descending. Regulations with any other
        /// ValidType do not appear. For example names A and B with type 1 and C with type 2 give B,
        /// A, C.
        /// </summary>
        private void initRegulations()
        {
            Model.Regulations = new List<RegulationViewModel>();
            var regulations = new List<RegulationViewModel>();

            foreach (var regulation in _dbContextLocal.Regulations.Where(x => !x.Deleted))
            {
                regulations.Add(new RegulationViewModel(regulation));
            }

            Model.Regulations.AddRange(regulations.Where(x => x.ValidType == 1).OrderByDescending(x => x.Name).ToList());
            Model.Regulations.AddRange(regulations.Where(x => x.ValidType == 2).OrderByDescending(x => x.Name).ToList());
        }

        private void initJurisprudences()
        {
            Model.Jurisprudences = new List<JurisprudenceViewModel>();

            // Builds the list in the order the query returns, with the last ordering applied on
            // ReleaseDate descending, newest first.
            var jurisprudences = _dbContextLocal.Jurisprudences.Where(x => !x.Deleted).OrderBy(x => x.Name).OrderByDescending(x => x.ReleaseDate);
            foreach (var jurisprudence in jurisprudences)
            {
                Model.Jurisprudences.Add(new JurisprudenceViewModel(jurisprudence));
            }
        }

        private void initInterpretations()
        {
            Model.Interpretations = new List<InterpretationViewModel>();

            // Interpretations are ordered by Name ascending, unlike regulations, which are grouped
            // and then descending.
            var interpretations = _dbContextLocal.Interpretations.Where(x => !x.Deleted).OrderBy(x => x.Name);
            foreach (var interpretation in interpretations)
            {
                Model.Interpretations.Add(new InterpretationViewModel(interpretation));
            }
        }

        /// <summary>
        /// Same two-group ordering as initRegulations, limited to names containing searchText;
        /// regulations whose ValidType is neither 1 nor 2 are again dropped even when they match.
        /// </summary>
        private void searchRegulations(string searchText)
        {
            Model.Regulations = new List<RegulationViewModel>();

            var regulations = new List<RegulationViewModel>();

            foreach (var regulation in _dbContextLocal.Regulations.Where(x => !x.Deleted && x.Name.Contains(searchText)))
            {
                regulations.Add(new RegulationViewModel(regulation));
            }

            Model.Regulations.AddRange(regulations.Where(x => x.ValidType == 1).OrderByDescending(x => x.Name).ToList());
            Model.Regulations.AddRange(regulations.Where(x => x.ValidType == 2).OrderByDescending(x => x.Name).ToList());
        }

        private void searchJurisprudences(string searchText)
        {
            Model.Jurisprudences = new List<JurisprudenceViewModel>();

            // Applies the name filter, then the same orderings as initJurisprudences, so search
            // results keep the unfiltered list's order.
            var jurisprudences = _dbContextLocal.Jurisprudences.Where(x => !x.Deleted && x.Name.Contains(searchText)).OrderBy(x => x.Name).OrderByDescending(x => x.ReleaseDate);
            foreach (var jurisprudence in jurisprudences)
            {
                Model.Jurisprudences.Add(new JurisprudenceViewModel(jurisprudence));
            }
        }

        private void searchInterpretations(string searchText)
        {
            Model.Interpretations = new List<InterpretationViewModel>();

            var interpretations = _dbContextLocal.Interpretations.Where(x => !x.Deleted && x.Name.Contains(searchText)).OrderBy(x => x.Name);
            foreach (var interpretation in interpretations)
            {
                Model.Interpretations.Add(new InterpretationViewModel(interpretation));
            }
        }

        /// <summary>
        /// documentIndex indexes Model.Regulations as it stands now, so it must come from the list
        /// the view is displaying; an index past the end returns and leaves the previous selection
        /// unchanged. The regulation is reread by Id so its Text bytes come from the context rather
        /// than the view model.
        /// </summary>
        private void getRegulationText(int documentIndex)
        {
            string sourceFilePath = "";
            string destinationFilePath = "";

            if (documentIndex >= Model.Regulations.Count)
            {
                return;
            }

            int documentId = Model.Regulations[documentIndex].Id;

            RegulationLocal regulation = _dbContextLocal.Regulations.FirstOrDefault(x => x.Id == documentId);

            // When no regulation with that Id is found, SelectedDocumentName and
            // SelectedDocumentText keep their previous values.
            if (regulation == null)
            {
                return;
            }

            // Creates empty files when absent; every regulation reuses these two fixed paths, so
            // selecting another one overwrites the files of the previous one.
            if (!File.Exists(Application.StartupPath + "\\temp\\regulation.docx"))
            {
                var fs = File.Create(Application.StartupPath + "\\temp\\regulation.docx");
                fs.Close();
            }

            if (!File.Exists(Application.StartupPath + "\\temp\\regulation.html"))
            {
                var fs = File.Create(Application.StartupPath + "\\temp\\regulation.html");
                fs.Close();
            }


            sourceFilePath = Application.StartupPath + "\\temp\\regulation.docx";
            destinationFilePath = Application.StartupPath + "\\temp\\regulation.html";

            Model.SelectedDocumentName = regulation.Name;
            // Stores the path of the rendered HTML file, not the document text; it becomes null or
            // an empty string when prepareDocumentText fails.
            Model.SelectedDocumentText = prepareDocumentText(regulation.Text, sourceFilePath, destinationFilePath);
        }

        /// <summary>
        /// Same steps as getRegulationText, applied to Model.Jurisprudences and the
        /// jurisprudence.docx and jurisprudence.html pair.
        /// </summary>
        private void getJurisprudenceText(int documentIndex)
        {
            string sourceFilePath = "";
            string destinationFilePath = "";

            if (documentIndex >= Model.Jurisprudences.Count)
            {
                return;
            }

            int documentId = Model.Jurisprudences[documentIndex].Id;

            JurisprudenceLocal jurisprudence = _dbContextLocal.Jurisprudences.FirstOrDefault(x => x.Id == documentId);

            if (jurisprudence == null)
            {
                return;
            }

            if (!File.Exists(Application.StartupPath + "\\temp\\jurisprudence.docx"))
            {
                var fs = File.Create(Application.StartupPath + "\\temp\\jurisprudence.docx");
                fs.Close();
            }

            if (!File.Exists(Application.StartupPath + "\\temp\\jurisprudence.html"))
            {
                var fs = File.Create(Application.StartupPath + "\\temp\\jurisprudence.html");
                fs.Close();
            }

            sourceFilePath = Application.StartupPath + "\\temp\\jurisprudence.docx";
            destinationFilePath = Application.StartupPath + "\\temp\\jurisprudence.html";

            Model.SelectedDocumentName = jurisprudence.Name;
            Model.SelectedDocumentText = prepareDocumentText(jurisprudence.Text, sourceFilePath, destinationFilePath);
        }

        /// <summary>
        /// Same steps as getRegulationText, applied to Model.Interpretations and the
        /// interpretation.docx and interpretation.html pair.
        /// </summary>
        private void getInterpretationText(int documentIndex)
        {
            string sourceFilePath = "";
            string destinationFilePath = "";

            if (documentIndex >= Model.Interpretations.Count)
            {
                return;
            }

            int documentId = Model.Interpretations[documentIndex].Id;

            InterpretationLocal interpretation = _dbContextLocal.Interpretations.FirstOrDefault(x => x.Id == documentId);

            if (interpretation == null)
            {
                return;
            }

            if (!File.Exists(Application.StartupPath + "\\temp\\interpretation.docx"))
            {
                var fs = File.Create(Application.StartupPath + "\\temp\\interpretation.docx");
                fs.Close();
            }

            if (!File.Exists(Application.StartupPath + "\\temp\\interpretation.html"))
            {
                var fs = File.Create(Application.StartupPath + "\\temp\\interpretation.html");
                fs.Close();
            }

            sourceFilePath = Application.StartupPath + "\\temp\\interpretation.docx";
            destinationFilePath = Application.StartupPath + "\\temp\\interpretation.html";

            Model.SelectedDocumentName = interpretation.Name;
            Model.SelectedDocumentText = prepareDocumentText(interpretation.Text, sourceFilePath, destinationFilePath);
        }

        /// <summary>
        /// Writes the stored bytes to sourceFilePath, renders that file with
        /// WordDocumentDisplayRenderer into destinationFilePath and returns destinationFilePath.
        /// Callers can get three results: the path on success, null when a file is missing after a
        /// step, and string.Empty when any exception is thrown.
        /// </summary>
        private string prepareDocumentText(byte[] documentContent, string sourceFilePath, string destinationFilePath)
        {
            string result = string.Empty;

            try
            {
                // Overwrites the file whole, so no bytes from a previously viewed, longer document
                // remain.
                File.WriteAllBytes(sourceFilePath, documentContent);

                if (!File.Exists(sourceFilePath))
                {
                    return null;
                }

                var renderer = new WordDocumentDisplayRenderer();
                renderer.InputFileName = sourceFilePath;
                renderer.OutputFileName = destinationFilePath;
                // Tells the renderer not to use a separate CSS file or JavaScript file.
                renderer.UseCssFile = false;
                renderer.UseJavaScriptFile = false;
                renderer.Render(null);

                // The get*Text callers create this file beforehand, so its existence alone does
                // not prove Render wrote to it.
                if (File.Exists(destinationFilePath))
                {
                    return destinationFilePath;
                }

                return null;
            }
            catch (IOException)
            {

            }
            catch (Exception)
            {

            }
            finally
            {
                // Clears only this method's parameter; the caller's array reference is left
                // untouched.
                documentContent = null;
            }

            // Reached only after one of the catch blocks, so the value returned here is
            // string.Empty.
            return result;
        }
    }
}
