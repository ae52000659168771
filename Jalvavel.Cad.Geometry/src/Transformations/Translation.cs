/*
 * Represents a translation as a Transformation whose 4x4 matrix is identity except for rows 0 to 2
 * of column 3, which hold the offset. Each constructor starts from the identity set by the
 * implicit base() call and copies only the offset into that column. Any rotation or scale in a
 * source matrix is therefore dropped.
 */
using Jalvavel.Cad.Geometry.Array;
namespace Jalvavel.Cad.Geometry.Transformations
{
    public partial class Translation : Transformation, ICloneable, IEquatable<Translation>
    {
        public Matrix TranslationMatrix
        {
            get
            {
                return matrix.SubMatrix(0, 3, 3, 1);
            }
        }
        public Vector TranslationVector
        {
            get
            {
                // This reads the same 3x1 block that TranslationMatrix returns, converted to a
                // Vector.
                return Matrix.ToVector(matrix.SubMatrix(0, 3, 3, 1));
            }
            set
            {
                // A vector with fewer than three rows is ignored, and the current offset stays.
                if (value.Rows >= 3)
                {
                    Matrix m = Vector.ToMatrix(value);
                    matrix.CopyFrom(m, 0, 3);
                }
            }
        }

        public Translation() :
            base()
        {
        }
        public Translation(Matrix matrix)
        {
            // An input with fewer than 4 columns or fewer than 3 rows leaves the offset at zero.
            if (matrix.Cols >= 4 && matrix.Rows >= 3)
                this.matrix.CopyFrom(matrix.SubMatrix(0, 3, 3, 1), 0, 3);
        }

        public Translation(double[,] array)
        {
            // Unlike the Matrix overload, this takes the first column of the array, so the offset
            // must be given as a column; e.g. {{1},{2},{3}} gives offset (1, 2, 3).
            matrix.CopyFrom(new Matrix(array).SubMatrix(3, 1), 0, 3);
        }
        public Translation(Vector vector)
        {
            matrix.CopyFrom(Vector.ToMatrix(vector).SubMatrix(3, 1), 0, 3);
        }
        public Translation(Vector3D vector)
        {
            matrix.CopyFrom(new Matrix(vector.ToArray()).SubMatrix(3, 1), 0, 3);
        }
        public Translation(Translation tr) :
            this(tr.Matrix)
        { 
        }

        public override bool IsValid()
        {
            return IsTranslation();
        }

        public override object Clone()
        {
            return new Translation(this);
        }

        public bool Equals(Translation other)
        {
            return Equals(other, 1e-6);
        }
    }
}
