/*
 * Represents a scale as a Transformation that takes only its input's upper-left 3x3 block over a
 * 4x4 identity. Rotation uses the same block, and Transformation's Mirror setter writes its values
 * into the matrix from the same corner.
 */
using Jalvavel.Cad.Geometry.Array;
namespace Jalvavel.Cad.Geometry.Transformations
{
    public partial class Scale : Transformation, ICloneable, IEquatable<Scale>
    {
        public Matrix ScaleMatrix
        {
            get
            {
                return matrix.SubMatrix(3, 3);
            }
        }
        public double Factor
        {
            get
            {
                // Only the first diagonal entry is read, so for diag(2, 3, 4) Factor is 2.
                return matrix[0, 0];
            }
        }

        public Scale() :
            base()
        {
        }
        public Scale(Matrix matrix)
        {
            // The implicit base() call starts from identity, so the translation part of the input
            // is dropped.
            this.matrix.CopyFrom(matrix.SubMatrix(3, 3), 0, 0);
        }

        public Scale(double[,] array)
        {
            matrix.CopyFrom(new Matrix(array).SubMatrix(3, 3), 0, 0);
        }
        public Scale(Scale tr) : this(tr.Matrix)
        {
        }

        public override bool IsValid()
        {
            return IsScale();
        }

        public override object Clone()
        {
            return new Scale(this);
        }

        public bool Equals(Scale other)
        {
            return Equals(other, 1e-6);
        }
    }
}
