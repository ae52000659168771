/*
 * Draws a schedule calendar item as a rounded box with a coloured border, an optional image,
 * centred text and, when flagged, a partial-quantity icon in its top-right corner, and keeps its
 * text in step with a linked base calendar item. Assigning BaseCalendarItem moves the base-text
 * handler from the old base to the new one. The item's own TextChanged pushes its text to the
 * base, and for a ProdCustomItem base also the partial flag, while the base's TextChanged pulls
 * them back. Paint draws the background and then the content, both on rounded paths from
 * CreateRoundedPath at different insets. Setting Image, Color or AnyPartialQty repaints the item.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using ElnoRa.Properties;
using static ValvoNia.UI.Constants;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    using Graphics = System.Drawing.Graphics;
  public class ProdCustomItem : CustomCalendarItem
  {
    /// <summary>
    /// When true, PaintContent draws the partial-quantity icon; linked items also copy this field
    /// directly.
    /// </summary>
    private bool _anyPartialQty;
    private const int DefaultRadius = 10;
    private const int DefaultMargin = 5;
    private Image _image;
    /// <summary>
    /// Used for the border pen and, while selected, the background fill.
    /// </summary>
    private Color _color = Color.Black;

    public ProdCustomItem()
    {
      // Subscribed from construction on, so text edits reach a base item as soon as one is
      // assigned.
      SubscribeTextChanged(true);
    }

    public override CustomCalendarItem BaseCalendarItem
    {
      get => base.BaseCalendarItem;
      set
      {
        // Reassigning the same base does nothing, so its handler is never added twice.
        if (base.BaseCalendarItem != value)
        {
          if (base.BaseCalendarItem != null)
          {
            // This must run before the base is replaced, because SubscribeBaseItemTextChanged acts
            // on whatever BaseCalendarItem holds at the time of the call.
            SubscribeBaseItemTextChanged(false);
          }

          base.BaseCalendarItem = value;
          if (value != null)
          {
            SubscribeBaseItemTextChanged(true);
          }
        }
      }
    }

    public Image Image
    {
      get => _image;
      set
      {
        _image = value;
        Refresh();
      }
    }

    public Color Color
    {
      get => _color;
      set
      {
        _color = value;
        Refresh();
      }
    }

    public bool AnyPartialQty
    {
      get => _anyPartialQty;
      set
      {
        _anyPartialQty = value;
        Refresh();
      }
    }

    private void SubscribeTextChanged(bool subscribe)
    {
      if (subscribe)
      {
        TextChanged += ItemTextChanged;
      }
      else
      {
        TextChanged -= ItemTextChanged;
      }
    }

    private void SubscribeBaseItemTextChanged(bool subscribe)
    {
      // Only NoteCustomItem and ProdCustomItem bases get a handler; a base of any other type is
      // ignored.
      if (BaseCalendarItem is NoteCustomItem delBaseCalendarItem)
      {
        if (subscribe)
        {
          delBaseCalendarItem.TextChanged += BaseItemTextChanged;
        }
        else
        {
          delBaseCalendarItem.TextChanged -= BaseItemTextChanged;
        }

        return;
      }

      if (BaseCalendarItem is ProdCustomItem baseCalendarItem)
      {
        if (subscribe)
        {
          baseCalendarItem.TextChanged += BaseItemTextChanged;
        }
        else
        {
          baseCalendarItem.TextChanged -= BaseItemTextChanged;
        }
      }
    }

    private void ItemTextChanged(object sender, EventArgs e)
    {
      if (BaseCalendarItem is NoteCustomItem noteCustomItem)
      {
        noteCustomItem.Text = Text;
      }
      else if (BaseCalendarItem is ProdCustomItem prodCustomItem)
      {
        prodCustomItem.Text = Text;
        // Written to the field rather than the property, so this assignment does not call the base
        // item's Refresh.
        prodCustomItem._anyPartialQty = AnyPartialQty;
      }
    }

    private void BaseItemTextChanged(object sender, EventArgs e)
    {
      if (BaseCalendarItem is NoteCustomItem noteCustomItem)
      {
        Text = noteCustomItem.Text;
        Refresh();
      }
      else if (BaseCalendarItem is ProdCustomItem prodCustomItem)
      {
        // The property setter already repaints, and the Refresh below repaints again once the text
        // is in place.
        AnyPartialQty = prodCustomItem._anyPartialQty;
        Text = prodCustomItem.Text;
        Refresh();
      }
    }

    public override void RecalcSize()
    {
      base.RecalcSize();
    }

    public override void Paint(ItemPaintArgs e)
    {
      Graphics graphics = e.Graphics;
      CompositingQuality compositingQuality;
      compositingQuality = graphics.CompositingQuality;
      // The caller's compositing quality is saved and restored at the end, so the shared Graphics
      // is left as it was found.
      graphics.CompositingQuality = CompositingQuality.HighQuality;
      PaintBackground(graphics);
      PaintContent(graphics);
      graphics.CompositingQuality = compositingQuality;
    }

    private void PaintBackground(Graphics g)
    {
      Pen pen;

      // Light gray, the colour ProductionItem gives items with nothing produced, gets a 1-pixel
      // border; every other colour gets a 2-pixel one.
      if (_color != Colors.Gray.Light)
      {
        pen = new Pen(_color, 2);
      }
      else
      {
        pen = new Pen(_color);
      }

      GraphicsPath graphicsPath = CreateRoundedPath(g, -2);
      try
      {
        Brush brush;
        // A selected item is filled with its own colour. Otherwise the stock white brush is used,
        // which is shared and must not be disposed, hence the check below.
        brush = IsSelected ? new SolidBrush(_color) : Brushes.White;
        g.FillPath(brush, graphicsPath);
        g.DrawPath(pen, graphicsPath);
        if (brush != Brushes.White)
        {
          brush.Dispose();
        }
      }
      finally
      {
        graphicsPath?.Dispose();
        pen.Dispose();
      }
    }

    private void PaintContent(Graphics g)
    {
      // The inner path sits 4 pixels inside Bounds, 2 pixels inside the background path. On a
      // selected item this leaves a coloured ring between the two.
      GraphicsPath graphicsPath = CreateRoundedPath(g, -4);
      RectangleF rectangleF;
      StringFormat stringFormat;
      try
      {
        Region clip = g.Clip;
        // A copy of the current clip is intersected with the inner path, so the image and text
        // cannot spill past the rounded corners. The original clip is restored afterwards.
        Region region = new Region(clip.GetRegionData());
        try
        {
          region.Intersect(graphicsPath);
          g.Clip = region;
          g.FillPath(Brushes.White, graphicsPath);
          // The text is centred in the whole Bounds, but the clip still limits it to the inner
          // path.
          rectangleF = Bounds;
          stringFormat = new StringFormat();
          try
          {
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            if (_image != null)
            {
              // The image is drawn at its natural size, 6 pixels right of and 3 pixels below the
              // top-left corner.
              g.DrawImage(_image, Bounds.X + 6, Bounds.Y + 3);
            }

            g.DrawString(Text, SystemFonts.DefaultFont, Brushes.Black, rectangleF, stringFormat);
          }
          finally
          {
            stringFormat?.Dispose();
          }
        }
        finally
        {
          region?.Dispose();
        }

        g.Clip = clip;
        clip.Dispose();
        // The black inner outline is drawn only when the item is not selected.
        if (!IsSelected)
        {
          g.DrawPath(Pens.Black, graphicsPath);
        }
      }
      finally
      {
        graphicsPath?.Dispose();
      }

      // Drawn after the clip is restored, so the icon is not cut by the rounded path. For example,
      // with Bounds.Right 200, Top 50 and a 16-pixel icon, it lands at x 178, y 56. The converted
      // bitmap is disposed after each paint.
      if (_anyPartialQty)
      {
        Bitmap bitmap = ElnoRa.Properties.Resources.AnyPartialQty_16.ToBitmap();
        int num = 6;
        Rectangle bounds = Bounds;
        int x = bounds.Right - bitmap.Width - num;
        bounds = Bounds;
        int y = bounds.Top + num;
        g.DrawImage(bitmap, x, y, bitmap.Width, bitmap.Height);
        bitmap.Dispose();
      }
    }

    /// <summary>
    /// Returns a closed rounded rectangle for Bounds grown by inflate pixels, where a negative
    /// value shrinks it. The corner diameter starts at 20 and is capped by the width and then the
    /// height. For example, a 100×12 rectangle gets diameter 12 and radius 6, so its ends become
    /// fully round. Arcs and edges are added clockwise from the top-left corner.
    /// </summary>
    private GraphicsPath CreateRoundedPath(Graphics g, int inflate)
    {
      GraphicsPath graphicsPath = new GraphicsPath();
      Rectangle bounds = Bounds;
      bounds.Inflate(inflate, inflate);
      int num = 10;
      int num2 = num * 2;
      if (num2 > bounds.Width)
      {
        num2 = bounds.Width;
      }

      if (num2 > bounds.Height)
      {
        num2 = bounds.Height;
      }

      num = num2 / 2;
      graphicsPath.AddArc(bounds.X, bounds.Y, num2, num2, 180f, 90f);
      graphicsPath.AddLine(bounds.X + num, bounds.Y, bounds.Right - num, bounds.Y);
      graphicsPath.AddArc(bounds.Right - num2, bounds.Y, num2, num2, 270f, 90f);
      graphicsPath.AddLine(bounds.Right, bounds.Y + num, bounds.Right, bounds.Bottom - num);
      graphicsPath.AddArc(bounds.Right - num2, bounds.Bottom - num2, num2, num2, 0f, 90f);
      graphicsPath.AddLine(bounds.Right - num, bounds.Bottom, bounds.X + num, bounds.Bottom);
      graphicsPath.AddArc(bounds.X, bounds.Bottom - num2, num2, num2, 90f, 90f);
      graphicsPath.AddLine(bounds.X, bounds.Bottom - num, bounds.X, bounds.Y + num);
      graphicsPath.CloseFigure();
      return graphicsPath;
    }

    public override void InternalMouseMove(System.Windows.Forms.MouseEventArgs objArg)
    {
      // An unlocked item reports Move at every point, so it has no resize edges; a locked item
      // reports None.
      HitArea = GetHitArea(objArg);
      base.InternalMouseMove(objArg);
    }

    private CalendarItem.eHitArea GetHitArea(System.Windows.Forms.MouseEventArgs e)
    {
      if (!Locked)
      {
        return CalendarItem.eHitArea.Move;
      }

      return CalendarItem.eHitArea.None;
    }

    /// <summary>
    /// The copy gets colour, text, image reference and flag written straight to its fields, so
    /// setting them does not call Refresh.
    /// </summary>
    public override BaseItem Copy()
    {
      ProdCustomItem prodCustomItem = new ProdCustomItem();
      CopyToItem(prodCustomItem);
      return prodCustomItem;
    }

    protected override void CopyToItem(BaseItem copy)
    {
      // A target that is not a ProdCustomItem is left untouched, and not even the base state is
      // copied.
      if (copy is ProdCustomItem copy2)
      {
        base.CopyToItem(copy2);
        copy2._color = _color;
        copy2.Text = Text;
        copy2._image = _image;
        copy2._anyPartialQty = _anyPartialQty;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The item's own TextChanged handler and any subscription on a base item are removed.
      SubscribeTextChanged(false);
      SubscribeBaseItemTextChanged(false);
      base.Dispose(disposing);
    }
  }
}
