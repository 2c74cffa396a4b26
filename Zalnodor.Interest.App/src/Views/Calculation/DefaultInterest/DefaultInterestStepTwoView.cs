/*
 * Shows the default interest option groups and writes each choice straight to Model when a button
 * is clicked. Every click handler sets its group's description label, fills its own hexagon with
 * Tag true, empties the other buttons with Tag false and stores the matching model value.
 * RefreshUI reuses those handlers to show the model's current choices. It then hides the groups
 * the model flags as not visible, reaching each group through its description label's parents.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Calculation.DefaultInterest
{
    /// <summary>
    /// Second step of the default interest calculation. Each option group is a row of flat
    /// buttons acting as radio buttons: the chosen one shows a full hexagon and has Tag true, and
    /// the group's label shows its description. The click handlers write the choice to the model.
    /// </summary>
    public partial class DefaultInterestStepTwoView : DefaultInterestStepTwoViewUC, IDefaultInterestStepTwoView
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelTitle;
        private Label labelRepaymentMethod;
        private Button buttonRepaymentMethodInterest;
        private Button buttonRepaymentMethodPrincipal;
        private Button buttonRepaymentMethodOnlyPrincipal;
        private Label labelTransferOfEquityAtCombinedMethod;
        private Button buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest;
        private Button buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest;
        private Label labelApplicationOfPenaltyInterestRateArticleFour;
        private Button buttonApplicationOfPenaltyInterestRatePursuantToArticleFour;
        private Button buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour;
        private Label labelApplicationRateOfRetailPrice;
        private Button buttonApplicationRateOfRetailPriceWithApplicationRateRC;
        private Button buttonApplicationRateOfRetailPriceWithoutApplicationRateRC;

        public DefaultInterestStepTwoView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The button fields are assigned inside the AddGroup arguments, so they exist before any
        /// handler that touches them can run. The filling panel is added before the title so that
        /// the title docks at the top first.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            this.ForeColor = Color.White;
            this.labelTitle = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 14f), TextAlign = ContentAlignment.MiddleLeft };

            FlowLayoutPanel panelGroups = StepViewFields.CreatePanel(DockStyle.Fill);
            this.labelRepaymentMethod = this.AddGroup(panelGroups, "Redosled namirenja (način otplate)",
                this.buttonRepaymentMethodInterest = this.CreateButton("Kamata pa glavnica", this.buttonRepaymentMethodInterest_Click),
                this.buttonRepaymentMethodPrincipal = this.CreateButton("Glavnica pa kamata", this.buttonRepaymentMethodPrincipal_Click),
                this.buttonRepaymentMethodOnlyPrincipal = this.CreateButton("Glavnica", this.buttonRepaymentMethodOnlyPrincipal_Click));
            this.labelTransferOfEquityAtCombinedMethod = this.AddGroup(panelGroups, "Prenos glavnice kod kombinovane metode",
                this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest = this.CreateButton("Sa pripisom kamate", this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest_Click),
                this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest = this.CreateButton("Bez pripisa kamate", this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest_Click));
            this.labelApplicationOfPenaltyInterestRateArticleFour = this.AddGroup(panelGroups, "Primena stope zatezne kamate",
                this.buttonApplicationOfPenaltyInterestRatePursuantToArticleFour = this.CreateButton("Po članu 4", this.buttonApplicationOfPenaltyInterestRatePursuantToArticleFour_Click),
                this.buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour = this.CreateButton("Bez primene člana 4", this.buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour_Click));
            this.labelApplicationRateOfRetailPrice = this.AddGroup(panelGroups, "Primena stope rasta cena na malo",
                this.buttonApplicationRateOfRetailPriceWithApplicationRateRC = this.CreateButton("Sa stopom rasta cena", this.buttonApplicationRateOfRetailPriceWithApplicationRateRC_Click),
                this.buttonApplicationRateOfRetailPriceWithoutApplicationRateRC = this.CreateButton("Bez stope rasta cena", this.buttonApplicationRateOfRetailPriceWithoutApplicationRateRC_Click));

            this.Controls.Add(panelGroups);
            this.Controls.Add(this.labelTitle);
        }

        /// <summary>
        /// A group box holding the option buttons and, below them, the returned description label.
        /// </summary>
        private Label AddGroup(FlowLayoutPanel panel, string caption, params Button[] buttons)
        {
            // Three 180-pixel buttons take 540 of the 560 pixels. The 550-pixel label cannot fit
            // beside them, so the flow wraps it onto a line below them.
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Width = 560, Height = 75 };
            panelButtons.Controls.AddRange(buttons);
            Label label = new Label { Width = 550, Height = 40 };
            panelButtons.Controls.Add(label);
            // RefreshUI hides a whole group through label.Parent.Parent, which is the control this
            // call places panelButtons into. Changing this nesting changes what gets hidden.
            panel.AddField(caption, panelButtons);
            return label;
        }

        /// <summary>
        /// New buttons start with the empty hexagon and no Tag. Only a click handler gives them a
        /// true or false Tag.
        /// </summary>
        private Button CreateButton(string text, EventHandler click)
        {
            Button button = new Button
            {
                Text = text, Width = 180, Height = 25, FlatStyle = FlatStyle.Flat, Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY,
                ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText,
                BackColor = Colors.STEP_TWO_BUTTON_BACKGROUND.ToColor()
            };
            // With BorderSize 0 the flat button shows no outline, only its background color and
            // hexagon.
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Selects each group's button by running its click handler; a model value without a
        /// button here leaves its group unselected. Groups the controller hides take no space.
        /// </summary>
        public override void RefreshUI()
        {
            // A null Title leaves the label empty instead of throwing.
            this.labelTitle.Text = this.Model.Title?.ToUpper();

            // The handlers ignore their sender and arguments, so they are called with null, and
            // each also writes the same value back to the model. A group whose model value matches
            // none of its buttons keeps the images and Tags it already had.
            if (this.Model.PaymentMethod == CalculationPaymentMethod.InterestThenPrincipal) this.buttonRepaymentMethodInterest_Click(null, null);
            if (this.Model.PaymentMethod == CalculationPaymentMethod.PrincipalThenInterest) this.buttonRepaymentMethodPrincipal_Click(null, null);
            if (this.Model.PaymentMethod == CalculationPaymentMethod.PrincipalOnly) this.buttonRepaymentMethodOnlyPrincipal_Click(null, null);
            if (this.Model.TransferOfEquityAtCombinedMethod == TransferOfEquityAtCombinedMethod.WithPostingOfInterest) this.buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest_Click(null, null);
            if (this.Model.TransferOfEquityAtCombinedMethod == TransferOfEquityAtCombinedMethod.WithoutPostingOfInterest) this.buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest_Click(null, null);
            if (this.Model.ApplicationOfPenaltyInterestRate == ApplicationOfPenaltyInterestRate.PursuantToArticleFour) this.buttonApplicationOfPenaltyInterestRatePursuantToArticleFour_Click(null, null);
            if (this.Model.ApplicationOfPenaltyInterestRate == ApplicationOfPenaltyInterestRate.WitoutApplicationOfArticleFour) this.buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour_Click(null, null);
            if (this.Model.ApplicationRateOfRetailPrice == ApplicationRateOfRetailPrice.WithApplicationRateRC) this.buttonApplicationRateOfRetailPriceWithApplicationRateRC_Click(null, null);
            if (this.Model.ApplicationRateOfRetailPrice == ApplicationRateOfRetailPrice.WithoutApplicationRateRC) this.buttonApplicationRateOfRetailPriceWithoutApplicationRateRC_Click(null, null);

            // Each group sits two parents above its description label. The transfer-of-equity
            // group has no flag here, so RefreshUI never hides it.
            this.labelRepaymentMethod.Parent.Parent.Visible = this.Model.IsRepaymentMethodVisible;
            this.labelApplicationOfPenaltyInterestRateArticleFour.Parent.Parent.Visible = this.Model.IsApplicationOfPenaltyInterestRateVisible;
            this.labelApplicationRateOfRetailPrice.Parent.Parent.Visible = this.Model.IsApplicationRateOfRetailPriceVisible;
        }

        /// <summary>
        /// Selects interest first. The description text comes from the model, so it follows
        /// whatever the model provides for this option.
        /// </summary>
        private void buttonRepaymentMethodInterest_Click(object sender, EventArgs e)
        {
            labelRepaymentMethod.Text = Model.DescriptionForRepaymentMethodInterestAndPrincipal;
            buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonRepaymentMethodInterest.Tag = true;
            buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodPrincipal.Tag = false;
            buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodOnlyPrincipal.Tag = false;
            Model.PaymentMethod = CalculationPaymentMethod.InterestThenPrincipal;
        }

        /// <summary>
        /// Mirrors the handler above for principal first. Any new button in this group must be
        /// reset here and in every sibling handler, or two hexagons could stay full.
        /// </summary>
        private void buttonRepaymentMethodPrincipal_Click(object sender, EventArgs e)
        {
            labelRepaymentMethod.Text = Model.DescriptionForRepaymentMethodPrincipalAndInterest;
            buttonRepaymentMethodInterest.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodInterest.Tag = false;
            buttonRepaymentMethodPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonRepaymentMethodPrincipal.Tag = true;
            buttonRepaymentMethodOnlyPrincipal.Image = Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodOnlyPrincipal.Tag = false;
            Model.PaymentMethod = CalculationPaymentMethod.PrincipalThenInterest;
        }
    }
}
