using ValvoNia.Cad.Geometry.Array;
using System;
using System.Linq;

using System.Xml.Serialization;
namespace ValvoNia.Cad.Geometry.Geometry2D
{
    /// <summary>
    /// Class representing 2D translation.
    /// </summary>
    [Serializable]
    [XmlRoot("Translation2D")]
    public class Translation2D:Transformation2D,ICloneable
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Translation2D" /> class.
        /// </summary>
        public Translation2D() : base()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Translation2D" /> class.
        /// </summary>
        /// <param name="matrix">3 x 3</param>
        /// <exception cref="ValvoNia.Cad.Exceptions.MatrixException"></exception>
        public Translation2D(Matrix matrix) : this()
        {
            // The offset is copied only when the source has at least 3 columns and 2 rows; a
            // smaller matrix leaves the identity unchanged without raising an error.
            if(matrix.Cols>=dim)
            {
                if(matrix.Rows>=dim-1)
                {
                    // Only the top two cells of column 2 are taken from the source; its linear
                    // block is ignored.
                    this.matrix.CopyFrom(matrix.SubMatrix(0, dim-1, dim-1, 1), 0, dim-1);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Translation2D" /> class.
        /// </summary>
        /// <param name="array">Array</param>
        /// <exception cref="ValvoNia.Cad.Exceptions.MatrixException"></exception>
        public Translation2D(double[,] array) : this()
        {
            // The leading 2×1 block of the array becomes the offset, so the array's first column
            // supplies x and y.
            this.matrix.CopyFrom(new Matrix(array).SubMatrix(dim-1, dim-2), 0, dim-1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Translation2D" /> class.
        /// </summary>
        /// <param name="vector">x and y coordinate of translation</param>
        /// <exception cref="ValvoNia.Cad.Exceptions.MatrixException"></exception>
        public Translation2D(Vector vector) : this()
        {
            this.matrix.CopyFrom(Vector.ToMatrix(vector).SubMatrix(dim-1, dim-2), 0, dim-1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Translation2D" /> class.
        /// </summary>
        /// <param name="vector">x and y coordinate of translation</param>
        /// <exception cref="ValvoNia.Cad.Exceptions.MatrixException"></exception>
        public Translation2D(Vector2D vector) : this()
        {
            // Only the first two components of the vector are used as the offset.
            this.matrix.CopyFrom(new Matrix(vector.ToArray()).SubMatrix(dim-1, dim-2), 0, dim-1);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets matrix of this 2D translation.
        /// </summary>
        [XmlIgnore]
        public Matrix TranslationMatrix
        {
            get {
                // This returns the 2×1 block of column 2 that holds x and y.
                return matrix.SubMatrix(0, 2, dim-1, 1);
            }
            set {
                if(value.Rows>=dim-1)
                {
                    // The 2×1 submatrix is taken before the Cols check, so any exception from
                    // SubMatrix is raised before that check is reached.
                    Matrix submatrix=value.SubMatrix(dim-1, 1);
                    if(value.Cols>=1)
                    {
                        matrix.CopyFrom(submatrix, 0, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets translation vector of this 2D translation.
        /// </summary>
        [XmlIgnore]
        public Vector TranslationVector
        {
            get {
                return Matrix.ToVector(matrix.SubMatrix(0, 2, dim-1, 1));
            }
            set {
                // Vectors with fewer than 2 rows are ignored silently, leaving the current
                // translation unchanged.
                if(value.Rows>=dim-1)
                {
                    Matrix matrix=Vector.ToMatrix(value).SubMatrix(dim-1, 1);
                    this.matrix.CopyFrom(matrix, 0, 2);
                }
            }
        }
        #endregion Public Properties
        #region Public Methods

        /// <summary>
        /// Copies this 2D translation, matrix included.
        /// </summary>
        /// <returns>Copy of this 2D translation</returns>
        public override object Clone()
        {
            return base.Clone();
        }
        #endregion Public Methods
        #region 2D transformations
        public override bool IsValid()
        {
            // An offset of zero counts as invalid, because IsTranslation rejects the identity
            // matrix.
            return IsTranslation;
        }

        #endregion
    }
}
