/*
 * Builds a two-level side menu in Windows Forms: a fixed-width column of top-level buttons, plus a
 * wider sub-item panel that is shown only while a submenu is open. RefreshUI creates the top
 * buttons from the Model's items and selects the first one. OpenSubMenu rebuilds the sub-item
 * buttons and widens the control through expand, and CloseSubMenu empties the panel and narrows
 * the control again. Clicks, the first item's selection and a submenu's chosen sub-item are
 * reported through the single OnMenuItemSelected event, whose handlers receive the button and its
 * item model. Each button's Tag holds its MainMenuItemViewModel, which the selection methods read
 * back to restyle icons and colors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Shared;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Registration;

namespace Zalnodor.Interest.App.Views.Shared
{
    public class MainMenuView : MainMenuViewUC, IMainMenuView
    {
        /// <summary>
        /// The control is 80 wide when collapsed and 80 + 180 = 260 wide when a submenu is open;
        /// buttons are stacked at i * 70 from the top.
        /// </summary>
        private const int MenuItemWidth = 80;
        private const int MenuItemHeight = 70;
        private const int MenuSubItemWidth = 180;
        private const int MenuSubItemHeight = 70;

        /// <summary>
        /// Backing delegate for OnMenuItemSelected; it is null while no handler is attached, so
        /// every raise checks it first.
        /// </summary>
        private ViewEventHandler _onMenuItemSelected;
        /// <summary>
        /// Rebuilt by each OpenSubMenu call and searched by SelectSubMenuItem; it stays null until
        /// the first submenu is opened.
        /// </summary>
        private List<Button> _subMenuButtons;
        /// <summary>
        /// Filled by RefreshUI and searched by SelectMenuItem, so SelectMenuItem needs RefreshUI to
        /// have run first.
        /// </summary>
        private List<Button> _menuButtons;
        private Panel menuItemsPanel;
        private Panel menuSubItemsPanel;
        /// <summary>
        /// Guards expand and collapse, so repeated calls do not resize the control or toggle the
        /// panel again.
        /// </summary>
        private bool _isExpanded;
        private Button _selectedMenuItem;
        private Button _selectedSubMenuItem;
        private System.ComponentModel.IContainer components = null;

        public event ViewEventHandler OnMenuItemSelected
        {
            add { _onMenuItemSelected += value; }
            remove { _onMenuItemSelected -= value; }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            private set { _isExpanded = value; }
        }

        public Button SelectedMenuItem
        {
            get { return _selectedMenuItem; }
            private set { _selectedMenuItem = value; }
        }

        public Button SelectedSubMenuItem
        {
            get { return _selectedSubMenuItem; }
            private set { _selectedSubMenuItem = value; }
        }

        public MainMenuView() : base()
        {
            InitializeComponent();

            IsExpanded = false;

            // Widths are set here, after InitializeComponent, and replace its 70/140/210 sizes;
            // the sub-item panel starts hidden to match IsExpanded being false.
            this.Width = MenuItemWidth;
            menuItemsPanel.Width = MenuItemWidth;
            menuItemsPanel.BackColor = Colors.MENU_ITEM_BACKGROUND_V6.ToColor();
            menuSubItemsPanel.Width = MenuSubItemWidth;
            menuSubItemsPanel.BackColor = Colors.MENU_SUBITEM_BACKGROUND_V6.ToColor();
            menuSubItemsPanel.Hide();
        }

        public override void RefreshUI()
        {
            // Creates one button per item of the Model and places item i at Top = i * 70, so the
            // third item sits at 140. Buttons already in menuItemsPanel are not removed here.
            _menuButtons = new List<Button>();
            for (int i = 0; i < Model.Items.Count; i++)
            {
                var button = new Button();
                _menuButtons.Add(button);
                button.Width = MenuItemWidth;
                button.Height = MenuItemHeight;
                button.Top = i * MenuItemHeight;
                button.Left = 0;
                button.Text = Model.Items[i].Title;
                button.Tag = Model.Items[i];
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.Click += menuButton_Click;
                button.BackColor = Colors.MENU_ITEM_BACKGROUND_V6.ToColor();
                button.ForeColor = Colors.MENU_ITEM_TEXT.ToColor();
                button.Image = Model.Items[i].Icon;
                button.ImageAlign = ContentAlignment.TopCenter;
                button.TextAlign = ContentAlignment.BottomCenter;
                menuItemsPanel.Controls.Add(button);

                // The first item is highlighted and reported to handlers at once, so the parent
                // can show its content without a click.
                if (i == 0) // Primul element este cel inial selectat
                {
                    SelectedMenuItem = button;
                    SelectedMenuItem.BackColor = Colors.MENU_ITEM_SELECTION_BACKGROUND_V6.ToColor();

                    // Inform parent
                    if (_onMenuItemSelected != null)
                    {
                        _onMenuItemSelected(button, new ViewEventArgs(button.Tag));
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all sub-item buttons with new ones built from items, and opens the panel even
        /// when items is empty. When enableEvents is false, the chosen sub-item is still
        /// highlighted but OnMenuItemSelected is not raised.
        /// </summary>
        public void OpenSubMenu(List<MainMenuItemViewModel> items, bool enableEvents = true)
        {
            _subMenuButtons = new List<Button>();
            Button selected = null;
            menuSubItemsPanel.Controls.Clear();
            for (int i = 0; i < items.Count; i++)
            {
                var button = new Button();
                _subMenuButtons.Add(button);
                button.Width = MenuSubItemWidth;
                button.Height = MenuSubItemHeight;
                button.Top = i * MenuSubItemHeight;
                button.Left = 0;
                button.Font = new Font("Arial", 10, FontStyle.Regular);
                button.Text = items[i].Title;
                button.Tag = items[i];
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.Click += submenuButton_Click;
                button.BackColor = Colors.MENU_SUBITEM_BACKGROUND_V6.ToColor();
                button.ForeColor = Colors.MENU_SUBITEM_TEXT.ToColor();
                if (items[i].HasIcons)
                {
                    button.Image = items[i].Selected ? items[i].SelectedIcon : items[i].Icon;
                    button.ImageAlign = ContentAlignment.MiddleLeft;
                    button.TextAlign = ContentAlignment.MiddleLeft;
                    button.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
                menuSubItemsPanel.Controls.Add(button);

                // Picks the button to select. A Selected item always wins, and when several are
                // Selected the last one wins; a Default item counts only while nothing has been
                // chosen yet. For [A Default, B Selected] B wins, for [A Selected, B Default] A
                // stays, and for [A Default, B Default] A is kept.
                if (items[i].Selected)
                {
                    selected = button;
                }
                else if (selected == null && items[i].Default)
                {
                    selected = button;
                }
            }

            expand();

            // With no Selected or Default item, the previous SelectedSubMenuItem is left as it is
            // and no event is raised.
            if (selected != null)
            {
                // Restores the previous selection's normal icon and color before the highlight
                // moves to the new button.
                if (SelectedSubMenuItem != null)
                {
                    var model = (MainMenuItemViewModel)SelectedSubMenuItem.Tag;
                    if (model.HasIcons)
                    {
                        SelectedSubMenuItem.Image = model.Icon;
                    }
                    SelectedSubMenuItem.BackColor = Colors.MENU_SUBITEM_BACKGROUND_V6.ToColor();
                }

                SelectedSubMenuItem = selected;
                var selectedModel = (MainMenuItemViewModel)SelectedSubMenuItem.Tag;
                if (selectedModel.HasIcons)
                {
                    SelectedSubMenuItem.Image = selectedModel.SelectedIcon;
                }

                SelectedSubMenuItem.BackColor = Colors.MENU_SUBITEM_SELECTION_BACKGROUND_V6.ToColor();

                if (_onMenuItemSelected != null && enableEvents)
                {
                    _onMenuItemSelected(SelectedSubMenuItem, new ViewEventArgs(SelectedSubMenuItem.Tag));
                }
            }
        }

        /// <summary>
        /// Removes the sub-item buttons and narrows the control back to the top-level column;
        /// SelectedSubMenuItem keeps its last button.
        /// </summary>
        public void CloseSubMenu()
        {
            menuSubItemsPanel.Controls.Clear();
            collapse();
        }

        #region Button events

        /// <summary>
        /// The court fees item is found by comparing the button text with the resource string. For
        /// it, an internet connection and then the registration's download rights are checked, in
        /// that order; a failed check shows a message and the selection does not change.
        /// </summary>
        private void menuButton_Click(object sender, EventArgs e)
        {
            if (((Button)sender).Text == Strings.COURT_FEES_CALCULATOR && InternetConnectionHelper.HasInternetConnection() == false)
            {
                new InformationMessageForm(Strings.COURT_FEES_CALC_NO_INTERNET_CONNECTION, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                return;
            }

            Model.DomainModels.Registration registration = Interest.Registration.RegistrationHelper.Instance.GetRegistration();

            if (((Button)sender).Text == Strings.COURT_FEES_CALCULATOR && Interest.Registration.RegistrationHelper.Instance.IsUserHaveDownloadRights(registration.ControlKey, registration.RegistrationKey) == false)
            {
                new InformationMessageForm(Strings.COURT_FEES_CALCULATOR_NOT_ALLOWED, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                return;
            }

            // Handlers run before the highlight moves, and the highlight moves only when at least
            // one handler is attached.
            if (_onMenuItemSelected != null)
            {
                _onMenuItemSelected(sender, new ViewEventArgs(((Button)sender).Tag));
                var model = (MainMenuItemViewModel)((Button)sender).Tag;

                //Actualizam culorile
                if (SelectedMenuItem != null)
                {
                    SelectedMenuItem.BackColor = Colors.MENU_ITEM_BACKGROUND_V6.ToColor();
                }
                SelectedMenuItem = (Button)sender;
                SelectedMenuItem.BackColor = Colors.MENU_ITEM_SELECTION_BACKGROUND_V6.ToColor();
            }
        }

        /// <summary>
        /// Raises the event first. Whether the highlight moves depends on AutomaticHandleSelection
        /// of the current selection, or of the clicked item when nothing is selected yet. The
        /// previous button's icon is reverted using that same model.
        /// </summary>
        private void submenuButton_Click(object sender, EventArgs e)
        {
            if (_onMenuItemSelected != null)
            {
                _onMenuItemSelected(sender, new ViewEventArgs(((Button)sender).Tag));
                var model = (MainMenuItemViewModel)(SelectedSubMenuItem ?? (Button)sender).Tag;
                if (model.AutomaticHandleSelection)
                {
                    // Revert to default state
                    if (SelectedSubMenuItem != null)
                    {
                        if (model.HasIcons)
                        {
                            SelectedSubMenuItem.Image = model.Icon;
                        }
                        SelectedSubMenuItem.BackColor = Colors.MENU_SUBITEM_BACKGROUND_V6.ToColor();
                    }

                    // Chek selected
                    SelectedSubMenuItem = (Button)sender;
                    var selectedModel = (MainMenuItemViewModel)SelectedSubMenuItem.Tag;
                    if (selectedModel.HasIcons)
                    {
                        SelectedSubMenuItem.Image = selectedModel.SelectedIcon;
                    }
                    SelectedSubMenuItem.BackColor = Colors.MENU_SUBITEM_SELECTION_BACKGROUND_V6.ToColor();
                }
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Highlights the top button whose Tag equals the given model and opens its sub-items
        /// without raising OnMenuItemSelected. Single throws if no button, or more than one button,
        /// matches.
        /// </summary>
        public void SelectMenuItem(MainMenuItemViewModel mainMenuItemViewModel)
        {
            if (SelectedMenuItem != null)
            {
                SelectedMenuItem.BackColor = Colors.MENU_ITEM_BACKGROUND_V6.ToColor();
            }

            SelectedMenuItem = (from a in _menuButtons where (MainMenuItemViewModel)a.Tag == mainMenuItemViewModel select a).Single();
            SelectedMenuItem.BackColor = Colors.MENU_ITEM_SELECTION_BACKGROUND_V6.ToColor();

            OpenSubMenu(((MainMenuItemViewModel)SelectedMenuItem.Tag).SubItems, false);
        }

        /// <summary>
        /// Goes by the button's Tag, so the button itself need not be in _menuButtons as long as
        /// its model is.
        /// </summary>
        public void SelectMenuItem(Button button)
        {
            var mainMenuItemViewModel = (MainMenuItemViewModel)button.Tag;
            SelectMenuItem(mainMenuItemViewModel);
        }

        /// <summary>
        /// Moves the sub-item highlight and swaps the icons without raising events. It searches the
        /// buttons of the last opened submenu, and Single throws unless exactly one button matches.
        /// </summary>
        public void SelectSubMenuItem(MainMenuItemViewModel mainMenuItemViewModel)
        {
            if (SelectedSubMenuItem != null)
            {
                var previousModel = (MainMenuItemViewModel)SelectedSubMenuItem.Tag;
                if (previousModel.HasIcons)
                {
                    SelectedSubMenuItem.Image = previousModel.Icon;
                }
                SelectedSubMenuItem.BackColor = Colors.MENU_SUBITEM_BACKGROUND_V6.ToColor();
            }

            SelectedSubMenuItem = (from a in _subMenuButtons where (MainMenuItemViewModel)a.Tag == mainMenuItemViewModel select a).Single();
            var model = (MainMenuItemViewModel)SelectedSubMenuItem.Tag;
            if (model.HasIcons)
            {
                SelectedSubMenuItem.Image = model.SelectedIcon;
            }
            SelectedSubMenuItem.BackColor = Colors.MENU_SUBITEM_SELECTION_BACKGROUND_V6.ToColor();
        }

        public void SelectSubMenuItem(Button button)
        {
            var mainMenuItemViewModel = (MainMenuItemViewModel)button.Tag;
            SelectSubMenuItem(mainMenuItemViewModel);
        }

        #endregion

        /// <summary>
        /// Shows the sub-item panel and widens the control to 260; the IsExpanded check makes a
        /// second call do nothing.
        /// </summary>
        private void expand()
        {
            if (IsExpanded)
                return;

            menuSubItemsPanel.Show();
            this.Width = MenuItemWidth + MenuSubItemWidth;
            IsExpanded = true;
        }

        /// <summary>
        /// Hides the sub-item panel and returns to the 80-wide column; it does nothing when the
        /// control is already collapsed.
        /// </summary>
        private void collapse()
        {
            if (!IsExpanded)
                return;

            menuSubItemsPanel.Hide();
            this.Width = MenuItemWidth;
            IsExpanded = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Left-docked item panel is added after the Fill panel, so docking places it against
        /// the left edge first and the sub-item panel fills what remains. MaximumSize caps the
        /// width at 260.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuItemsPanel = new System.Windows.Forms.Panel();
            this.menuSubItemsPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // MenuItemsPanel
            // 
            this.menuItemsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.menuItemsPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuItemsPanel.Location = new System.Drawing.Point(0, 0);
            this.menuItemsPanel.Name = "MenuItemsPanel";
            this.menuItemsPanel.Size = new System.Drawing.Size(70, 600);
            this.menuItemsPanel.TabIndex = 0;
            // 
            // MenuSubItemsPanel
            // 
            this.menuSubItemsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.menuSubItemsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuSubItemsPanel.Location = new System.Drawing.Point(70, 0);
            this.menuSubItemsPanel.Name = "MenuSubItemsPanel";
            this.menuSubItemsPanel.Size = new System.Drawing.Size(140, 600);
            this.menuSubItemsPanel.TabIndex = 1;
            // 
            // MainMenuView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuSubItemsPanel);
            this.Controls.Add(this.menuItemsPanel);
            this.MaximumSize = new System.Drawing.Size(MenuItemWidth + MenuSubItemWidth, 5000);
            this.Name = "MainMenuView";
            this.Size = new System.Drawing.Size(210, 600);
            this.ResumeLayout(false);

        }
    }
}
