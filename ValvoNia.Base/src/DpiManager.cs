using System;
using System.Drawing;

namespace ValvoNia.Base
{
  /// <summary>
  /// A dpi manager is compose of a dpi x et a dpi y. It can adapt coordinate or size form
  /// a dpi to another dpi.
  /// </summary>
  public class DpiManager
  {
    /// <summary>The default dpi X value</summary>
    public const double DefaultDpiX = 96.0;
    /// <summary>The default dpi Y value</summary>
    public const double DefaultDpiY = 96.0;
    /// <summary>
    /// The resolution this instance converts to or from; the default is 96 on both axes.
    /// </summary>
    private double _dpiX;
    private double _dpiY;
    /// <summary>
    /// Scale of this dpi relative to 96. For example, 144 dpi gives 1.5 and 120 dpi gives 1.25. The
    /// values are fixed at construction, so changing the dpi means creating a new instance.
    /// </summary>
    private double _xFactor;
    private double _yFactor;

    /// <summary>
    /// Get the factor between DefaultDpiX and new dpi X.
    /// </summary>
    public double XFactor => _xFactor;

    /// <summary>
    /// Get the factor between DefaultDpiY and new dpi Y.
    /// </summary>
    public double YFactor => _yFactor;

    /// <summary>
    /// Private, so instances are only built through the GetFrom factories. The X and Y factors are
    /// kept apart because a device may report different horizontal and vertical dpi.
    /// </summary>
    private DpiManager(double dpiX, double dpiY)
    {
      _dpiX = dpiX;
      _dpiY = dpiY;
      _xFactor = _dpiX / DefaultDpiX;
      _yFactor = _dpiY / DefaultDpiY;
    }

    /// <summary>
    /// Convert a point from the default dpi to current dpi.
    /// </summary>
    /// <param name="point">The point to convert</param>
    /// <returns>The point converted in this dpi</returns>
    public Point Set(Point point)
    {
      // Each axis is scaled by its own factor. Integer results are truncated toward zero, not
      // rounded.
      return new Point(SetX(point.X), SetY(point.Y));
    }

    /// <summary>
    /// Convert a point from the default dpi to current dpi.
    /// </summary>
    /// <param name="point">The point to convert</param>
    /// <returns>The point converted in this dpi</returns>
    public PointF Set(PointF point)
    {
      // The arithmetic is done in double and narrowed back to float, so float precision is lost
      // only once.
      return new PointF((float)SetX((double)point.X), (float)SetY((double)point.Y));
    }

    /// <summary>
    /// Convert a x from the default dpi to current dpi.
    /// </summary>
    /// <param name="value">The x to convert</param>
    /// <returns>The x converted in this dpi</returns>
    public int SetX(int value)
    {
      // Divides by the factor. At 144 dpi (factor 1.5), SetX(150) returns 100.
      return Dpi(value, _xFactor);
    }

    /// <summary>
    /// Convert a x from the default dpi to current dpi.
    /// </summary>
    /// <param name="value">The x to convert</param>
    /// <returns>The x converted in this dpi</returns>
    public double SetX(double value)
    {
      return Dpi(value, _xFactor);
    }

    /// <summary>
    /// Convert a y from the default dpi to current dpi.
    /// </summary>
    /// <param name="value">The y to convert</param>
    /// <returns>The y converted in this dpi</returns>
    public int SetY(int value)
    {
      return Dpi(value, _yFactor);
    }

    /// <summary>
    /// Convert a y from the default dpi to current dpi.
    /// </summary>
    /// <param name="value">The y to convert</param>
    /// <returns>The y converted in this dpi</returns>
    public double SetY(double value)
    {
      return Dpi(value, _yFactor);
    }

    /// <summary>
    /// Convert a point in this dpi to the default dpi.
    /// </summary>
    /// <param name="point">The point to convert</param>
    /// <returns>The point in the default dpi</returns>
    public Point Get(Point point)
    {
      // Multiplies by the factor, so it undoes Set. At 144 dpi, GetX(100) returns 150. Integer
      // round trips can drift by one because both directions truncate.
      return new Point(GetX(point.X), GetY(point.Y));
    }

    /// <summary>
    /// Convert a point in this dpi to the default dpi.
    /// </summary>
    /// <param name="point">The point to convert</param>
    /// <returns>The point in the default dpi</returns>
    public PointF Get(PointF point)
    {
      return new PointF((float)GetX((double)point.X), (float)GetY((double)point.Y));
    }

    /// <summary>
    /// Convert a size in this dpi to the default dpi.
    /// </summary>
    /// <param name="size">The size to convert</param>
    /// <returns>The size in the default dpi</returns>
    public System.Drawing.Size Get(System.Drawing.Size size)
    {
      // Width follows the X factor and height the Y factor, the same as points.
      return new System.Drawing.Size(GetX(size.Width), GetY(size.Height));
    }

    /// <summary>
    /// Convert a size in this dpi to the default dpi.
    /// </summary>
    /// <param name="size">The size to convert</param>
    /// <returns>The size in the default dpi</returns>
    public SizeF Get(SizeF size)
    {
      return new SizeF((float)GetX((double)size.Width), (float)GetY((double)size.Height));
    }

