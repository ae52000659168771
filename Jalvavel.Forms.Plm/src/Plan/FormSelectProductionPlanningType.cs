/*
 * Shows a dialog where the user picks one of two production planning types, and pairs it with a
 * manager class that wires the dialog's buttons and records the choice. The form lays out two
 * large buttons on a bar inside the main panel and puts a Cancel button on the state bar. The
 * manager subscribes to the button clicks and the Escape key in HandleEvents and removes the same
 * handlers in UnhandleEvents. A FabJob or Nesting click stores the matching ProdPlanType and then
 * sets DialogResult to OK, so callers should read SelectedType only after an OK result.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Graphics;
using ValvoNia.UI;
using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>Select production planning.</summary>
    public class FormSelectProductionPlanningType : FormBaseDialog
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        private Bar barPrincipal;
        /// <summary>
        /// Internal so the manager can subscribe to its Click event and raise that event from the
        /// Escape key handler.
        /// </summary>
        internal ButtonItem btnCancel;
        internal ButtonItem btnNesting;
        internal ButtonItem btnFabJob; 
        #endregion


        /// <summary>Constructor.</summary>
        public FormSelectProductionPlanningType()
        { InitializeComponent(); }

        #region Dispose
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        } 
        #endregion

        #region InitializeComponent
        /// <summary>
        /// The Begin/End init and Suspend/Resume layout calls bracket all property changes so the
        /// layout is applied once at the end. The stateBar and pnlPrincipal controls are not
        /// declared in this class, so they are only configured here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectProductionPlanningType));
            btnCancel = new ButtonItem();
            barPrincipal = new Bar();
            btnNesting = new ButtonItem();
            btnFabJob = new ButtonItem();
            ((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)barPrincipal).BeginInit();
            SuspendLayout();
            //btnCancel
            btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            //stateBar
            stateBar.Items.AddRange(new BaseItem[] { btnCancel });
            stateBar.Location = new Point(0, 144);
            stateBar.Size = new Size(366, 42); 
            //pnlPrincipal
            pnlPrincipal.Controls.Add(barPrincipal);
            pnlPrincipal.Size = new Size(366, 144);
            pnlPrincipal.Style.Alignment = StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.All;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            //btnNesting
            btnNesting.ButtonStyle = eButtonStyle.ImageAndText;
            btnNesting.ColorTable = eButtonColor.BlueWithBackground;
            btnNesting.FixedSize = new Size(150, 90);
            btnNesting.Icon = (Icon)resources.GetObject("btnNesting.Icon");
            btnNesting.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            btnNesting.Name = "btnNesting";
            btnNesting.Text = "Nesting";
            //btnFabJob
            btnFabJob.ButtonStyle = eButtonStyle.ImageAndText;
            btnFabJob.ColorTable = eButtonColor.BlueWithBackground;
            btnFabJob.FixedSize = new Size(150, 90);
            btnFabJob.Icon = (Icon)resources.GetObject("btnFabJob.Icon");
            btnFabJob.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            btnFabJob.Name = "btnFabJob";
            btnFabJob.Text = "Production Order";
            //barPrincipal
            barPrincipal.AntiAlias = true;
            barPrincipal.BackColor = Color.Transparent;
            barPrincipal.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            barPrincipal.Font = new Font("Calibri", 9F);
            barPrincipal.Items.AddRange(new BaseItem[] { btnFabJob, btnNesting });
            barPrincipal.ItemSpacing = 10;
            barPrincipal.Location = new Point(19, 17);
            barPrincipal.Name = "barPrincipal";
            barPrincipal.PaddingBottom = 10;
            barPrincipal.PaddingLeft = 10;
            barPrincipal.PaddingRight = 10;
            barPrincipal.PaddingTop = 10;
            barPrincipal.RoundCorners = false;
            barPrincipal.Size = new Size(333, 111);
            barPrincipal.Stretch = true;
            barPrincipal.Style = eDotNetBarStyle.Office2010;
            barPrincipal.TabIndex = 1;
            barPrincipal.TabNavigation = true;
            barPrincipal.TabStop = false;
            barPrincipal.Text = "Select production plan type";
            //FormSelectProductionPlanningType
            DoubleBuffered = true;
            ClientSize = new Size(366, 186);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormSelectProductionPlanningType";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select production planning type";
            ((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)barPrincipal).EndInit();
            ResumeLayout(false);
        }
        #endregion

    }

    /// <summary>Manage select production planning.</summary>
    public sealed class FormSelectProductionPlanningTypeManager : FormBaseDialogManager<FormSelectProductionPlanningType>
    {

        #region Variables
        /// <summary>
        /// Set only by the FabJob and Nesting handlers, just before DialogResult becomes OK; after
        /// Cancel it keeps whatever value it already had.
        /// </summary>
        private ValvoNia.Base.Enums.ProdPlanType selectedType;
        #endregion

        #region Properties
        /// <summary>Selected type production order .</summary>
        /// <value>The selected type.</value>
        public ValvoNia.Base.Enums.ProdPlanType SelectedType { get { return selectedType; } }
        #endregion

        #region Constructor
        /// <summary>Constructor.</summary>
        public FormSelectProductionPlanningTypeManager()
        { }
        #endregion

        #region Methods

        #region HandleEvents
        /// <summary>Manage the events at a time. It is important to call it just once.</summary>
        protected override void HandleEvents()
        {
            // The base wiring runs first. Each subscription below has a matching removal in
            // UnhandleEvents, and a second call without that removal would attach every handler
            // twice.
            base.HandleEvents();
            this.Form.btnCancel.Click += btnCancel_Click;
            this.Form.btnFabJob.Click += btnFabJob_Click;
            this.Form.btnNesting.Click += btnNesting_Click;
            ((Form)this.Form).KeyDown += FormSelectPlanning_KeyDown;
        }
        #endregion

        #region UnhandleEvents
        /// <summary>It does not manage events. It is important to call it just once.</summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removes exactly the handlers added in HandleEvents, one for one.
            this.Form.btnCancel.Click -= btnCancel_Click;
            this.Form.btnFabJob.Click -= btnFabJob_Click;
            this.Form.btnNesting.Click -= btnNesting_Click;
            ((Form)this.Form).KeyDown -= FormSelectPlanning_KeyDown;
        }
        #endregion

        #region Trad
        /// <summary>Translates all texts into the current language.</summary>
        protected override void Trad()
        {
            // Only the window title is translated here, by looking up its current text.
            base.Trad();
            ((Form)this.Form).Text = ValvoNia.Base.Traduction.TradWord(((Form)this.Form).Text);
        }
        #endregion

        #endregion

        #region Events

        #region FormSelectPlanning_KeyDown
        private void FormSelectPlanning_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is routed through the Cancel button's click, so it gets the same logging and
            // the same Enabled check as a real click.
            if (e.KeyData == Keys.Escape)
                this.Form.btnCancel.RaiseClick();
        }
        #endregion

        #region btnCancel_Click
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCancel);
            try
            {
                // The Enabled check also applies to clicks raised from the Escape handler.
                if (this.Form.btnCancel.Enabled) this.Form.DialogResult = DialogResult.Cancel;
            }
            catch (System.Exception se) { ElnoRa.MessageBox.Show(se); }
        }
        #endregion

        #region btnFabJob_Click
        private void btnFabJob_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnFabJob);
            try
            {
                if (this.Form.btnFabJob.Enabled)
                {
                    // The type is stored before DialogResult is set, so it is already in place
                    // when the caller's ShowDialog returns.
                    this.selectedType = ValvoNia.Base.Enums.ProdPlanType.FabJob;
                    this.Form.DialogResult = DialogResult.OK;
                }
            }
            catch (System.Exception se) { ElnoRa.MessageBox.Show(se); }
        }
        #endregion

        #region btnNesting_Click
        private void btnNesting_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnNesting);
            try
            {
                if (this.Form.btnNesting.Enabled)
                {
                    // Same order as the FabJob handler: record the type first, then return OK.
                    this.selectedType = ValvoNia.Base.Enums.ProdPlanType.Nesting;
                    this.Form.DialogResult = DialogResult.OK;
                }
            }
            catch (System.Exception se) { ElnoRa.MessageBox.Show(se); }
        }
        #endregion

        #endregion
    }
}
