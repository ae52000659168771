/*
 * Builds a mirror transformation by copying the SubMatrix(3, 3) block of a given matrix or array
 * into the inherited matrix at offset 0, 0, leaving the rest as the base constructor set it;
 * validity is delegated to IsMirror.
 */
using Jalvavel.Cad.Geometry.Array;
using System;

namespace Jalvavel.Cad.Geometry.Transformations;

public partial class Mirror : Transformation, ICloneable,IEquatable<Mirror>
{
    public Matrix MirrorMatrix
    {
        get => matrix.SubMatrix(3, 3);
    }

    public Mirror() : base() { }
    public Mirror(Matrix matrix) : base()
    {
        this.matrix.CopyFrom(matrix.SubMatrix(3, 3), 0, 0);
    }
    public Mirror(double[,] array) : base() 
    { 
        matrix.CopyFrom(new Matrix(array).SubMatrix(3, 3), 0, 0);
    }
    public Mirror(Mirror tr) : this(tr.Matrix) { }

    public override bool IsValid()
    {
        return IsMirror();
    }
    public override object Clone()
    {
        return new Mirror(this);
    }

    public bool Equals(Mirror? other)
    {
        return Equals((Transformation?)other, 1e-6);
    }
}
