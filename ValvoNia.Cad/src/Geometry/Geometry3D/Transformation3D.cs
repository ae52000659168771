/*
 * Defines identity, mirror and rotation transformations in 3D, each judged valid by the matching
 * inherited check (IsIdentity, IsMirror, IsRotation). All keep their data in the inherited matrix:
 * the constructors and matrix properties pass a top-left sub-block of their input to CopyFrom.
 * Rotation3D builds its matrix from an axis and an angle, can add a translation that holds a
 * chosen point in place, and can recover the axis and angle from the matrix. GetAngle(out axis)
 * calls GetAxis first and passes its result on, and GetAngle derives an axis the same way when
 * given null.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Array;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D {

  /// <summary>
  /// Transformation whose validity is the inherited IsIdentity test; cloning defers to the base
  /// class.
  /// </summary>
  [Serializable, XmlRoot("Identity3D")]
  public class Identity3D : Transformation3D, ICloneable {
    [XmlIgnore]
    public Matrix IdentityMatrix {
      get { return matrix.SubMatrix(dim - 1, dim - 1); }
      set {
        // Inputs with fewer than dim - 1 rows or columns are ignored silently, leaving the current
        // matrix unchanged.
        if (value.Rows >= dim - 1 && value.Cols >= dim - 1) {
          var m = value.SubMatrix(3, 3);
          matrix.CopyFrom(m);
        }
      }
    }
    public Identity3D() {
    }
    /// <summary>
    /// Takes the 4 by 4 top-left block of the argument, so the source must have at least that many
    /// rows and columns.
    /// </summary>
    public Identity3D(Matrix matrix) {
      this.matrix.CopyFrom(matrix.SubMatrix(4, 4));
    }
    public Identity3D(double[,] array) {
      matrix.CopyFrom(new Matrix(array).SubMatrix(4, 4));
    }
    public override object Clone() {
      return base.Clone();
    }
    public override bool IsValid() {
      return IsIdentity;
    }
  }

  /// <summary>
  /// Transformation whose validity is the inherited IsMirror test; its constructors and setter copy
  /// only the 3 by 3 top-left block.
  /// </summary>
  [Serializable, XmlRoot("Mirror3D")]
  public class Mirror3D : Transformation3D, ICloneable {
    [XmlIgnore]
    public Matrix MirrorMatrix {
      get { return matrix.SubMatrix(dim - 1, dim - 1); }
      set {
        if (value.Rows >= dim - 1 && value.Cols >= dim - 1) {
          var m = value.SubMatrix(3, 3);
          matrix.CopyFrom(m);
        }
      }
    }
    public Mirror3D() {
    }
    public Mirror3D(Matrix matrix) {
      this.matrix.CopyFrom(matrix.SubMatrix(3, 3));
    }
    public Mirror3D(double[,] array) {
      matrix.CopyFrom(new Matrix(array).SubMatrix(3, 3));
    }
    public override object Clone() {
      return base.Clone();
    }
    public override bool IsValid() {
      return IsMirror;
    }
  }

  /// <summary>
  /// Rotation stored in the inherited matrix, valid only while IsRotation holds.
  /// </summary>
  [Serializable, XmlRoot("Rotation3D")]
  public class Rotation3D : Transformation3D, ICloneable {
    [XmlIgnore]
    public Matrix RotationMatrix {
      get { return matrix.SubMatrix(dim - 1, dim - 1); }
      set {
        if (value.Rows >= dim - 1 && value.Cols >= dim - 1) {
          var m = value.SubMatrix(3, 3);
          matrix.CopyFrom(m);
        }
      }
    }
    public Rotation3D() {
    }
    public Rotation3D(Matrix matrix) {
      this.matrix.CopyFrom(matrix.SubMatrix(3, 3));
    }
    public Rotation3D(double[,] array) {
      matrix.CopyFrom(new Matrix(array).SubMatrix(3, 3));
    }
    /// <summary>
    /// The axis is cloned before Normalize, so the caller's vector is left unchanged; the matrix is
    /// cos·I + sin·[v]x + (1 − cos)·v·vᵀ, e.g. axis Z and angle π/2 give rows (0,−1,0), (1,0,0),
    /// (0,0,1).
    /// </summary>
    public Rotation3D(Vector3D axis, double angle) {
      double[,] m = null;
      var v = (Vector3D)axis.Clone();
      v.Normalize();
      m = new double[,] { { v.X * v.X + (1 - v.X * v.X) * Math.Cos(angle), v.X * v.Y * (1 - Math.Cos(angle)) - v.Z * Math.Sin(angle), v.X * v.Z * (1 - Math.Cos(angle)) + v.Y * Math.Sin(angle) },
                          { v.X * v.Y * (1 - Math.Cos(angle)) + v.Z * Math.Sin(angle), v.Y * v.Y + (1 - v.Y * v.Y) * Math.Cos(angle), v.Y * v.Z * (1 - Math.Cos(angle)) - v.X * Math.Sin(angle) },
                          { v.X * v.Z * (1 - Math.Cos(angle)) - v.Y * Math.Sin(angle), v.Y * v.Z * (1 - Math.Cos(angle)) + v.X * Math.Sin(angle), v.Z * v.Z + (1 - v.Z * v.Z) * Math.Cos(angle) } };
      matrix.CopyFrom(new Matrix(m).SubMatrix(3, 3));
    }
    public Rotation3D(Vector3D axis, double angle, Point3D fixedPoint) {
      double[,] m = null;
      Point3D p = null;
      Translation3D translation = null;
      var axis_ = (Vector3D)axis.Clone();
      axis_.Normalize();
      m = new double[,] { { axis_.X * axis_.X + (1 - axis_.X * axis_.X) * Math.Cos(angle), axis_.X * axis_.Y * (1 - Math.Cos(angle)) - axis_.Z * Math.Sin(angle), axis_.X * axis_.Z * (1 - Math.Cos(angle)) + axis_.Y * Math.Sin(angle) },
                          { axis_.X * axis_.Y * (1 - Math.Cos(angle)) + axis_.Z * Math.Sin(angle), axis_.Y * axis_.Y + (1 - axis_.Y * axis_.Y) * Math.Cos(angle), axis_.Y * axis_.Z * (1 - Math.Cos(angle)) - axis_.X * Math.Sin(angle) },
                          { axis_.X * axis_.Z * (1 - Math.Cos(angle)) - axis_.Y * Math.Sin(angle), axis_.Y * axis_.Z * (1 - Math.Cos(angle)) + axis_.X * Math.Sin(angle), axis_.Z * axis_.Z + (1 - axis_.Z * axis_.Z) * Math.Cos(angle) } };
      // Rotates a copy of fixedPoint; the translation is fixedPoint minus that image, e.g. Z axis,
      // π/2, fixedPoint (1,0,0): image (0,1,0), translation (1,−1,0), and rotating (1,0,0) then
      // translating returns (1,0,0).
      p = (Point3D)fixedPoint.Clone();
      p.TransformBy(new Rotation3D(m).Matrix);
      translation = new Translation3D(new Vector3D(fixedPoint - p));
      matrix = translation.Matrix * matrix;
      matrix.CopyFrom(new Matrix(m).SubMatrix(3, 3));
    }
    public override object Clone() {
      return base.Clone();
    }
    public override bool IsValid() {
      return IsRotation;
    }
    /// <summary>
    /// Returns 0.0 when the rotation is invalid, the axis is zero or there is no matrix.
    /// </summary>
    public double GetAngle(Vector3D axis = null) {
      double ret = 0.0, sin = 0.0;
      if (axis == null) {
        axis = GetAxis();
      }

      if (IsValid() && !axis.IsZero && matrix != null) {
        if ((axis != Vector3D.AxisX) && (axis != Vector3D.AxisY) && (axis != Vector3D.AxisZ)) {
          // A rotation's trace is 1 + 2cosθ, so this holds the angle itself, e.g. trace 1 gives
          // Acos(0) = π/2.
          var cos = Math.Acos((matrix[0, 0] + matrix[1, 1] + matrix[2, 2] - 1) / 2);
          var m = new Matrix(3, 3);
          var v = Vector3D.AxisX;
          v.TransformBy(matrix);
          m[0, 0] = axis[0];
          m[1, 0] = axis[1];
          m[2, 0] = axis[2];
          m[0, 1] = 1.0;
          m[1, 1] = 0.0;
          m[2, 1] = 0.0;
          m[0, 2] = v[0];
          m[1, 2] = v[1];
          m[2, 2] = v[2];
          var det = 0.0;
          // The determinant of the columns axis, X and rotated X gives the side X turns to, which
          // sets the angle's sign.
          if (m.Determinant(out det) && det != 0.0) {
            cos = Utility.Sign(cos, det);
          }
          return cos;
        }
        else if ((axis == Vector3D.AxisX) || (axis == Vector3D.AxisY) || (axis == Vector3D.AxisZ)) {
          // For a coordinate axis the cosine and sine are read directly from the matching matrix
          // entries, e.g. Z at π/2 gives cos 0 and sin 1, so π/2.
          if (axis == Vector3D.AxisX) {
            // Rounding to 6 places turns a value such as 1.0000000001 into 1, keeping the Acos
            // argument within its valid domain.
            ret = Base.Tools.Math.Round(matrix[1, 1], 6, false);
            sin = Base.Tools.Math.Round(matrix[2, 1], 6, false);
          }
          if (axis == Vector3D.AxisY) {
            ret = Base.Tools.Math.Round(matrix[2, 2], 6, false);
            sin = Base.Tools.Math.Round(matrix[0, 2], 6, false);
          }
          if (axis == Vector3D.AxisZ) {
            ret = Base.Tools.Math.Round(matrix[0, 0], 6, false);
            sin = Base.Tools.Math.Round(matrix[1, 0], 6, false);
          }
          if (sin != 0.0)
            return Utility.Sign(Math.Acos(ret), sin);
          else
            return Math.Acos(ret);
        }
      }
      // Reached only through the invalid case, so this returns 0.0.
      return ret;
    }
    /// <summary>
    /// Returns a freshly constructed Vector3D when the matrix is missing or invalid, or when no
    /// axis is found.
    /// </summary>
    public Vector3D GetAxis() {
      Matrix mm = null;
      double det = 0.0;
      var v = new Vector3D();
      if (matrix != null && IsValid()) {
        // A diagonal entry of exactly 1, with the other entries in its row and column below
        // 0.0001, marks rotation about that coordinate axis.
        if (matrix[0, 0] == 1 && matrix[0, 1] < 0.0001 && matrix[0, 2] < 0.0001 &&
            matrix[1, 0] < 0.0001 && matrix[2, 0] < 0.0001)
          return Vector3D.AxisX;
        if (matrix[1, 0] < 0.0001 && matrix[1, 1] == 1 && matrix[1, 2] < 0.0001 &&
            matrix[0, 1] < 0.0001 && matrix[2, 1] < 0.0001)
          return Vector3D.AxisY;
        if (matrix[2, 0] < 0.0001 && matrix[2, 1] < 0.0001 && matrix[2, 2] == 1 &&
            matrix[0, 2] < 0.0001 && matrix[1, 2] < 0.0001)
          return Vector3D.AxisZ;
        var m = new Matrix(3, 3);
        mm = (Matrix)matrix.Clone();
        m[0, 0] = mm[0, 0] - 1;
        m[1, 0] = mm[1, 0];
        m[2, 0] = mm[2, 0];
        m[0, 1] = mm[0, 1];
        m[1, 1] = mm[1, 1] - 1;
        m[2, 1] = mm[2, 1];
        m[0, 2] = mm[0, 2];
        m[1, 2] = mm[1, 2];
        m[2, 2] = mm[2, 2] - 1;
        // A near-zero determinant confirms a null space exists; the cross product of the first two
        // rows is then the axis, normalised.
        if (m.Determinant(out det) && Math.Abs(det) < 0.000001) {
          var v1 = new Vector3D(m[0, 0], m[0, 1], m[0, 2]);
          var v2 = new Vector3D(m[1, 0], m[1, 1], m[1, 2]);
          var v3 = Vector3D.Cross(v1, v2);
          v3.Normalize();
          return v3;
        }
      }
      return v;
    }
    public double GetAngle(out Vector3D axis) {
      axis = GetAxis();
      return GetAngle(axis);
    }
  }
}
