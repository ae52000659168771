/*
 * Defines a DotNetBar button item that paints its own text over the base button: a level caption
 * on the left and a bold selected-element text to its right, plus a smaller GUID line below when
 * both the GUID and the element are set. It also defines two event-argument classes that carry the
 * old and new ButtonLevel of a tab selection, one of which can be cancelled. The string setters
 * replace null with an empty string, trim the value, and call Refresh only when the result
 * differs. Paint works out the whole layout again from DisplayRectangle on every call. Dispose
 * clears the data bindings and detaches the attached control.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;
using ValvoNia.UI;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Variables = ValvoNia.UI.Variables;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ElnoRa.Data
{


    //===================================================================================================
    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Both fields are set only in the constructor, so handlers can read the tabs but not
        /// replace them.
        /// </summary>
        private ButtonLevel _oldTab;
        private ButtonLevel _newTab;

        public ButtonLevel OldTab
        {
            get { return _oldTab; }
        }

        public ButtonLevel NewTab
        {
            get { return _newTab; }
        }

        /// <summary>
        /// The cancel argument sets the starting value of the inherited Cancel flag, which handlers
        /// can then change.
        /// </summary>
        public SelectedTabChangingEventArgs(ButtonLevel oldTab, ButtonLevel newTab, bool cancel)
        {
            this.Cancel = cancel;
            this._oldTab = oldTab;
            this._newTab = newTab;
        }

    }


    //===================================================================================================
    public class SelectedTabChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike SelectedTabChangingEventArgs, this type has no Cancel flag; it only reports the
        /// two tabs.
        /// </summary>
        private ButtonLevel _oldTab;
        private ButtonLevel _newTab;

        public ButtonLevel OldTab
        {
            get { return _oldTab; }
        }

        public ButtonLevel NewTab
        {
            get { return _newTab; }
        }

        public SelectedTabChangedEventArgs(ButtonLevel oldTab, ButtonLevel newTab)
        {
            this._oldTab = oldTab;
            this._newTab = newTab;
        }

    }


    //===================================================================================================
    [DefaultBindingProperty("SelectedElement")]
    public class ButtonLevel : ButtonItem
    {
        /// <summary>
        /// When the item is enabled, Paint uses this colour for the selected-element text and its
        /// overflow marker; the field gets its value only in the constructor.
        /// </summary>
        Color _selectedElementColor;
        [Category("Acme Tools"), Browsable(true), Description("Obtient ou définit la couleur du text de l'element sélectionné.")]
        public Color SelectedElementColor
        {
            get { return _selectedElementColor; }
            set
            {
            }
        }

        Color _rootElementColor;


        private string _levelText;
        [Category("Acme Tools"), Browsable(true), Description("Obtient ou définit le text du niveau.")]
        public string LevelText
        {
            get { return _levelText; }
            set
            {
                // Text is normalized before the comparison, so " A " and "A" count as the same
                // value and do not cause a repaint; null becomes "".
                string tmpStr = value == null ? "" : value.Trim();
                if (_levelText != tmpStr)
                {
                    _levelText = tmpStr;
                    // The TradWord result is computed only here, when the level text changes.
                    // Paint draws this cached value, not _levelText. An empty caption skips the
                    // call.
                    _tradLevelText = _levelText != ""
                                     ? _levelText.TradWord()
                                     : "";
                    Refresh();
                }
            }
        }

        /// <summary>
        /// This value can only be changed through the LevelText setter.
        /// </summary>
        private string _tradLevelText;
        [Category("Acme Tools"), Browsable(true), Description("Obtient le text de l'element éelectionné.")]
        public string TradLevelText
        {
            get { return _tradLevelText; }
        }


        private string _selectedElement;

        [Category("Acme Tools"), Browsable(true), Description("Obtient ou définit le text de l'element sélectionné.")]
        public string SelectedElement
        {
            get { return _selectedElement; }
            set
            {
                // The same null-to-empty and trim rule applies. An empty value also turns off the
                // two-line GUID layout in Paint.
                string tmpStr = value == null ? "" : value.Trim();
                if (_selectedElement != tmpStr)
                {
                    _selectedElement = tmpStr;
                    Refresh();
                }
            }
        }

        private string _selectedGUID;

        [Category("Acme Tools"), Browsable(true), Description("Obtient ou définit le text de du GUID sélectionné.")]
        public string SelectedGUID
        {
            get { return _selectedGUID; }
            set
            {
                // Paint shows the GUID line only when both this value and SelectedElement are
                // non-empty.
                string tmpStr = value == null ? "" : value.Trim();
                if (_selectedGUID != tmpStr)
                {
                    _selectedGUID = tmpStr;
                    Refresh();
                }
            }
        }

        private Control _attachedControl;

        [Category("Acme Tools"), Browsable(true), Description("Obtient ou définit le control attaché.")]
        public Control AttachedControl
        {
            get { return _attachedControl; }
            set
            {
                // The old control is made visible again before it is replaced, so it is never left
                // hidden. The new control's visibility is copied from Checked once, at the moment
                // it is assigned.
                if (_attachedControl != value)
                {
                    if (_attachedControl != null)
                        _attachedControl.Visible = true;
                    _attachedControl = value;
                    if (_attachedControl != null)
                        _attachedControl.Visible = this.Checked;

                }
            }
        }

        /// <summary>
        /// The new getter-only property hides the base setter from callers and the property grid,
        /// and Hidden keeps the designer from serializing it; the size is set only in the
        /// constructor.
        /// </summary>
        [Category("Acme Tools"), Browsable(true), Description("Taille fixe de l'image."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size ImageFixedSize
        {
            get { return base.ImageFixedSize; }
        }

        [Category("Acme Tools"), Browsable(true), Description("Taille fixe."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size FixedSize
        {
            get { return base.FixedSize; }
        }

        //-----------------------------------------------------------------------------------------------
        public ButtonLevel()
        {
            // All strings start as "" rather than null, which the != "" checks in Paint rely on.
            _selectedElementColor = Variables.SpColor;
            _rootElementColor = Color.Blue;
            _levelText = "";
            _selectedElement = "";
            _tradLevelText = "";
            _selectedGUID = "";
            base.ImageFixedSize = new Size(22, 22);
            // new Size() is 0 by 0.
            base.FixedSize = new Size();
        }


        public override void Paint(ItemPaintArgs p)
        {
            // The base button is drawn first, and the custom text is drawn over it. Both fonts are
            // created on each call and disposed at the end.
            base.Paint(p);
            Font spFont = new Font(p.Font, FontStyle.Bold);
            // The GUID font is one point smaller than the item font and keeps its family.
            float trFontSize = p.Font.SizeInPoints - 1F;
            Font trFont = new Font(p.Font.FontFamily, trFontSize);

            System.Drawing.Graphics graph = p.ButtonItemRendererEventArgs.Graphics;

            DpiManager dpi = DpiManager.GetFrom(graph);

            RectangleF rect = (RectangleF)this.DisplayRectangle;

            Color textColor = Color.Gray;
            Color bgColor = Color.Gray;
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            graph.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            graph.CompositingQuality = CompositingQuality.HighQuality;

            Size size;
            Size guidSize;
            Point location;
            Point guidLocation;
            Size selectionSize;
            Point selectionLocation;

            Rectangle rootRectangle;
            Rectangle selectRectangle;
            Rectangle oldGuidRectangle;
            Rectangle arrowRectangle = Rectangle.Empty;
            Rectangle selArrowRectangle = Rectangle.Empty;
            size = System.Windows.Forms.TextRenderer.MeasureText(_tradLevelText, p.Font);
            // The caption box is its measured text width plus 5 scaled pixels, placed 25 scaled
            // pixels from the left edge.
            size = new Size(size.Width + dpi.GetX(5), size.Height);


            // The caption is centred vertically. For example, with a rectangle top of 0, a height
            // of 40 and a text height of 16, Y = 0 + 20 - 8 = 12.
            location = new Point((int)rect.Location.X + (int)dpi.GetX(25), (int)(rect.Location.Y + (rect.Height / 2) - size.Height / 2));

            guidSize = System.Windows.Forms.TextRenderer.MeasureText(_selectedElement, spFont);
            guidSize = new Size(guidSize.Width + dpi.GetX(10), guidSize.Height);

            guidLocation = Point.Empty;
            selectionSize = Size.Empty;
            oldGuidRectangle = Rectangle.Empty;

            // In the two-line layout the caption moves up by 6 scaled pixels. The GUID line then
            // starts one element-text height below the caption top, at the caption's X.
            if (_selectedGUID != "" && _selectedElement != "")
            {
                location = new Point(location.X, (location.Y - dpi.GetY(6)));
                guidLocation = new Point(location.X, (location.Y + guidSize.Height));
                selectionSize = System.Windows.Forms.TextRenderer.MeasureText(_selectedGUID, trFont);

                oldGuidRectangle = new Rectangle(guidLocation, new Size(selectionSize.Width + dpi.GetX(10), selectionSize.Height));
            }



            rootRectangle = new Rectangle(location, size);
            // The element text starts after the caption plus 25 scaled pixels, and its bottom
            // lines up with the caption's bottom. For example, a caption at Y 12 with height 16
            // ends at 28, so an element height of 17 gives Y = 11.
            selectionLocation = new Point((int)rect.Location.X + (int)size.Width + (int)dpi.GetX(25), (int)(rootRectangle.Top + rootRectangle.Height - guidSize.Height));


            selectRectangle = new Rectangle(selectionLocation, guidSize);

            // On overflow, the width is cut so the text ends 15 scaled pixels before the right
            // edge, and a 15-wide marker box starts 5 pixels before the cut. For example, at unit
            // scale, right 210, edge 200 and width 100 give 100 - 10 - 15 = 75.
            if (selectRectangle.Right > this.DisplayRectangle.Right)
            {
                guidSize = new Size(selectRectangle.Width - (selectRectangle.Right - this.DisplayRectangle.Right) - dpi.GetX(15), guidSize.Height);
                selectRectangle = new Rectangle(selectionLocation, guidSize);
                selArrowRectangle = new Rectangle(new Point(selectRectangle.Right - dpi.GetX(5), selectRectangle.Top),
                                                  new Size(dpi.GetX(15), selectRectangle.Height));
            }


            // This block runs while bgColor is still gray. Because of that order, the GUID line
            // and its marker are gray whatever the Enabled state. Moving this block below the
            // Enabled check would change their colour.
            if (oldGuidRectangle != Rectangle.Empty)
            {
                if (oldGuidRectangle.Right > this.DisplayRectangle.Right)
                {
                    // This cuts the GUID line at the right edge in the same way as the element
                    // text, with its own marker box.
                    selectionSize = new Size(oldGuidRectangle.Width - (oldGuidRectangle.Right - this.DisplayRectangle.Right) - dpi.GetX(15), selectionSize.Height);
                    oldGuidRectangle = new Rectangle(guidLocation, selectionSize);
                    arrowRectangle = new Rectangle(new Point(oldGuidRectangle.Right - dpi.GetX(5), oldGuidRectangle.Top),
                                                  new Size(dpi.GetX(15), oldGuidRectangle.Height));
                }



                SolidBrush oldGuidBrush = new SolidBrush(bgColor);
                try
                {
                    if (arrowRectangle != Rectangle.Empty)
                    {
                        graph.DrawString("4", spFont, oldGuidBrush, arrowRectangle);
                    }

                    graph.DrawString(_selectedGUID, trFont, oldGuidBrush, oldGuidRectangle);

                    using (StringFormat guidFormat = new StringFormat(StringFormatFlags.FitBlackBox))
                        graph.DrawString(_selectedGUID, trFont, oldGuidBrush, oldGuidRectangle, guidFormat);
                }
                finally
                {
                    if (oldGuidBrush != null)
                        oldGuidBrush.Dispose();
                }

            }


            // When enabled, the caption takes the renderer's item text colour and the element
            // takes _selectedElementColor. When disabled, both stay gray.
            if (this.Enabled)
            {
                textColor = p.Colors.ItemText;
                bgColor = _selectedElementColor;
            }

            // The marker is drawn only when the element text was cut at the right edge.
            if (selArrowRectangle != Rectangle.Empty)
            {
                SolidBrush arrowBrush = new SolidBrush(bgColor);
                try
                {
                    graph.DrawString("4", spFont, arrowBrush, selArrowRectangle);
                }
                finally
                {
                    if (arrowBrush != null)
                        arrowBrush.Dispose();
                }
            }

            // Each brush is disposed in a finally block, so it is released even if DrawString
            // throws.
            SolidBrush tradBrush = new SolidBrush(textColor);
            try
            {
                graph.DrawString(_tradLevelText, p.Font, tradBrush, rootRectangle);
            }
            finally
            {
                if (tradBrush != null)
                    tradBrush.Dispose();
            }

            SolidBrush textBrush = new SolidBrush(bgColor);
            try
            {
                graph.DrawString(_selectedElement, spFont, textBrush, selectRectangle);
            }
            finally
            {
                if (textBrush != null)
                    textBrush.Dispose();
            }

            // These are the two fonts created at the top of Paint.
            spFont.Dispose();
            trFont.Dispose();

        }


        /// <summary>
        /// Setting AttachedControl to null goes through its setter, which makes the detached
        /// control visible again. Both steps run whatever the value of disposing, before the base
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.DataBindings.Clear();
            AttachedControl = null;
            base.Dispose(disposing);
        }



    }
}
