/*
 * Wraps a 4x4 matrix that the Translation, Rotation, Scale and Mirror properties read from and
 * write into. Translation occupies rows 0 to 2 of column 3, while the rotation, scale and mirror
 * setters all write from position (0,0). The getters build new subclass objects from the current
 * matrix, and the setters copy blocks back into it, so setting Scale after Rotation overwrites the
 * rotation. The arithmetic operators combine matrices into new transformations, and equality
 * compares matrices with a tolerance of 1e-6 by default.
 */
using Jalvavel.Cad.Geometry.Array;
namespace Jalvavel.Cad.Geometry.Transformations
{
    public partial class Transformation : ICloneable, IEquatable<Transformation>
    {
        /// <summary>
        /// Every constructor sets this field, and the component setters below write into this same
        /// object.
        /// </summary>
        protected Matrix matrix;

        public Matrix Matrix
        {
            get
            { 
                return matrix; 
            }
            set
            {
                // A matrix of any other size is ignored without an error, and the current matrix
                // stays in place.
                if (value.Rows == 4 && value.Cols == 4)
                    matrix = value.SubMatrix(4, 4);
            }
        }
        public Translation Translation
        {
            get
            {
                return new Translation(matrix);
            }
            set 
            {
                // The vector is written down column 3 from row 0, the same cells that Translation
                // reads back with SubMatrix(0, 3, 3, 1).
                Matrix m = Vector.ToMatrix(value.TranslationVector);
                matrix.CopyFrom(m, 0, 3);
            }
        }
        public Rotation Rotation
        {
            get
            {
                return new Rotation(matrix);
            }
            set
            {
                Matrix m = value.RotationMatrix;
                // This overwrites the upper-left 3x3 block, which the Scale and Mirror setters
                // also write; the translation column is kept.
                matrix.CopyFrom(m, 0, 0);
            }
        }
        public Scale Scale
        {
            get
            {
                return new Scale(matrix);
            }
            set
            {
                Matrix m = value.ScaleMatrix;
                matrix.CopyFrom(m, 0, 0);
            }
        }
        public Mirror Mirror
        {
            get
            {
                return new Mirror(matrix);
            }
            set
            {
                Matrix m = value.MirrorMatrix;
                matrix.CopyFrom(m, 0, 0);
            }
        }

        public Transformation() :
            this(Matrix.Identity(4))
        { 
        }
        public Transformation(Matrix matrix)
        {
            // The given object itself is kept, so Transformation(Transformation) produces an
            // instance that shares its source's matrix.
            this.matrix = matrix;
        }
        public Transformation(double[,] array) :
            this(new Matrix(array))
        {
        }

        public Transformation(Transformation tr) : 
            this(tr.Matrix)
        { 
        }

        public static bool operator ==(Transformation left, Transformation right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return (Object.ReferenceEquals(right, null)) ? true : false;
            }
            if (Object.ReferenceEquals(right, null))
            {
                return false;
            }
            return left.Equals(right);
        }
        public static bool operator !=(Transformation left, Transformation right)
        {
            return !(left == right);
        }
        public static Transformation operator +(Transformation a, Transformation b)
        {
            Matrix m = a.Matrix + b.Matrix;
            return new Transformation(m);
        }
        public static Transformation operator -(Transformation a, Transformation b)
        {
            Matrix m = a.Matrix - b.Matrix;
            return new Transformation(m);
        }
        public static Transformation operator *(Transformation a, Transformation b)
        {
            Matrix m = a.Matrix * b.Matrix;
            return new Transformation(m);
        }
        public override bool Equals(object? other)
        {
            if (other is null)
                return false;
            if (other is not Transformation)
                return false;
            return Equals(other as Transformation, 1e-6);
        }
        public override int GetHashCode()
        {
            if (matrix is not null)
                return matrix.GetHashCode();
            return base.GetHashCode();
        }
        public override string ToString()
        {
            if (matrix is not null) 
                return matrix.ToString();
            return string.Empty;
        }

        public bool Equals(Transformation? other, double precision)
        {
            if (other is null) 
                return false;
            if(Object.ReferenceEquals(this, other))
                return true;
            // Two instances sharing one matrix object, as after the copy constructor, are equal
            // without any element being compared.
            if(Object.ReferenceEquals(matrix, other.Matrix))
                return true;
            return matrix.Equals(other.Matrix, precision);
        }
        public virtual bool IsValid()
        {
            return true;//all 4x4 matrix are valid transformations
        }
        public void Reverse()
        {
            // The inverse is stored through the Matrix setter, which accepts only a 4x4 result.
            Matrix m = Matrix.Inverse(Matrix);
            Matrix = m;
        }
        public bool IsIdentity()
        {
            return this.matrix == Matrix.Identity(4);
        }

        public virtual object Clone()
        {
            // Clone passes SubMatrix(4, 4) rather than the field itself, unlike the copy
            // constructor.
            return new Transformation(matrix.SubMatrix(4, 4));
        }

        public bool Equals(Transformation? other)
        {
            return Equals(other, 1e-6);
        }
    }
}
