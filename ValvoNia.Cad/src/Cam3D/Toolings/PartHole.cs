/*
 * Models a hole tooling on a part: its shape values (diameter, length, width, depth, angles), its
 * tool assignment, its reference points, a row-and-column matrix, and a child option collection
 * stored among the tooling's items. The reference points supply the plane and the placement. The
 * contour is built from the first reference point and can be simplified in that plane. Angle
 * setters reduce values beyond a full turn, and status changes flow down to every option. Copies
 * go through the clone constructor, which deep-copies reference points, matrix, parameters and
 * option collections.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Cad.Cam3D.Toolings
{
  [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Plane={this.Plane}, Geometry={this.geometry}, Process={this.process}, Diameter={this.diameter}]")]
  public sealed partial class PartHole : PartTooling, IEquatable<PartHole>
  {

    #region PartHole Properties

    /// <summary>
    /// Supplies the plane, the offset and the point grid used by GetPoints, GetContour and
    /// Quantity.
    /// </summary>
    PartHoleRefPoints refPoints;
    public PartHoleRefPoints RefPoints {
      get { return refPoints; }
      set { refPoints = value; }
    }

    /// <summary>
    /// Its row and column counts multiply into Quantity.
    /// </summary>
    PartHoleMatrix matrix;
    public PartHoleMatrix Matrix {
      get { return matrix; }
      set { matrix = value; }
    }

    PartHoleGeometry geometry;
    public PartHoleGeometry Geometry {
      get { return geometry; }
      set { geometry = value; }
    }

    PartHoleProcess process;
    public PartHoleProcess Process {
      get { return process; }
      set { process = value; }
    }

    PartHoleType type;
    public PartHoleType Type {
      get { return type; }
      set { type = value; }
    }

    double diameter;
    public double Diameter {
      get { return diameter; }
      set { diameter = value;  }
    }

    double length;
    public double Length {
      get { return length; }
      set { length = value; }
    }

    double width;
    public double Width {
      get { return width; }
      set { width = value; }
    }

    double angle;
    public double Angle {
      get { return angle; }
      set { 
        // Only magnitudes above 360 are reduced, and C# % keeps the sign: 450 becomes 90, -450
        // becomes -90, 720 becomes 0, while exactly 360 is stored unchanged.
        if (Math.Abs(value) > 360)
          angle = value % 360;
        else
          angle = value;
      }
    }

    double depth;
    public double Depth {
      get { return depth; }
      set { depth = value; }
    }

    public PartHoleOptions Options {
      get {
        // The option collection is kept as a child item of the tooling rather than in a field, so
        // it is found by its item type.
        if (GetItemByType(ItemType.PartHoleOption) != null)
          return (PartHoleOptions)GetItemByType(ItemType.PartHoleOption);
        else
          return null;
      }
      set {
        // This replaces an existing option collection in place, or appends one when the hole has
        // none, so at most one is added by this setter.
        int index = GetItemIndexByType(ItemType.PartHoleOption);
        if (index > -1)
          this.SetItem(index, value);
        else
          this.Add(value);
      }
    }

    /// <summary>
    /// The first option of the given type, or null when the hole has none.
    /// </summary>
    public PartHoleOption GetOption(PartHoleOptionType type) {
      if (Options == null)
        return null;
      // Options are scanned in stored order, so the earliest one of a duplicated type wins.
      foreach (PartHoleOption option in Options)
        if (option.Type == type)
          return option;
      return null;
    }

    int toolNumber;
    public int ToolNumber {
      get { return toolNumber; }
      set { toolNumber = value; }
    }

    string toolCode;
    public string ToolCode {
      get { return toolCode; }
      set { toolCode = value; }
    }

    /// <summary>
    /// A new hole starts with four zeroed slots, and the clone constructor keeps at least four.
    /// </summary>
    double[] parameters;
    public double[] Parameters {
      get { return parameters; }
      set { parameters = value; }
    }

    PartHoleQuality quality;
    public PartHoleQuality Quality {
      get { return quality; }
      set { quality = value; }
    }

    double slopedAngle;
    public double SlopedAngle {
      get { return slopedAngle; }
      set {
        // This uses the same reduction as Angle, so 370 becomes 10.
        if (Math.Abs(value) > 360)
          slopedAngle = value % 360;
        else
          slopedAngle = value;
      }
    }

    double slopedAngleStart;
    public double SlopedAngleStart {
      get { return slopedAngleStart; }
      set {
        if (Math.Abs(value) > 360)
          slopedAngleStart = value % 360;
        else
          slopedAngleStart = value;
      }
    }

    /// <summary>
    /// Starts at 1 so that, before any change, Quantity counts one unit per reference point and
    /// matrix cell.
    /// </summary>
    private int unitQty = 1;
    public int UnitQuantity {
      get { return unitQty; }
      set { unitQty = value;  }
    }

    public int Quantity {
      // This is the product of units, reference points and matrix cells: 2 units, 3 points and a 2
      // by 4 matrix give 2*3*2*4 = 48.
      get { return unitQty * refPoints.NbPoints * matrix.NbCols * matrix.NbRows; }
    }

    public override PartPlane Plane
    {
      // Reads Unknown when there are no reference points, and writes are dropped in that case.
      get { return refPoints != null ? refPoints.Plane : PartPlane.Unknown; }
      set { if (refPoints != null) refPoints.Plane = value; }
    }

    public override Path3D Path3D
    {
      get
      {
        var contour = GetContour();
        // When the simplified flag is set and options exist, a separately built contour is
        // simplified in the hole's plane and returned. Otherwise the contour is returned as built.
        if (simplified && simplifyingOptions != null)
        {
          var plane = Cam3DHelper.GetPlane(Plane);
          var contour2 = GetContour();
          Cam3DHelper.SimplifyPath(plane, contour2, null, simplifyingOptions);
          return contour2;
        }
        return contour;
      }
      set
      {
        // The path is used only for its bounding-box centre, which becomes the new single
        // placement; the current plane and reference are carried over.
        if (value != null && value.BoundingBox != null)
          refPoints = new PartHoleRefPoints(this, Plane, RefPoints.Reference, value.BoundingBox.GetCenter());
      }
    }

    /// <summary>
    /// The simplifying options are kept out of XML serialization, so a deserialized hole has none
    /// until they are set again.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public Cam3DSimplifyingOptions SimplifyingOptions
    {
      get { return simplifyingOptions; }
      set { simplifyingOptions = value; }
    }
    Cam3DSimplifyingOptions simplifyingOptions;


    public override ToolingStatus Status {
      get { return status; }
      set {
        // Every option takes the same status, so the hole and its options stay in step.
        status = value;
        if (Options != null && Options.Count > 0)
          foreach (PartHoleOption option in Options)
            option.Status = value;
      }
    }



    #endregion

    #region PartHole Constructors

    public PartHole() : base(ValvoNia.Cad.Cam3D.ToolingType.Hole)
    {
      this.itemType = ItemType.PartHole;

      angle = 0;
      length = 0;
      width = 0;
      depth = 0;
      diameter = 0;
      slopedAngle = 0;
      slopedAngleStart = 0;
      simplifyingOptions = null;

      type = PartHoleType.Undefined; ;
      geometry = PartHoleGeometry.Unknown;
      process = PartHoleProcess.Undefined;
      quality = PartHoleQuality.Normal;

      status = ToolingStatus.Normal;

      // The reference points are given this hole as their owner.
      refPoints = new PartHoleRefPoints(this);
      matrix = new PartHoleRectangleMatrix();
      // An empty option collection is added so that Options is not null on a freshly built hole.
      this.Add(new PartHoleOptions());

      // -1 is the value a new hole starts with before a tool is assigned.
      toolNumber = -1;
      toolCode = "";

      parameters = new double[4];
    }

    public PartHole(PartHoleGeometry geometryType) : this()
    {
      this.geometry = geometryType;
    }
    public PartHole(PartHole clone) : base(clone)
    {
      this.geometry = clone.Geometry;

      this.diameter = clone.Diameter;
      this.width = clone.Width;
      this.length = clone.Length;
      this.type = clone.Type;
      this.depth = clone.Depth;
      this.angle = clone.Angle;
      this.slopedAngle = clone.SlopedAngle;
      this.slopedAngleStart = clone.SlopedAngleStart;
      this.process = clone.Process;
      this.quality = clone.Quality;
      this.toolNumber = clone.ToolNumber;
      this.unitQty = clone.UnitQuantity;
      // A null source ToolCode stays null.
      this.toolCode = (string)clone.ToolCode?.Clone();
      this.simplifyingOptions = clone.SimplifyingOptions;
      if (clone.Parameters != null)
      {
        // At least four slots. A source array longer than four is copied whole, and a shorter one
        // leaves the remaining slots at 0.
        parameters = new double[Math.Max(4, clone.Parameters.Length)];
        for (int pon = 0; pon < clone.Parameters.Length; pon++)
          parameters[pon] = clone.Parameters[pon];
      }
      if (clone.RefPoints != null)
      {
        // The cloned points are re-pointed at the new hole so they do not refer back to the
        // source.
        refPoints = (PartHoleRefPoints)clone.RefPoints.Clone();
        refPoints.Hole = this;
      }
      if (clone.Matrix != null)
        matrix = (PartHoleMatrix)clone.Matrix.Clone();
      // Each option collection of the source is cloned and appended as a child of the copy.
      for (int pon = 0; pon < clone.Count; pon++)
        if (clone[pon] is PartHoleOptions)
          this.Add((PartHoleOptions)clone[pon].Clone());
    }

    public override object Clone()
    {
      return new PartHole(this);
    }

    #endregion

    #region PartHole Operators

    public static bool operator ==(PartHole left, PartHole right)
    {
      if ((object)left == null && (object)right == null)
        return true;
      if ((object)left == null || (object)right == null)
        return false;
      // Equality covers shape, tool and angle values and the reference points. Quality, unit
      // quantity, matrix, parameters and options are not compared.
      if (left.Geometry == right.Geometry)
        if (left.Length == right.Length)
          if (left.ToolCode == right.ToolCode)
            if (left.Angle == right.Angle)
              if (left.Diameter == right.Diameter)
                if (left.ToolNumber == right.ToolNumber)
                  if (left.Width == right.Width)
                    if (left.Process == right.Process)
                      if (left.Depth == right.Depth)
                        if (left.Type == right.Type)
                          if (left.SlopedAngle == right.SlopedAngle)
                            if (left.SlopedAngleStart == right.SlopedAngleStart)
                              if (left.RefPoints == right.RefPoints)
                                return true;
      return false;
    }
    public static bool operator !=(PartHole left, PartHole right)
    {
      return !(left == right);
    }
    public bool Equals(PartHole other)
    {
      return (this == other);
    }
    public override bool Equals(object other)
    {
      return other is PartHole && this == (PartHole)other;
    }
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    #endregion

    #region PartHole Methods
    public override void UpdateMetadata()
    {
      base.UpdateMetadata();
      // The geometry name is always added. Diameter is added unless the hole is a Point, and
      // angle, length and width only for geometries other than Point and Circle.
      this.cam3DMetadata.Add(Jalvavel.MacroManagerHelper.fwd(46192), this.Geometry.ToString());
      if (this.Geometry != PartHoleGeometry.Point)
        cam3DMetadata.Add(Jalvavel.MacroManagerHelper.fwd(45956), this.Diameter);
      if (this.Geometry != PartHoleGeometry.Point && this.Geometry != PartHoleGeometry.Circle)
        cam3DMetadata.Add(Jalvavel.MacroManagerHelper.fwd(45970), this.Angle);
      if (this.Geometry != PartHoleGeometry.Circle && this.Geometry != PartHoleGeometry.Point)
      {
        cam3DMetadata.Add(Jalvavel.MacroManagerHelper.fwd(45997), this.Length);
        cam3DMetadata.Add(Jalvavel.MacroManagerHelper.fwd(46027), this.Width);
      }
      // When there is no option collection the count recorded is null.
      cam3DMetadata.Add(Jalvavel.MacroManagerHelper.fwd(46022), this.Options?.Count);
      if (Options != null && Options.Count > 0)
        foreach (PartHoleOption opt in Options)
          opt.UpdateMetadata();
    }

    public List<Point3D> GetPoints()
    {
      List<Point3D> list = new List<Point3D>();
      // Walks the grid row by row, so a 2 by 3 grid yields six points in row-major order. Each
      // point is cloned before the offset is added, leaving the stored points unchanged.
      for (int row = 0; row < refPoints.PointList.GetLength(0); row++)
      {
        for (int col = 0; col < refPoints.PointList.GetLength(1); col++)
        {
          Point3D ptn = (Point3D)refPoints.PointList[row, col].Clone();
          ptn += refPoints.Offset;
          list.Add(ptn);
        }
      }
      return list;
    }
    public List<double[,]> GetPointsArray()
    {
      List<double[,]> list = new List<double[,]>();
      for (int row = 0; row < refPoints.PointList.GetLength(0); row++)
      {
        for (int col = 0; col < refPoints.PointList.GetLength(1); col++)
        {
          Point3D ptn = (Point3D)refPoints.PointList[row, col].Clone();
          ptn += refPoints.Offset;
          // The same traversal as GetPoints, with each offset point converted to an array.
          list.Add(ptn.ToArray());
        }
      }
      return list;
    }
    public Path3D GetContour(bool slopped = false)
    {
      if (geometry != PartHoleGeometry.Unknown)
      {
        // The contour needs a known geometry, at least one reference point and a known plane. Any
        // missing condition gives null. Only the first grid point anchors the contour, and the
        // sloped flag is passed through.
        if (refPoints != null && refPoints.NbPoints>0)
          if(refPoints.Plane != PartPlane.Unknown)
            return GetContour(RefPoints.PointList[0, 0], slopped);
      }
      return null;
    }



    #endregion
  }
}
