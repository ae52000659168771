/*
 * A user control that shows an add button and a remove button, stacked inside a panel that fills
 * the control and has a transparent background. Each inner button's Click is turned into the
 * control's own ButtonAddClick or ButtonRemoveClick event, so hosts subscribe to the control and
 * never to the inner buttons.
 */
namespace ElnoRa
{
    using DevComponents.DotNetBar;
    using ValvoNia.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;

    public class BtnAddRemove : SpUserControl
    {
        private IContainer components;
        private PanelEx panelEx1;
        private ButtonX btnAdd;
        private ButtonX btnRemove;

        [Category("Configuration"), Description("Evènement associé au bouton de validation"), Browsable(true)]
        public event ButtonAddClickEventHandler ButtonAddClick;

        [Category("Configuration"), Description("Evènement associé au bouton d'annulation"), Browsable(true)]
        public event ButtonRemoveClicEventHandler ButtonRemoveClick;

        public BtnAddRemove()
        {
            this.InitializeComponent();
            // Enables user painting, transparent back colours and double-buffered drawing for the
            // control itself.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Passes the original EventArgs on, but the raiser puts this control, not the inner
            // ButtonX, as sender.
            this.OnButtonAddClick(e);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            this.OnButtonRemoveClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected virtual void OnButtonAddClick(EventArgs e)
        {
            // With no subscriber, a click does nothing. Subclasses can override these virtual
            // raisers to act on or block a click.
            if (this.ButtonAddClick != null)
            {
                this.ButtonAddClick(this, e);
            }
        }

        protected virtual void OnButtonRemoveClick(EventArgs e)
        {
            if (this.ButtonRemoveClick != null)
            {
                this.ButtonRemoveClick(this, e);
            }
        }

        /// <summary>
        /// The panel and control are 55 by 299 pixels. Both buttons are 45 by 53 at x=5, with add
        /// at y=53 and remove at y=164. Anchor None keeps them in place, and TabStop false leaves
        /// them out of tab order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BtnAddRemove));
            this.panelEx1 = new PanelEx();
            this.btnRemove = new ButtonX();
            this.btnAdd = new ButtonX();
            this.panelEx1.SuspendLayout();
            base.SuspendLayout();
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.Metro;
            this.panelEx1.Controls.Add(this.btnRemove);
            this.panelEx1.Controls.Add(this.btnAdd);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Name = "panelAddRemove";
            this.panelEx1.Size = new Size(0x37, 0x12b);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Alpha = 0;
            this.panelEx1.Style.BackColor1.Color = Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = 0;
            this.panelEx1.Style.BackColor2.Color = Color.Transparent;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.ItemPressedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemPressedForeColor;
            this.panelEx1.TabIndex = 0;
            this.btnRemove.AccessibleRole = AccessibleRole.PushButton;
            this.btnRemove.Anchor = AnchorStyles.None;
            this.btnRemove.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnRemove.ColorTable = eButtonColor.Flat;
            this.btnRemove.Image = (Image) resources.GetObject("btnRemove.Image");
            this.btnRemove.ImageFixedSize = new Size(0x20, 0x20);
            this.btnRemove.Location = new Point(5, 0xa4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(0x2d, 0x35);
            this.btnRemove.TabIndex = 11;
            this.btnRemove.TabStop = false;
            this.btnRemove.Tooltip = "Retirer";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnAdd.AccessibleRole = AccessibleRole.PushButton;
            this.btnAdd.Anchor = AnchorStyles.None;
            this.btnAdd.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnAdd.ColorTable = eButtonColor.Flat;
            this.btnAdd.Image = (Image) resources.GetObject("btnAdd.Image");
            this.btnAdd.ImageFixedSize = new Size(0x20, 0x20);
            this.btnAdd.Location = new Point(5, 0x35);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(0x2d, 0x35);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.TabStop = false;
            this.btnAdd.Tooltip = "Ajouter";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            base.Controls.Add(this.panelEx1);
            base.Name = "BtnAddRemove";
            base.Size = new Size(0x37, 0x12b);
            this.panelEx1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public delegate void ButtonAddClickEventHandler(object sender, EventArgs e);

        public delegate void ButtonRemoveClicEventHandler(object sender, EventArgs e);
    }
}
