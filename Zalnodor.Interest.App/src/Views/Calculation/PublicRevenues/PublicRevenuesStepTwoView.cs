/*
 * Drives a wizard step where the user picks one option in each of five groups: calendar mode,
 * calculation method, repayment order, equity transfer under the combined method, and
 * negative-interest handling. A star marks the model's recommended option in each group. RefreshUI
 * copies the model into the controls by calling each group's click handler directly. That sets the
 * hexagons, a Boolean Tag on every button and the description text, and writes the value straight
 * back into the model. RefreshModel later rebuilds the model from those Tags, so it needs
 * RefreshUI to have run first. The Combined calculation method opens the equity-transfer row,
 * Simple and Comfortable collapse it, and the model's visibility flag opens or collapses the
 * repayment row.
 */
namespace Zalnodor.Interest.App.Views.Calculation.PublicRevenues
{
    using Zalnodor.Interest.App.Interfaces.Views.Calculation;
    using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
    using Zalnodor.Interest.App.Views.CustomControls;
    using Zalnodor.Interest.Base.Extensions;
    using Zalnodor.Interest.Model.Calculations;
    using Zalnodor.Interest.Resources;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Second wizard step for public revenues. Each option group is a set of flat buttons that act
    /// as radio buttons. The selected button shows a full hexagon and has Tag set to true; every
    /// other button in the group shows an empty hexagon and has Tag set to false. A star beside an
    /// option marks the model's recommended value.
    /// </summary>
    public class PublicRevenuesStepTwoView : PublicRevenuesStepTwoViewUC, IPublicRevenuesStepTwoView
    {
        #region Private Constants
        /// <summary>
        /// Height in pixels given to a collapsible row of tableLayoutPanelMain when its section is
        /// shown. The Combined method adds 20 to it for the section title label, so that row
        /// becomes 170.
        /// </summary>
        private const Int32 REPAYMENT_METHOD_OPENED = 150;
        /// <summary>
        /// Height that collapses a row of tableLayoutPanelMain, so the section in it takes no
        /// space.
        /// </summary>
        private const Int32 REPAYMENT_METHOD_CLOSED = 0;
        #endregion

        #region Form Controls
        /// <summary>
        /// Title strip docked to the top, 32 pixels high, with three columns: 32 pixels, the
        /// remaining width, and 32 pixels. The title label fills the middle column and the info
        /// button the right one. The empty left column has the same width, so the centred title
        /// stays in the middle of the strip.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Shows the model title in upper case once RefreshUI runs. Until then it shows the
        /// placeholder text from InitializeComponent.
        /// </summary>
        private Label labelTitle;
        /// <summary>
        /// Flat 32 by 32 button in the right column of the title strip. Its Click handler is
        /// attached in InitializeDesign, not in InitializeComponent.
        /// </summary>
        private Button buttonTitleInformation;
        /// <summary>
        /// Single-column table with five rows. Row 0 holds the calculation-method section (105),
        /// row 1 the equity-transfer section (190 in the designer), row 2 the repayment section
        /// (140 in the designer), row 3 tableLayoutPanel2 (105), and row 4 is a filler. Only rows 1
        /// and 2 are resized at runtime, and both are reached by index.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelMain;
        /// <summary>
        /// White content area of the calendar-mode section. It holds the option table on the left
        /// and the description panel, which fills the remaining width.
        /// </summary>
        private Panel panel5;
        private Panel panel6;
        /// <summary>
        /// Description for the calendar-mode group (England, Germany, French). Its name differs
        /// only by the trailing s from labelMethodsOfCalculation, which belongs to the Comfortable,
        /// Combined and Simple group, so the two are easy to mix up.
        /// </summary>
        private Label labelMethodsOfCalculations;
        private PictureBox pictureBox3;
        /// <summary>
        /// Calendar-mode option table. It has a 15-pixel star column, a button column, three
        /// 25-pixel option rows (England, Germany, French) and a filler row.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel25;
        /// <summary>
        /// First of the three calendar-mode buttons. Each of the three handlers leaves exactly one
        /// of them with Tag true.
        /// </summary>
        private Button buttonMethodsOfCalculationsEngland;
        private Button buttonMethodsOfCalculationsGermany;
        private Button buttonMethodsOfCalculationsFrench;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Description for the Comfortable, Combined and Simple group. Whichever of those three
        /// handlers ran last sets its text.
        /// </summary>
        private Label labelMethodsOfCalculation;
        private PictureBox pictureBox1;
        /// <summary>
        /// Calculation-method option table. Stars are in column 0 and buttons in column 1; rows 0
        /// to 2 hold Comfortable, Combined and Simple.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel26;
        private Button buttonMethodsOfCalculationComfortable;
        private Button buttonMethodsOfCalculationSimple;
        private Button buttonMethodsOfCalculationCombined;
        private Panel panel3;
        private Panel panel4;
        /// <summary>
        /// Description for the repayment group. It sits in panel4 beside the four-row option table.
        /// </summary>
        private Label labelRepaymentMethod;
        private PictureBox pictureBox2;
        /// <summary>
        /// Repayment option table with four 25-pixel option rows, 100 pixels in all, plus a filler
        /// row. The rows in order are Interest, Combined, Principal and OnlyPrincipal.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel27;
        private Button buttonRepaymentMethodInterest;
        private Button buttonRepaymentMethodPrincipal;
        private Button buttonRepaymentMethodCombined;
        private Panel panel7;
        private Panel panel8;
        /// <summary>
        /// Description for the two equity-transfer options. It is visible only while row 1 of
        /// tableLayoutPanelMain is open.
        /// </summary>
        private Label labelTransferOfEquityAtCombinedMethod;
        private PictureBox pictureBox4;
        /// <summary>
        /// Equity-transfer option table. Rows 0 and 1 hold WithPostingOfInterest and
        /// WithoutPostingOfInterest, each with its star in column 0.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel28;
        private Button buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest;
        private Button buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest;
        /// <summary>
        /// Row 0 section. Its 105 pixels split into a 2-pixel top line (panel9), a 20-pixel title
        /// (label1), a 7-pixel bottom separator (panel10) and panel1, which gets 105 - 2 - 20 - 7 =
        /// 76.
        /// </summary>
        private Panel panelMethodsOfCalculation;
        private Panel panel9;
        private Label label1;
        private Panel panel10;
        private Panel panel11;
        /// <summary>
        /// Row 1 section. Its content panel, panel7, gets the row height minus the 20-pixel title
        /// and the 7-pixel separator. That is 190 - 27 = 163 in the designer, 170 - 27 = 143 when
        /// Combined opens the row, and nothing at height 0.
        /// </summary>
        private Panel panelTransferOfEquityAtCombinedMethod;
        private Panel panel12;
        private Panel panel13;
        private Label label2;
        /// <summary>
        /// Row 2 section, built like the row 1 section. Its content panel, panel3, gets 140 - 27 =
        /// 113 in the designer and 150 - 27 = 123 when InitRepaymentMethodVisibility opens the row.
        /// </summary>
        private Panel panelRepaymentMethod;
        private Panel panel14;
        private Panel panel15;
        private Label label3;
        /// <summary>
        /// Left half of tableLayoutPanel2, holding the calendar-mode section. The interest-method
        /// section is in panel18, the right half.
        /// </summary>
        private Panel panelMethodsOfCalculations;
        private Label label4;
        /// <summary>
        /// Each recommendation PictureBox shows the star as its BackgroundImage. Setting
        /// BackgroundImage to null empties the cell, and that is how a star is hidden.
        /// </summary>
        private PictureBox pictureBoxRecommendedRepaymentMethodInterest;
        private PictureBox pictureBoxRecommendedRepaymentMethodCombined;
        private PictureBox pictureBoxRecommendedRepaymentMethodPrincipal;
        private PictureBox pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest;
        private PictureBox pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationComfortable;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationCombined;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationSimple;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationsFrench;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationsGermany;
        private PictureBox pictureBoxRecommendedMethodsOfCalculationsEngland;
        /// <summary>
        /// Legend strip docked to the bottom of the view, 40 pixels high. The star picture is on
        /// the left and the legend text fills the rest.
        /// </summary>
        private Panel panel29;
        private PictureBox pictureBoxLegend;
        /// <summary>
        /// Fourth repayment option, in row 3 of tableLayoutPanel27. Its handler sets PaymentMethod
        /// to PrincipalOnly.
        /// </summary>
        private Button buttonRepaymentMethodOnlyPrincipal;
        private PictureBox pictureBoxRecommendedRepaymentMethodOnlyPrincipal;
        /// <summary>
        /// Row 3 of tableLayoutPanelMain, split into two 50% columns: calendar modes on the left,
        /// interest method on the right. No code here resizes this row.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel18;
        private Panel panel19;
        private Panel panel20;
        /// <summary>
        /// Description for the interest-method group, set by the WithoutNegative and WithNegative
        /// handlers.
        /// </summary>
        private Label labelMethodOfCalculatingInterest;
        private PictureBox pictureBox5;
        /// <summary>
        /// Interest-method option table. Row 0 holds WithoutNegative and row 1 WithNegative, each
        /// with its star in column 0.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel3;
        private PictureBox pictureBoxRecomendedMethodOfCalculatingInterestWithNegative;
        private PictureBox pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative;
        /// <summary>
        /// InitializeDesign gives the two interest-method buttons no starting image and no
        /// background, unlike the other option buttons. Their hexagons first appear when RefreshUI
        /// calls one of their handlers.
        /// </summary>
        private Button buttonWithNegativeInterest;
        private Button buttonWithoutNegativeInterest;
        private Panel panel21;
        private Panel panel22;
        private Label label5;
        private Panel panel16;
        private Panel panel17;
        /// <summary>
        /// Read-only multiline box for the legend text, which InitializeDesign sets.
        /// </summary>
        private TextBox textBoxLegend;
        /// <summary>
        /// Component container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Public Revenues Step Two View
        /// </summary>
        public PublicRevenuesStepTwoView()
        {
            // InitializeComponent must run first, because InitializeDesign sets images, colours
            // and a click handler on controls that it creates.
            this.InitializeComponent();

            // InitializeDesign reads only colour, icon and string resources and no model values.
            // The selection Tags therefore stay null until RefreshUI calls the handlers.
            this.InitializeDesign();
        }
        #endregion

        #region ICalculationStepOneView
        /// <summary>
        /// Refresh UI
        /// </summary>
        public override void RefreshUI()
        {
            // The null-conditional call leaves the label text null when the model has no title, so
            // the label shows nothing instead of throwing.
            this.labelTitle.Text = base.Model.Title?.ToUpper();
            // Each Init call runs the matching click handler. That sets the button images, the Tag
            // flags and the description label, and writes the same value back into the model. The
            // Selected helpers read those Tag flags, so RefreshUI has to run before RefreshModel.
            this.InitButtonMethodsOfCalculations(base.Model.ModeOfCalculation);
            // When this call selects the Combined method, it opens row 1, the equity-transfer
            // section. Simple and Comfortable collapse that row to 0.
            this.InitButtonsMethodsOfCalculation(base.Model.MethodOfCalculation);
            // This runs whatever the visibility flag says. The repayment buttons therefore hold a
            // selected Tag even while row 2 is collapsed, and RefreshModel can still read them.
            this.InitButtonRepaymentMethod(base.Model.PaymentMethod);
            // This also runs when the method is Simple or Comfortable and row 1 is collapsed, so
            // the hidden group still has one button with Tag true.
            this.InitButtonTransferOfEquityAtCombinedMethod(this.Model.TransferOfEquityAtCombinedMethod);
            // The interest-method group is in row 3, which these calls never resize.
            this.InitButtonsMethodsOfCalculatingInterest(base.Model.MethodOfCalculatingInterest);
            // The recommendation calls only move the stars and do not change the selection. Any
            // value outside the listed enum cases throws, so the model has to hold a defined
            // recommendation for every group.
            this.InitRecommendedActionMethodsOfCalculations(base.Model.RecommendedModeOfCalculation);
            this.InitRecommendedActionMethodsOfCalculation(base.Model.RecommendedMethodOfCalculation);
            // Repayment stars are placed even if the final call in RefreshUI collapses row 2.
            this.InitRecommendedActionRepaymentMethod(base.Model.RecommendedPaymentMethod);
            this.InitRecommendedActionTransferOfEquityAtCombinedMethod(this.Model.RecommendedTransferOfEquityAtCombinedMethod);
            this.InitRecommendedActionMethodsOfCalculatingInterest(base.Model.RecommendedMethodOfCalculatingInterest);
            // This runs last and sets the height of row 2, the repayment section, to 150 or 0. It
            // replaces the 140 set in the designer, and no earlier call touches row 2.
            this.InitRepaymentMethodVisibility(this.Model.IsRepaymentMethodVisible);
        }

