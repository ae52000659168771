// Stand-in for DevComponents.DotNetBar.ButtonX of the DevComponents DotNetBar control library
// (not served by any registry): the plain Windows Forms button.
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public bool AntiAlias { get; set; }

        private readonly ToolTip _toolTip = new ToolTip();
        private string _tooltip = "";

        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                _toolTip.SetToolTip(this, value);
            }
        }

        public Size ImageFixedSize { get; set; }

        /// <summary>Lays the button out again and repaints it, after its text, image or size changed.</summary>
        public void RecalcLayout()
        {
            PerformLayout();
            Invalidate();
        }

        // The space between the image and the text; kept (the plain button lays them out itself).
        public int ImageTextSpacing { get; set; }

        // The button's outline (rounded corners); kept, the plain button draws a rectangle.
        public ShapeDescriptor Shape { get; set; }

        /// <summary>The colour of the button's text: the control's fore colour.</summary>
        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>Where the text sits; set on the button's own text alignment.</summary>
        public eButtonTextAlignment TextAlignment
        {
            get { return TextAlign == ContentAlignment.MiddleLeft ? eButtonTextAlignment.Left : TextAlign == ContentAlignment.MiddleRight ? eButtonTextAlignment.Right : eButtonTextAlignment.Center; }
            set { TextAlign = value == eButtonTextAlignment.Left ? ContentAlignment.MiddleLeft : value == eButtonTextAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter; }
        }

        /// <summary>The size of the button's symbol; the stand-in draws no symbol.</summary>
        public float SymbolSize { get; set; }

        /// <summary>The symbol (a character of the symbol font) shown in place of an image, and its font; the stand-in draws no symbol.</summary>
        public string Symbol { get; set; } = "";
        public System.Drawing.Color SymbolColor { get; set; }

        public eSymbolSet SymbolSet { get; set; }

        /// <summary>Whether a click opens the drop-down of sub-items; the stand-in's button has no drop-down.</summary>
        public bool AutoExpandOnClick { get; set; }

        /// <summary>Whether the button shows a split arrow for its sub-items; this stand-in keeps the value.</summary>
        public bool SplitButton { get; set; }

        /// <summary>Whether a click opens the drop-down of sub-items.</summary>
        public bool ShowSubItems { get; set; } = true;

        /// <summary>Whether a click toggles Checked.</summary>
        public bool AutoCheckOnClick { get; set; }

        /// <summary>Raised when Checked changes.</summary>
        public event System.EventHandler CheckedChanged;

        public eImagePosition ImagePosition { get; set; }

        public Image HoverImage { get; set; }

        public bool FadeEffect { get; set; }

        public bool FocusCuesEnabled { get; set; } = true;

        public eHotTrackingStyle HotTrackingStyle { get; set; }

        // Held only (085's feedback screen); the stand-in draws no pulse.
        public int PulseSpeed { get; set; }

        public bool StopPulseOnMouseOver { get; set; }

        /// <summary>Whether the button pulses: set by Pulse, cleared by StopPulse (the stand-in draws no pulse).</summary>
        public bool IsPulsing { get; private set; }

        public void Pulse()
        {
            IsPulsing = true;
        }

        public void StopPulse()
        {
            IsPulsing = false;
        }

        /// <summary>Shows the button's tooltip text beside it.</summary>
        public void ShowToolTip()
        {
            _toolTip.Show(_tooltip, this);
        }

        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();

        /// <summary>The items of the button's drop-down.</summary>
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();

        /// <summary>Raised before the drop-down opens.</summary>
        public event System.EventHandler PopupShowing;

        /// <summary>Raised when the drop-down closes.</summary>
        public event System.EventHandler PopupClose;

        /// <summary>Raised with a PopupOpenEventArgs after PopupShowing, before the drop-down shows; setting Cancel keeps it closed.</summary>
        public event System.EventHandler PopupOpen;

        /// <summary>The side the drop-down opens on; the stand-in opens it below the button.</summary>
        public ePopupSide PopupSide { get; set; }

        /// <summary>Whether the drop-down is open; setting it true opens the sub-items' drop-down as a click does.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                _expanded = value;
                if (value && SubItems.Count > 0)
                {
                    var menu = new ContextMenuStrip();
                    foreach (BaseItem item in SubItems)
                        AddPopupControls(menu, item);
                    menu.Closed += (sender, args) => { _expanded = false; PopupClose?.Invoke(this, System.EventArgs.Empty); };
                    menu.Show(this, new Point(0, Height));
                }
            }
        }

        private bool _expanded;

        private bool _checked;

        /// <summary>Whether the button shows as pressed; a checked button is drawn sunken.</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                CheckedChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>Toggles Checked when AutoCheckOnClick is set, then opens the drop-down (unless ShowSubItems is off): raises PopupShowing and PopupOpen (which may cancel it), then shows the sub-items' controls below the button.</summary>
        protected override void OnClick(System.EventArgs e)
        {
            if (AutoCheckOnClick)
                Checked = !Checked;
            base.OnClick(e);
            if (SubItems.Count == 0 || !ShowSubItems) return;
            PopupShowing?.Invoke(this, System.EventArgs.Empty);
            var open = new PopupOpenEventArgs();
            PopupOpen?.Invoke(this, open);
            if (open.Cancel) return;
            var menu = new ContextMenuStrip();
            foreach (BaseItem item in SubItems)
                AddPopupControls(menu, item);
            menu.Closed += (sender, args) => PopupClose?.Invoke(this, System.EventArgs.Empty);
            menu.Show(this, new Point(0, Height));
        }

        private static void AddPopupControls(ContextMenuStrip menu, BaseItem item)
        {
            if (item is ControlContainerItem container && container.Control != null)
                menu.Items.Add(new ToolStripControlHost(container.Control));
            foreach (BaseItem sub in item.SubItems)
                AddPopupControls(menu, sub);
        }
    }
}
