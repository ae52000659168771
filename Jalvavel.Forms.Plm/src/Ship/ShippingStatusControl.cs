/*
 * A WinForms user control that shows one shipping step: a toggle button whose image and tooltip
 * follow Status, a status editor that is enabled only while the button is checked, and a small
 * overlay panel shown once the step is marked done. The constructor builds the child controls,
 * applies the current status and moves the overlay from the working area onto the main panel.
 * Clicks on the button go to OnClick, which syncs the editor and then raises ButtonControlClick.
 * Done, Enabled and ButtonChecked drive each other, and Reset returns all three to their starting
 * state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
 
 
using ValvoNia.UI;
 
 
 
namespace Jalvavel.Forms.Plm.Ship
{
    [System.ComponentModel.Designer(typeof(ShippingStatusControlDesigner))]
    public class ShippingStatusControl : SpUserControl
    {
        #region Events

        /// <summary>
        /// Raised after OnClick has synced the editor; the sender passed on is the inner button,
        /// not this control.
        /// </summary>
        public event EventHandler ButtonControlClick;
       
        #endregion

        #region Fields

        // Properties
        bool _done = false;

        /// <summary>
        /// Status
        /// </summary>
        public enum ShippingStatus { Checked = 1, Sent = 2, Delivered = 4 };

        private readonly Point ButtonLocation = new Point(10, 46);
        /// <summary>
        /// The setter skips unchanged values, so this default is applied only by the SetStatus call
        /// in the constructor.
        /// </summary>
        private ShippingStatus _status = ShippingStatus.Checked;

        private bool _enabled = true;

        private System.ComponentModel.IContainer components;
        private PanelEx panelMain;
        private ShippingStatusEditor _shippingStatusEditor;
        private WorkingAreaControl _workingAreaControl;
        private Panel panelButton;
        private ButtonX rePopup;
        private PanelEx panelPopup;
        private ToolTip toolTip;
        #endregion

        public ShippingStatusControl()
        {
       
            InitializeComponent();

            // Needed because assigning Status its default value would not reach SetStatus.
            SetStatus();
            this.panelPopup.Visible = false;

            // The overlay is reparented so that disabling the working area does not also disable
            // the overlay and its tooltip, since WinForms disables the children of a disabled
            // parent.
            if (this._workingAreaControl.Controls.Contains(this.panelPopup))
            {
                this._workingAreaControl.Controls.Remove(this.panelPopup);
                this.panelMain.Controls.Add(panelPopup);
                this.panelPopup.Location = ButtonLocation;
            }

            this.rePopup.Click += new System.EventHandler(this.OnClick);
        }
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("SelbeRel"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Indique si l'opération effectuée.")]
        public bool Done
        {
            get
            {
                return _done;
            }
            set
            {
                // Marking done disables the working area through Enabled, then shows the overlay
                // with the status tooltip. Clearing it does the reverse. For example, Done = true
                // gives Enabled false and a visible overlay on top.
                if (_done != value)
                {
                    _done = value;
                    this.Enabled = !_done;
                    if (value)
                    {
                        // rePopup.Tooltip holds the status text that SetStatus last copied into
                        // it.
                        this.toolTip.SetToolTip(this.panelPopup, this.rePopup.Tooltip);
                    }
                    else
                    {
                        this.toolTip.SetToolTip(this.panelPopup, "");
                    }

                    this.panelPopup.Visible = _done;

                    if (_done)
                    {
                        // The overlay shares panelMain with the working area, so it must come to
                        // the front of the z-order to be seen.
                        this.panelPopup.BringToFront();
                    }
                }
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("SelbeRel"),
        System.ComponentModel.DefaultValue(ShippingStatus.Checked), System.ComponentModel.Description("Statut représenté par le contrôle.")]
        public ShippingStatus Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    SetStatus();
                }
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("SelbeRel"),
        System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("Indique si le contrôle est actif.")]
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // Only the working area is toggled; panelMain and the overlay moved onto it keep
                // their own state.
                if (_enabled != value)
                {
                    _enabled = value;
                    SuspendLayout();                   
                    _workingAreaControl.Enabled = value;
                    ResumeLayout();
                }
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("SelbeRel"),
        System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("Gets or set a value indicating whether the button is in the checked state.")]
        public bool ButtonChecked
        {
            get { return rePopup.Checked; }
            set
            {
                // Setting the value in code does not raise Click, so the editor is synced here as
                // well.
                rePopup.Checked = value;
                _shippingStatusEditor.Enabled = value;
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("SelbeRel")]
        public ShippingStatusEditor ShippingStatusEditor
        {
            get { return _shippingStatusEditor; }
        }

        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Appearance")]        
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WorkingAreaControl WorkingArea
        {
            get { return _workingAreaControl; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("SelbeRel"), System.ComponentModel.Description("Libellé de la date.")]
        public string DateLabel
        {
            get { return _shippingStatusEditor.DateLabel; }
            set { _shippingStatusEditor.DateLabel = value; }
        }

        private void SetStatus()
        {
            // Status values are 1, 2 and 4 and there is no default branch, so any other value,
            // such as 3, leaves the text and image unchanged.
            switch (Status)
            {
                case ShippingStatus.Checked:
                    this._workingAreaControl.Text = global::aps.aicm(296082);
                    rePopup.Image = ShippingGeneralRes.Checked.ToBitmap();
                    break;
                case ShippingStatus.Sent:
                    this._workingAreaControl.Text = global::aps.aicm(295217);
                    rePopup.Image = ShippingGeneralRes.Sent.ToBitmap();
                    break;
                case ShippingStatus.Delivered:
                    this._workingAreaControl.Text = global::aps.aicm(295225);
                    rePopup.Image = ShippingGeneralRes.Delivered.ToBitmap();
                    break;
            }

            // This runs for every value, so the tooltip always mirrors the current working-area
            // text.
            rePopup.Tooltip = this._workingAreaControl.Text;
             
        }

        public void PerformClick()
        {
            // Goes through the button's own click path, so OnClick runs and ButtonControlClick is
            // raised as for a real click.
            this.rePopup.PerformClick();
        }
        
        public void Reset()
        {
            // Unchecking first disables the editor. Done = false then hides the overlay, and if
            // Done was true it also sets Enabled back to true.
            ButtonChecked = false;
            Enabled = true;
            Done = false;
        }
        private void OnClick(object sender, EventArgs e)
        {
            // Keeps the editor usable only while the button is checked, matching its disabled
            // start state.
            _shippingStatusEditor.Enabled = rePopup.Checked;
            ButtonControlClick?.Invoke(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // components holds the tooltip; the child controls are disposed by the base
                    // class.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The overlay starts inside the working area and hidden; the constructor then moves it.
        /// The editor starts disabled to match the unchecked button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShippingStatusControl));
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this._workingAreaControl = new WorkingAreaControl();
            this.panelPopup = new DevComponents.DotNetBar.PanelEx();
            this.panelButton = new System.Windows.Forms.Panel();
            this.rePopup = new DevComponents.DotNetBar.ButtonX();
            this._shippingStatusEditor = new ShippingStatusEditor();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain.SuspendLayout();
            this._workingAreaControl.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this._workingAreaControl);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = global::aps.aicm(294952);
            this.panelMain.Padding = new System.Windows.Forms.Padding(5);
            this.panelMain.Size = new System.Drawing.Size(468, 101);
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            this.panelMain.TabIndex = 0;
            // 
            // _workingAreaControl
            // 
            this._workingAreaControl.CanvasColor = System.Drawing.SystemColors.Control;
            this._workingAreaControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._workingAreaControl.Controls.Add(this.panelPopup);
            this._workingAreaControl.Controls.Add(this.panelButton);
            this._workingAreaControl.Controls.Add(this._shippingStatusEditor);
            this._workingAreaControl.Name = global::aps.aicm(295411);
            this._workingAreaControl.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._workingAreaControl.Style.BackColorGradientAngle = 90;
            this._workingAreaControl.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._workingAreaControl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._workingAreaControl.Style.BorderBottomWidth = 1;
            this._workingAreaControl.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._workingAreaControl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._workingAreaControl.Style.BorderLeftWidth = 1;
            this._workingAreaControl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._workingAreaControl.Style.BorderRightWidth = 1;
            this._workingAreaControl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._workingAreaControl.Style.BorderTopWidth = 1;
            this._workingAreaControl.Style.CornerDiameter = 4;
            this._workingAreaControl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this._workingAreaControl.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this._workingAreaControl.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._workingAreaControl.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this._workingAreaControl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._workingAreaControl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._workingAreaControl.TabIndex = 0;
            this._workingAreaControl.TabStop = true;
            this._workingAreaControl.Text = global::aps.aicm(295299);
            // 
            // panelPopup
            // 
            this.panelPopup.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelPopup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelPopup.Location = new System.Drawing.Point(3, 23);
            this.panelPopup.Name = global::aps.aicm(295370);
            this.panelPopup.Size = new System.Drawing.Size(25, 25);
            this.panelPopup.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelPopup.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPopup.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelPopup.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(global::aps.aicm(295259))));
            this.panelPopup.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelPopup.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelPopup.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPopup.Style.CornerDiameter = 2;
            this.panelPopup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelPopup.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPopup.Style.GradientAngle = 90;
            this.panelPopup.TabIndex = 0;
            this.panelPopup.Visible = false;
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.rePopup);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButton.Location = new System.Drawing.Point(377, 0);
            this.panelButton.Name = global::aps.aicm(295353);
            this.panelButton.Size = new System.Drawing.Size(75, 70);
            this.panelButton.TabIndex = 3;
            // 
            // rePopup
            // 
            this.rePopup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.rePopup.AutoCheckOnClick = true;
            this.rePopup.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.rePopup.FocusCuesEnabled = false;
            this.rePopup.Image = ((System.Drawing.Image)(resources.GetObject(global::aps.aicm(295189))));
            this.rePopup.Location = new System.Drawing.Point(0, 13);
            this.rePopup.Name = global::aps.aicm(295378);
            this.rePopup.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.rePopup.Size = new System.Drawing.Size(45, 45);
            this.rePopup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rePopup.TabIndex = 1;
            this.rePopup.Tooltip = global::aps.aicm(295299);
            // 
            // _shippingStatusEditor
            // 
            this._shippingStatusEditor.DateLabel = global::aps.aicm(295320);
            this._shippingStatusEditor.EmployeeId = null;
            this._shippingStatusEditor.Enabled = false;
            this._shippingStatusEditor.ErrorProvider = null;
            this._shippingStatusEditor.InnerBorderStyle = DevComponents.DotNetBar.eStyleBorderType.None;
            this._shippingStatusEditor.IsLocked = false;
            this._shippingStatusEditor.Location = new System.Drawing.Point(16, 2);
            this._shippingStatusEditor.LockedToolTip = "";
            this._shippingStatusEditor.MaximumSize = new System.Drawing.Size(342, 121);
            this._shippingStatusEditor.Name = global::aps.aicm(295237);
            this._shippingStatusEditor.SelectedStatus = 0;
            this._shippingStatusEditor.ShowStatus = false;
            this._shippingStatusEditor.Size = new System.Drawing.Size(342, 65);
            this._shippingStatusEditor.StatusDate = null;
            this._shippingStatusEditor.TabIndex = 0;
            this._shippingStatusEditor.Title = "";
            // 
            // ShippingStatusControl
            // 
            this.Controls.Add(this.panelMain);
            this.MinimumSize = new System.Drawing.Size(468, 101);
            this.Name = global::aps.aicm(295325);
            this.Size = new System.Drawing.Size(468, 101);
            this.panelMain.ResumeLayout(false);
            this._workingAreaControl.ResumeLayout(false);
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
