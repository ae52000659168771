/*
 * Builds and caches a fixed set of DotNetBar ElementStyle objects: one muted italic style, one
 * green-text style, and five background-color styles. Each public static property creates its
 * style on the first read, stores it in the matching private static field, and returns that same
 * object on every later read. All callers therefore share one instance per style. Changing a
 * property on a returned style changes it everywhere that style is already applied. No call order
 * is required, because each getter builds its own style independently of the others.
 */
using System.Drawing;
using DevComponents.DotNetBar;

namespace ElnoRa.Data
{
  public static class NodeElementStyle
  {
    /// <summary>
    /// Each backing field stays null until its property is first read, and from then on holds that
    /// single instance. Nothing in this class clears or replaces a field once it is set.
    /// </summary>
    private static ElementStyle _ElementStyleTextColorGreen;
    private static ElementStyle _ElementStyleBackColorGreen;
    private static ElementStyle _ElementStyleBackColorOrange;
    private static ElementStyle _ElementStyleBackColorRed;
    private static ElementStyle _ElementStyleBackColorYellow;
    private static ElementStyle _ElementStyleBackColorWhite;
    private static ElementStyle _ElementStyleDisabled;
    /// <summary>
    /// Gives a dim gray, italic look. Unlike the other styles it sets no corner type, borders or
    /// background, so those keep the ElementStyle defaults.
    /// </summary>
    public static ElementStyle ElementStyleDisabled
    {
      get
      {
        // The null check is the only guard against rebuilding, so the first read pays the
        // construction cost and later reads just return the cached object.
        if (_ElementStyleDisabled == null)
        {
          _ElementStyleDisabled = new ElementStyle();
          _ElementStyleDisabled.TextColor = Color.DimGray;
          _ElementStyleDisabled.Name = "ElementStyleDisabled";
          // The Font is created once here and stays referenced by the cached style. Its size of
          // 8.25 points is fixed and does not follow any control's font.
          _ElementStyleDisabled.Font = new Font("Tahoma", 8.25F, FontStyle.Italic);
        }

        // Returns the shared instance, not a copy, so callers must not alter it for one node only.
        return _ElementStyleDisabled;
      }
    }
    /// <summary>
    /// Changes only the text color to green with square corners. Background and borders are left at
    /// their defaults, so it can recolor text without changing a node's fill.
    /// </summary>
    public static ElementStyle ElementStyleTextColorGreen
    {
      get
      {
        if (_ElementStyleTextColorGreen == null)
        {
          _ElementStyleTextColorGreen = new ElementStyle();
          _ElementStyleTextColorGreen.CornerType = eCornerType.Square;
          _ElementStyleTextColorGreen.Name = "ElementStyleTextColorGreen";
          _ElementStyleTextColorGreen.Class = "";
          _ElementStyleTextColorGreen.TextColor = Color.Green;
        }

        return _ElementStyleTextColorGreen;
      }
    }
    /// <summary>
    /// This and the orange, red and yellow styles share one layout. Each has a 1-pixel solid dark
    /// gray border on all four sides, zero padding, black text, and a two-color fill. Only the
    /// Name, Description and the two fill colors differ between them.
    /// </summary>
    public static ElementStyle ElementStyleBackColorGreen
    {
      get
      {
        if (_ElementStyleBackColorGreen == null)
        {
          _ElementStyleBackColorGreen = new ElementStyle();
          _ElementStyleBackColorGreen.CornerType = eCornerType.Square;
          _ElementStyleBackColorGreen.Name = "ElementStyleBackColorGreen";
          _ElementStyleBackColorGreen.Class = "";
          // BackColor and BackColor2 are the two ends of the fill gradient, drawn at a 90-degree
          // angle. Here the fill runs from (234,240,226) to the darker (183,201,151), which is
          // about 51 lower in red and 75 lower in blue.
          _ElementStyleBackColorGreen.BackColor = Color.FromArgb(234, 240, 226);
          _ElementStyleBackColorGreen.BorderRightWidth = 1;
          _ElementStyleBackColorGreen.BorderLeftWidth = 1;
          _ElementStyleBackColorGreen.BackColor2 = Color.FromArgb(183, 201, 151);
          _ElementStyleBackColorGreen.BackColorGradientAngle = 90;
          _ElementStyleBackColorGreen.BorderColor = Color.DarkGray;
          _ElementStyleBackColorGreen.BorderRight = eStyleBorderType.Solid;
          _ElementStyleBackColorGreen.BorderBottomWidth = 1;
          _ElementStyleBackColorGreen.BorderLeft = eStyleBorderType.Solid;
          // CornerDiameter is 4 while CornerType is Square. The same pairing is used in every
          // bordered style here.
          _ElementStyleBackColorGreen.CornerDiameter = 4;
          _ElementStyleBackColorGreen.TextColor = Color.Black;
          _ElementStyleBackColorGreen.BorderTopWidth = 1;
          _ElementStyleBackColorGreen.BorderTop = eStyleBorderType.Solid;
          _ElementStyleBackColorGreen.PaddingRight = 0;
          _ElementStyleBackColorGreen.Description = "ElementStyleBackColorGreen";
          _ElementStyleBackColorGreen.PaddingBottom = 0;
          _ElementStyleBackColorGreen.BorderBottom = eStyleBorderType.Solid;
          _ElementStyleBackColorGreen.PaddingTop = 0;
          _ElementStyleBackColorGreen.PaddingLeft = 0;
        }

        return _ElementStyleBackColorGreen;
      }
    }
    /// <summary>
    /// Gives the same padding, text color and gradient angle as the colored styles, but every
    /// border side is set to None.
    /// </summary>
    public static ElementStyle ElementStyleBackColorWhite
    {
      get
      {
        if (_ElementStyleBackColorWhite == null)
        {
          _ElementStyleBackColorWhite = new ElementStyle();
          _ElementStyleBackColorWhite.CornerType = eCornerType.Square;
          _ElementStyleBackColorWhite.Name = "ElementStyleBackColorWhite";
          _ElementStyleBackColorWhite.Class = "";
          // BackColor and BackColor2 are both White, so the 90-degree gradient between them
          // produces a flat white fill.
          _ElementStyleBackColorWhite.BackColor = Color.White;
          _ElementStyleBackColorWhite.BorderRightWidth = 1;
          // With every side set to None, no border line is requested. The widths of 1 and the
          // DarkGray BorderColor assigned alongside take effect only if a side is later switched
          // to a visible border type.
          _ElementStyleBackColorWhite.BorderRight = eStyleBorderType.None;
          _ElementStyleBackColorWhite.BorderBottom = eStyleBorderType.None;
          _ElementStyleBackColorWhite.BorderTopWidth = 1;
          _ElementStyleBackColorWhite.BorderTop = eStyleBorderType.None;
          _ElementStyleBackColorWhite.BorderLeftWidth = 1;
          _ElementStyleBackColorWhite.BorderLeft = eStyleBorderType.None;
          _ElementStyleBackColorWhite.BackColorGradientAngle = 90;
          _ElementStyleBackColorWhite.BorderColor = Color.DarkGray;
          _ElementStyleBackColorWhite.PaddingRight = 0;
          _ElementStyleBackColorWhite.CornerDiameter = 4;
          _ElementStyleBackColorWhite.BorderBottomWidth = 1;
          _ElementStyleBackColorWhite.PaddingLeft = 0;
          _ElementStyleBackColorWhite.BackColor2 = Color.White;
          _ElementStyleBackColorWhite.Description = "ElementStyleBackColorWhite";
          _ElementStyleBackColorWhite.PaddingTop = 0;
          _ElementStyleBackColorWhite.TextColor = Color.Black;
          _ElementStyleBackColorWhite.PaddingBottom = 0;
        }

        return _ElementStyleBackColorWhite;
      }
    }
    /// <summary>
    /// Orange variant of the bordered gradient style. The fill runs from (252,233,217) to
    /// (246,176,120), so the blue channel drops the most, by 97.
    /// </summary>
    public static ElementStyle ElementStyleBackColorOrange
    {
      get
      {
        if (_ElementStyleBackColorOrange == null)
        {
          _ElementStyleBackColorOrange = new ElementStyle();
          _ElementStyleBackColorOrange.CornerType = eCornerType.Square;
          _ElementStyleBackColorOrange.Name = "ElementStyleBackColorOrange";
          _ElementStyleBackColorOrange.Class = "";
          _ElementStyleBackColorOrange.BackColor = Color.FromArgb(252, 233, 217);
          _ElementStyleBackColorOrange.BorderRightWidth = 1;
          _ElementStyleBackColorOrange.BorderLeftWidth = 1;
          _ElementStyleBackColorOrange.BackColor2 = Color.FromArgb(246, 176, 120);
          _ElementStyleBackColorOrange.BackColorGradientAngle = 90;
          _ElementStyleBackColorOrange.BorderColor = Color.DarkGray;
          _ElementStyleBackColorOrange.BorderRight = eStyleBorderType.Solid;
          _ElementStyleBackColorOrange.BorderBottomWidth = 1;
          _ElementStyleBackColorOrange.BorderLeft = eStyleBorderType.Solid;
          _ElementStyleBackColorOrange.CornerDiameter = 4;
          _ElementStyleBackColorOrange.TextColor = Color.Black;
          _ElementStyleBackColorOrange.BorderTopWidth = 1;
          _ElementStyleBackColorOrange.BorderTop = eStyleBorderType.Solid;
          _ElementStyleBackColorOrange.PaddingRight = 0;
          _ElementStyleBackColorOrange.Description = "ElementStyleBackColorOrange";
          _ElementStyleBackColorOrange.PaddingBottom = 0;
          _ElementStyleBackColorOrange.BorderBottom = eStyleBorderType.Solid;
          _ElementStyleBackColorOrange.PaddingTop = 0;
          _ElementStyleBackColorOrange.PaddingLeft = 0;
        }

        return _ElementStyleBackColorOrange;
      }
    }
    /// <summary>
    /// Red variant of the bordered gradient style. The fill runs from (249,225,226) to
    /// (238,149,151), so green and blue each drop by 75 or more while red stays near full.
    /// </summary>
    public static ElementStyle ElementStyleBackColorRed
    {
      get
      {
        if (_ElementStyleBackColorRed == null)
        {
          _ElementStyleBackColorRed = new ElementStyle();
          _ElementStyleBackColorRed.CornerType = eCornerType.Square;
          _ElementStyleBackColorRed.Name = "ElementStyleBackColorRed";
          _ElementStyleBackColorRed.Class = "";
          _ElementStyleBackColorRed.BackColor = Color.FromArgb(249, 225, 226);
          _ElementStyleBackColorRed.BorderRightWidth = 1;
          _ElementStyleBackColorRed.BorderLeftWidth = 1;
          _ElementStyleBackColorRed.BackColor2 = Color.FromArgb(238, 149, 151);
          _ElementStyleBackColorRed.BackColorGradientAngle = 90;
          _ElementStyleBackColorRed.BorderColor = Color.DarkGray;
          _ElementStyleBackColorRed.BorderRight = eStyleBorderType.Solid;
          _ElementStyleBackColorRed.BorderBottomWidth = 1;
          _ElementStyleBackColorRed.BorderLeft = eStyleBorderType.Solid;
          _ElementStyleBackColorRed.CornerDiameter = 4;
          _ElementStyleBackColorRed.TextColor = Color.Black;
          _ElementStyleBackColorRed.BorderTopWidth = 1;
          _ElementStyleBackColorRed.BorderTop = eStyleBorderType.Solid;
          _ElementStyleBackColorRed.PaddingRight = 0;
          _ElementStyleBackColorRed.Description = "ElementStyleBackColorRed";
          _ElementStyleBackColorRed.PaddingBottom = 0;
          _ElementStyleBackColorRed.BorderBottom = eStyleBorderType.Solid;
          _ElementStyleBackColorRed.PaddingTop = 0;
          _ElementStyleBackColorRed.PaddingLeft = 0;
        }

        return _ElementStyleBackColorRed;
      }
    }
    /// <summary>
    /// Yellow variant of the bordered gradient style. The fill keeps red at 255 at both ends and
    /// runs from (255,244,213) to (255,216,105). Most of the change is in blue, which drops by 108.
    /// </summary>
    public static ElementStyle ElementStyleBackColorYellow
    {
      get
      {
        if (_ElementStyleBackColorYellow == null)
        {
          _ElementStyleBackColorYellow = new ElementStyle();
          _ElementStyleBackColorYellow.CornerType = eCornerType.Square;
          _ElementStyleBackColorYellow.Name = "ElementStyleBackColorYellow";
          _ElementStyleBackColorYellow.Class = "";
          // Because these values are fixed in code, changing a shade means editing both BackColor
          // and BackColor2 so that the gradient keeps its lighter and darker ends.
          _ElementStyleBackColorYellow.BackColor = Color.FromArgb(255, 244, 213);
          _ElementStyleBackColorYellow.BorderRightWidth = 1;
          _ElementStyleBackColorYellow.BorderLeftWidth = 1;
          _ElementStyleBackColorYellow.BackColor2 = Color.FromArgb(255, 216, 105);
          _ElementStyleBackColorYellow.BackColorGradientAngle = 90;
          _ElementStyleBackColorYellow.BorderColor = Color.DarkGray;
          _ElementStyleBackColorYellow.BorderRight = eStyleBorderType.Solid;
          _ElementStyleBackColorYellow.BorderBottomWidth = 1;
          _ElementStyleBackColorYellow.BorderLeft = eStyleBorderType.Solid;
          _ElementStyleBackColorYellow.CornerDiameter = 4;
          _ElementStyleBackColorYellow.TextColor = Color.Black;
          _ElementStyleBackColorYellow.BorderTopWidth = 1;
          _ElementStyleBackColorYellow.BorderTop = eStyleBorderType.Solid;
          _ElementStyleBackColorYellow.PaddingRight = 0;
          _ElementStyleBackColorYellow.Description = "ElementStyleBackColorYellow";
          _ElementStyleBackColorYellow.PaddingBottom = 0;
          _ElementStyleBackColorYellow.BorderBottom = eStyleBorderType.Solid;
          _ElementStyleBackColorYellow.PaddingTop = 0;
          _ElementStyleBackColorYellow.PaddingLeft = 0;
        }

        // Returns the cached yellow style. Like every getter in this class, it never returns null
        // once the block above has run.
        return _ElementStyleBackColorYellow;
      }
    }
  }
}
