using ValvoNia.Cad.Geometry.Array;
using System;
using System.Linq;
using static System.Math;
using System.Xml.Serialization;
namespace ValvoNia.Cad.Geometry.Geometry2D
{
    /// <summary>
    /// Base class for 2D transformations.
    /// </summary>
    [Serializable]
    [XmlRoot("Transformation2D")]
    public class Transformation2D:Transformation,ICloneable
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Transformation2D" /> class.
        /// </summary>
        public Transformation2D() : base(3)
        {
            // The bottom row is fixed to (0, 0, 1) so the matrix stays affine and points keep a
            // homogeneous coordinate of 1.
            matrix[2, 0] = 0;
            matrix[2, 1] = 0;
            matrix[2, 2] = 1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Transformation2D" /> class.
        /// </summary>
        /// <param name="matrix">MAtrix with same dimension as the transformation (3 x 3)</param>
        public Transformation2D(Matrix matrix) : this()
        {
            // The passed matrix replaces the one built by the default constructor, so the fixed
            // bottom row holds only if the caller's matrix already has it.
            this.matrix=matrix;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Transformation2D" /> class.
        /// </summary>
        /// <param name="array">3 x 3 array</param>
        /// <exception cref="ValvoNia.Cad.Exceptions.MatrixException"></exception>
        public Transformation2D(double[,] array) : this()
        {
            matrix=new Matrix(array);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the identity transformation (preserves transformation type).
        /// </summary>
        [XmlIgnore]
        public Identity2D Identity
        {
            get {
                return new Identity2D();
            }
            set {
                // The setters below write into the existing matrix rather than replacing it; cells
                // outside the copied block keep their current values.
                Matrix matrix=value.IdentityMatrix;
                this.matrix.CopyFrom(matrix, 0, 0);
            }
        }

        /// <summary>
        /// Gets or sets the translation part of this transformation (preserves translation).
        /// </summary>
        [XmlIgnore]
        public Translation2D Translation
        {
            get {
                return new Translation2D(matrix);
            }
            set {
                Matrix matrix=Vector.ToMatrix(value.TranslationVector);
                // The translation vector is written into column 2, starting at row 0, leaving the
                // upper-left linear block untouched.
                this.matrix.CopyFrom(matrix, 0, 2);
            }
        }

        /// <summary>
        /// Gets or sets the rotationl part of this transformation (preserves angle).
        /// </summary>
        [XmlIgnore]
        public Rotation2D Rotation
        {
            get {
                return new Rotation2D(matrix);
            }
            set {
                Matrix matrix=value.RotationMatrix;
                // Copying at (0, 0) overwrites the upper-left block of the matrix with the
                // rotation matrix.
                this.matrix.CopyFrom(matrix, 0, 0);
            }
        }

        /// <summary>
        /// Gets or sets the scale part of this transformation (preserves scales).
        /// </summary>
        [XmlIgnore]
        public Scale2D Scale
        {
            get {
                return new Scale2D(matrix);
            }
            set {
                Matrix matrix=value.ScaleMatrix;
                this.matrix.CopyFrom(matrix, 0, 0);
            }
        }

        /// <summary>
        /// Gets or sets the mirror part of this transformation (preserves axis coefficients).
        /// </summary>
        [XmlIgnore]
        public Mirror2D Mirror
        {
            get {
                return new Mirror2D(matrix);
            }
            set {
                Matrix matrix=value.MirrorMatrix;
                this.matrix.CopyFrom(matrix, 0, 0);
            }
        }

        /// <summary>
        /// Returns true if this transformation is identity transformation.
        /// </summary>
        [XmlIgnore]
        public bool IsIdentity
        {
            get {
                return matrix==Matrix.Identity(3);
            }
        }

        /// <summary>
        /// Returns true if this transformation is translation.
        /// </summary>
        [XmlIgnore]
        public bool IsTranslation
        {
            get {
                Matrix tempM=Matrix.Identity(3);
                // The upper-left 2×2 block is placed into an identity so it can be compared
                // against Matrix.Identity(3) as a whole.
                tempM.CopyFrom(matrix.SubMatrix(dim-1, dim-1), 0, 0);
                // This reads the last row through the static Matrix property, not the instance
                // field; it is compared against (0, 0, 1) below.
                Vector vector=new Vector(Matrix.ToVectorArray(Matrix.SubMatrix(dim-1, 0, 1, dim)));
                var translation=Translation;
                // A pure translation needs an identity linear block, a non-zero offset and a
                // bottom row of (0, 0, 1); the identity matrix itself is excluded.
                return !IsIdentity&&tempM==Matrix.Identity(3)&&translation.Matrix!=new Translation2D(new Vector2D(0, 0)).Matrix&&vector==new Vector(new double[] { 0, 0, 1 });
            }
        }
        [XmlIgnore]
        public bool IsRotation
        {
            get {
                var tempM=Matrix.Identity(3);
                tempM.CopyFrom(matrix.SubMatrix(dim-1, dim-1), 0, 0);
                Vector vector=new Vector(Matrix.ToVectorArray(Matrix.SubMatrix(dim-1, 0, 1, dim)));
                var translation=Translation;
                // A pure rotation must change the linear block and carry no translation; any other
                // layout is rejected before the column checks run.
                if(IsIdentity||tempM==Matrix.Identity(3)||translation.Matrix!=new Translation2D(new Vector2D(0, 0)).Matrix||vector!=new Vector(new double[] { 0, 0, 1 }))
                {
                    return false;
                }
                var vector1=new Vector2D(tempM.SubMatrix(0, 0, dim-1, 1).VectorColumn(0).ToArray());
                var vector2=new Vector2D(tempM.SubMatrix(0, 1, dim-1, 1).VectorColumn(0).ToArray());
                // Both columns must be unit length to within 0.0001 and orthogonal. The dot
                // product is compared to zero within the same tolerance.
                if(!(Abs(vector1.Length-1)<0.0001)||!(Abs(vector2.Length-1)<0.0001)||!(Abs(Vector2D.Dot(vector1, vector2))<0.0001))
                {
                    return false;
                }
                double determinant=0;
                // The determinant must be +1, which rules out reflections; for example, diag(1,
                // -1) has unit orthogonal columns but a determinant of -1.
                return tempM.SubMatrix(dim-1, dim-1).Determinant(out determinant)&&Abs(determinant-1)<0.0001;
            }
        }

        [XmlIgnore]
        public bool IsTransRotation
        {
            get {
                Matrix tempM=Matrix.Identity(3);
                tempM.CopyFrom(matrix.SubMatrix(dim-1, dim-1), 0, 0);
                Vector vector=new Vector(Matrix.ToVectorArray(Matrix.SubMatrix(dim-1, 0, 1, dim)));
                var translation=Translation;
                // This needs both a changed linear block and a non-zero offset, and delegates the
                // final checks to the IsValid methods of the rotation and translation parts.
                return !IsIdentity&&tempM!=Matrix.Identity(3)&&translation.Matrix!=new Translation2D(new Vector2D(0, 0)).Matrix&&vector==new Vector(new double[] { 0, 0, 1 })&&Rotation.IsValid()&&translation.IsValid();
            }
        }
        [XmlIgnore]
        public bool IsScale
        {
            get {
                Matrix tempM=Matrix.Identity(3);
                tempM.CopyFrom(matrix.SubMatrix(dim-1, dim-1), 0, 0);
                Vector vector=new Vector(Matrix.ToVectorArray(Matrix.SubMatrix(dim-1, 0, 1, dim)));
                var translation=Translation;
                // A scale has no off-diagonal terms and diagonal entries of the same sign;
                // opposite signs are classified as a mirror instead.
                return !IsIdentity&&tempM!=Matrix.Identity(3)&&translation.Matrix==new Translation2D(new Vector2D(0, 0)).Matrix&&vector==new Vector(new double[] { 0, 0, 1 })&&matrix[0, 1]==0&&matrix[1, 0]==0&&Utility.GetSign(matrix[0, 0])==Utility.GetSign(matrix[1, 1]);
            }
        }
        [XmlIgnore]
        public bool IsMirror
        {
            get {
                Matrix tempM=Matrix.Identity(3);
                tempM.CopyFrom(matrix.SubMatrix(dim-1, dim-1), 0, 0);
                Vector vector=new Vector(Matrix.ToVectorArray(Matrix.SubMatrix(dim-1, 0, 1, dim)));
                var translation=Translation;
                // A mirror has diagonal entries of ±1 with opposite signs, for example diag(1,
                // -1), and off-diagonal terms under 0.000001.
                return !IsIdentity&&tempM!=Matrix.Identity(3)&&translation.Matrix==new Translation2D(new Vector2D(0, 0)).Matrix&&vector==new Vector(new double[] { 0, 0, 1 })&&Abs(matrix[0, 1])<0.000001&&Abs(matrix[1, 0])<0.000001&&Abs(1-Abs(matrix[0, 0]))<0.000001&&Abs(1-Abs(matrix[1, 1]))<0.000001&&Utility.GetSign(matrix[0, 0])!=Utility.GetSign(matrix[1, 1]);
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Copies this 2D transformation, matrix included.
        /// </summary>
        /// <returns>Copy of this 2D transformation</returns>
        public override object Clone()
        {
            return base.Clone();
        }
        #endregion Public Methods
        #region operators

        /// <summary>
        /// Adds class elements of two Transformation2D instances.
        /// </summary>
        /// <param name="a">Fist 2D transformation</param>
        /// <param name="b">Second 2D transformation</param>
        /// <returns>Sum of first and second 2D transformations</returns>
        /// <exception cref="ValvoNia.Cad.Exceptions.MatrixException"></exception>
        public static Transformation2D operator +(Transformation2D a, Transformation2D b)
        {
            return new Transformation2D(a.Matrix+b.Matrix);
        }

        /// <summary>
        /// Subtracts class elements of two Transformation2D instances.
        /// </summary>
        /// <param name="a">Fist 2D transformation</param>
        /// <param name="b">Second 2D transformation</param>
        /// <returns>Difference of first and second 2D transformations</returns>
        /// <exception cref="ValvoNia.Cad.Exceptions.MatrixException"></exception>
        public static Transformation2D operator -(Transformation2D a, Transformation2D b)
        {
            return new Transformation2D(a.Matrix-b.Matrix);
        }

        /// <summary>
        /// Multiples two Transformation2D instances.
        /// </summary>
        /// <param name="a">Fist 2D transformation</param>
        /// <param name="b">Second 2D transformation</param>
        /// <returns>Product of first and second 2D transformations</returns>
        /// <exception cref="ValvoNia.Cad.Exceptions.MatrixException"></exception>
        public static Transformation2D operator *(Transformation2D a, Transformation2D b)
        {
            // The result is a.Matrix times b.Matrix; applied to column points, b acts first and a
            // second.
            return new Transformation2D(a.Matrix*b.Matrix);
        }
        #endregion operators

        #region 2D transformations
        public virtual bool IsValid()
        {
            // The base class accepts any matrix; subclasses narrow this to their own kind of
            // transformation.
            return true;
        }

        #endregion
        #region transform

        /// <summary>
        /// Transforms 2D point by this 2D transformation.
        /// </summary>
        /// <param name="point"></param>
        /// <returns>2D point</returns>
        public Point2D Transform(Point2D point)
        {
            // The point is transformed in place and then returned.
            point.TransformBy(this.Matrix);
            return point;
        }
 
        #endregion
    }
}
