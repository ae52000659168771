/*
 * A compact button shows a 32×32 icon of a three-by-three grid of mark positions and hosts a
 * position panel as its popup content. The panel holds the selected position and the per-position
 * enable flags; every property here reads or writes through to it. After any change, UpdateImage
 * redraws the icon: the selected cell is filled, enabled cells are outlined and disabled cells are
 * left blank. When the panel reports a new selection, the control redraws and passes it on as
 * PropertyChanged notifications and a SelectedLocationChanged event.
 */
using DevComponents.DotNetBar;
using ValvoNia.Cad.AutoMark;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValvoNia.UI.Cad.Controls
{
    /// <summary>
    /// Data binding uses the integer wrapper SelectedLocationBindable rather than the enum
    /// property.
    /// </summary>
    [DefaultBindingProperty(nameof(SelectedLocationBindable))]
    public class AutoMarkPositionSelectorControl : ButtonX, INotifyPropertyChanged
    {
        /// <summary>
        /// Wraps the panel so the popup's item container can hold a Windows Forms control.
        /// </summary>
        private ControlContainerItem containerItem;

        /// <summary>
        /// Owns the selection and enable state, so the panel must exist before any property getter
        /// or UpdateImage runs.
        /// </summary>
        private AutoMarkPositionSelectorPanelControl panel;

        /// <summary>
        /// A horizontal container added to the button's SubItems, which gives the button a popup
        /// holding the hosted panel.
        /// </summary>
        private ItemContainer itemContainer;

        /// <summary>
        /// Maps each of the nine positions to an 8×8 cell in the 32×32 icon, filled once in the
        /// constructor.
        /// </summary>
        private System.Collections.Generic.Dictionary<MarkLocation, Rectangle> locationRectangles;

        /// <summary>
        /// Hides Control.Size with a read-only property, so the size cannot be set through this
        /// type; the constructor has to cast to Control to set it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Size Size => base.Size;

        /// <summary>
        /// The setter discards every assignment, so the button never shows a caption over its icon.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
            }
        }

        /// <summary>
        /// Exposes the selection as its underlying integer for binding, and DefaultValue(0) refers
        /// to that integer form.
        /// </summary>
        [Description("Position sélectionnée (Bindable).")]
        [Bindable(true)]
        [DefaultValue(0)]
        [Category("Contoso")]
        [Browsable(true)]
        public int SelectedLocationBindable
        {
            get
            {
                return (int)SelectedLocation;
            }
            set
            {
                // The int is converted to its decimal text and parsed back as the enum member with
                // that numeric value; if parsing fails, the current selection stays as it is.
                if (Enum.TryParse(value.ToString(), out MarkLocation result))
                {
                    SelectedLocation = result;
                }
            }
        }

        /// <summary>
        /// The value is not stored here; it lives in the panel.
        /// </summary>
        [Bindable(true)]
        [Description("Position sélectionnée.")]
        [Category("Contoso")]
        [DefaultValue(MarkLocation.MiddleCenter)]
        [Browsable(true)]
        public MarkLocation SelectedLocation
        {
            get
            {
                return panel.SelectedLocation;
            }
            set
            {
                panel.SelectedLocation = value;
                // Redraws at once so the icon follows selections made in code; this setter raises
                // no notification itself.
                UpdateImage();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each of the eight enable properties follows the same pattern: an unchanged value returns
        /// early, so no redraw and no notification happen.
        /// </summary>
        [Description("Permet la sélection de la position en haut à gauche.")]
        [Category("Contoso")]
        [Bindable(true)]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool TopLeftEnabled
        {
            get
            {
                return panel.TopLeftEnabled;
            }
            set
            {
                if (panel.TopLeftEnabled == value)
                {
                    return;
                }
                // The panel is updated before redrawing, because UpdateImage reads the flags back
                // through IsLocationEnabled.
                panel.TopLeftEnabled = value;
                UpdateImage();
                OnPropertyChanged(ak.abr(9894));
            }
        }

        [Browsable(true)]
        [Bindable(true)]
        [Description("Permet la sélection de la position en haut.")]
        [Category("Contoso")]
        [DefaultValue(true)]
        public bool TopCenterEnabled
        {
            get
            {
                return panel.TopCenterEnabled;
            }
            set
            {
                if (panel.TopCenterEnabled == value)
                {
                    return;
                }
                panel.TopCenterEnabled = value;
                UpdateImage();
                OnPropertyChanged(ak.abr(9963));
            }
        }

        [Category("Contoso")]
        [Description("Permet la sélection de la position en haut à droite.")]
        [DefaultValue(true)]
        [Bindable(true)]
        [Browsable(true)]
        public bool TopRightEnabled
        {
            get
            {
                return panel.TopRightEnabled;
            }
            set
            {
                if (panel.TopRightEnabled == value)
                {
                    return;
                }
                panel.TopRightEnabled = value;
                UpdateImage();
                OnPropertyChanged(ak.abr(9760));
            }
        }

        [Browsable(true)]
        [Bindable(true)]
        [Description("Permet la sélection de la position à gauche.")]
        [Category("Contoso")]
        [DefaultValue(true)]
        public bool MiddleLeftEnabled
        {
            get
            {
                return panel.MiddleLeftEnabled;
            }
            set
            {
                if (panel.MiddleLeftEnabled == value)
                {
                    return;
                }
                panel.MiddleLeftEnabled = value;
                UpdateImage();
                OnPropertyChanged(ak.abr(9826));
            }
        }

        [Bindable(true)]
        [Category("Contoso")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Permet la sélection de la position à droite.")]
        public bool MiddleRightEnabled
        {
            get
            {
                return panel.MiddleRightEnabled;
            }
            set
            {
                if (panel.MiddleRightEnabled == value)
                {
                    return;
                }
                panel.MiddleRightEnabled = value;
                UpdateImage();
                OnPropertyChanged(ak.abr(10116));
            }
        }

        [Description("Permet la sélection de la position en bas à gauche.")]
        [Bindable(true)]
        [Category("Contoso")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool BottomLeftEnabled
        {
            get
            {
                return panel.BottomLeftEnabled;
            }
            set
            {
                if (panel.BottomLeftEnabled == value)
                {
                    return;
                }
                panel.BottomLeftEnabled = value;
                UpdateImage();
                OnPropertyChanged(ak.abr(10157));
            }
        }

        [Category("Contoso")]
        [Bindable(true)]
        [Description("Permet la sélection de la position en bas")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool BottomCenterEnabled
        {
            get
            {
                return panel.BottomCenterEnabled;
            }
            set
            {
                if (panel.BottomCenterEnabled == value)
                {
                    return;
                }
                panel.BottomCenterEnabled = value;
                UpdateImage();
                OnPropertyChanged(ak.abr(10207));
            }
        }

        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(true)]
        [Bindable(true)]
        [Description("Permet la sélection de la position en bas à droite.")]
        public bool BottomRightEnabled
        {
            get
            {
                return panel.BottomRightEnabled;
            }
            set
            {
                if (panel.BottomRightEnabled == value)
                {
                    return;
                }
                panel.BottomRightEnabled = value;
                UpdateImage();
                OnPropertyChanged(ak.abr(9997));
            }
        }

        /// <summary>
        /// Matches the fixed size set in the constructor and enforced by SetClientSizeCore.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected override Size DefaultSize => new Size(50, 35);

        public event EventHandler SelectedLocationChanged;

        public AutoMarkPositionSelectorControl()
        {
            locationRectangles = new System.Collections.Generic.Dictionary<MarkLocation, Rectangle>();
            // Cells are 8 pixels wide, with left edges at 3, 13 and 23. An outline drawn with the
            // 1-pixel pen covers 9 pixels, so the rightmost cell spans 23 to 31 and fits inside
            // the 32-pixel bitmap.
            Size size = new Size(8, 8);
            locationRectangles.Add(MarkLocation.TopLeft, new Rectangle(new Point(3, 3), size));
            locationRectangles.Add(MarkLocation.TopCenter, new Rectangle(new Point(13, 3), size));
            locationRectangles.Add(MarkLocation.TopRight, new Rectangle(new Point(23, 3), size));
            locationRectangles.Add(MarkLocation.MiddleLeft, new Rectangle(new Point(3, 13), size));
            locationRectangles.Add(MarkLocation.MiddleCenter, new Rectangle(new Point(13, 13), size));
            locationRectangles.Add(MarkLocation.MiddleRight, new Rectangle(new Point(23, 13), size));
            locationRectangles.Add(MarkLocation.BottomLeft, new Rectangle(new Point(3, 23), size));
            locationRectangles.Add(MarkLocation.BottomCenter, new Rectangle(new Point(13, 23), size));
            locationRectangles.Add(MarkLocation.BottomRight, new Rectangle(new Point(23, 23), size));
            // Goes through base because the overridden Text setter ignores assignments.
            base.Text = string.Empty;
            ((Control)this).Size = new Size(50, 35);
            // The panel is created and subscribed before UpdateImage at the end, because drawing
            // reads its selection and flags.
            panel = new AutoMarkPositionSelectorPanelControl();
            panel.SelectedLocationChanged += OnPanelSelectedLocationChanged;
            ((Control)panel).CreateControl();
            ((Control)this).Controls.Add((Control)panel);
            // Placing the panel in a sub-item container makes it the button's popup content.
            itemContainer = new ItemContainer();
            itemContainer.LayoutOrientation = eOrientation.Horizontal;
            SubItems.Add(itemContainer);
            containerItem = new ControlContainerItem();
            containerItem.Control = (Control)panel;
            itemContainer.SubItems.Add(containerItem);
            // Both popup handlers are subscribed but empty.
            base.PopupShowing += OnPopupShowing;
            base.PopupClose += OnPopupClose;
            // Produces the first icon; until this call the button has no image.
            UpdateImage();
        }

        /// <summary>
        /// Ignores the requested size and always applies 50×35, so layout or designer resizing
        /// cannot change the control.
        /// </summary>
        protected override void SetClientSizeCore(int x, int y)
        {
            base.SetClientSizeCore(50, 35);
        }

        /// <summary>
        /// Decides whether a cell is outlined in the icon; a selected cell is drawn before this is
        /// consulted.
        /// </summary>
        private bool IsLocationEnabled(MarkLocation location)
        {
            switch (location)
            {
                case MarkLocation.BottomCenter:
                    return BottomCenterEnabled;
                case MarkLocation.BottomLeft:
                    return BottomLeftEnabled;
                case MarkLocation.BottomRight:
                    return BottomRightEnabled;
                // The centre position has no enable flag and always counts as enabled.
                case MarkLocation.MiddleCenter:
                    return true;
                case MarkLocation.MiddleLeft:
                    return MiddleLeftEnabled;
                case MarkLocation.MiddleRight:
                    return MiddleRightEnabled;
                case MarkLocation.TopCenter:
                    return TopCenterEnabled;
                case MarkLocation.TopLeft:
                    return TopLeftEnabled;
                case MarkLocation.TopRight:
                    return TopRightEnabled;
                // Reached only for a value outside the nine named positions, for example an int
                // cast to MarkLocation.
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The icon is rebuilt whenever the selection or any enable flag changes. The previous
        /// Image is disposed once it has been replaced.
        /// </summary>
        private void UpdateImage()
        {
            Color black = Color.Black;
            using (SolidBrush brush = new SolidBrush(black))
            {
                using (Pen pen = new Pen(black, 1f))
                {
                    // The bitmap is not disposed here because the button takes it over as its
                    // Image; only the brush, pen and Graphics are released.
                    Bitmap bitmap = new Bitmap(32, 32);
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        foreach (System.Collections.Generic.KeyValuePair<MarkLocation, Rectangle> current in locationRectangles)
                        {
                            // The selected cell is drawn filled even when its enable flag is
                            // false, so the current choice always stays visible.
                            if (SelectedLocation == current.Key)
                            {
                                graphics.FillRectangle(brush, current.Value);
                                graphics.DrawRectangle(pen, current.Value);
                                continue;
                            }
                            // A disabled, unselected cell is skipped entirely, leaving a gap in
                            // the grid.
                            if (IsLocationEnabled(current.Key))
                            {
                                graphics.DrawRectangle(pen, current.Value);
                            }
                        }
                    }
                    // The old image is read before the new one is assigned and disposed only
                    // afterwards, so the button never holds a disposed image.
                    Image previousImage = base.Image;
                    base.Image = bitmap;
                    if (previousImage != null)
                    {
                        previousImage.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The panel raises this when its selection changes. The icon is redrawn first, so
        /// subscribers see the new image, and two PropertyChanged notifications with different
        /// names come before and after the typed event.
        /// </summary>
        private void OnPanelSelectedLocationChanged(object sender, EventArgs e)
        {
            UpdateImage();
            OnPropertyChanged(ak.abr(10073));
            OnSelectedLocationChanged();
            OnPropertyChanged(ak.abr(10107));
        }

        private void OnPopupShowing(object sender, EventArgs e)
        {
        }

        private void OnPopupClose(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no subscribers nothing is raised; the event argument carries only the property
        /// name.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A fresh EventArgs is sent to subscribers; nothing happens if there are none.
        /// </summary>
        protected virtual void OnSelectedLocationChanged()
        {
            if (this.SelectedLocationChanged != null)
            {
                this.SelectedLocationChanged(this, new EventArgs());
            }
        }
    }
}
