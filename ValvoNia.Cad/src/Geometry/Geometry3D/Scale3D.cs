/*
 * Builds 3D scaling transforms by writing per-axis factors onto the diagonal of the upper-left 3x3
 * block of the inherited matrix. When a fixed point is given, it also fills column 3 with a
 * translation so that point stays where it is.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Array;

namespace ValvoNia.Cad.Geometry.Geometry3D;

[Serializable]
[XmlRoot("Scale3D")]
public class Scale3D : Transformation3D, ICloneable
{
    [XmlIgnore]
    public Matrix ScaleMatrix
    {
        get
        {
            // Returns the leading block of dim - 1 rows and columns.
            return matrix.SubMatrix(dim - 1, dim - 1);
        }
        set
        {
            Matrix matrix = null;
            // Values smaller than dim - 1 in either direction are silently ignored; otherwise only
            // their top-left 3x3 block is copied.
            if (value.Rows >= dim - 1 && value.Cols >= dim - 1)
            {
                matrix = value.SubMatrix(3, 3);
                this.matrix.CopyFrom(matrix, 0, 0);
            }
        }
    }

    [XmlIgnore]
    public double Factor => matrix[0, 0];

    public Scale3D()
    {
    }

    public Scale3D(Matrix matrix)
    {
        // Only the top-left 3x3 of the argument is taken; any translation column in it is dropped.
        this.matrix.CopyFrom(matrix.SubMatrix(3, 3), 0, 0);
    }

    public Scale3D(double[,] array)
    {
        matrix.CopyFrom(new Matrix(array).SubMatrix(3, 3), 0, 0);
    }

    public Scale3D(double factor)
    {
        Matrix matrix = new Matrix(3, 3);
        matrix[0, 0] = factor;
        matrix[1, 1] = factor;
        matrix[2, 2] = factor;
        this.matrix.CopyFrom(matrix, 0, 0);
    }

    public Scale3D(double factor, Point3D fixedPoint)
    {
        Matrix value = null;
        Matrix matrix = new Matrix(3, 3);
        matrix[0, 0] = factor;
        matrix[1, 1] = factor;
        matrix[2, 2] = factor;
        this.matrix.CopyFrom(matrix, 0, 0);
        value = new Matrix(3, 1);
        // With factor 2 and X = 1 this gives -1, and 2 · 1 + (-1) = 1, so the fixed point's X is
        // unchanged once the column is added as a translation.
        value[0, 0] = (1.0 - factor) * fixedPoint.X;
        value[1, 0] = (1.0 - factor) * fixedPoint.Y;
        value[2, 0] = (1.0 - factor) * fixedPoint.Z;
        // The fixed point's X, Y and Z, each times (1 - factor), go into the fourth column, rows 0 to 2.
        this.matrix.CopyFrom(value, 0, 3);
    }

    public Scale3D(double factor1, double factor2, double factor3)
    {
        Matrix matrix = new Matrix(3, 3);
        matrix[0, 0] = factor1;
        matrix[1, 1] = factor2;
        matrix[2, 2] = factor3;
        this.matrix.CopyFrom(matrix, 0, 0);
    }

    public Scale3D(double factor1, double factor2, double factor3, Point3D fixedPoint)
    {
        Matrix value = null;
        Matrix matrix = new Matrix(3, 3);
        matrix[0, 0] = factor1;
        matrix[1, 1] = factor2;
        matrix[2, 2] = factor3;
        this.matrix.CopyFrom(matrix, 0, 0);
        value = new Matrix(3, 1);
        // Each axis uses its own factor, so every coordinate of the fixed point is kept
        // independently.
        value[0, 0] = (1.0 - factor1) * fixedPoint.X;
        value[1, 0] = (1.0 - factor2) * fixedPoint.Y;
        value[2, 0] = (1.0 - factor3) * fixedPoint.Z;
        this.matrix.CopyFrom(value, 0, 3);
    }

    public override object Clone()
    {
        return base.Clone();
    }

    public override bool IsValid()
    {
        // Validity is decided by the inherited IsScale check.
        return IsScale;
    }
}
