/*
 * Shows a bordered panel holding a title label and a flow panel of Add and Delete icon buttons,
 * and can switch that layout between horizontal and vertical. Styling properties write straight to
 * the inner panel's style, and the button flags are kept in fields and applied together by
 * ShowButtons. Orientation changes go through UpdateBands, which resets anchors, margins and flow
 * direction and then swaps the band's dimensions. Button clicks are passed on as the control's own
 * AddButtonClick and DeleteButtonClick events. The constructor sets the paint styles, builds the
 * children, then applies button visibility and the default size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.UI;

namespace ElnoRa
{
    [ToolboxBitmap(typeof(PanelEx))]
    [Designer(typeof(LargeButtonBandDesigner))]
    public partial class LargeButtonBand : SpUserControl
    {
        #region Attributes

        /// <summary>
        /// Horizontal matches the designer layout (660x70, buttons flowing left to right); only the
        /// Orientation setter changes it, which keeps this flag and the current geometry in step.
        /// </summary>
        eOrientation orientation = eOrientation.Horizontal;
        /// <summary>
        /// The designer creates the Delete button visible, so ShowButtons in the constructor hides
        /// it through this default.
        /// </summary>
        bool showDeleteButton = false;
        /// <summary>
        /// Kept next to panelEx.Style.BorderSide so the getter returns the last value set.
        /// </summary>
        eBorderSide borderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top | eBorderSide.Bottom;
        bool showAddButton = true;

        /// <summary>
        /// Horizontal width and height; SetToDefaultSize swaps them for the vertical layout.
        /// </summary>
        public static readonly Size BandDefaultSize = new Size(660, 70);

        #endregion

        #region Constructors

        public LargeButtonBand()
        {
            this.DoubleBuffered = true;
            // SupportsTransparentBackColor has to be on before BackColor is set to Transparent
            // below, or WinForms rejects that value.
            this.SetStyle(
                   ControlStyles.UserPaint |
                   ControlStyles.SupportsTransparentBackColor |
                   ControlStyles.AllPaintingInWmPaint |
                   ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;

            // Creates panelEx, the label and both buttons; the calls after this use them.
            InitializeComponent();

            this.ShowButtons();
            // The orientation is still Horizontal here, so this gives 660x70.
            this.SetToDefaultSize();
        }

        #endregion

        #region Properties

        [Browsable(true)]
        [Category("Custom")]
        [Description("Bordures à afficher.")]
        [DefaultValue(eBorderSide.Left | eBorderSide.Right | eBorderSide.Top | eBorderSide.Bottom)]
        public eBorderSide BorderSide
        {
            get { return borderSide; }
            set
            {
                borderSide = value;
                this.panelEx.Style.BorderSide = value;
            }
        }

        [Browsable(true)]
        [Category("Custom")]
        [Description("Type de coin.")]
        [DefaultValue(eCornerType.Square)]
        public eCornerType CornerType
        {
            // No backing field; the value lives only on the panel style.
            get { return this.panelEx.Style.CornerType; }
            set { this.panelEx.Style.CornerType = value; }
        }

        [Browsable(true)]
        [Category("Custom")]
        [Description("Orientation de la bande.")]
        [DefaultValue(eOrientation.Horizontal)]
        public eOrientation Orientation
        {
            get { return orientation; }
            // The equality guard matters because UpdateBands always swaps width and height, so
            // setting the current value again would rotate a layout that already matches.
            set { if (orientation == value) return; orientation = value; this.UpdateBands(); }
        }
        
        [Browsable(true)]
        [Category("Custom")]
        [Description("Affiche le bouton Ajouter.")]
        [DefaultValue(true)]
        public bool ShowAddButton
        {
            get { return showAddButton; }
            // Each setter reapplies both flags, not only the one that changed.
            set { showAddButton = value; this.ShowButtons(); }
        }
        
        [Browsable(true)]
        [Category("Custom")]
        [Description("Affiche le bouton Supprimer.")]
        [DefaultValue(false)]
        public bool ShowDeleteButton
        {
            get { return showDeleteButton; }
            set { showDeleteButton = value; this.ShowButtons(); }
        }

        [Browsable(true)]
        [Category("Custom")]
        [Description("Titre.")]
        [DefaultValue(false)]
        public string Title
        {
            get { return this.labelTitle.Text; }
            set { this.labelTitle.Text = value; }
        }

        [Browsable(true)]
        [Category("Custom")]
        public string FlowLocation
        {
            get
            {
                // Read-only text of the flow panel's position, for example "{X=5,Y=21}" at the
                // designer location.
                return this.flowLayoutPanel.Location.ToString();
            }
        }

        #endregion

        #region Events

        [Browsable(true)]
        [Category("Custom")]
        [Description("Clic sur le bouton Ajouter.")]
        public event EventHandler AddButtonClick;

        [Browsable(true)]
        [Category("Custom")]
        [Description("Clic sur le bouton Supprimer.")]
        public event EventHandler DeleteButtonClick;

        /// <summary>
        /// The inner button is passed as sender, so handlers get the ButtonX rather than this band;
        /// nothing runs when there are no subscribers.
        /// </summary>
        private void RaiseAddButtonClick(object sender, EventArgs e)
        {
            if (this.AddButtonClick != null)
                this.AddButtonClick(sender, e);
        }

        private void RaiseDeleteButtonClick(object sender, EventArgs e)
        {
            if (this.DeleteButtonClick != null)
                this.DeleteButtonClick(sender, e);
        }

        #endregion

        #region Methods - Private

        private void UpdateBands()
        {
            this.labelTitle.TextOrientation = this.orientation;

            // Orientation Vertical
            if (this.orientation == eOrientation.Vertical)
            {
                // Vertically the buttons stack top-down with a 5-pixel bottom gap instead of a
                // right gap, and the label stretches from top to bottom.
                this.flowLayoutPanel.Anchor = AnchorStyles.Top;
                this.buttonItemAdd.Margin = new Padding(0, 0, 0, 5);
                this.labelTitle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
                this.flowLayoutPanel.FlowDirection = FlowDirection.TopDown;
                this.labelTitle.VerticalTextTopUp = false;
                this.buttonItemDelete.Margin = new Padding(0, 0, 0, 5);
            }
            // Orientation Horizontal
            else
            {
                this.flowLayoutPanel.Anchor = AnchorStyles.Left;
                this.labelTitle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                this.buttonItemAdd.Margin = new Padding(0, 0, 5, 0);
                this.flowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
                this.labelTitle.VerticalTextTopUp = true;
                this.buttonItemDelete.Margin = new Padding(0, 0, 5, 0);
            }

            // All sizes and positions are read before any are written, because resizing the band
            // moves the anchored children.
            int height = this.Height;
            int width = this.Width;

            int flowHeight = this.flowLayoutPanel.Height;
            int flowWidth = this.flowLayoutPanel.Width;
            int flowLeft = this.flowLayoutPanel.Location.X;
            int flowTop = this.flowLayoutPanel.Location.Y;

            int labelHeight = this.labelTitle.Height;
            int labelWidth = this.labelTitle.Width;
            int labelLeft = this.labelTitle.Location.X;
            int labelTop = this.labelTitle.Location.Y;

            // Swaps width and height of the band and of both children, so calling this twice
            // returns the original layout. Orientation only calls this when its value changes, so
            // each change of Orientation flips the geometry; e.g. a 660x70 band becomes 70x660.
            this.Size = new Size(height, width);

            // X and Y trade places: the designer's flow panel at (5,21), 66x29, becomes (21,5),
            // 29x66, a column wide enough for one 28-pixel button.
            this.flowLayoutPanel.Location = new Point(flowTop, flowLeft);
            this.flowLayoutPanel.Size = new Size(flowHeight, flowWidth);

            // Likewise the label at (5,21), 641x28, becomes (21,5), 28x641.
            this.labelTitle.Location = new Point(labelTop, labelLeft);
            this.labelTitle.Size = new Size(labelHeight, labelWidth);

            this.Invalidate();
        }

        private void ShowButtons()
        {
            // Reads the flags only, so the constructor and both setters can call it at any time.
            this.buttonItemAdd.Visible = this.showAddButton;
            this.buttonItemDelete.Visible = this.showDeleteButton;
        }
        #endregion

        #region Methods - Public

        /// <summary>
        /// Unlike UpdateBands, this changes only the band's size and leaves child positions as they
        /// are; vertical gives 70x660.
        /// </summary>
        public void SetToDefaultSize()
        {
            if (this.orientation != eOrientation.Vertical)
            {
                this.Size = new Size(BandDefaultSize.Width, BandDefaultSize.Height);
            }
            else
            {
                this.Size = new Size(BandDefaultSize.Height, BandDefaultSize.Width);
            }
        }

        #endregion

        #region Overrides
        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; the base call handles
            // the child controls.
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
    }
}
