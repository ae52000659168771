/*
 * A user control that shows two small stacked image buttons inside a theme-styled panel filling
 * the control, and re-raises each button's click as its own public event. The button container has
 * no anchors, so it stays centred as the control is resized. Border and ShowButtons pass straight
 * through to the panel's style and the buttons' visibility.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.UI;
using DevComponents.DotNetBar;
using System.Drawing.Drawing2D;

namespace ElnoRa
{
    [ToolboxBitmap(typeof(ButtonX))]
    public class CheckAllButtons : SpUserControl
    {
        public static readonly Size EditorDefaultSize = new Size(70, 70);

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private DevComponents.DotNetBar.ButtonX uncheckAllButton;
        private DevComponents.DotNetBar.ButtonX checkAllButton;
        private System.Windows.Forms.Panel buttonsPanel;

        [Category("Brightline"), Browsable(true), Description("Type de bordure.")]
        public eBorderType Border
        {
            get
            {
                return mainPanel.Style.Border;
            }
            set
            {
                mainPanel.Style.Border = value;
            }
        }

        [Category("Brightline"), Browsable(true), DefaultValue(true), Description("Indique si les boutons Sélectionner tout / Désélectionner tout sont visibles.")]
        public bool ShowButtons
        {
            get
            {
                return showButtons;
            }
            set
            {
                // Only the two buttons are hidden; the empty container panel stays in the layout.
                showButtons = value;
                checkAllButton.Visible = showButtons;
                uncheckAllButton.Visible = showButtons;
            }
        }
        private bool showButtons = true;

        public CheckAllButtons()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);
            // This style must be on before BackColor is set to Transparent, or WinForms throws an
            // ArgumentException.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            InitializeComponent();
        }

        [Category("Brightline"), Browsable(true), Description("Clic sur le bouton sélectionner tout.")]
        public event EventHandler CheckAllButtonClick;

        [Category("Brightline"), Browsable(true), Description("Clic sur le bouton désélectionner tout.")]
        public event EventHandler UncheckAllButtonClick;

        private void checkAllButton_Click(object sender, EventArgs e)
        {
            // The sender passed on is the clicked ButtonX, not this control, and nothing is raised
            // when no handler is attached.
            if (CheckAllButtonClick != null)
                CheckAllButtonClick(sender, e);
        }

        private void uncheckAllButton_Click(object sender, EventArgs e)
        {
            if (UncheckAllButtonClick != null)
                UncheckAllButtonClick(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit dispose; base handles the
            // child controls.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 20x40 button panel at (20,10) is centred in the 60x60 control, and the 18x18 buttons
        /// at y 0 and 21 leave a 3-pixel gap between them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckAllButtons));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.checkAllButton = new DevComponents.DotNetBar.ButtonX();
            this.uncheckAllButton = new DevComponents.DotNetBar.ButtonX();
            this.mainPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.buttonsPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "panelEx1";
            this.mainPanel.Size = new System.Drawing.Size(60, 60);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 0;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonsPanel.Controls.Add(this.checkAllButton);
            this.buttonsPanel.Controls.Add(this.uncheckAllButton);
            this.buttonsPanel.Location = new System.Drawing.Point(20, 10);
            this.buttonsPanel.Name = "panel1";
            this.buttonsPanel.Size = new System.Drawing.Size(20, 40);
            this.buttonsPanel.TabIndex = 1;
            // 
            // checkAllButton
            // 
            this.checkAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.checkAllButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.checkAllButton.Image = ((System.Drawing.Image)(resources.GetObject("im.Image")));
            this.checkAllButton.ImageFixedSize = new System.Drawing.Size(13, 13);
            this.checkAllButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.checkAllButton.Location = new System.Drawing.Point(0, 0);
            this.checkAllButton.Margin = new System.Windows.Forms.Padding(0);
            this.checkAllButton.Name = "buttonX1";
            this.checkAllButton.Size = new System.Drawing.Size(18, 18);
            this.checkAllButton.TabIndex = 1;
            this.checkAllButton.Tooltip = "Toggle select all";
            this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
            // 
            // uncheckAllButton
            // 
            this.uncheckAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.uncheckAllButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.uncheckAllButton.Image = ((System.Drawing.Image)(resources.GetObject("il.Image")));
            this.uncheckAllButton.ImageFixedSize = new System.Drawing.Size(13, 13);
            this.uncheckAllButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.uncheckAllButton.Location = new System.Drawing.Point(0, 21);
            this.uncheckAllButton.Margin = new System.Windows.Forms.Padding(0);
            this.uncheckAllButton.Name = "buttonX2";
            this.uncheckAllButton.Size = new System.Drawing.Size(18, 18);
            this.uncheckAllButton.TabIndex = 2;
            this.uncheckAllButton.Tooltip = "Toggle select all";
            this.uncheckAllButton.Click += new System.EventHandler(this.uncheckAllButton_Click);
            // 
            // CheckAllButtons
            // 
            this.Controls.Add(this.mainPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(25, 25);
            this.Name = "CheckAllButtons";
            this.Size = new System.Drawing.Size(60, 60);
            this.mainPanel.ResumeLayout(false);
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
