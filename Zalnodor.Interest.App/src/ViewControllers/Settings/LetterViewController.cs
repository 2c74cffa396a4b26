using System.Linq;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers.Settings
{
    /// <summary>
    /// Edits the single letter setting that the demand letter report reads.
    /// </summary>
    public class LetterViewController : ViewController<ILetterView, LetterViewModel>, IViewController
    {
        protected RatesDbContext _dbContextLocal = new RatesDbContext();

        public LetterViewController(ILetterView view) : base(view) { }

        public LetterViewController(ILetterView view, LetterViewModel model) : base(view, model) { }

        /// <summary>
        /// Only the first stored letter is read, as the letter report does; with none, the view
        /// model is built from null.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            this.Model = new LetterViewModel(_dbContextLocal.Letters.FirstOrDefault());
            View.Model = this.Model;
        }

        protected override void initHandlers()
        {
            base.initHandlers();

            View.OnButtonSaveClicked += View_OnButtonSaveClicked;
            View.OnButtonCancelClicked += View_OnButtonCancelClicked;
            View.OnButtonRestoreToDefaultsClicked += View_OnButtonRestoreToDefaultsClicked;
        }

        /// <summary>
        /// Removing every row before adding one keeps at most one letter in the table.
        /// </summary>
        private void View_OnButtonSaveClicked(object sender, ViewEventArgs e)
        {
            foreach (Letter letter in _dbContextLocal.Letters)
            {
                _dbContextLocal.Letters.Remove(letter);
            }

            _dbContextLocal.Letters.Add(new Letter(this.Model));

            if (_dbContextLocal.SaveChanges() > 0)
                new InformationMessageForm(Strings.LETTER_SETTINGS_SUCCESSFULY_SAVED, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
        }

        /// <summary>
        /// Drops the edits and shows the stored letter again.
        /// </summary>
        private void View_OnButtonCancelClicked(object sender, ViewEventArgs e)
        {
            initModel();
            View.RefreshUI();
        }

        /// <summary>
        /// Shows the default texts, the ones the database is seeded with; they are stored only
        /// when saved.
        /// </summary>
        private void View_OnButtonRestoreToDefaultsClicked(object sender, ViewEventArgs e)
        {
            this.Model = new LetterViewModel();
            View.Model = this.Model;
            View.RefreshUI();
        }
    }
}
