#region using directives

using System;
using ValvoNia.Cad.Geometry.Array;
using System.Xml.Serialization;

#endregion

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    /// <summary>
    /// A class representing a scale affine transformation
    /// </summary>
    [Serializable]
    [XmlRoot("Scale2D")]
    public class Scale2D : Transformation2D, ICloneable
    {
        #region Properties

        // The matrix of the affine transformation that represents the scale, with specified fixed points for coordinates
        [XmlIgnore]
        public Matrix ScaleMatrix
        {
            get { return matrix.SubMatrix(dim - 1, dim - 1); }
            set
            {
                // A value smaller than the scale block is ignored without error and the current
                // matrix stays as it is.
                if (value.Rows >= dim - 1 && value.Cols >= dim - 1)
                {
                    // Only the top-left 2x2 of the value is copied; the translation column of this
                    // transformation is left unchanged.
                    Matrix sub = value.SubMatrix(2, 2);
                    matrix.CopyFrom(sub, 0, 0);
                }
            }
        }

        // Scale factor
        [XmlIgnore]
        public double Factor
        {
            // Only entry [0, 0] is read, so with two per-axis factors this returns the first-axis
            // factor alone.
            get { return matrix[0, 0]; }
        }

        #endregion

        #region Constructors

        public Scale2D()
        {
        }

        /// <summary>
        /// Scale matrix constructor
        /// </summary>
        public Scale2D(Matrix matrix)
        {
            // Only the top-left 2x2 block is taken from the argument; any translation part it
            // carries is not copied.
            Matrix sub = matrix.SubMatrix(2, 2);
            this.matrix.CopyFrom(sub, 0, 0);
        }

        public Scale2D(double[,] array)
        {
            Matrix matrix = new Matrix(array);
            Matrix sub = matrix.SubMatrix(2, 2);
            this.matrix.CopyFrom(sub, 0, 0);
        }

        /// <summary>
        /// Constructor of the matrix of the affine transformation that represents the scale, uner the hypothesis that the fixed point is the origin;
        /// In this case the scale matrix is a diagonal matrix
        /// </summary>
        /// <param name="factor"> The reciprocal of the isotropical scale factor  </param>
        public Scale2D(double factor)
        {
            // The off-diagonal entries are not set here, so the block is diagonal with the same
            // factor on both axes.
            Matrix sub = new Matrix(2, 2);
            sub[0, 0] = factor;
            sub[1, 1] = factor;
            matrix.CopyFrom(sub, 0, 0);
        }

        /// <summary>
        /// Constructor of the matrix of the affine transformation that represents the scale, in the hypothesis that the fixed point is the origin;
        /// In this case the scale matrix is a diagonal matrix
        /// </summary>
        /// <param name="factor1"> The reciprocal of the scale factor along the first axis </param>
        /// <param name="factor2"> The reciprocal of the scale factor along the second axis </param>
        public Scale2D(double factor1, double factor2)
        {
            Matrix sub = new Matrix(2, 2);
            sub[0, 0] = factor1;
            sub[1, 1] = factor2;
            matrix.CopyFrom(sub, 0, 0);
        }

        /// <summary>
        /// Constructor of the matrix of the affine transformation that represents the scale, with specified fixed points for coordinates;
        /// In this case the scale matrix is NOT a diagonal matrix
        /// </summary>
        /// <param name="factor"> The reciprocal of the isotropical scale factor  </param>
        public Scale2D(double factor, Point2D fixedPoint)
        {
            Matrix sub = new Matrix(2, 2);
            sub[0, 0] = factor;
            sub[1, 1] = factor;
            matrix.CopyFrom(sub, 0, 0);
            Matrix fp = new Matrix(2, 1);
            fp[0, 0] = (1 - factor) * fixedPoint.X;
            fp[1, 0] = (1 - factor) * fixedPoint.Y;
            // The translation column (column 2, rows 0 and 1) holds (1 - factor) times the point's
            // coordinates; e.g. factor 2 and point (3, 4) give rows [2 0 -3] and [0 2 -4].
            matrix.CopyFrom(fp, 0, 2);
        }

        /// <summary>
        /// Constructor of the matrix of the affine transformation that represents the scale, with specified fixed points for coordinates;
        /// In this case the scale matrix is NOT a diagonal matrix
        /// </summary>
        /// <param name="factor1"> The reciprocal of the scale factor along the first axis </param>
        /// <param name="factor2"> The reciprocal of the scale factor along the second axis </param>
        public Scale2D(double factor1, double factor2, Point2D fixedPoint)
        {
            Matrix sub = new Matrix(2, 2);
            sub[0, 0] = factor1;
            sub[1, 1] = factor2;
            matrix.CopyFrom(sub, 0, 0);
            Matrix fp = new Matrix(2, 1);
            fp[0, 0] = (1 - factor1) * fixedPoint.X;
            fp[1, 0] = (1 - factor2) * fixedPoint.Y;
            // As in the uniform case, (1 - factor) times X and Y are written into column 2, beside the
            // per-axis factors on the diagonal.
            matrix.CopyFrom(fp, 0, 2);
        }

        #endregion

        #region Methods

		public override object Clone()
		{
            return base.Clone();
		}

		#endregion
	}
}