        /// <summary>
        /// Refresh Model
        /// </summary>
        public override void RefreshModel()
        {
            // Each Selected helper reads the Boolean in the buttons' Tag properties. These values
            // should match what the click handlers already wrote to the model.
            base.Model.MethodOfCalculation = this.SelectedMethodsOfCalculationButton();
            // Each helper reads only its own group's Tags, so the order of these assignments does
            // not change the result.
            base.Model.ModeOfCalculation = this.SelectedMethodsOfCalculationsButton();
            // This reads the repayment Tags even when row 2 is collapsed, so the model keeps the
            // hidden group's last choice.
            base.Model.PaymentMethod = this.SelectedRepaymentMethodButton();

            // This is written for every calculation method, not only Combined. With Simple or
            // Comfortable, the choice in the hidden section is still copied back.
            this.Model.TransferOfEquityAtCombinedMethod = this.SelectedTransferOfEquityAtCombinedMethodButton();
            // Example: after WithNegative is clicked, WithoutNegative's Tag parses to False and
            // WithNegative's to True, so the helper returns WithNegative.
            base.Model.MethodOfCalculatingInterest = this.SelectedMethodOfCalculatingInterestButton();
        }
        #endregion

        #region Initialize Design
        /// <summary>
        /// Initialize Design
        /// </summary>
        private void InitializeDesign()
        {
            // Sets the runtime look. It overrides the ControlDark background and the
            // Control-coloured info button set in the designer.
            this.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            // The info button takes the view's colour. With FlatStyle Flat and a zero border, only
            // its icon stands out.
            this.buttonTitleInformation.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            this.buttonTitleInformation.Image = Icons.INFO_CLICKABLE;
            this.buttonTitleInformation.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The handler is attached here and not in InitializeComponent, so the info button does
            // nothing if this method is not called.
            this.buttonTitleInformation.Click += buttonTitleInformation_Click;

            // Centre layout keeps the star at its own size in the 23-pixel-wide legend picture
            // instead of stretching it.
            this.pictureBoxLegend.BackgroundImageLayout = ImageLayout.Center;
            // The legend uses the same star image as the recommendation pictures, so the text
            // beside it explains those stars.
            this.pictureBoxLegend.BackgroundImage = Icons.STEP_TWO_STAR;
            // White backdrop, the same colour as the option panels that hold the recommendation
            // stars.
            this.pictureBoxLegend.BackColor = System.Drawing.Color.White;
            // The legend text box is read-only, has no border and has shortcuts turned off, so the
            // legend reads as a label.
            this.textBoxLegend.Text = Strings.STEP_TWO_LEGEND_TEXT;
            // Matching the view colour lets the read-only box blend into the legend strip.
            this.textBoxLegend.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            this.textBoxLegend.ForeColor = Colors.BUTTON_TEXT.ToColor();

            //Methods Of Calculations
            buttonMethodsOfCalculationComfortable.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            // Each option button starts with the empty hexagon and the shared step-two background.
            // RefreshUI then switches one button per group to the full hexagon through the
            // handlers.
            buttonMethodsOfCalculationComfortable.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            buttonMethodsOfCalculationsEngland.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonMethodsOfCalculationsEngland.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            buttonMethodsOfCalculationsFrench.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonMethodsOfCalculationsFrench.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            buttonMethodsOfCalculationsGermany.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonMethodsOfCalculationsGermany.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            // Simple and Combined start empty like Comfortable, so before RefreshUI no calculation
            // method looks selected.
            buttonMethodsOfCalculationSimple.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonMethodsOfCalculationSimple.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            buttonMethodsOfCalculationCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonMethodsOfCalculationCombined.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            //Method Of Repayment
            buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            // The repayment buttons get the same starting look whether or not row 2 is opened
            // later.
            buttonRepaymentMethodInterest.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            buttonRepaymentMethodCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodCombined.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodPrincipal.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            // OnlyPrincipal is included here, so all four repayment buttons start with the empty
            // hexagon.
            buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodOnlyPrincipal.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();


            // The equity-transfer buttons are styled here even though row 1 may stay collapsed.
            buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor();

            // The five info icons sit to the left of each group's description label.
            this.pictureBox1.BackgroundImage = Icons.INFO_GRAY;
            // By parent panel, pictureBox1 sits beside the calculation-method description,
            // pictureBox2 the repayment one, pictureBox3 the calendar-mode one, pictureBox4 the
            // equity-transfer one and pictureBox5 the interest-method one.
            this.pictureBox2.BackgroundImage = Icons.INFO_GRAY;
            this.pictureBox3.BackgroundImage = Icons.INFO_GRAY;
            this.pictureBox4.BackgroundImage = Icons.INFO_GRAY;
            this.pictureBox5.BackgroundImage = Icons.INFO_GRAY;
        }
        #endregion

