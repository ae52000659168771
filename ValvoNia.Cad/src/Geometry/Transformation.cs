/*
 * Transformation holds a square matrix whose size is dim. The constructors take the row count as
 * the dimension and keep the dim by dim block that SubMatrix returns. Equality compares only the
 * matrices, through Matrix's == operator. Reverse replaces the matrix with its inverse.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry
{
	[Serializable()]
	[XmlRoot("Transformation")]
	public abstract class Transformation : ICloneable, IEquatable<Transformation>
	{
		[XmlElement("Matrix", Order = 0)]
		public Matrix Matrix { get { return matrix; } set { if (value.Rows >= dim && value.Cols >= dim) { matrix = value.SubMatrix(dim, dim); } } }
		protected Matrix matrix;
		[XmlIgnore]
		public int Dimension { get { return dim; } }
		protected int dim;

		public Transformation()
		{
			matrix = new Matrix(0, 0);
			dim = 0;
		}
		public Transformation(Matrix matrix)
		{
			dim = matrix.Rows;
			// Cutting to dim columns makes the stored matrix square; a 3 by 4 input gives dim 3
			// and a 3 by 3 matrix.
			this.matrix = matrix.SubMatrix(dim, dim);
		}
		public Transformation(double[,] array)
		{
			dim = array.GetLength(0);
			matrix = new Matrix(array).SubMatrix(dim, dim);
		}
		public Transformation(int dim)
		{
			this.dim = dim;
			matrix = Matrix.Identity(dim);
		}

		/// <summary>
		/// The clone gets its own copy of the matrix, so changing one leaves the other as it is.
		/// </summary>
		public virtual Object Clone()
		{
			Transformation clone = (Transformation)MemberwiseClone();
			clone.matrix = (Matrix)matrix.Clone();
			return clone;
		}

		public static bool operator ==(Transformation left, Transformation right)
		{
			if ((object)left == null && (object)right == null) return true;
			if ((object)left == null) return false;
			if ((object)right == null) return false;
			if (left.Matrix == right.Matrix) return true;
			return false;
		}
		public static bool operator !=(Transformation left, Transformation right)
		{
			return !(left == right);
		}
		public bool Equals(Transformation other)
		{
			return this == other;
		}

		public override bool Equals(Object other)
		{
			return (other is Transformation && this == (Transformation)other);
		}
		public override int GetHashCode()
		{
			// The hash depends only on the matrix size, so any two matrices of one size hash
			// alike, e.g. 3 by 3 gives 96.
			return (object)matrix == null ? 0 : matrix.Rows * 31 + matrix.Cols;
		}

		public void Reverse()
		{
			Matrix inverseMatrix = null;
			// Inverse delivers its result through the out parameter, and the matrix is replaced by
			// whatever that result is.
			matrix.Inverse(out inverseMatrix);
			matrix = inverseMatrix;
		}
	}
}