    /// <summary>
    /// Convert a rectangle in this dpi to the default dpi.
    /// </summary>
    /// <param name="rectangle">The rectangle to convert</param>
    /// <returns>The rectangle in the default dpi</returns>
    public RectangleF Get(RectangleF rectangle)
    {
      // The position and the extent are both scaled. X and Width use the X factor, Y and Height
      // use the Y factor.
      return new RectangleF((float)GetX((double)rectangle.X), (float)GetY((double)rectangle.Y), (float)GetX((double)rectangle.Width), (float)GetY((double)rectangle.Height));
    }

    /// <summary>
    /// Convert a x in this dpi to the default dpi.
    /// </summary>
    /// <param name="value">The x to convert</param>
    /// <returns>The x in the default dpi</returns>
    public int GetX(int value)
    {
      return UnDpi(value, _xFactor);
    }

    /// <summary>
    /// Convert a x in this dpi to the default dpi.
    /// </summary>
    /// <param name="value">The x to convert</param>
    /// <returns>The x in the default dpi</returns>
    public float GetX(float value)
    {
      return UnDpi(value, _xFactor);
    }

    /// <summary>
    /// Convert a x in this dpi to the default dpi.
    /// </summary>
    /// <param name="value">The x to convert</param>
    /// <returns>The x in the default dpi</returns>
    public double GetX(double value)
    {
      return UnDpi(value, _xFactor);
    }

    /// <summary>
    /// Convert a y in this dpi to the default dpi.
    /// </summary>
    /// <param name="value">The y to convert</param>
    /// <returns>The y in the default dpi</returns>
    public int GetY(int value)
    {
      return UnDpi(value, _yFactor);
    }

    /// <summary>
    /// Convert a y in this dpi to the default dpi.
    /// </summary>
    /// <param name="value">The y to convert</param>
    /// <returns>The y in the default dpi</returns>
    public float GetY(float value)
    {
      return UnDpi(value, _yFactor);
    }

    /// <summary>
    /// Convert a y in this dpi to the default dpi.
    /// </summary>
    /// <param name="value">The y to convert</param>
    /// <returns>The y in the default dpi</returns>
    public double GetY(double value)
    {
      return UnDpi(value, _yFactor);
    }

    /// <summary>
    /// For int input, the (int) cast drops the fraction. For example, 100 / 1.5 = 66.67 becomes 66.
    /// </summary>
    private static int Dpi(int a, double b)
    {
      return (int)Dpi((double)a, b);
    }

    private static float Dpi(float a, double b)
    {
      return (float)Dpi((double)a, b);
    }

    /// <summary>
    /// Divides the value by the factor. A factor of zero, which comes from a dpi of zero, makes
    /// this a division by zero.
    /// </summary>
    private static double Dpi(double a, double b)
    {
      return a / b;
    }

    /// <summary>
    /// The (int) cast truncates. For example, 67 * 1.5 = 100.5 becomes 100, so Get(Set(x)) can
    /// differ from x.
    /// </summary>
    private static int UnDpi(int a, double b)
    {
      return (int)UnDpi((double)a, b);
    }

    private static float UnDpi(float a, double b)
    {
      return (float)UnDpi((double)a, b);
    }

    /// <summary>
    /// Multiplies the value by the factor. This is the inverse of Dpi(double, double).
    /// </summary>
    private static double UnDpi(double a, double b)
    {
      return a * b;
    }

    /// <summary>
    /// Get the dpi from a <see cref="SizeF"/> value.
    /// </summary>
    /// <param name="dpi">The value.</param>
    /// <returns>The dpi manager.</returns>
    public static DpiManager GetFrom(SizeF dpi)
    {
      // The Width of the SizeF is taken as the dpi X and the Height as the dpi Y.
      return new DpiManager(dpi.Width, dpi.Height);
    }

    /// <summary>
    /// Get the dpi from dpiX and dpiY.
    /// </summary>
    /// <param name="dpiX">The dpi x value.</param>
    /// <param name="dpiY">The dpi y value.</param>
    /// <returns>The dpi manager.</returns>
    public static DpiManager GetFrom(double dpiX, double dpiY)
    {
      return new DpiManager(dpiX, dpiY);
    }

    /// <summary>
    /// Get the dpi from a <see cref="Graphics"/>.
    /// </summary>
    /// <param name="g">The graphic value.</param>
    /// <returns>The dpi manager.</returns>
    public static DpiManager GetFrom(Graphics g)
    {
      // The null check comes first so that a null Graphics fails with the parameter name instead
      // of failing on the property read.
      _ = g ?? throw new ArgumentNullException("g");
      return GetFrom(g.DpiX, g.DpiY);
    }

    /// <summary>
    /// Get the dpi manager of a default image.
    /// </summary>
    /// <returns>The dpi manager of a default image.</returns>
    public static DpiManager GetDefault()
    {
      // Reads the resolution from a 1x1 in-memory bitmap, which reports the dpi that
      // System.Drawing assigns to new images rather than a screen's dpi.
      using (Bitmap bitmap = new Bitmap(1, 1))
      using (Graphics g = Graphics.FromImage(bitmap))
        return GetFrom(g);
    }
  }
}
