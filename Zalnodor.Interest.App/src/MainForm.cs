/*
 * Main application window: a header along the top, a menu on the left and a content panel filling
 * the rest, laid out by the designer code. The constructor subscribes to the menu's selection
 * event, and the handler maps the selected item's type to one of this form's typed events. Code
 * listening on those events can pass a control to SwitchView, which replaces the content panel's
 * contents. Closing the window always asks the user for confirmation first.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App
{
    using Zalnodor.Interest.Base.Extensions;
    using Zalnodor.Interest.App.Views.CustomControls;
    using Zalnodor.Interest.Model.ViewModels;
    using Zalnodor.Interest.App.Views;
    using Zalnodor.Interest.App.Views.Shared;

    public partial class MainForm : MainViewContainer, IMainView, IView<MainViewModel>
    {
        public MainForm()
        {
            // InitializeComponent has to run first because it creates headerView and mainMenuView;
            // subscribing or setting colours before it would hit null fields.
            this.InitializeComponent();
            // Double buffering paints off-screen first, which limits flicker when SwitchView swaps
            // controls in the content panel.
            this.DoubleBuffered = true;
            this.mainMenuView.OnMenuItemSelected += this.mainMenuView_OnMenuItemSelected;
            // Replaces the placeholder title "Form1" set by the designer code; likewise the header
            // colour below overrides the designer's fixed RGB value.
            this.Text = "Profi Obračun Kamata V6";
            this.headerView.BackColor = Colors.MAIN_HEADER_BACKGROUND.ToColor();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += this.MainForm_FormClosing;
        }

        /// <summary>
        /// CloseReason is not checked, so the question appears for every close. Only a No answer
        /// cancels; any other dialog result lets the form close.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var form = new QuestionMessageForm(Strings.FORM_CLOSING_QUESTION, Strings.APPLICATION_NAME);
            if (form.ShowDialog() == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        #region Properties
        /// <summary>
        /// Designer controls are exposed through their interfaces, so callers work with IHeaderView
        /// and IMainMenuView rather than the concrete controls.
        /// </summary>
        public IHeaderView HeaderView => this.headerView;

        public IMainMenuView MainMenuView => this.mainMenuView;
        #endregion

        #region Events
        /// <summary>
        /// Every event below is raised with the menu view as sender and an empty ViewEventArgs, so
        /// handlers learn which item was chosen only from which event fired.
        /// </summary>
        public event ViewEventHandler OnCalculationType1Activated;

        public event ViewEventHandler OnCalculationType2Activated;

        public event ViewEventHandler OnCalculationType4Activated;

        public event ViewEventHandler OnCalculationType5Activated;

        public event ViewEventHandler OnCalculationType6Activated;

        public event ViewEventHandler OnCalculationType7Activated;

        public event ViewEventHandler OnCalculationType8Activated;

        public event ViewEventHandler OnCalculationType9Activated;

        public event ViewEventHandler OnCalculationType10Activated;

        public event ViewEventHandler OnArchivesActivated;

        public event ViewEventHandler OnRatesActivated;

        public event ViewEventHandler OnMyRatesActivated;

        public event ViewEventHandler OnLetterSettingsActivated;

        public event ViewEventHandler OnLetterHeadSettingsActivated;

        public event ViewEventHandler OnArchivingAndUpdatingSettingsActivated;

        public event ViewEventHandler OnUpdatesSettingsActivated;

        public event ViewEventHandler OnContactActivated;

        public event ViewEventHandler OnUsefulDocumentsRegulationsActivated;

        public event ViewEventHandler OnUsefulDocumentsJurisprudenceAndOfficialOpinionsActivated;

        public event ViewEventHandler OnUsefulDocumentsInterpretationsActivated;

        public event ViewEventHandler OnCourtFeesCalculatorActivated;
        #endregion

        #region Methods
        /// <summary>
        /// Both overrides are empty, so refresh calls made on this form change nothing here.
        /// </summary>
        public override void RefreshUI()
        {
        }

        public override void RefreshModel()
        {
        }

        /// <summary>
        /// Expects e.Arguments[0] to be a MainMenuItemViewModel; an empty array or another type
        /// throws here. The item's Type is cast to MainMenuItemType, and a value with no matching
        /// case raises nothing. For example, an item whose Type is
        /// MainMenuItemType.CalculationType4 raises only OnCalculationType4Activated, and if
        /// nothing is subscribed the null-conditional call does nothing.
        /// </summary>
        private void mainMenuView_OnMenuItemSelected(object sender, ViewEventArgs e)
        {
            MainMenuItemViewModel selectedMenuItem = (MainMenuItemViewModel)e.Arguments[0];
            switch ((MainMenuItemType)selectedMenuItem.Type)
            {
                case MainMenuItemType.CalculationType1:
                    OnCalculationType1Activated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CalculationType2:
                    OnCalculationType2Activated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CalculationType4:
                    OnCalculationType4Activated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CalculationType5:
                    OnCalculationType5Activated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CalculationType6:
                    OnCalculationType6Activated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CalculationType7:
                    OnCalculationType7Activated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CalculationType8:
                    OnCalculationType8Activated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CalculationType9:
                    OnCalculationType9Activated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CalculationType10:
                    OnCalculationType10Activated?.Invoke(sender, new ViewEventArgs());
                    break;

                case MainMenuItemType.Archives:
                    OnArchivesActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.Rates:
                    OnRatesActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.MyRates:
                    OnMyRatesActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                // Item and event names differ here: UsefulDocumentsAct raises the Regulations
                // event and UsefulDocumentsOpinions the JurisprudenceAndOfficialOpinions event.
                case MainMenuItemType.UsefulDocumentsAct:
                    OnUsefulDocumentsRegulationsActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.UsefulDocumentsOpinions:
                    OnUsefulDocumentsJurisprudenceAndOfficialOpinionsActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.UsefulDocumentsInterpretations:
                    OnUsefulDocumentsInterpretationsActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.CourtFeesCalculator:
                    OnCourtFeesCalculatorActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.LetterSettings:
                    OnLetterSettingsActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.LetterHeadSettings:
                    OnLetterHeadSettingsActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.ArchivingAndUpdatingSettings:
                    OnArchivingAndUpdatingSettingsActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.UpdatesSettings:
                    OnUpdatesSettingsActivated?.Invoke(sender, new ViewEventArgs());
                    break;
                case MainMenuItemType.Contact:
                    OnContactActivated?.Invoke(sender, new ViewEventArgs());
                    break;
            }
        }

        /// <summary>
        /// Shows one view at a time in the content panel. Dock is set before adding so the view
        /// fills the panel on the first layout pass.
        /// </summary>
        public void SwitchView(UserControl view)
        {
            view.Dock = DockStyle.Fill;
            // Controls.Clear detaches the previous view without disposing it, so whoever created
            // that view remains responsible for it.
            this.contentPanel.Controls.Clear();
            this.contentPanel.Controls.Add(view);
            // Select and Focus come after Add because a control not yet parented to the visible
            // form cannot take focus.
            view.Select();
            view.Focus();
        }
        #endregion
    }
}
