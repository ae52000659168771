// Stand-in for DevComponents.DotNetBar.ButtonItem of the DevComponents DotNetBar control library
// (not served by any registry): a button item of a bar, ribbon or menu.
using System.Drawing;
using System.Collections.Generic;
using System;

namespace DevComponents.DotNetBar
{
    public class ButtonItem : PopupItem, ICommandSource
    {
        private bool _checked;

        public event EventHandler CheckedChanged;

        /// <summary>Raised before the item's popup opens; a handler may cancel the opening.</summary>
        public event DotNetBarPopupEventHandler PopupOpen;

        public virtual Icon Icon { get; set; }

        public Image Image { get; set; }

        /// <summary>The index of the item's image in its container's image list; -1 when none.</summary>
        public int ImageIndex { get; set; } = -1;

        /// <summary>The look the item is drawn in; the stand-in draws every style alike.</summary>
        public eDotNetBarStyle Style { get; set; }

        public bool AutoCheckOnClick { get; set; }

        /// <summary>The symbol (a character of the symbol font) shown in place of an image; the stand-in draws no symbol.</summary>
        public string Symbol { get; set; } = "";

        public Color SymbolColor { get; set; } = Color.Empty;

        public float SymbolSize { get; set; }

        /// <summary>The symbol font the Symbol is taken from; the stand-in draws no symbol, so this only holds the setting.</summary>
        public eSymbolSet SymbolSet { get; set; }

        /// <summary>The key that picks the item while the ribbon shows its key tips; the stand-in shows no key tips.</summary>
        public string KeyTips { get; set; } = "";

        public bool AutoExpandOnClick { get; set; }

        /// <summary>Whether the menu opens when the mouse moves over the item; the stand-in opens no menu on hover, so this only holds the setting.</summary>
        public bool AutoExpandMenuItem { get; set; }

        /// <summary>Whether the item's text underlines its access key; the stand-in draws no access keys.</summary>
        public bool AccessKeyEnabled { get; set; } = true;
        public ePopupSide PopupSide { get; set; }

        /// <summary>Whether the button shows its drop-down part apart from its click part; the stand-in's item opens its menu the same way either way, so this only holds the setting.</summary>
        public bool SplitButton { get; set; }

        // Held only (053's order screen); the stand-in draws no pulse.
        public bool StopPulseOnMouseOver { get; set; }
        public eButtonImageListSelection ImageListSizeSelection { get; set; }

        public eButtonStyle ButtonStyle { get; set; }

        /// <summary>The button's outline; held only, the stand-in draws a plain button.</summary>
        public ShapeDescriptor Shape { get; set; }

        public eButtonColor ColorTable { get; set; }

        public Size FixedSize { get; set; }

        public Size ImageFixedSize { get; set; }

        public eImagePosition ImagePosition { get; set; }

        /// <summary>Whether a click closes the popup that holds the item.</summary>
        public bool AutoCollapseOnClick { get; set; } = true;

        public int SubItemsExpandWidth { get; set; } = 12;

        public int ImagePaddingHorizontal { get; set; }

        public int ImagePaddingVertical { get; set; }

        public bool RibbonWordWrap { get; set; } = true;

        public string AlternateShortCutText { get; set; } = "";

        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();

        public virtual bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        /// <summary>The mouse pointer over the button.</summary>
        public System.Windows.Forms.Cursor Cursor { get; set; }

        /// <summary>Whether the text is underlined, and whether it is under the mouse (nothing is drawn).</summary>
        public bool FontUnderline { get; set; }

        /// <summary>Whether the item's text shows in bold.</summary>
        public bool FontBold { get; set; }

        public bool HotFontUnderline { get; set; }

        protected override void OnClick()
        {
            if (AutoCheckOnClick)
                Checked = !Checked;
            base.OnClick();
            Command?.Execute(this);
        }

        /// <summary>Raises PopupOpen, before the item's menu opens.</summary>
        protected virtual void OnPopupOpen(PopupOpenEventArgs e)
        {
            PopupOpen?.Invoke(this, e);
        }

        public void ClosePopup()
        {
            OnPopupClose();
        }

        /// <summary>
        /// Opens the item's visible sub-items as a menu at the given screen point: PopupOpen runs first and
        /// may cancel it; an entry shows the sub-item's text (and check), a click on it clicks the sub-item,
        /// and closing the menu raises PopupClose.
        /// </summary>
        /// <summary>Opens the item's menu at the given screen point (as Popup).</summary>
        public void PopupMenu(Point p)
        {
            Popup(p);
        }

        public void Popup(Point p)
        {
            PopupOpenEventArgs e = new PopupOpenEventArgs();
            OnPopupOpen(e);
            if (e.Cancel)
                return;
            System.Windows.Forms.ContextMenuStrip menu = new System.Windows.Forms.ContextMenuStrip();
            foreach (BaseItem item in SubItems)
            {
                if (!item.Visible)
                    continue;
                BaseItem clicked = item;
                System.Windows.Forms.ToolStripMenuItem entry = new System.Windows.Forms.ToolStripMenuItem(item.Text);
                entry.Enabled = item.Enabled;
                entry.Checked = (item as ButtonItem)?.Checked ?? false;
                entry.Click += (sender, args) => clicked.RaiseClick();
                menu.Items.Add(entry);
            }
            menu.Closed += (sender, args) => OnPopupClose();
            menu.Show(p);
        }

        public ButtonItem()
        {
        }

        public ButtonItem(string sName)
        {
            Name = sName;
        }

        public ButtonItem(string sName, string ItemText)
        {
            Name = sName;
            Text = ItemText;
        }
    }
}
