// Stand-in for DevComponents.DotNetBar.ElementStyle of the DevComponents DotNetBar control library
// (not served by any registry): the colours, borders, padding and font that grids and trees paint
// an element with.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public string Name { get; set; } = "";

        public ElementStyle() { }

        /// <summary>A style that paints its text in the given colour.</summary>
        public ElementStyle(Color textColor) { TextColor = textColor; }

        /// <summary>Puts every setting of the style (not its Name and Class) back to its default.</summary>
        public void Reset()
        {
            var defaults = new ElementStyle();
            foreach (var property in typeof(ElementStyle).GetProperties())
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 && property.Name != nameof(Name) && property.Name != nameof(Class))
                    property.SetValue(this, property.GetValue(defaults));
            }
        }

        public string Class { get; set; } = "";

        public string Description { get; set; } = "";

        public eCornerType CornerType { get; set; } = eCornerType.Inherit;

        public int CornerDiameter { get; set; }

        public Color TextColor { get; set; } = Color.Empty;

        public Font Font { get; set; }

        public eStyleTextAlignment TextAlignment { get; set; } = eStyleTextAlignment.Near;

        /// <summary>The horizontal alignment of the element's text.</summary>
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;

        /// <summary>The colour-scheme part the style class takes its colour from.</summary>
        public eColorSchemePart ClassColor { get; set; }

        public Color BackColor { get; set; } = Color.Empty;

        public Color BackColor2 { get; set; } = Color.Empty;

        public int BackColorGradientAngle { get; set; }

        /// <summary>The stops of a multi-colour background gradient.</summary>
        public BackgroundColorBlendCollection BackColorBlend { get; } = new BackgroundColorBlendCollection();

        public Color BorderColor { get; set; } = Color.Empty;
        public Color BorderBottomColor { get; set; } = Color.Empty;
        public Color BorderLeftColor { get; set; } = Color.Empty;
        public Color BorderRightColor { get; set; } = Color.Empty;
        public eColorSchemePart TextColorSchemePart { get; set; }

        public eColorSchemePart BackColorSchemePart { get; set; }

        public eColorSchemePart BackColor2SchemePart { get; set; }

        public eColorSchemePart BorderColorSchemePart { get; set; }

        public eStyleTextAlignment TextLineAlignment { get; set; } = eStyleTextAlignment.Near;

        public eStyleBorderType BorderTop { get; set; }

        public eStyleBorderType BorderBottom { get; set; }

        public eStyleBorderType BorderLeft { get; set; }

        public eStyleBorderType BorderRight { get; set; }

        public int BorderTopWidth { get; set; }

        public int BorderBottomWidth { get; set; }

        public int BorderLeftWidth { get; set; }

        public int BorderRightWidth { get; set; }

        public int PaddingTop { get; set; }

        public int PaddingBottom { get; set; }

        public int PaddingLeft { get; set; }

        public int PaddingRight { get; set; }

        public int MarginRight { get; set; }

        public Color BorderTopColor { get; set; } = Color.Empty;

        public Color BorderColor2 { get; set; } = Color.Empty;

        public eCornerType CornerTypeBottomLeft { get; set; } = eCornerType.Inherit;

        public eCornerType CornerTypeBottomRight { get; set; } = eCornerType.Inherit;

        public int MarginLeft { get; set; }

        public int MarginTop { get; set; }

        public int MarginBottom { get; set; }

        /// <summary>The border type of every side at once.</summary>
        public eStyleBorderType Border
        {
            get { return BorderTop; }
            set { BorderTop = BorderBottom = BorderLeft = BorderRight = value; }
        }

        public eColorSchemePart BorderTopColorSchemePart { get; set; }

        /// <summary>The scheme colour of the right border (053's auto-mark editor sets it; kept only).</summary>
        public eColorSchemePart BorderRightColorSchemePart { get; set; }

        /// <summary>The border width of every side at once.</summary>
        public int BorderWidth
        {
            get { return BorderTopWidth; }
            set { BorderTopWidth = BorderBottomWidth = BorderLeftWidth = BorderRightWidth = value; }
        }

        /// <summary>The padding of every side at once.</summary>
        public int Padding
        {
            get { return PaddingTop; }
            set { PaddingTop = PaddingBottom = PaddingLeft = PaddingRight = value; }
        }

        /// <summary>Whether a text wider than the element goes on over more lines.</summary>
        public bool WordWrap { get; set; }

        public eCornerType CornerTypeTopLeft { get; set; } = eCornerType.Inherit;

        public Color TextShadowColor { get; set; } = Color.Empty;

        public Point TextShadowOffset { get; set; }

        public Image BackgroundImage { get; set; }

        public eStyleBackgroundImage BackgroundImagePosition { get; set; }

        /// <summary>Takes the font and text colour that the given style sets.</summary>
        public void ApplyFontStyle(ElementStyle style)
        {
            if (style.Font != null)
                Font = style.Font;
            if (!style.TextColor.IsEmpty)
                TextColor = style.TextColor;
        }

        /// <summary>Takes every setting that the given style sets (a colour that is not empty, a font,
        /// a corner or border that is not the default) and keeps its own for the others.</summary>
        public void ApplyStyle(ElementStyle style)
        {
            if (style == null)
                return;
            ApplyFontStyle(style);
            if (!style.BackColor.IsEmpty)
                BackColor = style.BackColor;
            if (!style.BackColor2.IsEmpty)
                BackColor2 = style.BackColor2;
            if (style.BackColorGradientAngle != 0)
                BackColorGradientAngle = style.BackColorGradientAngle;
            if (!style.BorderColor.IsEmpty)
                BorderColor = style.BorderColor;
            if (style.CornerType != eCornerType.Inherit)
                CornerType = style.CornerType;
            if (style.CornerDiameter != 0)
                CornerDiameter = style.CornerDiameter;
            if (style.BorderTop != default(eStyleBorderType))
                BorderTop = style.BorderTop;
            if (style.BorderBottom != default(eStyleBorderType))
                BorderBottom = style.BorderBottom;
            if (style.BorderLeft != default(eStyleBorderType))
                BorderLeft = style.BorderLeft;
            if (style.BorderRight != default(eStyleBorderType))
                BorderRight = style.BorderRight;
            if (style.TextAlignment != eStyleTextAlignment.Near)
                TextAlignment = style.TextAlignment;
            if (style.TextLineAlignment != eStyleTextAlignment.Near)
                TextLineAlignment = style.TextLineAlignment;
        }

        /// <summary>A new style holding the same settings.</summary>
        public ElementStyle Copy()
        {
            return (ElementStyle)MemberwiseClone();
        }
    }
}