        #region Events Handlers
        /// <summary>
        /// ButtonTitleInformation Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonTitleInformation_Click(Object sender, EventArgs e)
        {
            // The dialog is modal and blocks the wizard until it is closed.
            new InformationMessageForm(Strings.BASE_STEP_TWO_DEFAULT_INFORMATION_TEXT, Strings.STEP_TWO).ShowDialog();
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Initialize Repayment Method Visibility
        /// </summary>
        /// <param name="isRepaymentMethodVisible">Is Repayment Method Visible</param>
        private void InitRepaymentMethodVisibility(Boolean isRepaymentMethodVisible)
        {
            // Index 2 is the repayment-method row, panelRepaymentMethod, in tableLayoutPanelMain.
            // Changing the order of the rows in the designer would make this resize a different
            // section.
            if (isRepaymentMethodVisible)
            {
                // REPAYMENT_METHOD_OPENED also sets the Combined height of row 1 (150 + 20), so
                // changing it resizes both sections.
                this.tableLayoutPanelMain.RowStyles[2].Height = REPAYMENT_METHOD_OPENED;
            }
            else
            {
                // Height 0 hides the section but keeps it in the table. Its buttons keep their Tag
                // values, and RefreshModel still reads them.
                this.tableLayoutPanelMain.RowStyles[2].Height = REPAYMENT_METHOD_CLOSED;
            }
        }


        /// <summary>
        /// Init Recommended Action Methods Of Calculations
        /// </summary>
        /// <param name="calculationMode">Calculation Mode</param>
        private void InitRecommendedActionMethodsOfCalculations(CalculationMode calculationMode)
        {
            // At most one star is shown per group. Each case sets its own star and clears the
            // others, so an earlier recommendation never stays visible.
            switch (calculationMode)
            {
                // English maps to the England button in row 0 of tableLayoutPanel25, so its star
                // sits beside that button.
                case CalculationMode.English:
                    this.pictureBoxRecommendedMethodsOfCalculationsEngland.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedMethodsOfCalculationsGermany.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationsFrench.BackgroundImage = null;
                    break;

                // German is paired with the Germany button in row 1.
                case CalculationMode.German:
                    this.pictureBoxRecommendedMethodsOfCalculationsEngland.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationsGermany.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedMethodsOfCalculationsFrench.BackgroundImage = null;
                    break;

                // French takes the star in row 2, the last option row.
                case CalculationMode.French:
                    this.pictureBoxRecommendedMethodsOfCalculationsEngland.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationsGermany.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationsFrench.BackgroundImage = Icons.STEP_TWO_STAR;
                    break;
                default:
                    // Any CalculationMode value other than English, German or French ends up here
                    // and throws.
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Init Recommended Action Repayment Method
        /// </summary>
        /// <param name="calculationPaymentMethod">Calculation Payment Method</param>
        private void InitRecommendedActionRepaymentMethod(CalculationPaymentMethod calculationPaymentMethod)
        {
            // Four repayment options, so each case sets one star and clears the other three.
            switch (calculationPaymentMethod)
            {
                // InterestThenPrincipal belongs to buttonRepaymentMethodInterest, whose star is in
                // row 0.
                case CalculationPaymentMethod.InterestThenPrincipal:
                    this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodCombined.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImage = null;
                    break;
                // PrincipalThenInterest belongs to the Principal button in row 2, not to the
                // OnlyPrincipal button.
                case CalculationPaymentMethod.PrincipalThenInterest:
                    this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedRepaymentMethodCombined.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImage = null;
                    break;
                // Combined is row 1 of tableLayoutPanel27.
                case CalculationPaymentMethod.Combined:
                    this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodCombined.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImage = null;
                    break;
                // PrincipalOnly uses the row 3 star, beside buttonRepaymentMethodOnlyPrincipal.
                case CalculationPaymentMethod.PrincipalOnly:
                    this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodCombined.BackgroundImage = null;
                    this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImage = Icons.STEP_TWO_STAR;
                    break;
                default:
                    // A throw here stops RefreshUI before the transfer star, the interest star and
                    // the row 2 height are set, so those keep their earlier state.
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Init Recommended Action Transfer Of Equity At Combined Method
        /// </summary>
        /// <param name="transferOfEquityAtCombinedMethod">Transfer Of Equity At Combined Method</param>
        private void InitRecommendedActionTransferOfEquityAtCombinedMethod(TransferOfEquityAtCombinedMethod transferOfEquityAtCombinedMethod)
        {
            // Only two transfer options. One star is set and the other is cleared.
            switch (transferOfEquityAtCombinedMethod)
            {
                // WithPostingOfInterest uses the row 0 star of tableLayoutPanel28.
                case TransferOfEquityAtCombinedMethod.WithPostingOfInterest:
                    this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.BackgroundImage = null;
                    break;
                // WithoutPostingOfInterest uses the row 1 star.
                case TransferOfEquityAtCombinedMethod.WithoutPostingOfInterest:
                    this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.BackgroundImage = null;
                    this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.BackgroundImage = Icons.STEP_TWO_STAR;
                    break;
                default:
                    // A throw here stops RefreshUI before the interest star and the repayment row
                    // height are set.
                    throw new Exception("Invalid type");

            }
        }

        /// <summary>
        /// Init Recommended Action Methods Of Calculating Interest
        /// </summary>
        /// <param name="recommendedMethod">Method Of Calculating Interest</param>
        private void InitRecommendedActionMethodsOfCalculatingInterest(MethodOfCalculatingInterest recommendedMethod)
        {
            // Each case sets one star and clears the other.
            switch (recommendedMethod)
            {
                //Method Of Calculating Interest:   0 - Without Negative
                case MethodOfCalculatingInterest.WithoutNegative:
                    // The WithoutNegative star is in row 0 of tableLayoutPanel3, beside the first
                    // interest button.
                    this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.BackgroundImage = null;
                    break;
                //Method Of Calculating Interest:   1 - With Negative
                case MethodOfCalculatingInterest.WithNegative:
                    // The WithNegative star is in row 1.
                    this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.BackgroundImage = null;
                    this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.BackgroundImage = Icons.STEP_TWO_STAR;
                    break;
                default:
                    // This is the last recommendation call, so a throw here only skips
                    // InitRepaymentMethodVisibility, and row 2 keeps its earlier height.
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Init Recommended Action Methods Of Calculation
        /// </summary>
        /// <param name="recommendedMethod">Method Of Calculation</param>
        private void InitRecommendedActionMethodsOfCalculation(CalculationMethod recommendedMethod)
        {
            // Covers the three calculation methods. The stars sit in column 0 of
            // tableLayoutPanel26, in the same rows as their buttons.
            switch (recommendedMethod)
            {
                // The Comfortable star is in row 0.
                case CalculationMethod.Comfortable:
                    this.pictureBoxRecommendedMethodsOfCalculationComfortable.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedMethodsOfCalculationCombined.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationSimple.BackgroundImage = null;
                    break;
                // The Combined star is in row 1.
                case CalculationMethod.Combined:
                    this.pictureBoxRecommendedMethodsOfCalculationComfortable.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationCombined.BackgroundImage = Icons.STEP_TWO_STAR;
                    this.pictureBoxRecommendedMethodsOfCalculationSimple.BackgroundImage = null;
                    break;
                // The Simple star is in row 2.
                case CalculationMethod.Simple:
                    this.pictureBoxRecommendedMethodsOfCalculationComfortable.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationCombined.BackgroundImage = null;
                    this.pictureBoxRecommendedMethodsOfCalculationSimple.BackgroundImage = Icons.STEP_TWO_STAR;
                    break;
                default:
                    // A throw here stops RefreshUI before the repayment, transfer and interest
                    // stars are set.
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Init Buttons Methods Of Calculations
        /// </summary>
        /// <param name="methodsOfCalculation">Methods Of Calculations</param>
        private void InitButtonsMethodsOfCalculation(CalculationMethod methodsOfCalculation)
        {
            // The handlers are called with null sender and null arguments. They never read either
            // parameter, so a call from code behaves the same as a user click.
            switch (methodsOfCalculation)
            {
                case CalculationMethod.Comfortable:
                    // This handler collapses row 1 to 0 as part of selecting Comfortable.
                    this.buttonMethodsOfCalculationComfortable_Click(null, null);
                    break;

                case CalculationMethod.Combined:
                    // This handler opens row 1 to 170. Combined is the only calculation method
                    // that shows the equity-transfer section.
                    this.buttonMethodsOfCalculationCombined_Click(null, null);
                    break;

                case CalculationMethod.Simple:
                    // Simple collapses row 1 the same way as Comfortable.
                    this.buttonMethodsOfCalculationSimple_Click(null, null);
                    break;
                default:
                    // A throw here happens before any calculation-method button, label or row
                    // height changes. The calendar-mode group set just before keeps its selection.
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Init Button Repayment Method
        /// </summary>
        /// <param name="repaymentMethod">Repayment Method</param>
        private void InitButtonRepaymentMethod(CalculationPaymentMethod repaymentMethod)
        {
            // The cases here are in a different order from the button rows. The mapping follows
            // the enum value, not the row position.
            switch (repaymentMethod)
            {
                case CalculationPaymentMethod.InterestThenPrincipal:
                    // InterestThenPrincipal selects the button in row 0.
                    this.buttonRepaymentMethodInterest_Click(null, null);
                    break;

                case CalculationPaymentMethod.Combined:
                    // Combined selects the button in row 1.
                    this.buttonRepaymentMethodCombined_Click(null, null);
                    break;

                case CalculationPaymentMethod.PrincipalThenInterest:
                    // PrincipalThenInterest selects the button in row 2.
                    this.buttonRepaymentMethodPrincipal_Click(null, null);
                    break;
                case CalculationPaymentMethod.PrincipalOnly:
                    // PrincipalOnly selects the button in row 3.
                    this.buttonRepaymentMethodOnlyPrincipal_Click(null, null);
                    break;
                default:
                    // A throw here leaves the repayment Tags as they were. On a first RefreshUI
                    // they are still null, so a later SelectedRepaymentMethodButton call would
                    // fail on them.
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Init Button Methods Of Calculations
        /// </summary>
        /// <param name="methodsOfCalculations">Methods Of Calculations</param>
        private void InitButtonMethodsOfCalculations(CalculationMode methodsOfCalculations)
        {
            // This is the first selection call in RefreshUI. It reads ModeOfCalculation, and the
            // chosen handler writes the same value back.
            switch (methodsOfCalculations)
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
                    // A throw at this point leaves every option group unset. Only the title label
                    // has changed.
                    throw new Exception("Invalid type");
            }
        }

        /// <summary>
        /// Selected Transfer Of Equity At Combined Method Button
        /// </summary>
        /// <returns>Transfer Of Equity At Combined Method </returns>
        private TransferOfEquityAtCombinedMethod SelectedTransferOfEquityAtCombinedMethodButton()
        {
            // If more than one Tag were true, the first match would win. The click handlers keep
            // exactly one true per group. A Tag that was never set fails here, because
            // Tag.ToString() is called on null before Boolean.Parse, so these helpers depend on
            // the Init calls having run.
            if (Boolean.Parse(this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Tag.ToString()))
            {
                // WithPostingOfInterest is checked first, so it wins if both Tags were ever true.
                return TransferOfEquityAtCombinedMethod.WithPostingOfInterest;
            }
            // Parses the string "True" or "False" that the boxed Boolean's ToString produces.
            if (Boolean.Parse(this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Tag.ToString()))
            {
                return TransferOfEquityAtCombinedMethod.WithoutPostingOfInterest;
            }
            // Reached only when no button in the group has Tag set to true.
            throw new Exception("Invalid type");
        }

        /// <summary>
        /// Selected Method Of Calculation Interest Button
        /// </summary>
        /// <returns>Method Of Calculating Interest</returns>
        private MethodOfCalculatingInterest SelectedMethodOfCalculatingInterestButton()
        {
            // Without Negative is checked first. When both Tags are false this throws.
            if (Boolean.Parse(this.buttonWithoutNegativeInterest.Tag.ToString()))
                return MethodOfCalculatingInterest.WithoutNegative;
            // Reached only when the WithoutNegative Tag parsed to False.
            if (Boolean.Parse(this.buttonWithNegativeInterest.Tag.ToString()))
                return MethodOfCalculatingInterest.WithNegative;
            // Both interest Tags are false here.
            throw new Exception("Invalid type");
        }

        /// <summary>
        /// Selected Methods Of Calculation Button
        /// </summary>
        /// <returns>Calculation Method</returns>
        private CalculationMethod SelectedMethodsOfCalculationButton()
        {
            // Checked in button order: Comfortable, Combined, Simple.
            if (Boolean.Parse(this.buttonMethodsOfCalculationComfortable.Tag.ToString()))
                return CalculationMethod.Comfortable;
            // Example: after InitButtonsMethodsOfCalculation(Combined), the Tags read False, True,
            // False, so the Comfortable test fails and this test returns Combined.
            if (Boolean.Parse(this.buttonMethodsOfCalculationCombined.Tag.ToString()))
                return CalculationMethod.Combined;
            if (Boolean.Parse(this.buttonMethodsOfCalculationSimple.Tag.ToString()))
                return CalculationMethod.Simple;
            // Reached only when all three calculation-method Tags are false.
            throw new Exception("Invalid type");
        }

        /// <summary>
        /// Selected Repayment Method Button
        /// </summary>
        /// <returns>Calculation Payment Method</returns>
        private CalculationPaymentMethod SelectedRepaymentMethodButton()
        {
            // Checked in button order except for Combined. The first Tag that is true decides the
            // result.
            if (Boolean.Parse(this.buttonRepaymentMethodInterest.Tag.ToString()))
                return CalculationPaymentMethod.InterestThenPrincipal;
            // The order tested here (Interest, Combined, Principal, OnlyPrincipal) follows rows 0
            // to 3 of tableLayoutPanel27.
            if (Boolean.Parse(this.buttonRepaymentMethodCombined.Tag.ToString()))
                return CalculationPaymentMethod.Combined;
            // The Principal button maps to PrincipalThenInterest, not to PrincipalOnly.
            if (Boolean.Parse(this.buttonRepaymentMethodPrincipal.Tag.ToString()))
                return CalculationPaymentMethod.PrincipalThenInterest;
            if (Boolean.Parse(this.buttonRepaymentMethodOnlyPrincipal.Tag.ToString()))
                return CalculationPaymentMethod.PrincipalOnly;
            // Reached only when all four repayment Tags are false.
            throw new Exception("Invalid type");
        }

        /// <summary>
        /// Selected Methods Of Calculation Button
        /// </summary>
        /// <returns>Calculation Mode</returns>
        private CalculationMode SelectedMethodsOfCalculationsButton()
        {
            // Checked in order English, German, French, matching rows 0 to 2 of
            // tableLayoutPanel25.
            if (Boolean.Parse(this.buttonMethodsOfCalculationsEngland.Tag.ToString()))
            {
                return CalculationMode.English;
            }
            // Reached when the England Tag parsed to False.
            if (Boolean.Parse(this.buttonMethodsOfCalculationsGermany.Tag.ToString()))
            {
                return CalculationMode.German;
            }
            if (Boolean.Parse(this.buttonMethodsOfCalculationsFrench.Tag.ToString()))
            {
                return CalculationMode.French;
            }
            // Reached only when all three calendar-mode Tags are false.
            throw new Exception("Invalid type");
        }

        /// <summary>
        /// Init Button Transfer Of Equity At Combined Method
        /// </summary>
        /// <param name="transferOfEquityAtCombinedMethod">Transfer Of Equity At Combined Method</param>
        private void InitButtonTransferOfEquityAtCombinedMethod(TransferOfEquityAtCombinedMethod transferOfEquityAtCombinedMethod)
        {
            // Selecting an option here does not change row heights. Whether the section is visible
            // depends only on the calculation method.
            switch (transferOfEquityAtCombinedMethod)
            {
                case TransferOfEquityAtCombinedMethod.WithPostingOfInterest:
                    // This handler also sets the transfer description and writes the value back to
                    // the model.
                    this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest_Click(null, null);
                    break;
                case TransferOfEquityAtCombinedMethod.WithoutPostingOfInterest:
                    // Selects row 1 of tableLayoutPanel28.
                    this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest_Click(null, null);
                    break;
                default:
                    // A throw here stops RefreshUI before the interest group and every star are
                    // set.
                    throw new Exception("Invalid type");
            }
        }


        /// <summary>
        /// Init Buttons Methods Of Calculating Interest
        /// </summary>
        /// <param name="methodOfCalculatingInterest">Method Of Calculating Interest</param>
        private void InitButtonsMethodsOfCalculatingInterest(MethodOfCalculatingInterest methodOfCalculatingInterest)
        {
            // Mirrors InitRecommendedActionMethodsOfCalculatingInterest, but it selects the button
            // instead of placing the star.
            switch (methodOfCalculatingInterest)
            {
                //Method Of Calculating Interest:   0 - Without Negative
                case MethodOfCalculatingInterest.WithoutNegative:
                    // Selects row 0 of tableLayoutPanel3, and the handler writes WithoutNegative
                    // back to the model.
                    this.buttonWithoutNegativeInterest_Click(null, null);
                    break;
                //Method Of Calculating Interest:   1 - With Negative
                case MethodOfCalculatingInterest.WithNegative:
                    // Selects row 1 of tableLayoutPanel3.
                    this.buttonWithNegativeInterest_Click(null, null);
                    break;
                default:
                    // A throw here stops RefreshUI before any recommendation star is placed.
                    throw new Exception("Invalid type");
            }
        }
        #endregion

        #region CalculationMode
        /// <summary>
        /// England Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonMethodsOfCalculationsEngland_Click(Object sender, EventArgs e)
        {
            // The description label always shows the text for the option that is currently
            // selected.
            this.labelMethodsOfCalculations.Text = base.Model.DescriptionForMethodsOfCalculationsEngland;

            // With TextImageRelation ImageBeforeText and ImageAlign MiddleLeft from the designer,
            // the full hexagon is drawn to the left of the button text.
            this.buttonMethodsOfCalculationsEngland.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // The Tag holds a boxed Boolean, which SelectedMethodsOfCalculationsButton reads back
            // with Boolean.Parse(Tag.ToString()).
            this.buttonMethodsOfCalculationsEngland.Tag = true;

            this.buttonMethodsOfCalculationsGermany.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            // Clearing both siblings leaves exactly one true Tag in the group, and the Selected
            // helpers depend on that.
            this.buttonMethodsOfCalculationsGermany.Tag = false;

            this.buttonMethodsOfCalculationsFrench.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsFrench.Tag = false;

            // The model is updated on every click, so the model follows the buttons even before
            // RefreshModel runs.
            base.Model.ModeOfCalculation = CalculationMode.English;
        }

        /// <summary>
        /// Germany Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonMethodsOfCalculationsGermany_Click(Object sender, EventArgs e)
        {
            // The model property is named with German, while the button is named Germany.
            this.labelMethodsOfCalculations.Text = base.Model.DescriptionForMethodsOfCalculationsGerman;

            this.buttonMethodsOfCalculationsEngland.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsEngland.Tag = false;

            this.buttonMethodsOfCalculationsGermany.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // Only the Germany button gets the full hexagon and Tag true in this handler.
            this.buttonMethodsOfCalculationsGermany.Tag = true;

            this.buttonMethodsOfCalculationsFrench.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsFrench.Tag = false;

            base.Model.ModeOfCalculation = CalculationMode.German;
        }

        /// <summary>
        /// French Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonMethodsOfCalculationsFrench_Click(Object sender, EventArgs e)
        {
            // Shows the French description in the shared calendar-mode label.
            this.labelMethodsOfCalculations.Text = base.Model.DescriptionForMethodsOfCalculationsFrench;

            this.buttonMethodsOfCalculationsEngland.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsEngland.Tag = false;

            this.buttonMethodsOfCalculationsGermany.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationsGermany.Tag = false;

            this.buttonMethodsOfCalculationsFrench.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // French becomes the single true Tag in the group.
            this.buttonMethodsOfCalculationsFrench.Tag = true;

            // Writes French straight into the model, as the other two calendar-mode handlers do
            // for their values.
            base.Model.ModeOfCalculation = CalculationMode.French;
        }
        #endregion

        #region CalculationMethod
        /// <summary>
        /// Simple  Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonMethodsOfCalculationSimple_Click(Object sender, EventArgs e)
        {
            // The Simple description replaces whatever calculation-method text was shown before.
            this.labelMethodsOfCalculation.Text = base.Model.DescriptionForMethodsOfCalculationSimple;

            this.buttonMethodsOfCalculationComfortable.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationComfortable.Tag = false;

            this.buttonMethodsOfCalculationCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationCombined.Tag = false;

            this.buttonMethodsOfCalculationSimple.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // Simple becomes the single true Tag among the three calculation-method buttons.
            this.buttonMethodsOfCalculationSimple.Tag = true;

            // Neither the Simple nor the Comfortable handler touches the transfer Tags or
            // TransferOfEquityAtCombinedMethod, so that choice survives while its section is
            // hidden.
            base.Model.MethodOfCalculation = CalculationMethod.Simple;

            // Simple does not use the equity-transfer section, so row 1 is collapsed to 0 and the
            // section disappears.
            this.tableLayoutPanelMain.RowStyles[1].Height = REPAYMENT_METHOD_CLOSED;
        }
        /// <summary>
        /// Comfortable   Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonMethodsOfCalculationComfortable_Click(Object sender, EventArgs e)
        {
            // The model property name is spelled differently from the button name. The property
            // used here is DescriptionForMethodsOfCalculationConformal.
            this.labelMethodsOfCalculation.Text = base.Model.DescriptionForMethodsOfCalculationConformal;

            // Comfortable is row 0 of tableLayoutPanel26 and gets the full hexagon.
            this.buttonMethodsOfCalculationComfortable.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonMethodsOfCalculationComfortable.Tag = true;

            this.buttonMethodsOfCalculationCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationCombined.Tag = false;

            this.buttonMethodsOfCalculationSimple.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationSimple.Tag = false;

            // The model changes before the row height does. Both happen in the same call, so they
            // stay in step.
            base.Model.MethodOfCalculation = CalculationMethod.Comfortable;

            // Comfortable also hides the equity-transfer row, in the same way as Simple.
            this.tableLayoutPanelMain.RowStyles[1].Height = REPAYMENT_METHOD_CLOSED;
        }

        /// <summary>
        /// Combined   Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonMethodsOfCalculationCombined_Click(Object sender, EventArgs e)
        {
            // Shows the Combined description in the shared calculation-method label.
            this.labelMethodsOfCalculation.Text = base.Model.DescriptionForMethodsOfCalculationCombined;

            this.buttonMethodsOfCalculationComfortable.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationComfortable.Tag = false;

            this.buttonMethodsOfCalculationCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // Combined becomes the single true Tag among the three buttons.
            this.buttonMethodsOfCalculationCombined.Tag = true;

            this.buttonMethodsOfCalculationSimple.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonMethodsOfCalculationSimple.Tag = false;

            // Nothing here resets the transfer Tags, so the reopened section shows the option that
            // was last selected there.
            base.Model.MethodOfCalculation = CalculationMethod.Combined;

            // Opens row 1 to 150 + 20 = 170. This replaces the 190 set in the designer.
            this.tableLayoutPanelMain.RowStyles[1].Height = REPAYMENT_METHOD_OPENED + 20; // 20 je visina labele za naslov sekcije
        }
        #endregion

        #region Repayment Method

        /// <summary>
        /// Interest   Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonRepaymentMethodInterest_Click(Object sender, EventArgs e)
        {
            // The Interest button maps to InterestThenPrincipal, and its description is the
            // interest-and-principal text.
            this.labelRepaymentMethod.Text = base.Model.DescriptionForRepaymentMethodInterestAndPrincipal;

            // The Interest button is row 0 of tableLayoutPanel27.
            this.buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // Its true Tag makes SelectedRepaymentMethodButton return InterestThenPrincipal,
            // because that is checked first.
            this.buttonRepaymentMethodInterest.Tag = true;

            this.buttonRepaymentMethodCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodCombined.Tag = false;

            this.buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodPrincipal.Tag = false;

            this.buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodOnlyPrincipal.Tag = false;

            // Writes InterestThenPrincipal into the model even while row 2 is collapsed.
            base.Model.PaymentMethod = CalculationPaymentMethod.InterestThenPrincipal;
        }

        /// <summary>
        /// Combined   Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonRepaymentMethodCombined_Click(Object sender, EventArgs e)
        {
            // Shows the combined repayment description.
            this.labelRepaymentMethod.Text = base.Model.DescriptionForRepaymentMethodCombined;

            this.buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodInterest.Tag = false;

            this.buttonRepaymentMethodCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // The Combined button in row 1 becomes the single true Tag among the four repayment
            // buttons.
            this.buttonRepaymentMethodCombined.Tag = true;

            this.buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodPrincipal.Tag = false;

            this.buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodOnlyPrincipal.Tag = false;

            // Writes Combined straight into the model.
            base.Model.PaymentMethod = CalculationPaymentMethod.Combined;
        }

        /// <summary>
        /// Principal   Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonRepaymentMethodPrincipal_Click(Object sender, EventArgs e)
        {
            // The Principal button maps to PrincipalThenInterest. The separate OnlyPrincipal
            // button maps to PrincipalOnly.
            this.labelRepaymentMethod.Text = base.Model.DescriptionForRepaymentMethodPrincipalAndInterest;

            // Shows the principal-and-interest description.
            this.buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodInterest.Tag = false;

            this.buttonRepaymentMethodCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodCombined.Tag = false;

            this.buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // The Principal button in row 2 becomes the single true Tag.
            this.buttonRepaymentMethodPrincipal.Tag = true;

            this.buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodOnlyPrincipal.Tag = false;

            // PrincipalThenInterest is written here, which is different from the PrincipalOnly
            // value that the OnlyPrincipal handler writes.
            base.Model.PaymentMethod = CalculationPaymentMethod.PrincipalThenInterest;
        }

        /// <summary>
        /// Principal Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonRepaymentMethodOnlyPrincipal_Click(Object sender, EventArgs e)
        {
            // OnlyPrincipal is the fourth row of tableLayoutPanel27 and the last option in the
            // group.
            this.labelRepaymentMethod.Text = base.Model.DescriptionForRepaymentMethodOnlyPrincipal;

            // Clears the other three buttons first, so only OnlyPrincipal stays selected.
            this.buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodInterest.Tag = false;

            this.buttonRepaymentMethodCombined.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodCombined.Tag = false;

            this.buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonRepaymentMethodPrincipal.Tag = false;

            this.buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // OnlyPrincipal becomes the single true Tag among the four repayment buttons.
            this.buttonRepaymentMethodOnlyPrincipal.Tag = true;

            // Writes PrincipalOnly into the model.
            base.Model.PaymentMethod = CalculationPaymentMethod.PrincipalOnly;
        }
        #endregion

        #region Transfer Of Equity At Combined Method
        /// <summary>
        /// With Posting Of Interest Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest_Click(Object sender, EventArgs e)
        {
            // This section's description and model value are accessed through this.Model, while
            // the other groups use base.Model.
            this.labelTransferOfEquityAtCombinedMethod.Text = this.Model.DescriptionForTransferOfEquityAtCombinedMethodWithPostingOfInterest;

            // WithPostingOfInterest is row 0 of tableLayoutPanel28.
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Tag = true;

            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            // Clearing the other button keeps one true Tag between the two transfer options.
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Tag = false;

            // The model value changes even when the section is collapsed and the handler was
            // called from RefreshUI.
            this.Model.TransferOfEquityAtCombinedMethod = TransferOfEquityAtCombinedMethod.WithPostingOfInterest;
        }

        /// <summary>
        /// Without Posting Of Interest Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest_Click(Object sender, EventArgs e)
        {
            // Shows the without-posting description, read through this.Model.
            this.labelTransferOfEquityAtCombinedMethod.Text = this.Model.DescriptionForTransferOfEquityAtCombinedMethodWithoutPostingOfInterest;

            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Tag = false;

            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            // WithoutPostingOfInterest becomes the single true Tag.
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Tag = true;

            // Writes WithoutPostingOfInterest back through this.Model.
            this.Model.TransferOfEquityAtCombinedMethod = TransferOfEquityAtCombinedMethod.WithoutPostingOfInterest;
        }
        #endregion

        #region Methods Of Calculating Interest
        /// <summary>
        /// Without Negative Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonWithoutNegativeInterest_Click(Object sender, EventArgs e)
        {
            // WithoutNegative is the first row, row 0, of tableLayoutPanel3.
            this.labelMethodOfCalculatingInterest.Text = base.Model.DescriptionForMethodOfCalculatingInterestWithoutNegative;

            // WithoutNegative gets the full hexagon. Because InitializeDesign gives these buttons
            // no image, this may be the first image they show.
            this.buttonWithoutNegativeInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonWithoutNegativeInterest.Tag = true;

            // The WithNegative button gets the empty hexagon here, possibly its first image.
            this.buttonWithNegativeInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonWithNegativeInterest.Tag = false;

            // Writes WithoutNegative straight into the model.
            base.Model.MethodOfCalculatingInterest = MethodOfCalculatingInterest.WithoutNegative;
        }

        /// <summary>
        /// With Negative Button Click Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event EventArgs</param>
        private void buttonWithNegativeInterest_Click(Object sender, EventArgs e)
        {
            // Shows the WithNegative description in the interest-method label.
            this.labelMethodOfCalculatingInterest.Text = base.Model.DescriptionForMethodOfCalculatingInterestWithNegative;

            this.buttonWithoutNegativeInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            this.buttonWithoutNegativeInterest.Tag = false;

            // WithNegative, in row 1, becomes the single true Tag of the pair.
            this.buttonWithNegativeInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            this.buttonWithNegativeInterest.Tag = true;

            // Writes WithNegative into the model, which RefreshModel later confirms from the Tags.
            base.Model.MethodOfCalculatingInterest = MethodOfCalculatingInterest.WithNegative;
        }
        #endregion

        #region Component Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            // Disposes the components container only when called from Dispose and not from a
            // finalizer. A null container is skipped.
            if (disposing && (this.components != null))
            {
                // IContainer.Dispose disposes each component that was added to the container.
                this.components.Dispose();
            }
            // Base disposal runs in every case and releases the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize Component
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.labelRepaymentMethod = new Label();
            this.pictureBox2 = new PictureBox();
            this.tableLayoutPanel27 = new TableLayoutPanel();
            this.buttonRepaymentMethodOnlyPrincipal = new Button();
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal = new PictureBox();
            this.buttonRepaymentMethodInterest = new Button();
            this.buttonRepaymentMethodCombined = new Button();
            this.buttonRepaymentMethodPrincipal = new Button();
            this.pictureBoxRecommendedRepaymentMethodInterest = new PictureBox();
            this.pictureBoxRecommendedRepaymentMethodCombined = new PictureBox();
            this.pictureBoxRecommendedRepaymentMethodPrincipal = new PictureBox();
            this.panel7 = new Panel();
            this.panel8 = new Panel();
            this.labelTransferOfEquityAtCombinedMethod = new Label();
            this.pictureBox4 = new PictureBox();
            this.tableLayoutPanel28 = new TableLayoutPanel();
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest = new PictureBox();
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest = new PictureBox();
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest = new Button();
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.buttonTitleInformation = new Button();
            this.labelTitle = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.labelMethodsOfCalculation = new Label();
            this.pictureBox1 = new PictureBox();
            this.tableLayoutPanel26 = new TableLayoutPanel();
            this.buttonMethodsOfCalculationComfortable = new Button();
            this.buttonMethodsOfCalculationCombined = new Button();
            this.buttonMethodsOfCalculationSimple = new Button();
            this.pictureBoxRecommendedMethodsOfCalculationComfortable = new PictureBox();
            this.pictureBoxRecommendedMethodsOfCalculationCombined = new PictureBox();
            this.pictureBoxRecommendedMethodsOfCalculationSimple = new PictureBox();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.panelMethodsOfCalculation = new Panel();
            this.panel10 = new Panel();
            this.panel11 = new Panel();
            this.label1 = new Label();
            this.panel9 = new Panel();
            this.panelTransferOfEquityAtCombinedMethod = new Panel();
            this.panel12 = new Panel();
            this.panel13 = new Panel();
            this.label2 = new Label();
            this.panelRepaymentMethod = new Panel();
            this.panel14 = new Panel();
            this.panel15 = new Panel();
            this.label3 = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panel18 = new Panel();
            this.panel19 = new Panel();
            this.panel20 = new Panel();
            this.labelMethodOfCalculatingInterest = new Label();
            this.pictureBox5 = new PictureBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative = new PictureBox();
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative = new PictureBox();
            this.buttonWithNegativeInterest = new Button();
            this.buttonWithoutNegativeInterest = new Button();
            this.panel21 = new Panel();
            this.panel22 = new Panel();
            this.label5 = new Label();
            this.panelMethodsOfCalculations = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.labelMethodsOfCalculations = new Label();
            this.pictureBox3 = new PictureBox();
            this.tableLayoutPanel25 = new TableLayoutPanel();
            this.pictureBoxRecommendedMethodsOfCalculationsFrench = new PictureBox();
            this.buttonMethodsOfCalculationsEngland = new Button();
            this.buttonMethodsOfCalculationsGermany = new Button();
            this.buttonMethodsOfCalculationsFrench = new Button();
            this.pictureBoxRecommendedMethodsOfCalculationsGermany = new PictureBox();
            this.pictureBoxRecommendedMethodsOfCalculationsEngland = new PictureBox();
            this.panel16 = new Panel();
            this.panel17 = new Panel();
            this.label4 = new Label();
            this.panel29 = new Panel();
            this.textBoxLegend = new TextBox();
            this.pictureBoxLegend = new PictureBox();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutPanel27.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodInterest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodCombined)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodPrincipal)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tableLayoutPanel28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationComfortable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationCombined)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationSimple)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelMethodsOfCalculation.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panelTransferOfEquityAtCombinedMethod.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panelRepaymentMethod.SuspendLayout();
            this.panel14.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative)).BeginInit();
            this.panel21.SuspendLayout();
            this.panelMethodsOfCalculations.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tableLayoutPanel25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsFrench)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsGermany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsEngland)).BeginInit();
            this.panel16.SuspendLayout();
            this.panel29.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLegend)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.tableLayoutPanel27);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.ForeColor = System.Drawing.Color.Black;
            this.panel3.Location = new System.Drawing.Point(0, 20);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(584, 113);
            this.panel3.TabIndex = 6;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelRepaymentMethod);
            this.panel4.Controls.Add(this.pictureBox2);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(160, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(424, 113);
            this.panel4.TabIndex = 1;
            // 
            // labelRepaymentMethod
            // 
            this.labelRepaymentMethod.BackColor = System.Drawing.Color.Gainsboro;
            this.labelRepaymentMethod.Dock = DockStyle.Fill;
            this.labelRepaymentMethod.Location = new System.Drawing.Point(32, 0);
            this.labelRepaymentMethod.Name = "labelRepaymentMethod";
            this.labelRepaymentMethod.Size = new System.Drawing.Size(392, 113);
            this.labelRepaymentMethod.TabIndex = 1;
            this.labelRepaymentMethod.Text = "label1";
            this.labelRepaymentMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox2.Dock = DockStyle.Left;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 113);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // tableLayoutPanel27
            // 
            this.tableLayoutPanel27.ColumnCount = 2;
            this.tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel27.Controls.Add(this.buttonRepaymentMethodOnlyPrincipal, 1, 3);
            this.tableLayoutPanel27.Controls.Add(this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal, 0, 3);
            this.tableLayoutPanel27.Controls.Add(this.buttonRepaymentMethodInterest, 1, 0);
            this.tableLayoutPanel27.Controls.Add(this.buttonRepaymentMethodCombined, 1, 1);
            this.tableLayoutPanel27.Controls.Add(this.buttonRepaymentMethodPrincipal, 1, 2);
            this.tableLayoutPanel27.Controls.Add(this.pictureBoxRecommendedRepaymentMethodInterest, 0, 0);
            this.tableLayoutPanel27.Controls.Add(this.pictureBoxRecommendedRepaymentMethodCombined, 0, 1);
            this.tableLayoutPanel27.Controls.Add(this.pictureBoxRecommendedRepaymentMethodPrincipal, 0, 2);
            this.tableLayoutPanel27.Dock = DockStyle.Left;
            this.tableLayoutPanel27.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel27.Name = "tableLayoutPanel27";
            this.tableLayoutPanel27.RowCount = 5;
            this.tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel27.Size = new System.Drawing.Size(160, 113);
            this.tableLayoutPanel27.TabIndex = 0;
            // 
            // buttonRepaymentMethodOnlyPrincipal
            // 
            this.buttonRepaymentMethodOnlyPrincipal.Dock = DockStyle.Fill;
            this.buttonRepaymentMethodOnlyPrincipal.FlatAppearance.BorderSize = 0;
            this.buttonRepaymentMethodOnlyPrincipal.FlatStyle = FlatStyle.Flat;
            this.buttonRepaymentMethodOnlyPrincipal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRepaymentMethodOnlyPrincipal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodOnlyPrincipal.Location = new System.Drawing.Point(15, 75);
            this.buttonRepaymentMethodOnlyPrincipal.Margin = new Padding(0);
            this.buttonRepaymentMethodOnlyPrincipal.Name = "buttonRepaymentMethodOnlyPrincipal";
            this.buttonRepaymentMethodOnlyPrincipal.Size = new System.Drawing.Size(145, 25);
            this.buttonRepaymentMethodOnlyPrincipal.TabIndex = 4;
            this.buttonRepaymentMethodOnlyPrincipal.Text = "Glavnica";
            this.buttonRepaymentMethodOnlyPrincipal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodOnlyPrincipal.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonRepaymentMethodOnlyPrincipal.UseVisualStyleBackColor = true;
            this.buttonRepaymentMethodOnlyPrincipal.Click += new EventHandler(this.buttonRepaymentMethodOnlyPrincipal_Click);
            // 
            // pictureBoxRecommendedRepaymentMethodOnlyPrincipal
            // 
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Location = new System.Drawing.Point(1, 76);
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Margin = new Padding(1);
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Name = "pictureBoxRecommendedRepaymentMethodOnlyPrincipal";
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.TabIndex = 3;
            this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal.TabStop = false;
            // 
            // buttonRepaymentMethodInterest
            // 
            this.buttonRepaymentMethodInterest.Dock = DockStyle.Fill;
            this.buttonRepaymentMethodInterest.FlatAppearance.BorderSize = 0;
            this.buttonRepaymentMethodInterest.FlatStyle = FlatStyle.Flat;
            this.buttonRepaymentMethodInterest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRepaymentMethodInterest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodInterest.Location = new System.Drawing.Point(15, 0);
            this.buttonRepaymentMethodInterest.Margin = new Padding(0);
            this.buttonRepaymentMethodInterest.Name = "buttonRepaymentMethodInterest";
            this.buttonRepaymentMethodInterest.Size = new System.Drawing.Size(145, 25);
            this.buttonRepaymentMethodInterest.TabIndex = 2;
            this.buttonRepaymentMethodInterest.Text = "Kamata pa glavnica";
            this.buttonRepaymentMethodInterest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodInterest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonRepaymentMethodInterest.UseVisualStyleBackColor = true;
            this.buttonRepaymentMethodInterest.Click += new EventHandler(this.buttonRepaymentMethodInterest_Click);
            // 
            // buttonRepaymentMethodCombined
            // 
            this.buttonRepaymentMethodCombined.Dock = DockStyle.Fill;
            this.buttonRepaymentMethodCombined.FlatAppearance.BorderSize = 0;
            this.buttonRepaymentMethodCombined.FlatStyle = FlatStyle.Flat;
            this.buttonRepaymentMethodCombined.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRepaymentMethodCombined.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodCombined.Location = new System.Drawing.Point(15, 25);
            this.buttonRepaymentMethodCombined.Margin = new Padding(0);
            this.buttonRepaymentMethodCombined.Name = "buttonRepaymentMethodCombined";
            this.buttonRepaymentMethodCombined.Size = new System.Drawing.Size(145, 25);
            this.buttonRepaymentMethodCombined.TabIndex = 2;
            this.buttonRepaymentMethodCombined.Text = "Kombinovani";
            this.buttonRepaymentMethodCombined.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodCombined.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonRepaymentMethodCombined.UseVisualStyleBackColor = true;
            this.buttonRepaymentMethodCombined.Click += new EventHandler(this.buttonRepaymentMethodCombined_Click);
            // 
            // buttonRepaymentMethodPrincipal
            // 
            this.buttonRepaymentMethodPrincipal.Dock = DockStyle.Fill;
            this.buttonRepaymentMethodPrincipal.FlatAppearance.BorderSize = 0;
            this.buttonRepaymentMethodPrincipal.FlatStyle = FlatStyle.Flat;
            this.buttonRepaymentMethodPrincipal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRepaymentMethodPrincipal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodPrincipal.Location = new System.Drawing.Point(15, 50);
            this.buttonRepaymentMethodPrincipal.Margin = new Padding(0);
            this.buttonRepaymentMethodPrincipal.Name = "buttonRepaymentMethodPrincipal";
            this.buttonRepaymentMethodPrincipal.Size = new System.Drawing.Size(145, 25);
            this.buttonRepaymentMethodPrincipal.TabIndex = 2;
            this.buttonRepaymentMethodPrincipal.Text = "Glavnica pa kamata";
            this.buttonRepaymentMethodPrincipal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRepaymentMethodPrincipal.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonRepaymentMethodPrincipal.UseVisualStyleBackColor = true;
            this.buttonRepaymentMethodPrincipal.Click += new EventHandler(this.buttonRepaymentMethodPrincipal_Click);
            // 
            // pictureBoxRecommendedRepaymentMethodInterest
            // 
            this.pictureBoxRecommendedRepaymentMethodInterest.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedRepaymentMethodInterest.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedRepaymentMethodInterest.Location = new System.Drawing.Point(1, 1);
            this.pictureBoxRecommendedRepaymentMethodInterest.Margin = new Padding(1);
            this.pictureBoxRecommendedRepaymentMethodInterest.Name = "pictureBoxRecommendedRepaymentMethodInterest";
            this.pictureBoxRecommendedRepaymentMethodInterest.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedRepaymentMethodInterest.TabIndex = 2;
            this.pictureBoxRecommendedRepaymentMethodInterest.TabStop = false;
            // 
            // pictureBoxRecommendedRepaymentMethodCombined
            // 
            this.pictureBoxRecommendedRepaymentMethodCombined.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedRepaymentMethodCombined.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedRepaymentMethodCombined.Location = new System.Drawing.Point(1, 26);
            this.pictureBoxRecommendedRepaymentMethodCombined.Margin = new Padding(1);
            this.pictureBoxRecommendedRepaymentMethodCombined.Name = "pictureBoxRecommendedRepaymentMethodCombined";
            this.pictureBoxRecommendedRepaymentMethodCombined.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedRepaymentMethodCombined.TabIndex = 2;
            this.pictureBoxRecommendedRepaymentMethodCombined.TabStop = false;
            // 
            // pictureBoxRecommendedRepaymentMethodPrincipal
            // 
            this.pictureBoxRecommendedRepaymentMethodPrincipal.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Location = new System.Drawing.Point(1, 51);
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Margin = new Padding(1);
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Name = "pictureBoxRecommendedRepaymentMethodPrincipal";
            this.pictureBoxRecommendedRepaymentMethodPrincipal.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedRepaymentMethodPrincipal.TabIndex = 2;
            this.pictureBoxRecommendedRepaymentMethodPrincipal.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.tableLayoutPanel28);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.ForeColor = System.Drawing.Color.Black;
            this.panel7.Location = new System.Drawing.Point(0, 20);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(584, 163);
            this.panel7.TabIndex = 6;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.labelTransferOfEquityAtCombinedMethod);
            this.panel8.Controls.Add(this.pictureBox4);
            this.panel8.Dock = DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(160, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(424, 163);
            this.panel8.TabIndex = 1;
            // 
            // labelTransferOfEquityAtCombinedMethod
            // 
            this.labelTransferOfEquityAtCombinedMethod.BackColor = System.Drawing.Color.Gainsboro;
            this.labelTransferOfEquityAtCombinedMethod.Dock = DockStyle.Fill;
            this.labelTransferOfEquityAtCombinedMethod.Location = new System.Drawing.Point(32, 0);
            this.labelTransferOfEquityAtCombinedMethod.Name = "labelTransferOfEquityAtCombinedMethod";
            this.labelTransferOfEquityAtCombinedMethod.Size = new System.Drawing.Size(392, 163);
            this.labelTransferOfEquityAtCombinedMethod.TabIndex = 1;
            this.labelTransferOfEquityAtCombinedMethod.Text = "label1";
            this.labelTransferOfEquityAtCombinedMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox4.Dock = DockStyle.Left;
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 163);
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            // 
            // tableLayoutPanel28
            // 
            this.tableLayoutPanel28.ColumnCount = 2;
            this.tableLayoutPanel28.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel28.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel28.Controls.Add(this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest, 0, 1);
            this.tableLayoutPanel28.Controls.Add(this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest, 0, 0);
            this.tableLayoutPanel28.Controls.Add(this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest, 1, 0);
            this.tableLayoutPanel28.Controls.Add(this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest, 1, 1);
            this.tableLayoutPanel28.Dock = DockStyle.Left;
            this.tableLayoutPanel28.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel28.Name = "tableLayoutPanel28";
            this.tableLayoutPanel28.RowCount = 3;
            this.tableLayoutPanel28.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel28.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel28.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel28.Size = new System.Drawing.Size(160, 163);
            this.tableLayoutPanel28.TabIndex = 0;
            // 
            // pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest
            // 
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Location = new System.Drawing.Point(1, 26);
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Margin = new Padding(1);
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Name = "pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest";
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.TabIndex = 2;
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.TabStop = false;
            // 
            // pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest
            // 
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.Location = new System.Drawing.Point(1, 1);
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.Margin = new Padding(1);
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.Name = "pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest";
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.TabIndex = 2;
            this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest.TabStop = false;
            // 
            // buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest
            // 
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Dock = DockStyle.Fill;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.FlatAppearance.BorderSize = 0;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.FlatStyle = FlatStyle.Flat;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Location = new System.Drawing.Point(15, 0);
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Margin = new Padding(0);
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Name = "buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest";
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Size = new System.Drawing.Size(145, 25);
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.TabIndex = 2;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Text = "Sa pripisom kamate";
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.UseVisualStyleBackColor = true;
            this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Click += new EventHandler(this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest_Click);
            // 
            // buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest
            // 
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Dock = DockStyle.Fill;
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.FlatAppearance.BorderSize = 0;
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.FlatStyle = FlatStyle.Flat;
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Location = new System.Drawing.Point(15, 25);
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Margin = new Padding(0);
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Name = "buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest";
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Size = new System.Drawing.Size(145, 25);
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.TabIndex = 2;
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Text = "Bez pripisa kamate";
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.UseVisualStyleBackColor = true;
            this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Click += new EventHandler(this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Controls.Add(this.buttonTitleInformation, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelTitle, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RightToLeft = RightToLeft.No;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(590, 32);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // buttonTitleInformation
            // 
            this.buttonTitleInformation.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTitleInformation.Dock = DockStyle.Fill;
            this.buttonTitleInformation.FlatAppearance.BorderSize = 0;
            this.buttonTitleInformation.FlatStyle = FlatStyle.Flat;
            this.buttonTitleInformation.Location = new System.Drawing.Point(558, 0);
            this.buttonTitleInformation.Margin = new Padding(0);
            this.buttonTitleInformation.Name = "buttonTitleInformation";
            this.buttonTitleInformation.Size = new System.Drawing.Size(32, 32);
            this.buttonTitleInformation.TabIndex = 1;
            this.buttonTitleInformation.UseVisualStyleBackColor = false;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(35, 3);
            this.labelTitle.Margin = new Padding(3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(520, 26);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Naslov";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.tableLayoutPanel26);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.ForeColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(0, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 76);
            this.panel1.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelMethodsOfCalculation);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(160, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(424, 76);
            this.panel2.TabIndex = 1;
            // 
            // labelMethodsOfCalculation
            // 
            this.labelMethodsOfCalculation.BackColor = System.Drawing.Color.Gainsboro;
            this.labelMethodsOfCalculation.Dock = DockStyle.Fill;
            this.labelMethodsOfCalculation.Location = new System.Drawing.Point(32, 0);
            this.labelMethodsOfCalculation.Name = "labelMethodsOfCalculation";
            this.labelMethodsOfCalculation.Size = new System.Drawing.Size(392, 76);
            this.labelMethodsOfCalculation.TabIndex = 1;
            this.labelMethodsOfCalculation.Text = "label1";
            this.labelMethodsOfCalculation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.Dock = DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 76);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel26
            // 
            this.tableLayoutPanel26.ColumnCount = 2;
            this.tableLayoutPanel26.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel26.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel26.Controls.Add(this.buttonMethodsOfCalculationComfortable, 1, 0);
            this.tableLayoutPanel26.Controls.Add(this.buttonMethodsOfCalculationCombined, 1, 1);
            this.tableLayoutPanel26.Controls.Add(this.buttonMethodsOfCalculationSimple, 1, 2);
            this.tableLayoutPanel26.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationComfortable, 0, 0);
            this.tableLayoutPanel26.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationCombined, 0, 1);
            this.tableLayoutPanel26.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationSimple, 0, 2);
            this.tableLayoutPanel26.Dock = DockStyle.Left;
            this.tableLayoutPanel26.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel26.Name = "tableLayoutPanel26";
            this.tableLayoutPanel26.RowCount = 4;
            this.tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel26.Size = new System.Drawing.Size(160, 76);
            this.tableLayoutPanel26.TabIndex = 0;
            // 
            // buttonMethodsOfCalculationComfortable
            // 
            this.buttonMethodsOfCalculationComfortable.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationComfortable.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationComfortable.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationComfortable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationComfortable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationComfortable.Location = new System.Drawing.Point(15, 0);
            this.buttonMethodsOfCalculationComfortable.Margin = new Padding(0);
            this.buttonMethodsOfCalculationComfortable.Name = "buttonMethodsOfCalculationComfortable";
            this.buttonMethodsOfCalculationComfortable.Size = new System.Drawing.Size(145, 25);
            this.buttonMethodsOfCalculationComfortable.TabIndex = 2;
            this.buttonMethodsOfCalculationComfortable.Text = "Konformna";
            this.buttonMethodsOfCalculationComfortable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationComfortable.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationComfortable.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationComfortable.Click += new EventHandler(this.buttonMethodsOfCalculationComfortable_Click);
            // 
            // buttonMethodsOfCalculationCombined
            // 
            this.buttonMethodsOfCalculationCombined.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationCombined.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationCombined.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationCombined.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationCombined.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationCombined.Location = new System.Drawing.Point(15, 25);
            this.buttonMethodsOfCalculationCombined.Margin = new Padding(0);
            this.buttonMethodsOfCalculationCombined.Name = "buttonMethodsOfCalculationCombined";
            this.buttonMethodsOfCalculationCombined.Size = new System.Drawing.Size(145, 25);
            this.buttonMethodsOfCalculationCombined.TabIndex = 2;
            this.buttonMethodsOfCalculationCombined.Text = "Kombinovana";
            this.buttonMethodsOfCalculationCombined.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationCombined.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationCombined.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationCombined.Click += new EventHandler(this.buttonMethodsOfCalculationCombined_Click);
            // 
            // buttonMethodsOfCalculationSimple
            // 
            this.buttonMethodsOfCalculationSimple.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationSimple.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationSimple.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationSimple.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationSimple.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationSimple.Location = new System.Drawing.Point(15, 50);
            this.buttonMethodsOfCalculationSimple.Margin = new Padding(0);
            this.buttonMethodsOfCalculationSimple.Name = "buttonMethodsOfCalculationSimple";
            this.buttonMethodsOfCalculationSimple.Size = new System.Drawing.Size(145, 25);
            this.buttonMethodsOfCalculationSimple.TabIndex = 2;
            this.buttonMethodsOfCalculationSimple.Text = "Prosta";
            this.buttonMethodsOfCalculationSimple.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationSimple.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationSimple.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationSimple.Click += new EventHandler(this.buttonMethodsOfCalculationSimple_Click);
            // 
            // pictureBoxRecommendedMethodsOfCalculationComfortable
            // 
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Location = new System.Drawing.Point(1, 1);
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Name = "pictureBoxRecommendedMethodsOfCalculationComfortable";
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationComfortable.TabStop = false;
            // 
            // pictureBoxRecommendedMethodsOfCalculationCombined
            // 
            this.pictureBoxRecommendedMethodsOfCalculationCombined.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationCombined.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationCombined.Location = new System.Drawing.Point(1, 26);
            this.pictureBoxRecommendedMethodsOfCalculationCombined.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationCombined.Name = "pictureBoxRecommendedMethodsOfCalculationCombined";
            this.pictureBoxRecommendedMethodsOfCalculationCombined.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationCombined.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationCombined.TabStop = false;
            // 
            // pictureBoxRecommendedMethodsOfCalculationSimple
            // 
            this.pictureBoxRecommendedMethodsOfCalculationSimple.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Location = new System.Drawing.Point(1, 51);
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Name = "pictureBoxRecommendedMethodsOfCalculationSimple";
            this.pictureBoxRecommendedMethodsOfCalculationSimple.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationSimple.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationSimple.TabStop = false;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.panelMethodsOfCalculation, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelTransferOfEquityAtCombinedMethod, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.panelRepaymentMethod, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(5, 37);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 5;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 105F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 190F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 140F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 105F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(590, 518);
            this.tableLayoutPanelMain.TabIndex = 6;
            // 
            // panelMethodsOfCalculation
            // 
            this.panelMethodsOfCalculation.Controls.Add(this.panel1);
            this.panelMethodsOfCalculation.Controls.Add(this.panel10);
            this.panelMethodsOfCalculation.Controls.Add(this.label1);
            this.panelMethodsOfCalculation.Controls.Add(this.panel9);
            this.panelMethodsOfCalculation.Dock = DockStyle.Fill;
            this.panelMethodsOfCalculation.Location = new System.Drawing.Point(3, 0);
            this.panelMethodsOfCalculation.Margin = new Padding(3, 0, 3, 0);
            this.panelMethodsOfCalculation.Name = "panelMethodsOfCalculation";
            this.panelMethodsOfCalculation.Size = new System.Drawing.Size(584, 105);
            this.panelMethodsOfCalculation.TabIndex = 6;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.panel11);
            this.panel10.Dock = DockStyle.Bottom;
            this.panel10.Location = new System.Drawing.Point(0, 98);
            this.panel10.Name = "panel10";
            this.panel10.Padding = new Padding(0, 0, 0, 2);
            this.panel10.Size = new System.Drawing.Size(584, 7);
            this.panel10.TabIndex = 7;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.White;
            this.panel11.Dock = DockStyle.Bottom;
            this.panel11.Location = new System.Drawing.Point(0, 3);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(584, 2);
            this.panel11.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Top;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(584, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Metode obračuna";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.White;
            this.panel9.Dock = DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Margin = new Padding(0, 0, 0, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(584, 2);
            this.panel9.TabIndex = 1;
            // 
            // panelTransferOfEquityAtCombinedMethod
            // 
            this.panelTransferOfEquityAtCombinedMethod.Controls.Add(this.panel7);
            this.panelTransferOfEquityAtCombinedMethod.Controls.Add(this.panel12);
            this.panelTransferOfEquityAtCombinedMethod.Controls.Add(this.label2);
            this.panelTransferOfEquityAtCombinedMethod.Dock = DockStyle.Fill;
            this.panelTransferOfEquityAtCombinedMethod.Location = new System.Drawing.Point(3, 105);
            this.panelTransferOfEquityAtCombinedMethod.Margin = new Padding(3, 0, 3, 0);
            this.panelTransferOfEquityAtCombinedMethod.Name = "panelTransferOfEquityAtCombinedMethod";
            this.panelTransferOfEquityAtCombinedMethod.Size = new System.Drawing.Size(584, 190);
            this.panelTransferOfEquityAtCombinedMethod.TabIndex = 7;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.panel13);
            this.panel12.Dock = DockStyle.Bottom;
            this.panel12.Location = new System.Drawing.Point(0, 183);
            this.panel12.Name = "panel12";
            this.panel12.Padding = new Padding(0, 0, 0, 2);
            this.panel12.Size = new System.Drawing.Size(584, 7);
            this.panel12.TabIndex = 8;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.White;
            this.panel13.Dock = DockStyle.Bottom;
            this.panel13.Location = new System.Drawing.Point(0, 3);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(584, 2);
            this.panel13.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Top;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(584, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Prenos glavnice kod kombinovane metode";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelRepaymentMethod
            // 
            this.panelRepaymentMethod.Controls.Add(this.panel3);
            this.panelRepaymentMethod.Controls.Add(this.panel14);
            this.panelRepaymentMethod.Controls.Add(this.label3);
            this.panelRepaymentMethod.Dock = DockStyle.Fill;
            this.panelRepaymentMethod.Location = new System.Drawing.Point(3, 295);
            this.panelRepaymentMethod.Margin = new Padding(3, 0, 3, 0);
            this.panelRepaymentMethod.Name = "panelRepaymentMethod";
            this.panelRepaymentMethod.Size = new System.Drawing.Size(584, 140);
            this.panelRepaymentMethod.TabIndex = 8;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.panel15);
            this.panel14.Dock = DockStyle.Bottom;
            this.panel14.Location = new System.Drawing.Point(0, 133);
            this.panel14.Name = "panel14";
            this.panel14.Padding = new Padding(0, 0, 0, 2);
            this.panel14.Size = new System.Drawing.Size(584, 7);
            this.panel14.TabIndex = 9;
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.White;
            this.panel15.Dock = DockStyle.Bottom;
            this.panel15.Location = new System.Drawing.Point(0, 3);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(584, 2);
            this.panel15.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Top;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(584, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Redosled namirenja (način otplate)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.panel18, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelMethodsOfCalculations, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 435);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(590, 105);
            this.tableLayoutPanel2.TabIndex = 10;
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.panel19);
            this.panel18.Controls.Add(this.panel21);
            this.panel18.Controls.Add(this.label5);
            this.panel18.Dock = DockStyle.Fill;
            this.panel18.Location = new System.Drawing.Point(298, 0);
            this.panel18.Margin = new Padding(3, 0, 3, 0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(289, 105);
            this.panel18.TabIndex = 11;
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.White;
            this.panel19.Controls.Add(this.panel20);
            this.panel19.Controls.Add(this.tableLayoutPanel3);
            this.panel19.Dock = DockStyle.Fill;
            this.panel19.Location = new System.Drawing.Point(0, 20);
            this.panel19.Margin = new Padding(0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(289, 78);
            this.panel19.TabIndex = 5;
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.labelMethodOfCalculatingInterest);
            this.panel20.Controls.Add(this.pictureBox5);
            this.panel20.Dock = DockStyle.Fill;
            this.panel20.Location = new System.Drawing.Point(150, 0);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(139, 78);
            this.panel20.TabIndex = 1;
            // 
            // labelMethodOfCalculatingInterest
            // 
            this.labelMethodOfCalculatingInterest.BackColor = System.Drawing.Color.Gainsboro;
            this.labelMethodOfCalculatingInterest.Dock = DockStyle.Fill;
            this.labelMethodOfCalculatingInterest.ForeColor = System.Drawing.Color.Black;
            this.labelMethodOfCalculatingInterest.Location = new System.Drawing.Point(32, 0);
            this.labelMethodOfCalculatingInterest.Name = "labelMethodOfCalculatingInterest";
            this.labelMethodOfCalculatingInterest.Size = new System.Drawing.Size(107, 78);
            this.labelMethodOfCalculatingInterest.TabIndex = 1;
            this.labelMethodOfCalculatingInterest.Text = "label1";
            this.labelMethodOfCalculatingInterest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox5.Dock = DockStyle.Left;
            this.pictureBox5.Location = new System.Drawing.Point(0, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 78);
            this.pictureBox5.TabIndex = 0;
            this.pictureBox5.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonWithNegativeInterest, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonWithoutNegativeInterest, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Left;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(150, 78);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // pictureBoxRecomendedMethodOfCalculatingInterestWithNegative
            // 
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Dock = DockStyle.Fill;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Location = new System.Drawing.Point(1, 26);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Margin = new Padding(1);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Name = "pictureBoxRecomendedMethodOfCalculatingInterestWithNegative";
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.TabIndex = 2;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative.TabStop = false;
            // 
            // pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative
            // 
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Dock = DockStyle.Fill;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Location = new System.Drawing.Point(1, 1);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Margin = new Padding(1);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Name = "pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative";
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.TabIndex = 2;
            this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative.TabStop = false;
            // 
            // buttonWithNegativeInterest
            // 
            this.buttonWithNegativeInterest.Dock = DockStyle.Fill;
            this.buttonWithNegativeInterest.FlatAppearance.BorderSize = 0;
            this.buttonWithNegativeInterest.FlatStyle = FlatStyle.Flat;
            this.buttonWithNegativeInterest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonWithNegativeInterest.ForeColor = System.Drawing.Color.Black;
            this.buttonWithNegativeInterest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonWithNegativeInterest.Location = new System.Drawing.Point(15, 25);
            this.buttonWithNegativeInterest.Margin = new Padding(0);
            this.buttonWithNegativeInterest.Name = "buttonWithNegativeInterest";
            this.buttonWithNegativeInterest.Size = new System.Drawing.Size(135, 25);
            this.buttonWithNegativeInterest.TabIndex = 2;
            this.buttonWithNegativeInterest.Text = "Sa negativnim";
            this.buttonWithNegativeInterest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonWithNegativeInterest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonWithNegativeInterest.UseVisualStyleBackColor = true;
            this.buttonWithNegativeInterest.Click += new EventHandler(this.buttonWithNegativeInterest_Click);
            // 
            // buttonWithoutNegativeInterest
            // 
            this.buttonWithoutNegativeInterest.Dock = DockStyle.Fill;
            this.buttonWithoutNegativeInterest.FlatAppearance.BorderSize = 0;
            this.buttonWithoutNegativeInterest.FlatStyle = FlatStyle.Flat;
            this.buttonWithoutNegativeInterest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonWithoutNegativeInterest.ForeColor = System.Drawing.Color.Black;
            this.buttonWithoutNegativeInterest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonWithoutNegativeInterest.Location = new System.Drawing.Point(15, 0);
            this.buttonWithoutNegativeInterest.Margin = new Padding(0);
            this.buttonWithoutNegativeInterest.Name = "buttonWithoutNegativeInterest";
            this.buttonWithoutNegativeInterest.Size = new System.Drawing.Size(135, 25);
            this.buttonWithoutNegativeInterest.TabIndex = 2;
            this.buttonWithoutNegativeInterest.Text = "Bez negativnog";
            this.buttonWithoutNegativeInterest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonWithoutNegativeInterest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonWithoutNegativeInterest.UseVisualStyleBackColor = true;
            this.buttonWithoutNegativeInterest.Click += new EventHandler(this.buttonWithoutNegativeInterest_Click);
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.panel22);
            this.panel21.Dock = DockStyle.Bottom;
            this.panel21.Location = new System.Drawing.Point(0, 98);
            this.panel21.Name = "panel21";
            this.panel21.Padding = new Padding(0, 0, 0, 2);
            this.panel21.Size = new System.Drawing.Size(289, 7);
            this.panel21.TabIndex = 6;
            // 
            // panel22
            // 
            this.panel22.BackColor = System.Drawing.Color.White;
            this.panel22.Dock = DockStyle.Bottom;
            this.panel22.Location = new System.Drawing.Point(0, 3);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(289, 2);
            this.panel22.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Dock = DockStyle.Top;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(289, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "Način obračunavanja kamate";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelMethodsOfCalculations
            // 
            this.panelMethodsOfCalculations.Controls.Add(this.panel5);
            this.panelMethodsOfCalculations.Controls.Add(this.panel16);
            this.panelMethodsOfCalculations.Controls.Add(this.label4);
            this.panelMethodsOfCalculations.Dock = DockStyle.Fill;
            this.panelMethodsOfCalculations.Location = new System.Drawing.Point(3, 0);
            this.panelMethodsOfCalculations.Margin = new Padding(3, 0, 3, 0);
            this.panelMethodsOfCalculations.Name = "panelMethodsOfCalculations";
            this.panelMethodsOfCalculations.Size = new System.Drawing.Size(289, 105);
            this.panelMethodsOfCalculations.TabIndex = 9;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.tableLayoutPanel25);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.ForeColor = System.Drawing.Color.Black;
            this.panel5.Location = new System.Drawing.Point(0, 20);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(289, 78);
            this.panel5.TabIndex = 6;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.labelMethodsOfCalculations);
            this.panel6.Controls.Add(this.pictureBox3);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(160, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(129, 78);
            this.panel6.TabIndex = 1;
            // 
            // labelMethodsOfCalculations
            // 
            this.labelMethodsOfCalculations.BackColor = System.Drawing.Color.Gainsboro;
            this.labelMethodsOfCalculations.Dock = DockStyle.Fill;
            this.labelMethodsOfCalculations.Location = new System.Drawing.Point(32, 0);
            this.labelMethodsOfCalculations.Name = "labelMethodsOfCalculations";
            this.labelMethodsOfCalculations.Size = new System.Drawing.Size(97, 78);
            this.labelMethodsOfCalculations.TabIndex = 1;
            this.labelMethodsOfCalculations.Text = "label1";
            this.labelMethodsOfCalculations.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox3.Dock = DockStyle.Left;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 78);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // tableLayoutPanel25
            // 
            this.tableLayoutPanel25.ColumnCount = 2;
            this.tableLayoutPanel25.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel25.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel25.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationsFrench, 0, 2);
            this.tableLayoutPanel25.Controls.Add(this.buttonMethodsOfCalculationsEngland, 1, 0);
            this.tableLayoutPanel25.Controls.Add(this.buttonMethodsOfCalculationsGermany, 1, 1);
            this.tableLayoutPanel25.Controls.Add(this.buttonMethodsOfCalculationsFrench, 1, 2);
            this.tableLayoutPanel25.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationsGermany, 0, 1);
            this.tableLayoutPanel25.Controls.Add(this.pictureBoxRecommendedMethodsOfCalculationsEngland, 0, 0);
            this.tableLayoutPanel25.Dock = DockStyle.Left;
            this.tableLayoutPanel25.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel25.Name = "tableLayoutPanel25";
            this.tableLayoutPanel25.RowCount = 4;
            this.tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel25.Size = new System.Drawing.Size(160, 78);
            this.tableLayoutPanel25.TabIndex = 0;
            // 
            // pictureBoxRecommendedMethodsOfCalculationsFrench
            // 
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Location = new System.Drawing.Point(1, 51);
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Name = "pictureBoxRecommendedMethodsOfCalculationsFrench";
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationsFrench.TabStop = false;
            // 
            // buttonMethodsOfCalculationsEngland
            // 
            this.buttonMethodsOfCalculationsEngland.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationsEngland.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationsEngland.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationsEngland.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationsEngland.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsEngland.Location = new System.Drawing.Point(15, 0);
            this.buttonMethodsOfCalculationsEngland.Margin = new Padding(0);
            this.buttonMethodsOfCalculationsEngland.Name = "buttonMethodsOfCalculationsEngland";
            this.buttonMethodsOfCalculationsEngland.Size = new System.Drawing.Size(145, 25);
            this.buttonMethodsOfCalculationsEngland.TabIndex = 2;
            this.buttonMethodsOfCalculationsEngland.Text = "Engleska";
            this.buttonMethodsOfCalculationsEngland.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsEngland.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationsEngland.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationsEngland.Click += new EventHandler(this.buttonMethodsOfCalculationsEngland_Click);
            // 
            // buttonMethodsOfCalculationsGermany
            // 
            this.buttonMethodsOfCalculationsGermany.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationsGermany.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationsGermany.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationsGermany.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationsGermany.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsGermany.Location = new System.Drawing.Point(15, 25);
            this.buttonMethodsOfCalculationsGermany.Margin = new Padding(0);
            this.buttonMethodsOfCalculationsGermany.Name = "buttonMethodsOfCalculationsGermany";
            this.buttonMethodsOfCalculationsGermany.Size = new System.Drawing.Size(145, 25);
            this.buttonMethodsOfCalculationsGermany.TabIndex = 2;
            this.buttonMethodsOfCalculationsGermany.Text = "Nemačka";
            this.buttonMethodsOfCalculationsGermany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsGermany.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationsGermany.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationsGermany.Click += new EventHandler(this.buttonMethodsOfCalculationsGermany_Click);
            // 
            // buttonMethodsOfCalculationsFrench
            // 
            this.buttonMethodsOfCalculationsFrench.Dock = DockStyle.Fill;
            this.buttonMethodsOfCalculationsFrench.FlatAppearance.BorderSize = 0;
            this.buttonMethodsOfCalculationsFrench.FlatStyle = FlatStyle.Flat;
            this.buttonMethodsOfCalculationsFrench.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMethodsOfCalculationsFrench.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsFrench.Location = new System.Drawing.Point(15, 50);
            this.buttonMethodsOfCalculationsFrench.Margin = new Padding(0);
            this.buttonMethodsOfCalculationsFrench.Name = "buttonMethodsOfCalculationsFrench";
            this.buttonMethodsOfCalculationsFrench.Size = new System.Drawing.Size(145, 25);
            this.buttonMethodsOfCalculationsFrench.TabIndex = 2;
            this.buttonMethodsOfCalculationsFrench.Text = "Francuska";
            this.buttonMethodsOfCalculationsFrench.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMethodsOfCalculationsFrench.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonMethodsOfCalculationsFrench.UseVisualStyleBackColor = true;
            this.buttonMethodsOfCalculationsFrench.Click += new EventHandler(this.buttonMethodsOfCalculationsFrench_Click);
            // 
            // pictureBoxRecommendedMethodsOfCalculationsGermany
            // 
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Location = new System.Drawing.Point(1, 26);
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Name = "pictureBoxRecommendedMethodsOfCalculationsGermany";
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationsGermany.TabStop = false;
            // 
            // pictureBoxRecommendedMethodsOfCalculationsEngland
            // 
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Dock = DockStyle.Fill;
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Location = new System.Drawing.Point(1, 1);
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Margin = new Padding(1);
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Name = "pictureBoxRecommendedMethodsOfCalculationsEngland";
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.Size = new System.Drawing.Size(13, 23);
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.TabIndex = 2;
            this.pictureBoxRecommendedMethodsOfCalculationsEngland.TabStop = false;
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.panel17);
            this.panel16.Dock = DockStyle.Bottom;
            this.panel16.Location = new System.Drawing.Point(0, 98);
            this.panel16.Name = "panel16";
            this.panel16.Padding = new Padding(0, 0, 0, 2);
            this.panel16.Size = new System.Drawing.Size(289, 7);
            this.panel16.TabIndex = 10;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.White;
            this.panel17.Dock = DockStyle.Bottom;
            this.panel17.Location = new System.Drawing.Point(0, 3);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(289, 2);
            this.panel17.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Dock = DockStyle.Top;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(289, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "Kalendarske metode obračunavanja";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel29
            // 
            this.panel29.Controls.Add(this.textBoxLegend);
            this.panel29.Controls.Add(this.pictureBoxLegend);
            this.panel29.Dock = DockStyle.Bottom;
            this.panel29.Location = new System.Drawing.Point(5, 555);
            this.panel29.Margin = new Padding(3, 1, 3, 1);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(590, 40);
            this.panel29.TabIndex = 13;
            // 
            // textBoxLegend
            // 
            this.textBoxLegend.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxLegend.BorderStyle = BorderStyle.None;
            this.textBoxLegend.Cursor = Cursors.Default;
            this.textBoxLegend.Location = new System.Drawing.Point(25, 0);
            this.textBoxLegend.Margin = new Padding(3, 0, 3, 0);
            this.textBoxLegend.Multiline = true;
            this.textBoxLegend.Name = "textBoxLegend";
            this.textBoxLegend.ReadOnly = true;
            this.textBoxLegend.ShortcutsEnabled = false;
            this.textBoxLegend.Size = new System.Drawing.Size(565, 40);
            this.textBoxLegend.TabIndex = 2;
            // 
            // pictureBoxLegend
            // 
            this.pictureBoxLegend.Dock = DockStyle.Left;
            this.pictureBoxLegend.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLegend.Name = "pictureBoxLegend";
            this.pictureBoxLegend.Size = new System.Drawing.Size(23, 40);
            this.pictureBoxLegend.TabIndex = 1;
            this.pictureBoxLegend.TabStop = false;
            // 
            // PublicRevenuesStepTwoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.panel29);
            this.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PublicRevenuesStepTwoView";
            this.Padding = new Padding(5);
            this.Size = new System.Drawing.Size(600, 600);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel27.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodOnlyPrincipal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodInterest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodCombined)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedRepaymentMethodPrincipal)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tableLayoutPanel28.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithoutPostingOfInterest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedTransferOfEquityAtCombinedMethodWithPostingOfInterest)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationComfortable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationCombined)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationSimple)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.panelMethodsOfCalculation.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panelTransferOfEquityAtCombinedMethod.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panelRepaymentMethod.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecomendedMethodOfCalculatingInterestWithNegative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecomendedMethodOfCalculatingInterestWithoutNegative)).EndInit();
            this.panel21.ResumeLayout(false);
            this.panelMethodsOfCalculations.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tableLayoutPanel25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsFrench)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsGermany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommendedMethodsOfCalculationsEngland)).EndInit();
            this.panel16.ResumeLayout(false);
            this.panel29.ResumeLayout(false);
            this.panel29.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLegend)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
