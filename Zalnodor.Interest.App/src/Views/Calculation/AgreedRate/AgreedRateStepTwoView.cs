/*
 * Runs a WinForms page for step two of an agreed-rate calculation. On it the user picks four
 * options, each from a small group of buttons: two methods of calculation, two ways of handling
 * negative interest, three repayment orders and three calendar modes. RefreshUI pushes the model
 * into the page. For each stored choice it calls the matching click handler, puts a star beside
 * each recommended choice, and then sizes two layout rows to show or hide their groups. Each click
 * handler keeps its group exclusive: it fills the clicked button's hexagon, empties the others,
 * stores true or false in every button's Tag, copies the group's description from the model into a
 * label and writes the choice into the model. RefreshModel reads those Tags back, so it depends on
 * RefreshUI or user clicks having set every Tag first.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

#endregion

namespace Zalnodor.Interest.App.Views.Calculation.AgreedRate
{
    /// <summary>
    /// Model is not declared in this class, yet nearly every method and click handler reads it. It
    /// must therefore be assigned before RefreshUI runs or the user clicks any option button, or
    /// those members throw a NullReferenceException.
    /// </summary>
    public class AgreedRateStepTwoView : AgreedRateStepTwoViewUC, IAgreedRateStepTwoView
    {
        #region Constants

        private const int TABLE_WITH_TWO_ROWS_HEIGHT   = 82;
        /// <summary>
        /// Absolute height, in pixels, given to rows 2 and 3 of tableLayoutPanelMain when their
        /// groups are shown. The designer starts both rows at 106, so the first RefreshUI that
        /// shows them resizes them.
        /// </summary>
        private const int TABLE_WITH_THREE_ROWS_HEIGHT = 105;

        #endregion

        #region Fields

        /// <summary>
        /// Designer-created controls. The numbered panels, label1 to label5 and the layout tables
        /// only build structure. The option buttons, the recommendation picture boxes and the
        /// description labels are the ones the methods below read and write.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelTitle;
        private Button buttonTitleInformation;
        private TableLayoutPanel tableLayoutPanelMain;
        private Panel panel3;
        private Panel panel4;
        private Label labelRepaymentMethod;
        private PictureBox pictureBox2;
        private TableLayoutPanel tableLayoutPanel6;
        private Button buttonRepaymentMethodInterest;
        private Button buttonRepaymentMethodPrincipal;
        private Panel panel1;
        private Panel panel2;
        private Label labelMethodsOfCalculation;
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel5;
        private Button buttonMethodsOfCalculationComfortable;
        private Button buttonMethodsOfCalculationSimple;
        private Panel panel5;
        private Panel panel6;
        private Label labelMethodsOfCalculations;
        private PictureBox pictureBox3;
        private TableLayoutPanel tableLayoutPanel7;
        private Button buttonMethodsOfCalculationsEngland;
        private Button buttonMethodsOfCalculationsGermany;
        private Button buttonMethodsOfCalculationsFrench;
        private Panel panelMethodsOfCalculation;
        private Panel panel8;
        private Panel panel9;
        private Label label1;
        private Panel panel7;
        private Panel panelMethodsOfCalculations;
        private Panel panel13;
        private Panel panel14;
        private Label label3;
        private Panel panelRepaymentMethod;
        private Panel panel10;
        private Panel panel11;
        private Label label2;
        /// <summary>
        /// These seven picture boxes sit in column 0 beside their buttons. Each holds STEP_TWO_STAR
        /// only while its option is the recommended one in its group, and null otherwise.
        /// </summary>
        private PictureBox pictureBoxRecommendedRepaymentMethodPrincipal;
        private PictureBox pictureBoxRecommendedRepaymentMethodInterest;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationSimple;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationComfortable;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationsFrench;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationsGermany;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationsEngland;
        private Panel panel29;
        private PictureBox pictureBoxLegend;
        private Button buttonRepaymentMethodOnlyPrincipal;
        private PictureBox pictureBoxRecommendedRepaymentMethodOnlyPrincipal;
        private Panel panel12;
        private Panel panel15;
        private Panel panel16;
        private Label labelMethodOfCalculatingInterest;
        private PictureBox pictureBox4;
        private TableLayoutPanel tableLayoutPanel2;
        private PictureBox pictureBoxRecomendedMethodOfCalculatingInterestWithNegative;
        private PictureBox pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative;
        private Button buttonWithNegativeInterest;
        private Button buttonWithoutNegativeInterest;
        private Panel panel17;
        private Panel panel18;
        private Label label5;
        private TextBox textBoxLegend;
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructors

        public AgreedRateStepTwoView()
        {
            // Must come first, because InitializeDesign dereferences the controls created here and
            // would fail on any field still unset.
            InitializeComponent();
            InitializeDesign();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each InitButtons call runs a click handler, which copies a description from Model into
        /// the group's label and writes the same choice back into Model, so the model values end up
        /// unchanged. The recommendation calls only swap star images. Any enum value the switches
        /// do not handle throws, which leaves every later group unrefreshed.
        /// </summary>
        public override void RefreshUI()
        {
            // Upper-cases the title, so "Step two" becomes "STEP TWO". A null title is passed
            // through as null rather than calling ToUpper on it.
            this.labelTitle.Text = this.Model.Title != null ? this.Model.Title.ToUpper() : this.Model.Title;
            InitButtonsMethodsOfCalculation(this.Model.MethodOfCalculation);
            InitButtonRepaymentMethod(this.Model.PaymentMethod);
            InitButtonMethodsOfCalculations(this.Model.ModeOfCalculation);
            InitButtonsMethodsOfCalculatingInterest(this.Model.MethodOfCalculatingInterest);
            InitRecommendedActionMethodsOfCalculation(this.Model.RecommendedMethodOfCalculation);
            InitRecommendedActionRepaymentMethod(this.Model.RecommendedPaymentMethod);
            InitRecommendedActionMethodsOfCalculations(this.Model.RecommendedModeOfCalculation);
            InitRecommendedActionMethodsOfCalculatingInterest(
                this.Model.RecommendedMethodOfCalculatingInterest
                );
            // Visibility only changes row height. The hidden panels stay in the table with their
            // Tags intact, and RefreshModel still reads them.
            InitRepaymentMethodVisibility(this.Model.IsRepaymentMethodVisible);
            InitMethodOfCalculationVisibility(this.Model.IsMethodsOfCalculationVisible);
        }

        /// <summary>
        /// Reads the selection back from the button Tags. Every Tag starts null until a click
        /// handler sets it, and unboxing null to bool throws, so all four groups must have been set
        /// before this runs. For example, after the Germany button is clicked its Tag is true and
        /// England's and French's are false, so ModeOfCalculation becomes German.
        /// </summary>
        public override void RefreshModel()
        {
            this.Model.MethodOfCalculation           = this.SelectedMethodsOfCalculationButton();
            this.Model.PaymentMethod                 = this.SelectedRepaymentMethodButton();
            this.Model.ModeOfCalculation             = this.SelectedMethodsOfCalculationsButton();
            this.Model.MethodOfCalculatingInterest   = this.SelectedMethodOfCalculatingInterestButton();
        }

        /// <summary>
        /// Runtime styling kept out of the designer code: the background colours come from Colors,
        /// the images from Icons, and the legend text from Strings.
        /// </summary>
        private void InitializeDesign()
        {
            this.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            this.buttonTitleInformation.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            this.buttonTitleInformation.Image = Icons.INFO_CLICKABLE;
            this.buttonTitleInformation.ImageAlign = ContentAlignment.MiddleCenter;
            // The designer code does not wire this button's Click, so the handler is attached
            // here. Each extra call of InitializeDesign would attach it again and open the dialog
            // once more per click.
            this.buttonTitleInformation.Click += this.buttonTitleInformation_Click;

            // The legend shows the same STEP_TWO_STAR image that the recommendation methods place
            // beside recommended options, next to STEP_TWO_LEGEND_TEXT.
            this.pictureBoxLegend.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxLegend.BackgroundImage       = Icons.STEP_TWO_STAR;
            this.pictureBoxLegend.BackColor             = Color.White;
            this.textBoxLegend.Text                     = Strings.STEP_TWO_LEGEND_TEXT;
            this.textBoxLegend.BackColor                = Colors.MAIN_COLOR_V6.ToColor();
            this.textBoxLegend.ForeColor                = Colors.BUTTON_TEXT.ToColor();

            // The option buttons listed here start with an empty gray hexagon. The full hexagon
            // appears only once a click handler marks a button as selected.
            this.buttonMethodsOfCalculationComfortable.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationComfortable.BackColor =
                Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            this.buttonMethodsOfCalculationsEngland.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsEngland.BackColor =
                Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            this.buttonMethodsOfCalculationsFrench.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsFrench.BackColor =
                Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            this.buttonMethodsOfCalculationsGermany.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsGermany.BackColor =
                Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            this.buttonMethodsOfCalculationSimple.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationSimple.BackColor =
                Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            this.buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodInterest.BackColor =
                Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            this.buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodPrincipal.BackColor =
                Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            this.buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodOnlyPrincipal.BackColor =
                Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            // Gray info icons, shown at the left edge of each group's description area.
            this.pictureBox1.BackgroundImage = Icons.INFO_GRAY;
            this.pictureBox2.BackgroundImage = Icons.INFO_GRAY;
            this.pictureBox3.BackgroundImage = Icons.INFO_GRAY;
            this.pictureBox4.BackgroundImage = Icons.INFO_GRAY;
        }

        private void buttonTitleInformation_Click(object sender, EventArgs e)
        {
            // Opens a modal dialog with the default step-two information text. ShowDialog blocks
            // until the user closes it.
            new InformationMessageForm(
                Strings.BASE_STEP_TWO_DEFAULT_INFORMATION_TEXT,
                Strings.STEP_TWO
                ).ShowDialog();
        }

        /// <summary>
        /// Row 2 of tableLayoutPanelMain holds panelRepaymentMethod. The row is sized in absolute
        /// pixels, so a height of 0 collapses the whole group and the percent-sized row 4 takes the
        /// freed space.
        /// </summary>
        private void InitRepaymentMethodVisibility(bool isRepaymentMethodVisible)
        {
            if(isRepaymentMethodVisible)
            {
                this.tableLayoutPanelMain.RowStyles[2].Height = TABLE_WITH_THREE_ROWS_HEIGHT;
            }
            else
            {
                this.tableLayoutPanelMain.RowStyles[2].Height = 0;
            }
        }

        /// <summary>
        /// Row 3 holds panelMethodsOfCalculations, the calendar modes group. The same rule applies:
        /// 105 pixels when shown, 0 to collapse it.
        /// </summary>
        private void InitMethodOfCalculationVisibility(bool isMethodOfCalculationVisible)
        {
            if(isMethodOfCalculationVisible)
            {
                this.tableLayoutPanelMain.RowStyles[3].Height = TABLE_WITH_THREE_ROWS_HEIGHT;
            }
            else
            {
                this.tableLayoutPanelMain.RowStyles[3].Height = 0;
            }
        }

        /// <summary>
        /// Exactly one of the two star boxes gets the star and the other is set to null, so a later
        /// RefreshUI with a different recommendation leaves no old star behind. An unhandled value
        /// throws before either box changes.
        /// </summary>
        private void InitRecommendedActionMethodsOfCalculation(CalculationMethod recommendedMethod)
        {
            switch(recommendedMethod)
            {
                case CalculationMethod.Comfortable:
                    this.pictureBoxRecommendedMethodsOfCalculationComfortable.BackgroundImage =
                        Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedMethodsOfCalculationSimple.BackgroundImage = null;
                    break;
                case CalculationMethod.Simple:
                    this.pictureBoxRecommendedMethodsOfCalculationComfortable.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationSimple.BackgroundImage =
                        Icons.STEP_TWO_STAR;
                    break;
                default:
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Same two-box pattern as InitRecommendedActionMethodsOfCalculation, for the
        /// negative-interest group.
        /// </summary>
        private void InitRecommendedActionMethodsOfCalculatingInterest(
            MethodOfCalculatingInterest recommendedMethod
            )
        {
            switch(recommendedMethod)
            {
                case MethodOfCalculatingInterest.WithoutNegativeInterest:
                    this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative
                        .BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.BackgroundImage
                        = null;
                    break;
                case MethodOfCalculatingInterest.WithNegativeInterest:
                    this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative
                        .BackgroundImage = null;
                    this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.BackgroundImage
                        = Icons.STEP_TWO_STAR;
                    break;
                default:
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Same pattern over three boxes. For example, French clears the England and Germany boxes
        /// and stars the French box.
        /// </summary>
        private void InitRecommendedActionMethodsOfCalculations(CalculationMode calculationMode)
        {
            switch(calculationMode)
            {
                case CalculationMode.English:
                    this.pictureBoxRecommendedMethodsOfCalculationsEngland.BackgroundImage =
                        Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedMethodsOfCalculationsGermany.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationsFrench.BackgroundImage = null;
                    break;
                case CalculationMode.German:
                    this.pictureBoxRecommendedMethodsOfCalculationsEngland.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationsGermany.BackgroundImage =
                        Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedMethodsOfCalculationsFrench.BackgroundImage = null;
                    break;
                case CalculationMode.French:
                    this.pictureBoxRecommendedMethodsOfCalculationsEngland.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationsGermany.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationsFrench.BackgroundImage =
                        Icons.STEP_TWO_STAR;
                    break;
                default:
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Three-way version for the repayment group. The star goes into the box in the same table
        /// row as the button that the same enum value selects in InitButtonRepaymentMethod.
        /// </summary>
        private void InitRecommendedActionRepaymentMethod(
            CalculationPaymentMethod calculationPaymentMethod
            )
        {
            switch(calculationPaymentMethod)
            {
                case CalculationPaymentMethod.InterestAndPrincipal:
                    this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImage =
                        Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImage
                        = null;
                    break;
                case CalculationPaymentMethod.PrincipalAndInterest:
                    this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImage =
                        Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImage
                        = null;
                    break;
                case CalculationPaymentMethod.OnlyPrincipal:
                    this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImage =
                        Icons.STEP_TWO_STAR;
                    break;
                default:
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Calls the click handler directly with null sender and null args, which the handlers
        /// never read. The buttons, Tags, description label and Model therefore change exactly as
        /// they would for a user click.
        /// </summary>
        private void InitButtonsMethodsOfCalculation(CalculationMethod methodsOfCalculation)
        {
            switch(methodsOfCalculation)
            {
                case CalculationMethod.Comfortable:
                    this.buttonMethodsOfCalculationComfortable_Click(null, null);
                    break;
                case CalculationMethod.Simple:
                    this.buttonMethodsOfCalculationSimple_Click(null, null);
                    break;
                default:
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Maps WithoutNegativeInterest and WithNegativeInterest to their handlers.
        /// SelectedMethodOfCalculatingInterestButton applies the same mapping in reverse.
        /// </summary>
        private void InitButtonsMethodsOfCalculatingInterest(
            MethodOfCalculatingInterest methodOfCalculatingInterest
            )
        {
            switch(methodOfCalculatingInterest)
            {
                case MethodOfCalculatingInterest.WithoutNegativeInterest:
                    this.buttonWithoutNegativeInterest_Click(null, null);
                    break;
                case MethodOfCalculatingInterest.WithNegativeInterest:
                    this.buttonWithNegativeInterest_Click(null, null);
                    break;
                default:
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// InterestAndPrincipal selects buttonRepaymentMethodInterest, PrincipalAndInterest selects
        /// buttonRepaymentMethodPrincipal, and OnlyPrincipal selects
        /// buttonRepaymentMethodOnlyPrincipal. SelectedRepaymentMethodButton reverses the same
        /// mapping.
        /// </summary>
        private void InitButtonRepaymentMethod(CalculationPaymentMethod repaymentMethod)
        {
            switch(repaymentMethod)
            {
                case CalculationPaymentMethod.InterestAndPrincipal:
                    this.buttonRepaymentMethodInterest_Click(null, null);
                    break;
                case CalculationPaymentMethod.PrincipalAndInterest:
                    this.buttonRepaymentMethodPrincipal_Click(null, null);
                    break;
                case CalculationPaymentMethod.OnlyPrincipal:
                    this.buttonRepaymentMethodOnlyPrincipal_Click(null, null);
                    break;
                default:
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// English, German and French select the England, Germany and French buttons respectively,
        /// matching the reverse lookup in SelectedMethodsOfCalculationsButton.
        /// </summary>
        private void InitButtonMethodsOfCalculations(CalculationMode methodsOfCalculations)
        {
            switch(methodsOfCalculations)
            {
                case CalculationMode.English:
                    this.buttonMethodsOfCalculationsEngland_Click(null, null);
                    break;
                case CalculationMode.German:
                    this.buttonMethodsOfCalculationsGermany_Click(null, null);
                    break;
                case CalculationMode.French:
                    this.buttonMethodsOfCalculationsFrench_Click(null, null);
                    break;
                default:
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Returns the option of the first button whose Tag is true. The click handlers leave
        /// exactly one Tag true per group, so the check order does not change the result. If
        /// neither Tag is true it throws, and a null Tag fails at the cast.
        /// </summary>
        private CalculationMethod SelectedMethodsOfCalculationButton()
        {
            if((bool)this.buttonMethodsOfCalculationComfortable.Tag)
                return CalculationMethod.Comfortable;
            else if((bool)this.buttonMethodsOfCalculationSimple.Tag)
                return CalculationMethod.Simple;
            else throw new Exception("Invalid type");
        }

        /// <summary>
        /// Same lookup for the negative-interest pair, checking the "without" button first.
        /// </summary>
        private MethodOfCalculatingInterest SelectedMethodOfCalculatingInterestButton()
        {
            if((bool)this.buttonWithoutNegativeInterest.Tag)
                return MethodOfCalculatingInterest.WithoutNegativeInterest;
            else if((bool)this.buttonWithNegativeInterest.Tag)
                return MethodOfCalculatingInterest.WithNegativeInterest;
            else throw new Exception("Invalid type");
        }

        /// <summary>
        /// For example, after buttonRepaymentMethodOnlyPrincipal_Click the Tags are false, false,
        /// true. The first two checks fail and OnlyPrincipal is returned.
        /// </summary>
        private CalculationPaymentMethod SelectedRepaymentMethodButton()
        {
            if((bool)this.buttonRepaymentMethodInterest.Tag)
                return CalculationPaymentMethod.InterestAndPrincipal;
            else if((bool)this.buttonRepaymentMethodPrincipal.Tag)
                return CalculationPaymentMethod.PrincipalAndInterest;
            else if((bool)this.buttonRepaymentMethodOnlyPrincipal.Tag)
                return CalculationPaymentMethod.OnlyPrincipal;
            else throw new Exception("Invalid type");
        }

        /// <summary>
        /// Same lookup across England, Germany and French. It throws if none of the three Tags is
        /// true.
        /// </summary>
        private CalculationMode SelectedMethodsOfCalculationsButton()
        {
            if((bool)this.buttonMethodsOfCalculationsEngland.Tag)
                return CalculationMode.English;
            else if((bool)this.buttonMethodsOfCalculationsGermany.Tag)
                return CalculationMode.German;
            else if((bool)this.buttonMethodsOfCalculationsFrench.Tag)
                return CalculationMode.French;
            else throw new Exception("Invalid type");
        }

        /// <summary>
        /// Every handler in this group sets the image and Tag of both buttons, not just the clicked
        /// one, which keeps exactly one Tag true after any click. The description comes from Model,
        /// so Model must be set before the user can click.
        /// </summary>
        private void buttonMethodsOfCalculationSimple_Click(object sender, EventArgs e)
        {
            this.labelMethodsOfCalculation.Text = this.Model.DescriptionForMethodsOfCalculationSimple;
            this.buttonMethodsOfCalculationComfortable.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationComfortable.Tag = false;
            this.buttonMethodsOfCalculationSimple.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonMethodsOfCalculationSimple.Tag = true;
            this.Model.MethodOfCalculation = CalculationMethod.Simple;
        }

        /// <summary>
        /// Mirror image of the Simple handler: Comfortable gets the full hexagon and a true Tag,
        /// Simple gets the empty hexagon and a false Tag.
        /// </summary>
        private void buttonMethodsOfCalculationComfortable_Click(object sender, EventArgs e)
        {
            this.labelMethodsOfCalculation.Text = this.Model.DescriptionForMethodsOfCalculationConformal;
            this.buttonMethodsOfCalculationComfortable.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonMethodsOfCalculationComfortable.Tag = true;
            this.buttonMethodsOfCalculationSimple.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationSimple.Tag = false;
            this.Model.MethodOfCalculation = CalculationMethod.Comfortable;
        }

        /// <summary>
        /// The negative-interest pair follows the same pattern. The label text and the model value
        /// both come from the option that was clicked.
        /// </summary>
        private void buttonWithoutNegativeInterest_Click(object sender, EventArgs e)
        {
            this.labelMethodOfCalculatingInterest.Text =
                this.Model.DescriptionForMethodOfCalculatingInterestWithoutNegative;
            this.buttonWithoutNegativeInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonWithoutNegativeInterest.Tag = true;
            this.buttonWithNegativeInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonWithNegativeInterest.Tag = false;
            this.Model.MethodOfCalculatingInterest = MethodOfCalculatingInterest.WithoutNegativeInterest;
        }

        private void buttonWithNegativeInterest_Click(object sender, EventArgs e)
        {
            this.labelMethodOfCalculatingInterest.Text =
                this.Model.DescriptionForMethodOfCalculatingInterestWithNegative;
            this.buttonWithoutNegativeInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonWithoutNegativeInterest.Tag = false;
            this.buttonWithNegativeInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonWithNegativeInterest.Tag = true;
            this.Model.MethodOfCalculatingInterest = MethodOfCalculatingInterest.WithNegativeInterest;
        }

        /// <summary>
        /// In the repayment group, each of the three handlers writes all three buttons, so
        /// whichever button was selected before is always cleared.
        /// </summary>
        private void buttonRepaymentMethodInterest_Click(object sender, EventArgs e)
        {
            this.labelRepaymentMethod.Text = this.Model.DescriptionForRepaymentMethodInterestAndPrincipal;
            this.buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonRepaymentMethodInterest.Tag = true;
            this.buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodPrincipal.Tag = false;
            this.buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodOnlyPrincipal.Tag = false;
            this.Model.PaymentMethod = CalculationPaymentMethod.InterestAndPrincipal;
        }

        /// <summary>
        /// Selects the middle repayment button and stores PrincipalAndInterest in the model.
        /// </summary>
        private void buttonRepaymentMethodPrincipal_Click(object sender, EventArgs e)
        {
            this.labelRepaymentMethod.Text = this.Model.DescriptionForRepaymentMethodPrincipalAndInterest;
            this.buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodInterest.Tag = false;
            this.buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonRepaymentMethodPrincipal.Tag = true;
            this.buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodOnlyPrincipal.Tag = false;
            this.Model.PaymentMethod = CalculationPaymentMethod.PrincipalAndInterest;
        }

        /// <summary>
        /// Selects the third repayment button and stores OnlyPrincipal in the model.
        /// </summary>
        private void buttonRepaymentMethodOnlyPrincipal_Click(object sender, EventArgs e)
        {
            this.labelRepaymentMethod.Text = this.Model.DescriptionForRepaymentMethodOnlyPrincipal;
            this.buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodInterest.Tag = false;
            this.buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodPrincipal.Tag = false;
            this.buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonRepaymentMethodOnlyPrincipal.Tag = true;
            this.Model.PaymentMethod = CalculationPaymentMethod.OnlyPrincipal;
        }

        /// <summary>
        /// The calendar-mode handlers follow the three-button pattern. The England button maps to
        /// CalculationMode.English.
        /// </summary>
        private void buttonMethodsOfCalculationsEngland_Click(object sender, EventArgs e)
        {
            this.labelMethodsOfCalculations.Text = this.Model.DescriptionForMethodsOfCalculationsEngland;
            this.buttonMethodsOfCalculationsEngland.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonMethodsOfCalculationsEngland.Tag = true;
            this.buttonMethodsOfCalculationsGermany.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsGermany.Tag = false;
            this.buttonMethodsOfCalculationsFrench.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsFrench.Tag = false;
            this.Model.ModeOfCalculation = CalculationMode.English;
        }

        /// <summary>
        /// The Germany button maps to CalculationMode.German, and the England and French buttons
        /// are cleared.
        /// </summary>
        private void buttonMethodsOfCalculationsGermany_Click(object sender, EventArgs e)
        {
            this.labelMethodsOfCalculations.Text = this.Model.DescriptionForMethodsOfCalculationsGerman;
            this.buttonMethodsOfCalculationsEngland.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsEngland.Tag = false;
            this.buttonMethodsOfCalculationsGermany.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonMethodsOfCalculationsGermany.Tag = true;
            this.buttonMethodsOfCalculationsFrench.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsFrench.Tag = false;
            this.Model.ModeOfCalculation = CalculationMode.German;
        }

        /// <summary>
        /// The French button maps to CalculationMode.French, and the England and Germany buttons
        /// are cleared.
        /// </summary>
        private void buttonMethodsOfCalculationsFrench_Click(object sender, EventArgs e)
        {
            this.labelMethodsOfCalculations.Text = this.Model.DescriptionForMethodsOfCalculationsFrench;
            this.buttonMethodsOfCalculationsEngland.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsEngland.Tag = false;
            this.buttonMethodsOfCalculationsGermany.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsGermany.Tag = false;
            this.buttonMethodsOfCalculationsFrench.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonMethodsOfCalculationsFrench.Tag = true;
            this.Model.ModeOfCalculation = CalculationMode.French;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Standard disposal pattern. components is disposed only when disposing is true and it is
        /// non-null, and then the base class disposes the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a title row docked at the top, a legend strip docked at the bottom,
        /// and tableLayoutPanelMain filling the rest. The main table has four absolute rows (87,
        /// 87, 106 and 106 pixels) for the calculation-method, interest, repayment and calendar
        /// groups, plus a percent row for leftover space. Each group has a 165-pixel table on the
        /// left, with a 15-pixel star column beside its buttons, and a gray description label to
        /// the right. InitRepaymentMethodVisibility and InitMethodOfCalculationVisibility use
        /// RowStyles indexes 2 and 3, so they depend on the order in which the rows are added here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.labelRepaymentMethod = new Label();
            this.pictureBox2 = new PictureBox();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.buttonRepaymentMethodOnlyPrincipal = new Button();
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal = new PictureBox();
            this.pictureBoxRecommendedRepaymentMethodPrincipal = new PictureBox();
            this.pictureBoxRecommendedRepaymentMethodInterest = new PictureBox();
            this.buttonRepaymentMethodPrincipal = new Button();
            this.buttonRepaymentMethodInterest = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.buttonTitleInformation = new Button();
            this.labelTitle = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.labelMethodsOfCalculation = new Label();
            this.pictureBox1 = new PictureBox();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.pictureBoxRecommendedMethodsOfCalculationSimple = new PictureBox();
            this.pictureBoxRecommendedMethodsOfCalculationComfortable = new PictureBox();
            this.buttonMethodsOfCalculationSimple = new Button();
            this.buttonMethodsOfCalculationComfortable = new Button();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.panel12 = new Panel();
            this.panel15 = new Panel();
            this.panel16 = new Panel();
            this.labelMethodOfCalculatingInterest = new Label();
            this.pictureBox4 = new PictureBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative = new PictureBox();
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative = new PictureBox();
            this.buttonWithNegativeInterest = new Button();
            this.buttonWithoutNegativeInterest = new Button();
            this.panel17 = new Panel();
            this.panel18 = new Panel();
            this.label5 = new Label();
            this.panelMethodsOfCalculation = new Panel();
            this.panel8 = new Panel();
            this.panel9 = new Panel();
            this.label1 = new Label();
            this.panel7 = new Panel();
            this.panelRepaymentMethod = new Panel();
            this.panel10 = new Panel();
            this.panel11 = new Panel();
            this.label2 = new Label();
            this.panelMethodsOfCalculations = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.labelMethodsOfCalculations = new Label();
            this.pictureBox3 = new PictureBox();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.pictureBoxRecommendedMethodsOfCalculationsFrench = new PictureBox();
            this.pictureBoxRecommendedMethodsOfCalculationsGermany = new PictureBox();
            this.pictureBoxRecommendedMethodsOfCalculationsEngland = new PictureBox();
            this.buttonMethodsOfCalculationsFrench = new Button();
            this.buttonMethodsOfCalculationsGermany = new Button();
            this.buttonMethodsOfCalculationsEngland = new Button();
            this.panel13 = new Panel();
            this.panel14 = new Panel();
            this.label3 = new Label();
            this.panel29 = new Panel();
            this.textBoxLegend = new TextBox();
            this.pictureBoxLegend = new PictureBox();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodPrincipal)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodInterest)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationSimple)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationComfortable)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel16.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative)).BeginInit();
            this.panel17.SuspendLayout();
            this.panelMethodsOfCalculation.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panelRepaymentMethod.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panelMethodsOfCalculations.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsFrench)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsGermany)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsEngland)).BeginInit();
            this.panel13.SuspendLayout();
            this.panel29.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxLegend)).BeginInit();
            this.SuspendLayout();
            //
            // panel3
            //
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.tableLayoutPanel6);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 20);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(584, 79);
            this.panel3.TabIndex = 5;
            //
            // panel4
            //
            this.panel4.Controls.Add(this.labelRepaymentMethod);
            this.panel4.Controls.Add(this.pictureBox2);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(165, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(419, 79);
            this.panel4.TabIndex = 1;
            //
            // labelRepaymentMethod
            //
            this.labelRepaymentMethod.BackColor = Color.Gainsboro;
            this.labelRepaymentMethod.Dock = DockStyle.Fill;
            this.labelRepaymentMethod.Location = new Point(32, 0);
            this.labelRepaymentMethod.Name = "labelRepaymentMethod";
            this.labelRepaymentMethod.Size = new Size(387, 79);
            this.labelRepaymentMethod.TabIndex = 1;
            this.labelRepaymentMethod.Text = "label1";
            this.labelRepaymentMethod.TextAlign = ContentAlignment.MiddleLeft;
            //
            // pictureBox2
            //
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox2.Dock = DockStyle.Left;
            this.pictureBox2.Location = new Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(32, 79);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            //
            // tableLayoutPanel6
            //
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.buttonRepaymentMethodOnlyPrincipal, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.pictureBoxRecommendedRepaymentMethodPrincipal, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.pictureBoxRecommendedRepaymentMethodInterest, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.buttonRepaymentMethodPrincipal, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.buttonRepaymentMethodInterest, 1, 0);
            this.tableLayoutPanel6.Dock = DockStyle.Left;
            this.tableLayoutPanel6.Location = new Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 4;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new Size(165, 79);
            this.tableLayoutPanel6.TabIndex = 0;
            //
            // buttonRepaymentMethodOnlyPrincipal
            //
            this.buttonRepaymentMethodOnlyPrincipal.Dock = DockStyle.Fill;
            this.buttonRepaymentMethodOnlyPrincipal.FlatAppearance.BorderSize = 0;
            this.buttonRepaymentMethodOnlyPrincipal.FlatStyle = FlatStyle.Flat;
            this.buttonRepaymentMethodOnlyPrincipal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonRepaymentMethodOnlyPrincipal.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodOnlyPrincipal.Location = new Point(15, 50);
            this.buttonRepaymentMethodOnlyPrincipal.Margin = new Padding(0);
            this.buttonRepaymentMethodOnlyPrincipal.Name = "buttonRepaymentMethodOnlyPrincipal";
            this.buttonRepaymentMethodOnlyPrincipal.Size = new Size(150, 25);
            this.buttonRepaymentMethodOnlyPrincipal.TabIndex = 4;
            this.buttonRepaymentMethodOnlyPrincipal.Text = "Glavnica";
            this.buttonRepaymentMethodOnlyPrincipal.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodOnlyPrincipal.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonRepaymentMethodOnlyPrincipal.UseVisualStyleBackColor = true;
            this.buttonRepaymentMethodOnlyPrincipal.Click += new EventHandler(this.buttonRepaymentMethodOnlyPrincipal_Click);
            //
            // pictureBoxRecommendedRepaymentMethodOnlyPrincipal
            //
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Location = new Point(1, 51);
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Margin = new Padding(1);
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Name = "pictureBoxRecommendedRepaymentMethodOnlyPrincipal";
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Size = new Size(13, 23);
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.TabIndex = 3;
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.TabStop = false;
            //
            // pictureBoxRecommendedRepaymentMethodPrincipal
            //
            this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Location = new Point(1, 26);
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Margin = new Padding(1);
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Name = "pictureBoxRecommendedRepaymentMethodPrincipal";
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Size = new Size(13, 23);
            this.pictureBoxRecommendedRepaymentMethodPrincipal.TabIndex = 2;
            this.pictureBoxRecommendedRepaymentMethodPrincipal.TabStop = false;
            //
            // pictureBoxRecommendedRepaymentMethodInterest
            //
            this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedRepaymentMethodInterest.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedRepaymentMethodInterest.Location = new Point(1, 1);
            this.pictureBoxRecommendedRepaymentMethodInterest.Margin = new Padding(1);
            this.pictureBoxRecommendedRepaymentMethodInterest.Name = "pictureBoxRecommendedRepaymentMethodInterest";
            this.pictureBoxRecommendedRepaymentMethodInterest.Size = new Size(13, 23);
            this.pictureBoxRecommendedRepaymentMethodInterest.TabIndex = 2;
            this.pictureBoxRecommendedRepaymentMethodInterest.TabStop = false;
            //
            // buttonRepaymentMethodPrincipal
            //
            this.buttonRepaymentMethodPrincipal.Dock = DockStyle.Fill;
            this.buttonRepaymentMethodPrincipal.FlatAppearance.BorderSize = 0;
            this.buttonRepaymentMethodPrincipal.FlatStyle = FlatStyle.Flat;
            this.buttonRepaymentMethodPrincipal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonRepaymentMethodPrincipal.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodPrincipal.Location = new Point(15, 25);
            this.buttonRepaymentMethodPrincipal.Margin = new Padding(0);
            this.buttonRepaymentMethodPrincipal.Name = "buttonRepaymentMethodPrincipal";
            this.buttonRepaymentMethodPrincipal.Size = new Size(150, 25);
            this.buttonRepaymentMethodPrincipal.TabIndex = 2;
            this.buttonRepaymentMethodPrincipal.Text = "Glavnica pa kamata";
            this.buttonRepaymentMethodPrincipal.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodPrincipal.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonRepaymentMethodPrincipal.UseVisualStyleBackColor = true;
            this.buttonRepaymentMethodPrincipal.Click += new EventHandler(this.buttonRepaymentMethodPrincipal_Click);
            //
            // buttonRepaymentMethodInterest
            //
            this.buttonRepaymentMethodInterest.Dock = DockStyle.Fill;
            this.buttonRepaymentMethodInterest.FlatAppearance.BorderSize = 0;
            this.buttonRepaymentMethodInterest.FlatStyle = FlatStyle.Flat;
            this.buttonRepaymentMethodInterest.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonRepaymentMethodInterest.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodInterest.Location = new Point(15, 0);
            this.buttonRepaymentMethodInterest.Margin = new Padding(0);
            this.buttonRepaymentMethodInterest.Name = "buttonRepaymentMethodInterest";
            this.buttonRepaymentMethodInterest.Size = new Size(150, 25);
            this.buttonRepaymentMethodInterest.TabIndex = 2;
            this.buttonRepaymentMethodInterest.Text = "Kamata pa glavnica";
            this.buttonRepaymentMethodInterest.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodInterest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonRepaymentMethodInterest.UseVisualStyleBackColor = true;
            this.buttonRepaymentMethodInterest.Click += new EventHandler(this.buttonRepaymentMethodInterest_Click);
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Controls.Add(this.buttonTitleInformation, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelTitle, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(8, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RightToLeft = RightToLeft.No;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(584, 32);
            this.tableLayoutPanel1.TabIndex = 5;
            //
            // buttonTitleInformation
            //
            this.buttonTitleInformation.BackColor = SystemColors.Control;
            this.buttonTitleInformation.Dock = DockStyle.Fill;
            this.buttonTitleInformation.FlatAppearance.BorderSize = 0;
            this.buttonTitleInformation.FlatStyle = FlatStyle.Flat;
            this.buttonTitleInformation.Location = new Point(552, 0);
            this.buttonTitleInformation.Margin = new Padding(0);
            this.buttonTitleInformation.Name = "buttonTitleInformation";
            this.buttonTitleInformation.Size = new Size(32, 32);
            this.buttonTitleInformation.TabIndex = 1;
            this.buttonTitleInformation.UseVisualStyleBackColor = false;
            //
            // labelTitle
            //
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = Color.White;
            this.labelTitle.Location = new Point(35, 3);
            this.labelTitle.Margin = new Padding(3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(514, 26);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Naslov";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            //
            // panel1
            //
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.tableLayoutPanel5);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 22);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(584, 58);
            this.panel1.TabIndex = 5;
            //
            // panel2
            //
            this.panel2.Controls.Add(this.labelMethodsOfCalculation);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(165, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(419, 58);
            this.panel2.TabIndex = 1;
            //
            // labelMethodsOfCalculation
            //
            this.labelMethodsOfCalculation.BackColor = Color.Gainsboro;
            this.labelMethodsOfCalculation.Dock = DockStyle.Fill;
            this.labelMethodsOfCalculation.Location = new Point(32, 0);
            this.labelMethodsOfCalculation.Name = "labelMethodsOfCalculation";
            this.labelMethodsOfCalculation.Size = new Size(387, 58);
            this.labelMethodsOfCalculation.TabIndex = 1;
            this.labelMethodsOfCalculation.Text = "label1";
            this.labelMethodsOfCalculation.TextAlign = ContentAlignment.MiddleLeft;
            //
            // pictureBox1
            //
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.Dock = DockStyle.Left;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 58);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            //
            // tableLayoutPanel5
            //
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationSimple, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationComfortable, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.buttonMethodsOfCalculationSimple, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.buttonMethodsOfCalculationComfortable, 1, 0);
            this.tableLayoutPanel5.Dock = DockStyle.Left;
            this.tableLayoutPanel5.Location = new Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new Size(165, 58);
            this.tableLayoutPanel5.TabIndex = 0;
            //
            // pictureBoxRecommendedMethodsOfCalculationSimple
            //
            this.pictureBoxRecommendedMethodsOfCalculationSimple.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Location = new Point(1, 26);
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Name = "pictureBoxRecommendedMethodsOfCalculationSimple";
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Size = new Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationSimple.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationSimple.TabStop = false;
            //
            // pictureBoxRecommendedMethodsOfCalculationComfortable
            //
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Location = new Point(1, 1);
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Name = "pictureBoxRecommendedMethodsOfCalculationComfortable";
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Size = new Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.TabStop = false;
            //
            // buttonMethodsOfCalculationSimple
            //
            this.buttonMethodsOfCalculationSimple.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationSimple.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationSimple.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationSimple.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationSimple.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationSimple.Location = new Point(15, 25);
            this.buttonMethodsOfCalculationSimple.Margin = new Padding(0);
            this.buttonMethodsOfCalculationSimple.Name = "buttonMethodsOfCalculationSimple";
            this.buttonMethodsOfCalculationSimple.Size = new Size(150, 25);
            this.buttonMethodsOfCalculationSimple.TabIndex = 2;
            this.buttonMethodsOfCalculationSimple.Text = "Prosta";
            this.buttonMethodsOfCalculationSimple.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationSimple.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationSimple.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationSimple.Click += new EventHandler(this.buttonMethodsOfCalculationSimple_Click);
            //
            // buttonMethodsOfCalculationComfortable
            //
            this.buttonMethodsOfCalculationComfortable.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationComfortable.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationComfortable.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationComfortable.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationComfortable.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationComfortable.Location = new Point(15, 0);
            this.buttonMethodsOfCalculationComfortable.Margin = new Padding(0);
            this.buttonMethodsOfCalculationComfortable.Name = "buttonMethodsOfCalculationComfortable";
            this.buttonMethodsOfCalculationComfortable.Size = new Size(150, 25);
            this.buttonMethodsOfCalculationComfortable.TabIndex = 2;
            this.buttonMethodsOfCalculationComfortable.Text = "Konformna";
            this.buttonMethodsOfCalculationComfortable.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationComfortable.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationComfortable.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationComfortable.Click += new EventHandler(this.buttonMethodsOfCalculationComfortable_Click);
            //
            // tableLayoutPanelMain
            //
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.panel12, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.panelMethodsOfCalculation, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelRepaymentMethod, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.panelMethodsOfCalculations, 0, 3);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(8, 40);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 5;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 87F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 87F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new Size(584, 514);
            this.tableLayoutPanelMain.TabIndex = 6;
            //
            // panel12
            //
            this.panel12.Controls.Add(this.panel15);
            this.panel12.Controls.Add(this.panel17);
            this.panel12.Controls.Add(this.label5);
            this.panel12.Dock = DockStyle.Fill;
            this.panel12.Location = new Point(0, 87);
            this.panel12.Margin = new Padding(0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new Size(584, 87);
            this.panel12.TabIndex = 9;
            //
            // panel15
            //
            this.panel15.BackColor = Color.White;
            this.panel15.Controls.Add(this.panel16);
            this.panel15.Controls.Add(this.tableLayoutPanel2);
            this.panel15.Dock = DockStyle.Fill;
            this.panel15.Location = new Point(0, 20);
            this.panel15.Margin = new Padding(0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new Size(584, 60);
            this.panel15.TabIndex = 5;
            //
            // panel16
            //
            this.panel16.Controls.Add(this.labelMethodOfCalculatingInterest);
            this.panel16.Controls.Add(this.pictureBox4);
            this.panel16.Dock = DockStyle.Fill;
            this.panel16.Location = new Point(165, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new Size(419, 60);
            this.panel16.TabIndex = 1;
            //
            // labelMethodOfCalculatingInterest
            //
            this.labelMethodOfCalculatingInterest.BackColor = Color.Gainsboro;
            this.labelMethodOfCalculatingInterest.Dock = DockStyle.Fill;
            this.labelMethodOfCalculatingInterest.Location = new Point(32, 0);
            this.labelMethodOfCalculatingInterest.Name = "labelMethodOfCalculatingInterest";
            this.labelMethodOfCalculatingInterest.Size = new Size(387, 60);
            this.labelMethodOfCalculatingInterest.TabIndex = 1;
            this.labelMethodOfCalculatingInterest.Text = "label1";
            this.labelMethodOfCalculatingInterest.TextAlign = ContentAlignment.MiddleLeft;
            //
            // pictureBox4
            //
            this.pictureBox4.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox4.Dock = DockStyle.Left;
            this.pictureBox4.Location = new Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(32, 60);
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonWithNegativeInterest, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.buttonWithoutNegativeInterest, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Left;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(165, 60);
            this.tableLayoutPanel2.TabIndex = 0;
            //
            // pictureBoxRecomendedMethodOfCalculatingInterestWithNegative
            //
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Dock = DockStyle.Fill;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Location = new Point(1, 26);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Margin = new Padding(1);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Name = "pictureBoxRecomendedMethodOfCalculatingInterestWithNegative";
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Size = new Size(13, 23);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.TabIndex = 2;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.TabStop = false;
            //
            // pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative
            //
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Dock = DockStyle.Fill;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Location = new Point(1, 1);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Margin = new Padding(1);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Name = "pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative";
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Size = new Size(13, 23);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.TabIndex = 2;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.TabStop = false;
            //
            // buttonWithNegativeInterest
            //
            this.buttonWithNegativeInterest.Dock = DockStyle.Fill;
            this.buttonWithNegativeInterest.FlatAppearance.BorderSize = 0;
            this.buttonWithNegativeInterest.FlatStyle = FlatStyle.Flat;
            this.buttonWithNegativeInterest.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonWithNegativeInterest.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonWithNegativeInterest.Location = new Point(15, 25);
            this.buttonWithNegativeInterest.Margin = new Padding(0);
            this.buttonWithNegativeInterest.Name = "buttonWithNegativeInterest";
            this.buttonWithNegativeInterest.Size = new Size(150, 25);
            this.buttonWithNegativeInterest.TabIndex = 2;
            this.buttonWithNegativeInterest.Text = "Sa negativnim";
            this.buttonWithNegativeInterest.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonWithNegativeInterest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonWithNegativeInterest.UseVisualStyleBackColor = true;
            this.buttonWithNegativeInterest.Click += new EventHandler(this.buttonWithNegativeInterest_Click);
            //
            // buttonWithoutNegativeInterest
            //
            this.buttonWithoutNegativeInterest.Dock = DockStyle.Fill;
            this.buttonWithoutNegativeInterest.FlatAppearance.BorderSize = 0;
            this.buttonWithoutNegativeInterest.FlatStyle = FlatStyle.Flat;
            this.buttonWithoutNegativeInterest.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonWithoutNegativeInterest.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonWithoutNegativeInterest.Location = new Point(15, 0);
            this.buttonWithoutNegativeInterest.Margin = new Padding(0);
            this.buttonWithoutNegativeInterest.Name = "buttonWithoutNegativeInterest";
            this.buttonWithoutNegativeInterest.Size = new Size(150, 25);
            this.buttonWithoutNegativeInterest.TabIndex = 2;
            this.buttonWithoutNegativeInterest.Text = "Bez negativnog";
            this.buttonWithoutNegativeInterest.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonWithoutNegativeInterest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonWithoutNegativeInterest.UseVisualStyleBackColor = true;
            this.buttonWithoutNegativeInterest.Click += new EventHandler(this.buttonWithoutNegativeInterest_Click);
            //
            // panel17
            //
            this.panel17.Controls.Add(this.panel18);
            this.panel17.Dock = DockStyle.Bottom;
            this.panel17.Location = new Point(0, 80);
            this.panel17.Name = "panel17";
            this.panel17.Padding = new Padding(0, 0, 0, 2);
            this.panel17.Size = new Size(584, 7);
            this.panel17.TabIndex = 6;
            //
            // panel18
            //
            this.panel18.BackColor = Color.White;
            this.panel18.Dock = DockStyle.Bottom;
            this.panel18.Location = new Point(0, 3);
            this.panel18.Name = "panel18";
            this.panel18.Size = new Size(584, 2);
            this.panel18.TabIndex = 0;
            //
            // label5
            //
            this.label5.Dock = DockStyle.Top;
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(584, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "Način obračunavanja kamate";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            //
            // panelMethodsOfCalculation
            //
            this.panelMethodsOfCalculation.Controls.Add(this.panel1);
            this.panelMethodsOfCalculation.Controls.Add(this.panel8);
            this.panelMethodsOfCalculation.Controls.Add(this.label1);
            this.panelMethodsOfCalculation.Controls.Add(this.panel7);
            this.panelMethodsOfCalculation.Dock = DockStyle.Fill;
            this.panelMethodsOfCalculation.Location = new Point(0, 0);
            this.panelMethodsOfCalculation.Margin = new Padding(0);
            this.panelMethodsOfCalculation.Name = "panelMethodsOfCalculation";
            this.panelMethodsOfCalculation.Size = new Size(584, 87);
            this.panelMethodsOfCalculation.TabIndex = 6;
            //
            // panel8
            //
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Dock = DockStyle.Bottom;
            this.panel8.Location = new Point(0, 80);
            this.panel8.Name = "panel8";
            this.panel8.Padding = new Padding(0, 0, 0, 2);
            this.panel8.Size = new Size(584, 7);
            this.panel8.TabIndex = 6;
            //
            // panel9
            //
            this.panel9.BackColor = Color.White;
            this.panel9.Dock = DockStyle.Bottom;
            this.panel9.Location = new Point(0, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(584, 2);
            this.panel9.TabIndex = 0;
            //
            // label1
            //
            this.label1.Dock = DockStyle.Top;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(584, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Metode obračuna";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // panel7
            //
            this.panel7.BackColor = Color.White;
            this.panel7.Dock = DockStyle.Top;
            this.panel7.Location = new Point(0, 0);
            this.panel7.Margin = new Padding(0, 0, 0, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(584, 2);
            this.panel7.TabIndex = 0;
            //
            // panelRepaymentMethod
            //
            this.panelRepaymentMethod.Controls.Add(this.panel3);
            this.panelRepaymentMethod.Controls.Add(this.panel10);
            this.panelRepaymentMethod.Controls.Add(this.label2);
            this.panelRepaymentMethod.Dock = DockStyle.Fill;
            this.panelRepaymentMethod.Location = new Point(0, 174);
            this.panelRepaymentMethod.Margin = new Padding(0);
            this.panelRepaymentMethod.Name = "panelRepaymentMethod";
            this.panelRepaymentMethod.Size = new Size(584, 106);
            this.panelRepaymentMethod.TabIndex = 7;
            //
            // panel10
            //
            this.panel10.Controls.Add(this.panel11);
            this.panel10.Dock = DockStyle.Bottom;
            this.panel10.Location = new Point(0, 99);
            this.panel10.Name = "panel10";
            this.panel10.Padding = new Padding(0, 0, 0, 2);
            this.panel10.Size = new Size(584, 7);
            this.panel10.TabIndex = 7;
            //
            // panel11
            //
            this.panel11.BackColor = Color.White;
            this.panel11.Dock = DockStyle.Bottom;
            this.panel11.Location = new Point(0, 3);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(584, 2);
            this.panel11.TabIndex = 0;
            //
            // label2
            //
            this.label2.Dock = DockStyle.Top;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(584, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Redosled namirenja (način otplate)";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // panelMethodsOfCalculations
            //
            this.panelMethodsOfCalculations.Controls.Add(this.panel5);
            this.panelMethodsOfCalculations.Controls.Add(this.panel13);
            this.panelMethodsOfCalculations.Controls.Add(this.label3);
            this.panelMethodsOfCalculations.Dock = DockStyle.Fill;
            this.panelMethodsOfCalculations.Location = new Point(0, 280);
            this.panelMethodsOfCalculations.Margin = new Padding(0);
            this.panelMethodsOfCalculations.Name = "panelMethodsOfCalculations";
            this.panelMethodsOfCalculations.Size = new Size(584, 106);
            this.panelMethodsOfCalculations.TabIndex = 8;
            //
            // panel5
            //
            this.panel5.BackColor = Color.White;
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.tableLayoutPanel7);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new Point(0, 20);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(584, 79);
            this.panel5.TabIndex = 5;
            //
            // panel6
            //
            this.panel6.Controls.Add(this.labelMethodsOfCalculations);
            this.panel6.Controls.Add(this.pictureBox3);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(165, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(419, 79);
            this.panel6.TabIndex = 1;
            //
            // labelMethodsOfCalculations
            //
            this.labelMethodsOfCalculations.BackColor = Color.Gainsboro;
            this.labelMethodsOfCalculations.Dock = DockStyle.Fill;
            this.labelMethodsOfCalculations.Location = new Point(32, 0);
            this.labelMethodsOfCalculations.Name = "labelMethodsOfCalculations";
            this.labelMethodsOfCalculations.Size = new Size(387, 79);
            this.labelMethodsOfCalculations.TabIndex = 1;
            this.labelMethodsOfCalculations.Text = "label1";
            this.labelMethodsOfCalculations.TextAlign = ContentAlignment.MiddleLeft;
            //
            // pictureBox3
            //
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox3.Dock = DockStyle.Left;
            this.pictureBox3.Location = new Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(32, 79);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            //
            // tableLayoutPanel7
            //
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationsFrench, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationsGermany, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationsEngland, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.buttonMethodsOfCalculationsFrench, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.buttonMethodsOfCalculationsGermany, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.buttonMethodsOfCalculationsEngland, 1, 0);
            this.tableLayoutPanel7.Dock = DockStyle.Left;
            this.tableLayoutPanel7.Location = new Point(0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 4;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new Size(165, 79);
            this.tableLayoutPanel7.TabIndex = 0;
            //
            // pictureBoxRecommendedMethodsOfCalculationsFrench
            //
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Location = new Point(1, 51);
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Name = "pictureBoxRecommendedMethodsOfCalculationsFrench";
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Size = new Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.TabStop = false;
            //
            // pictureBoxRecommendedMethodsOfCalculationsGermany
            //
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Location = new Point(1, 26);
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Name = "pictureBoxRecommendedMethodsOfCalculationsGermany";
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Size = new Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.TabStop = false;
            //
            // pictureBoxRecommendedMethodsOfCalculationsEngland
            //
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Location = new Point(1, 1);
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Name = "pictureBoxRecommendedMethodsOfCalculationsEngland";
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Size = new Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.TabStop = false;
            //
            // buttonMethodsOfCalculationsFrench
            //
            this.buttonMethodsOfCalculationsFrench.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationsFrench.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationsFrench.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationsFrench.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationsFrench.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsFrench.Location = new Point(15, 50);
            this.buttonMethodsOfCalculationsFrench.Margin = new Padding(0);
            this.buttonMethodsOfCalculationsFrench.Name = "buttonMethodsOfCalculationsFrench";
            this.buttonMethodsOfCalculationsFrench.Size = new Size(150, 25);
            this.buttonMethodsOfCalculationsFrench.TabIndex = 2;
            this.buttonMethodsOfCalculationsFrench.Text = "Francuska";
            this.buttonMethodsOfCalculationsFrench.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsFrench.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationsFrench.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationsFrench.Click += new EventHandler(this.buttonMethodsOfCalculationsFrench_Click);
            //
            // buttonMethodsOfCalculationsGermany
            //
            this.buttonMethodsOfCalculationsGermany.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationsGermany.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationsGermany.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationsGermany.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationsGermany.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsGermany.Location = new Point(15, 25);
            this.buttonMethodsOfCalculationsGermany.Margin = new Padding(0);
            this.buttonMethodsOfCalculationsGermany.Name = "buttonMethodsOfCalculationsGermany";
            this.buttonMethodsOfCalculationsGermany.Size = new Size(150, 25);
            this.buttonMethodsOfCalculationsGermany.TabIndex = 2;
            this.buttonMethodsOfCalculationsGermany.Text = "Nemačka";
            this.buttonMethodsOfCalculationsGermany.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsGermany.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationsGermany.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationsGermany.Click += new EventHandler(this.buttonMethodsOfCalculationsGermany_Click);
            //
            // buttonMethodsOfCalculationsEngland
            //
            this.buttonMethodsOfCalculationsEngland.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationsEngland.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationsEngland.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationsEngland.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationsEngland.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsEngland.Location = new Point(15, 0);
            this.buttonMethodsOfCalculationsEngland.Margin = new Padding(0);
            this.buttonMethodsOfCalculationsEngland.Name = "buttonMethodsOfCalculationsEngland";
            this.buttonMethodsOfCalculationsEngland.Size = new Size(150, 25);
            this.buttonMethodsOfCalculationsEngland.TabIndex = 2;
            this.buttonMethodsOfCalculationsEngland.Text = "Engleska";
            this.buttonMethodsOfCalculationsEngland.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsEngland.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationsEngland.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationsEngland.Click += new EventHandler(this.buttonMethodsOfCalculationsEngland_Click);
            //
            // panel13
            //
            this.panel13.Controls.Add(this.panel14);
            this.panel13.Dock = DockStyle.Bottom;
            this.panel13.Location = new Point(0, 99);
            this.panel13.Name = "panel13";
            this.panel13.Padding = new Padding(0, 0, 0, 2);
            this.panel13.Size = new Size(584, 7);
            this.panel13.TabIndex = 8;
            //
            // panel14
            //
            this.panel14.BackColor = Color.White;
            this.panel14.Dock = DockStyle.Bottom;
            this.panel14.Location = new Point(0, 3);
            this.panel14.Name = "panel14";
            this.panel14.Size = new Size(584, 2);
            this.panel14.TabIndex = 0;
            //
            // label3
            //
            this.label3.Dock = DockStyle.Top;
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(584, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Kalendarske metode obračunavanja";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            //
            // panel29
            //
            this.panel29.Controls.Add(this.textBoxLegend);
            this.panel29.Controls.Add(this.pictureBoxLegend);
            this.panel29.Dock = DockStyle.Bottom;
            this.panel29.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel29.Location = new Point(8, 554);
            this.panel29.Margin = new Padding(3, 1, 3, 1);
            this.panel29.Name = "panel29";
            this.panel29.Size = new Size(584, 38);
            this.panel29.TabIndex = 15;
            //
            // textBoxLegend
            //
            this.textBoxLegend.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.textBoxLegend.BorderStyle = BorderStyle.None;
            this.textBoxLegend.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLegend.Location = new Point(29, 0);
            this.textBoxLegend.Margin = new Padding(3, 0, 3, 0);
            this.textBoxLegend.Multiline = true;
            this.textBoxLegend.Name = "textBoxLegend";
            this.textBoxLegend.ReadOnly = true;
            this.textBoxLegend.ShortcutsEnabled = false;
            this.textBoxLegend.Size = new Size(555, 40);
            this.textBoxLegend.TabIndex = 2;
            //
            // pictureBoxLegend
            //
            this.pictureBoxLegend.Dock = DockStyle.Left;
            this.pictureBoxLegend.Location = new Point(0, 0);
            this.pictureBoxLegend.Name = "pictureBoxLegend";
            this.pictureBoxLegend.Size = new Size(23, 38);
            this.pictureBoxLegend.TabIndex = 1;
            this.pictureBoxLegend.TabStop = false;
            //
            // AgreedRateStepTwoView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlDark;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.panel29);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AgreedRateStepTwoView";
            this.Padding = new Padding(8);
            this.Size = new Size(600, 600);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal)).EndInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodPrincipal)).EndInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodInterest)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationSimple)).EndInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationComfortable)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative)).EndInit();
            ((ISupportInitialize)(this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative)).EndInit();
            this.panel17.ResumeLayout(false);
            this.panelMethodsOfCalculation.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panelRepaymentMethod.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panelMethodsOfCalculations.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsFrench)).EndInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsGermany)).EndInit();
            ((ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsEngland)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel29.ResumeLayout(false);
            this.panel29.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxLegend)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
