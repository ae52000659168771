/*
 * Finds a position for an automatic engraved mark on a plate part and returns a copy of the
 * marking with that position set. OnRun builds a ProcessSolid from the run arguments. GetLocation
 * derives a grid step from the mark and part sizes and asks GridBuilder for an ordered walk of
 * candidate centres, anchored at the requested MarkLocation. GetPoint tests each candidate with
 * IsValid and AutoMarkHelper.CheckPosition: first with centered true over the whole walk, then
 * with centered false. The found point is shifted by the part offset unless SkipPartOrigin is set.
 */
namespace Jalvavel.Processes.Plm
{
  using System;
  using System.Collections.Generic;

  using ValvoNia.Cad.AutoMark;
  using ValvoNia.Cad.Cam3D.Toolings;
  using ValvoNia.Cad.Geometry.Geometry2D;
  using ValvoNia.Cad.Geometry.Geometry3D;
  using ValvoNia.Services.Cad.AutoMark;
  using ValvoNia.Services.Cad.Grid;

  using Entity = devDept.Eyeshot.Entities.Entity;

  public partial class PlateAutoMarkProcess :
    ApplicationProcess<PlateAutoMarkProcessRunArgs, PartMarking>
  {

    /// <summary>
    /// The name is "PPL." followed by the integer value of ProcessID, and it is also written into
    /// the log message when a run fails.
    /// </summary>
    public override string Name
    {
      get
      {
        return $"PPL.{(int)ProcessID}";
      }
    }

    protected override void OnRun(RunParam<PlateAutoMarkProcessRunArgs, PartMarking> param)
    {
      PartMarking outputParam = null;
      // Result is cleared first, so every exit without a placement, including the exceptions
      // caught below, leaves it null.
      param.Result = null;
      this.OnStarted(ValvoNia.Base.Traduction.TradWord("[L].Automarquage d'une tôle"));

      try
      {
        if (param.Args.Part == null)
        {
          // This is thrown inside the try, so it reaches the caller only through OnLog and
          // OnAborted.
          throw new ArgumentNullException(nameof(param));
        }

        // point stays null when SkipPartOrigin is set or the part has no offset, and then no shift
        // is applied to the location.
        Point3D point = null;
        if (!param.Args.SkipPartOrigin)
        {
          var offset = param.Args.Part.GetOffset();
          if (offset != null)
          {
            point = offset.Offset;
          }
        }

        var toolings = param.Args.Toolings;
        // Engraved is always added to the requested tooling flags, and any other flags are kept as
        // given.
        if ((toolings & MarkToolings.Engraved) == 0)
        {
          toolings |= MarkToolings.Engraved;
        }

        // When Build returns null the run ends with a null Result and without an error.
        var process = ProcessSolid.Build(
                                param.Args.Part,
                                param.Args.MarkText,
                                param.Args.EdgeGap,
                                param.Args.MarkHeight,
                                param.Args.MarkHeightUpdateLimit,
                                toolings,
                                param.Args.Angle);

        if (process != null)
        {
          // GetLocation works in the part's bounding-box coordinates, so the part offset is added
          // only after a position is found.
          var point2d = GetLocation(process, param.Args.Location, param.Args.Angle);
          if (point2d != null && point != null)
          {
            // On prend en compte l'offet de la pièce
            point2d += (Point2D)point;
          }

          if (point2d != null && process.AutoMarking != null)
          {
            // Point is set on the object returned by Clone rather than on process.AutoMarking, and
            // the 2D location becomes the Point3D of the result.
            outputParam = (PartMarking)process.AutoMarking.Clone();
            outputParam.Point = new Point3D(point2d);
            param.Result = outputParam;
          }
        }
      }
      catch (Exception exc)
      {
        this.OnLog(exc, "@177 " + this.Name + " @178");
        this.OnAborted(exc);
      }
    }

    /// <summary>
    /// Returns the point from the first accepted candidate of the grid walk, or null when no
    /// candidate passes either pass.
    /// </summary>
    private static Point2D GetLocation(ProcessSolid process, MarkLocation mark, AutoMarkAngle angle)
    {
      var width = process.PartSolid.BoxMax.X - process.PartSolid.BoxMin.X;
      var height = process.PartSolid.BoxMax.Y - process.PartSolid.BoxMin.Y;

      var autoMarkWidth = process.AutoMarkSolid.Solid.BoxMax.X - process.AutoMarkSolid.Solid.BoxMin.X;
      var autoMarkHeight = process.AutoMarkSolid.Solid.BoxMax.Y - process.AutoMarkSolid.Solid.BoxMin.Y;
      // The step is the mark's extent across its text lines: its height at 0°, its width at 90°.
      // Any other angle throws, and OnRun catches it.
      double grid;
      if (angle == AutoMarkAngle.Degree0)
      {
        grid = autoMarkHeight;
      }
      else if (angle == AutoMarkAngle.Degree90)
      {
        grid = autoMarkWidth;
      }
      else
      {
        throw new InvalidOperationException();
      }

      // Example: a mark 30 high at 0° with NbLines 3 gives a step of 10.
      grid /= process.NbLines;

      // Both box dimensions must exceed the limit. Example: a 4000 by 3500 box doubles a step of
      // 10 to 20, a 6000 by 5500 box triples it to 30, and a 6000 by 2000 box keeps 10.
      if (width > 5000 && height > 5000)
      {
        grid *= 3;
      }
      else if (width > 3000 && height > 3000)
      {
        grid *= 2;
      }

      var enumerator = GridBuilder.Build(width, height, grid, process.PartSolid.BoxMin, mark);

      if (enumerator != null)
      {
        // The centered pass walks every candidate first, and only if none is accepted does a
        // second full walk run with centered false.
        var point = GetPoint(process, enumerator, width, height, autoMarkWidth, autoMarkHeight, angle, centered: true);
        if (point != null)
        {
          return point;
        }

        return GetPoint(process, enumerator, width, height, autoMarkWidth, autoMarkHeight, angle, centered: false);
      }

      return null;
    }

    /// <summary>
    /// Walks the grid in its own order and returns the first candidate that fits in the box and
    /// that CheckPosition accepts, or null when the walk ends without one.
    /// </summary>
    private static Point2D GetPoint(ProcessSolid process, IGrid gridEnumerator, double width, double height, double autoMarkWidth, double autoMarkHeight, AutoMarkAngle angle, bool centered)
    {
      foreach (var position in gridEnumerator)
      {
        if (IsValid(position, width, height, autoMarkWidth, autoMarkHeight))
        {
          // The tested point is offset from the grid centre by half the mark size. At 0° it is the
          // centre minus half the width and height; at 90° x uses plus half the width instead.
          // Example: centre (100, 50) with a 40 by 20 mark gives (80, 40) at 0° and (120, 40) at
          // 90°.
          var x = position.X - autoMarkWidth / 2;
          if (angle == AutoMarkAngle.Degree90)
          {
            x += autoMarkWidth;
          }

          var testPoint = new devDept.Geometry.Point2D(x, position.Y - autoMarkHeight / 2.0);

          if (AutoMarkHelper.CheckPosition(process, testPoint, centered))
          {
            return new ValvoNia.Cad.Geometry.Geometry2D.Point2D(testPoint.X, testPoint.Y);
          }
        }
      }

      return null;
    }

    /// <summary>
    /// True only when a mark of the given size, centred on point, lies within 0..width and
    /// 0..height, with touching the limits allowed. Example: width 100 and mark width 40 accept X
    /// from 20 to 80.
    /// </summary>
    private static bool IsValid(devDept.Geometry.Point2D point, double width, double height, double autoMarkWidth, double autoMarkHeight)
    {
      // On vérifie que le pirnt est dans le solide
      if (point.X - (autoMarkWidth / 2) < 0 || point.Y - (autoMarkHeight / 2) < 0)
      {
        return false;
      }

      if (point.X + (autoMarkWidth / 2) > width || point.Y + (autoMarkHeight / 2) > height)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Maps a walk index to integer grid offsets through NumberToPoint, then scales them by the
    /// step and adds origin. The subclasses differ only in walk order and in Count, and Build picks
    /// one from the MarkLocation.
    /// </summary>
    private abstract class GridBuilder : IGrid
    {
      /// <summary>
      /// Numbers of grid points across the box's width and height, always odd.
      /// </summary>
      protected int gridWidth;
      protected int gridHeight;
      private devDept.Geometry.Point2D origin;
      protected double width;
      protected double height;
      protected double grid;

      /// <summary>
      /// Returns offsets counted in grid steps; x0 and y0 are added as given, and the indexer
      /// always passes 0.
      /// </summary>
      protected abstract Point2D NumberToPoint(int n, int x0, int y0);

      public virtual devDept.Geometry.Point2D this[int index]
      {
        get
        {
          var p = this.NumberToPoint(index, 0, 0);
          return new devDept.Geometry.Point2D((p.X * this.grid) + this.origin.X, (p.Y * this.grid) + this.origin.Y);
        }
      }

      public virtual int Count
      {
        get
        {
          // The square of the larger dimension is used, so the walk is square even for a long,
          // narrow plate.
          return (int)Math.Pow(Math.Max(this.gridWidth, this.gridHeight), 2);
        }
      }

      public GridBuilder(devDept.Geometry.Point2D origin, double width, double height, double grid)
      {
        this.origin = origin;
        this.width = width;
        this.height = height;
        this.grid = grid;
        // Example: width 100 with step 10 gives floor(5) = 5, then (5 + 1) * 2 + 1 = 13 points.
        // Placed around a centre, that is ±6 steps, which reaches past each half of the box.
        this.gridWidth = (int)((Math.Floor(width / 2 / grid) + 1) * 2) + 1;
        this.gridHeight = (int)((Math.Floor(height / 2 / grid) + 1) * 2) + 1;
      }

      public IEnumerator<devDept.Geometry.Point2D> GetEnumerator()
      {
        // Each call creates a new GridEnumerator over this builder, so the two passes in
        // GetLocation each get their own enumerator.
        return new GridEnumerator(this);
      }

      /// <summary>
      /// The origin is a corner, an edge middle or the centre of the box given by min and its size.
      /// LeftCenter, RightCenter and RightLeft anchor at the bottom-left, bottom-centre and
      /// bottom-right.
      /// </summary>
      public static IGrid Build(double width, double height, double grid, devDept.Geometry.Point2D min, MarkLocation location)
      {
        switch (location)
        {
          case MarkLocation.TopLeft:
            return new DG_Q1(new devDept.Geometry.Point2D(min.X, height + min.Y), width, height, grid);
          case MarkLocation.TopCenter:
            return new DG_Q2(new devDept.Geometry.Point2D((width / 2) + min.X, height + min.Y), width, height, grid);
          case MarkLocation.TopRight:
            return new DG_Q3(new devDept.Geometry.Point2D(width + min.X, height + min.Y), width, height, grid);
          case MarkLocation.MiddleCenter:
            return new DG_Q4(new devDept.Geometry.Point2D((width / 2) + min.X, (height / 2) + min.Y), width, height, grid);
          case MarkLocation.MiddleLeft:
            return new DG_Q5(new devDept.Geometry.Point2D(min.X, (height / 2) + min.Y), width, height, grid);
          case MarkLocation.MiddleRight:
            return new DG_Q6(new devDept.Geometry.Point2D(width + min.X, (height / 2) + min.Y), width, height, grid);
          case MarkLocation.LeftCenter:
            return new DG_Q7(new devDept.Geometry.Point2D(min.X, min.Y), width, height, grid);
          case MarkLocation.RightCenter:
            return new DG_Q8(new devDept.Geometry.Point2D((width / 2) + min.X, min.Y), width, height, grid);
          case MarkLocation.RightLeft:
            return new DG_Q9(new devDept.Geometry.Point2D(width + min.X, min.Y), width, height, grid);
          default:
            // Unknown values throw here, and OnRun catches the exception.
            throw new InvalidOperationException("@389ErrTxt.Enum7351InvalidValue");
        }
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
        return new GridEnumerator(this);
      }

      /// <summary>
      /// Square spiral outward from the top-left corner; candidates outside the box are later
      /// rejected by IsValid.
      /// </summary>
      internal class DG_Q1 : GridBuilder
      {
        public override devDept.Geometry.Point2D this[int index]
        {
          get
          {
            return base[index];
          }
        }

        public override int Count
        {
          get
          {
            // 4s² indices cover rings up to q = s − 1, a square 2s points wide. That reaches at
            // least the box's width and height in steps from a corner in every direction.
            return base.Count * 4;
          }
        }

        public DG_Q1(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          int[,] tab = new int[4, 6] { { -1, 0, 0, -1, 1, 0 },
                                       { -1, 1, 1, 1, 0, 0 },
                                       { 1, 0, 1, 1, -1, -1 },
                                       { 1, -1, 0, -1, 0, -1 } };

          // n/4 is integer division, so q is the ring. Ring q holds indices 4q² to 4(q+1)² − 1,
          // which is 4(2q+1) points, and r splits them into four sides of 2q+1 points, with mod as
          // the step along a side. Each tab row gives x and y as coefficients of q and mod plus a
          // constant. Traced: n 0 to 3 give (0,0), (1,0), (1,-1), (0,-1), and n 4 to 7 give
          // (-1,-1), (-1,0), (-1,1), (0,1).
          var q = (int)Math.Floor(Math.Sqrt(n / 4));
          var r = Math.DivRem(n - (4 * q * q), (2 * q) + 1, out var mod);
          var xr = (tab[r, 0] * q) + (tab[r, 1] * mod) + tab[r, 2];
          var yr = (tab[r, 3] * q) + (tab[r, 4] * mod) + tab[r, 5];
          return new Point2D(xr + x0, yr + y0);
        }
      }

      /// <summary>
      /// Rows stepping down from the top-centre anchor, each row alternating outward from the
      /// centre column.
      /// </summary>
      internal class DG_Q2 : GridBuilder
      {
        public DG_Q2(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          // Count is not overridden here, so it is the square of the larger grid dimension and s
          // equals that dimension.
          var s = (int)Math.Floor(Math.Sqrt(this.Count));

          var q = Math.DivRem(n, s, out var div);
          var temp = n % s;
          // temp 0, 1, 2, 3, 4 give x 0, +1, −1, +2, −2. Because s is odd, a row spans (s−1)/2
          // steps on each side.
          var qDiv = temp % 2 == 1 ? 1 : -1;
          var x = (int)Math.Ceiling(temp / 2.0) * qDiv;
          // Row q lies q steps below the anchor, and there are s rows.
          var y = -1 * q;
          
          return new Point2D(x + x0, y + y0);
        }
      }

      /// <summary>
      /// Same spiral as DG_Q1, around the top-right corner.
      /// </summary>
      internal class DG_Q3 : GridBuilder
      {
        public override devDept.Geometry.Point2D this[int index]
        {
          get
          {
            return base[index];
          }
        }

        public override int Count
        {
          get
          {
            return base.Count * 4;
          }
        }

        public DG_Q3(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          int[,] tab = new int[4, 6] { { -1, 0, 0, -1, 1, 0 },
                                       { -1, 1, 1, 1, 0, 0 },
                                       { 1, 0, 1, 1, -1, -1 },
                                       { 1, -1, 0, -1, 0, -1 } };

          var q = (int)Math.Floor(Math.Sqrt(n / 4));
          var r = Math.DivRem(n - (4 * q * q), (2 * q) + 1, out var mod);
          var xr = (tab[r, 0] * q) + (tab[r, 1] * mod) + tab[r, 2];
          var yr = (tab[r, 3] * q) + (tab[r, 4] * mod) + tab[r, 5];
          return new Point2D(xr + x0, yr + y0);
        }
      }

      /// <summary>
      /// Same spiral around the box centre. Count is not multiplied, since from the centre s²
      /// indices already reach past half the box in every direction.
      /// </summary>
      internal class DG_Q4 : GridBuilder
      {
        public DG_Q4(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          int[,] tab = new int[4, 6] { { -1, 0, 0, -1, 1, 0 },
                                       { -1, 1, 1, 1, 0, 0 },
                                       { 1, 0, 1, 1, -1, -1 },
                                       { 1, -1, 0, -1, 0, -1 } };

          var q = (int)Math.Floor(Math.Sqrt(n / 4));
          var r = Math.DivRem(n - (4 * q * q), (2 * q) + 1, out var mod);
          var xr = (tab[r, 0] * q) + (tab[r, 1] * mod) + tab[r, 2];
          var yr = (tab[r, 3] * q) + (tab[r, 4] * mod) + tab[r, 5];
          return new Point2D(xr + x0, yr + y0);
        }
      }

      /// <summary>
      /// Columns stepping right from the middle-left anchor, with y alternating 0, +1, −1, +2 and
      /// so on within each column.
      /// </summary>
      internal class DG_Q5 : GridBuilder
      {
        public DG_Q5(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          var s = (int)Math.Floor(Math.Sqrt(this.Count));

          var q = Math.DivRem(n, s, out var div);
          var temp = n % s;
          var qDiv = temp % 2 == 1 ? 1 : -1;
          var y = (int)Math.Ceiling(temp / 2.0) * qDiv;
          var x = q;

          return new Point2D(x + x0, y + y0);
        }
      }

      /// <summary>
      /// Columns stepping left from the middle-right anchor, with y alternating as in DG_Q5.
      /// </summary>
      internal class DG_Q6 : GridBuilder
      {
        public DG_Q6(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          var s = (int)Math.Floor(Math.Sqrt(this.Count));

          var q = Math.DivRem(n, s, out var div);
          var temp = n % s;
          var qDiv = temp % 2 == 1 ? 1 : -1;
          var y = (int)Math.Ceiling(temp / 2.0) * qDiv;
          var x = -1 * q;

          return new Point2D(x + x0, y + y0);
        }
      }

      /// <summary>
      /// Same spiral as DG_Q1, around the bottom-left corner, with the count multiplied by four for
      /// the same reason.
      /// </summary>
      internal class DG_Q7 : GridBuilder
      {
        public override devDept.Geometry.Point2D this[int index]
        {
          get
          {
            return base[index];
          }
        }

        public override int Count
        {
          get
          {
            return base.Count * 4;
          }
        }

        public DG_Q7(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          int[,] tab = new int[4, 6] { { -1, 0, 0, -1, 1, 0 },
                                       { -1, 1, 1, 1, 0, 0 },
                                       { 1, 0, 1, 1, -1, -1 },
                                       { 1, -1, 0, -1, 0, -1 } };

          var q = (int)Math.Floor(Math.Sqrt(n / 4));
          var r = Math.DivRem(n - (4 * q * q), (2 * q) + 1, out var mod);
          var xr = (tab[r, 0] * q) + (tab[r, 1] * mod) + tab[r, 2];
          var yr = (tab[r, 3] * q) + (tab[r, 4] * mod) + tab[r, 5];
          return new Point2D(xr + x0, yr + y0);
        }
      }

      /// <summary>
      /// Rows stepping up from the bottom-centre anchor, with x alternating as in DG_Q2.
      /// </summary>
      internal class DG_Q8 : GridBuilder
      {
        public DG_Q8(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          var s = (int)Math.Floor(Math.Sqrt(this.Count));

          var q = Math.DivRem(n, s, out var div);
          var temp = n % s;
          var qDiv = temp % 2 == 1 ? 1 : -1;
          var x = (int)Math.Ceiling(temp / 2.0) * qDiv;
          var y = q;

          return new Point2D(x + x0, y + y0);
        }
      }

      /// <summary>
      /// Same spiral as DG_Q1, around the bottom-right corner, with the count multiplied by four
      /// for the same reason.
      /// </summary>
      internal class DG_Q9 : GridBuilder
      {
        public override devDept.Geometry.Point2D this[int index]
        {
          get
          {
            return base[index];
          }
        }

        public override int Count
        {
          get
          {
            return base.Count * 4;
          }
        }

        public DG_Q9(devDept.Geometry.Point2D center, double width, double height, double grid) : base(center, width, height, grid)
        {
        }

        protected override Point2D NumberToPoint(int n, int x0, int y0)
        {
          int[,] tab = new int[4, 6] { { -1, 0, 0, -1, 1, 0 },
                                       { -1, 1, 1, 1, 0, 0 },
                                       { 1, 0, 1, 1, -1, -1 },
                                       { 1, -1, 0, -1, 0, -1 } };

          var q = (int)Math.Floor(Math.Sqrt(n / 4));
          var r = Math.DivRem(n - (4 * q * q), (2 * q) + 1, out var mod);
          var xr = (tab[r, 0] * q) + (tab[r, 1] * mod) + tab[r, 2];
          var yr = (tab[r, 3] * q) + (tab[r, 4] * mod) + tab[r, 5];
          return new Point2D(xr + x0, yr + y0);
        }
      }
    }
  }
}
