/*
 * A print-label dialog built on FormDialog that adds an Options button to its layout.
 * InitializeComponent creates the button and its layout item and styles the main panel. The
 * constructor then runs Initialize, which adds the button to the layout control and puts its item
 * in the root group. Initialize also keeps a single AltBackSpace shortcut and shows the button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Layout;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Print-label dialog that places an Options button first in the layout. The button is visible
    /// by default.
    /// </summary>
    public class FormPrintLabel : FormDialog
    {
        /// <summary>
        /// Dispose releases this only when it is non-null.
        /// </summary>
        private IContainer components;
        private LayoutControlItem layoutControlItemButtonOptions;
        private ButtonX buttonOptions;

        /// <summary>
        /// Sets both the layout item and the button, so hiding it leaves no empty slot in the
        /// layout.
        /// </summary>
        [Category("Contoso")]
        [Description("Permet de rendre visible ou invisible le bouton \"Options\".")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ButtonOptionsVisible
        {
            // The getter reads only the layout item, so it reflects the item and not a direct
            // change to the button.
            get => this.layoutControlItemButtonOptions.Visible;
            set
            {
                this.layoutControlItemButtonOptions.Visible = value;
                this.buttonOptions.Visible = value;
            }
        }

        /// <summary>
        /// Kept out of designer serialization and the property grid, so callers reach the button
        /// only from code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ButtonX BtnOptions => this.buttonOptions;

        public FormPrintLabel()
        {
            this.InitializeComponent();
            this.Initialize();
            // Lays out again because Initialize inserted an item after InitializeComponent ran.
            this.layoutControl.PerformLayout();
            this.layoutControl.Refresh();
        }
        private void Initialize()
        {
            // The button must be in the layout control before its item is inserted at index 0, the
            // first place in the root group.
            this.layoutControl.Controls.Add((Control)this.buttonOptions);
            this.layoutControl.RootGroup.Items.Insert(0, (LayoutItemBase)this.layoutControlItemButtonOptions);
            // InitializeComponent already adds this shortcut; the check keeps it from being added
            // twice.
            if (!this.BtnOptions.Shortcuts.Contains(eShortcut.AltBackSpace))
                this.buttonOptions.Shortcuts.Add(eShortcut.AltBackSpace);
            this.ButtonOptionsVisible = true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the button and its item without adding them to the layout; Initialize does that
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormPrintLabel));
            this.buttonOptions = new ButtonX();
            this.layoutControlItemButtonOptions = new LayoutControlItem();
            this.SuspendLayout();
            this.pnlMain.Size = new System.Drawing.Size(705, 105);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.buttonOptions.AccessibleRole = AccessibleRole.PushButton;
            this.buttonOptions.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonOptions.Image = (System.Drawing.Image)componentResourceManager.GetObject("buttonOptions.Image");
            this.buttonOptions.Location = new System.Drawing.Point(519, 4);
            this.buttonOptions.Margin = new Padding(0);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Shortcuts.Add(eShortcut.AltBackSpace);
            this.buttonOptions.Size = new System.Drawing.Size(144, 64);
            this.buttonOptions.Style = eDotNetBarStyle.Metro;
            this.buttonOptions.TabIndex = 3;
            this.buttonOptions.Text = "&Options";
            this.buttonOptions.Tooltip = "&Options";
            this.layoutControlItemButtonOptions.Control = (Control)this.buttonOptions;
            this.layoutControlItemButtonOptions.Height = 72;
            this.layoutControlItemButtonOptions.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItemButtonOptions.Name = "layoutControlItemButtonOptions";
            this.layoutControlItemButtonOptions.Width = 152;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9f, 20f);
            this.Name = "FormPrintLabel";
            this.Size = new System.Drawing.Size(709, 308);
            this.ResumeLayout(false);
        }
    }
}
