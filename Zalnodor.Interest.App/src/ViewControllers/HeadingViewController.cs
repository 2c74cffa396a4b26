/*
 * Loads the first stored heading record into a view model for the heading settings view, and on
 * save replaces every stored heading row with a single one built from that model. Header and
 * footer image paths come from the file system helper rather than from the record. On save, the
 * helper stores both images first and the paths it returns go back into the model, so the new row
 * carries them. A confirmation dialog appears only when SaveChanges reports at least one affected
 * row.
 */
using Zalnodor.Interest.Data;
using Zalnodor.Interest.App.ViewControllers.Shared;
using System.Data.Entity;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;
using System.Linq;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers
{	
	public class HeadingViewController : ViewController<IHeadingView,HeadingViewModel>, IViewController
	{
        /// <summary>
        /// One context per controller, shared by initModel and the save handler, so the rows
        /// removed on save are ones this context tracks.
        /// </summary>
        protected RatesDbContext _dbContextLocal = new RatesDbContext();

		public HeadingViewController(IHeadingView view) : base(view) {}		

		public HeadingViewController(IHeadingView view, HeadingViewModel model) : base(view, model){}

		#region PROTECTED
        protected override void initModel()
        {
            base.initModel();

            // FirstOrDefault yields null when the table is empty; the view model is still
            // constructed from that value.
            Heading heading = _dbContextLocal.Headings.FirstOrDefault();
            this.Model = new HeadingViewModel(heading);

            // Assigned after construction, so these paths replace whatever the view model's
            // constructor set.
            this.Model.HeaderImagePath = FileSystemHelper.Instance.GetHeadingHeaderImagePath();
            this.Model.FooterImagePath = FileSystemHelper.Instance.GetHeadingFooterImagePath();

            View.Model = this.Model;
        }

		protected override void initHandlers()
		{
			base.initHandlers();

			View.OnButtonSaveClicked += new ViewEventHandler(View_OnButtonSaveClicked);			
		}
		#endregion

		#region EVENT HANDLERS
		void View_OnButtonSaveClicked(object sender, ViewEventArgs e)
		{       
            this.Model.HeaderImagePath = FileSystemHelper.Instance.StoreHeadingHeaderImage(this.Model.HeaderImagePath);
            this.Model.FooterImagePath = FileSystemHelper.Instance.StoreHeadingFooterImage(this.Model.FooterImagePath);	                        

            // Removing all existing rows before adding one keeps the table at a single heading,
            // which is the one FirstOrDefault reads back in initModel.
            foreach (Heading heading in _dbContextLocal.Headings)
            {
                _dbContextLocal.Headings.Remove(heading);
            }

            _dbContextLocal.Headings.Add(new Heading(this.Model));

            // The removals and the insert commit in this one call; its count includes deleted rows
            // as well as the added one.
            if (_dbContextLocal.SaveChanges() > 0)
                new InformationMessageForm(
                           Strings.HEADING_SETTINGS_SUCCESSFULY_SAVED,
                           Strings.HEADING_SETTINGS_SUCCESSFULY_SAVED_CAPTION).ShowDialog();
		}
		#endregion
	}
}
