/*
 * Represents 3D transformations as 4x4 homogeneous matrices held in an inherited matrix field,
 * with column 3 carrying the translation and row 3 checked against (0, 0, 0, 1). Transformation3D
 * builds translation, rotation, scale and mirror views by passing its matrix to each type's
 * constructor, and writes them back by copying their matrices in at fixed offsets. The Is*
 * checkers classify the matrix by separating its linear block, translation column and bottom row
 * and testing each part. Every checker other than IsIdentity returns false for the identity.
 * Translation3D starts from the identity and changes only column 3.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
	[Serializable]
	[XmlRoot("Transformation3D")]
	public class Transformation3D : Transformation, ICloneable
	{
		#region Properties

		[XmlIgnore]
		public Identity3D Identity
		{
			get { return new Identity3D(this.matrix); }
			set
			{
				// Copied from (0, 0), so only the cells covered by IdentityMatrix are overwritten
				// and the rest of the matrix keeps its values.
				ValvoNia.Cad.Geometry.Array.Matrix matrix2 = value.IdentityMatrix;
				this.matrix.CopyFrom(matrix2, 0, 0);
			}
		}

		[XmlIgnore]
		public Translation3D Translation
		{
			get { return new Translation3D(this.matrix); }
			set
			{
				// The translation vector becomes a column written from row 0 of column 3, so the
				// linear block and bottom row are left as they were.
				ValvoNia.Cad.Geometry.Array.Matrix matrix2 = ValvoNia.Cad.Geometry.Array.Vector.ToMatrix(value.TranslationVector);
				this.matrix.CopyFrom(matrix2, 0, 3);
			}
		}

		[XmlIgnore]
		public Rotation3D Rotation
		{
			get { return new Rotation3D(this.matrix); }
			set
			{
				ValvoNia.Cad.Geometry.Array.Matrix matrix2 = value.RotationMatrix;
				this.matrix.CopyFrom(matrix2, 0, 0);
			}
		}

		[XmlIgnore]
		public Scale3D Scale
		{
			get { return new Scale3D(this.matrix); }
			set
			{
				ValvoNia.Cad.Geometry.Array.Matrix matrix2 = value.ScaleMatrix;
				this.matrix.CopyFrom(matrix2, 0, 0);
			}
		}

		[XmlIgnore]
		public Mirror3D Mirror
		{
			get { return new Mirror3D(this.matrix); }
			set
			{
				ValvoNia.Cad.Geometry.Array.Matrix matrix2 = value.MirrorMatrix;
				this.matrix.CopyFrom(matrix2, 0, 0);
			}
		}

		#endregion Properties

		#region Property Checkers

		[XmlIgnore]
		public bool IsIdentity
		{
			// Whether this compares cell values or references depends on Matrix's == operator.
			get { return this.matrix == ValvoNia.Cad.Geometry.Array.Matrix.Identity(4); }
		}

		[XmlIgnore]
		public bool IsTranslation
		{
			get
			{
				// Starts from the 4x4 identity and overwrites its upper block with SubMatrix(3,
				// 3), so the comparison below ignores translation and the bottom row.
				ValvoNia.Cad.Geometry.Array.Matrix matrix = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
				Translation3D translation = new Translation3D();

				ValvoNia.Cad.Geometry.Array.Vector vector = new ValvoNia.Cad.Geometry.Array.Vector(4);

				if (this.IsIdentity == false)
				{
					translation = this.Translation;
					matrix.CopyFrom(this.matrix.SubMatrix(3, 3), 0, 0);
					// SubMatrix(3, 0, 1, 4) is row 3, which must be (0, 0, 0, 1) for a plain
					// homogeneous transformation.
					vector = new ValvoNia.Cad.Geometry.Array.Vector(ValvoNia.Cad.Geometry.Array.Matrix.ToVectorArray(this.Matrix.SubMatrix(3, 0, 1, 4)));

					// A pure translation needs an identity linear block, a non-zero column 3 and
					// that bottom row. For example, column 3 = (2, 0, 0) with identity elsewhere
					// returns true.
					if (matrix == ValvoNia.Cad.Geometry.Array.Matrix.Identity(4))
					{
						if (translation.Matrix != new Translation3D(new Vector3D(0, 0, 0)).Matrix)
						{
							if (vector == new ValvoNia.Cad.Geometry.Array.Vector(new double[] { 0, 0, 0, 1 }))
							{
								return true;
							}
						}
					}
				}

				return false;
			}
		}

		[XmlIgnore]
		public bool IsRotation
		{
			get
			{
				ValvoNia.Cad.Geometry.Array.Matrix matrix = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
				Translation3D translation = new Translation3D();
				ValvoNia.Cad.Geometry.Array.Vector vector = new ValvoNia.Cad.Geometry.Array.Vector(4);
				Vector3D vectorColumn1 = new Vector3D();
				Vector3D vectorColumn2 = new Vector3D();
				Vector3D vectorColumn3 = new Vector3D();

				if (this.IsIdentity == false)
				{
					translation = this.Translation;
					vector = new ValvoNia.Cad.Geometry.Array.Vector(ValvoNia.Cad.Geometry.Array.Matrix.ToVectorArray(this.Matrix.SubMatrix(3, 0, 1, 4)));
					matrix.CopyFrom(this.matrix.SubMatrix(3, 3), 0, 0);

					// A rotation needs a non-identity linear block, zero translation and the
					// standard bottom row, and then the orthonormality tests below.
					if (matrix != ValvoNia.Cad.Geometry.Array.Matrix.Identity(4))
					{
						if (translation.Matrix == new Translation3D(new Vector3D(0, 0, 0)).Matrix)
						{
							if (vector == new ValvoNia.Cad.Geometry.Array.Vector(new double[] { 0, 0, 0, 1 }))
							{
								// Columns 0, 1 and 2 of the linear block, each read as a 3-element
								// vector.
								vectorColumn1 = new Vector3D(matrix.SubMatrix(0, 0, 3, 1).VectorColumn(0).ToArray());
								vectorColumn2 = new Vector3D(matrix.SubMatrix(0, 1, 3, 1).VectorColumn(0).ToArray());
								vectorColumn3 = new Vector3D(matrix.SubMatrix(0, 2, 3, 1).VectorColumn(0).ToArray());

								// Columns 0 and 1 must be orthogonal within 1e-6 and of unit
								// length within 1e-4.
								if (System.Math.Abs(Vector3D.Dot(vectorColumn1, vectorColumn2)) < 1e-6)
								{
									if (System.Math.Abs(vectorColumn1.Length - 1.0) < 0.0001)
									{
										if (System.Math.Abs(vectorColumn2.Length - 1.0) < 0.0001)
										{
											// Column 2 must equal the cross product of columns 0
											// and 1, which rules out reflections. The tolerance
											// here is whatever Vector3D's == applies.
											if (Vector3D.Cross(vectorColumn1, vectorColumn2) == vectorColumn3)
											{
												double determinant = 0.0;

												// If Determinant reports failure, the matrix is
												// treated as not a rotation. Otherwise the
												// determinant must be 1 within 1e-4.
												if (matrix.SubMatrix(3, 3).Determinant(out determinant) == true)
												{
													if (System.Math.Abs(determinant - 1.0) < 0.0001)
													{
														return true;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				return false;
			}
		}

		[XmlIgnore]
		public bool IsTransRotation
		{
			get
			{
				ValvoNia.Cad.Geometry.Array.Matrix matrix = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
				Translation3D translation = new Translation3D();
				ValvoNia.Cad.Geometry.Array.Vector vector = new ValvoNia.Cad.Geometry.Array.Vector(4);

				if (this.IsIdentity == false)
				{
					translation = this.Translation;
					vector = new ValvoNia.Cad.Geometry.Array.Vector(ValvoNia.Cad.Geometry.Array.Matrix.ToVectorArray(this.Matrix.SubMatrix(3, 0, 1, 4)));
					matrix.CopyFrom(this.matrix.SubMatrix(3, 3), 0, 0);

					// Needs both a non-identity linear block and a non-zero translation. The
					// translation check uses Translation3D.IsValid, which is IsTranslation on the
					// extracted column and so holds for any non-zero column 3.
					if (matrix != ValvoNia.Cad.Geometry.Array.Matrix.Identity(4))
					{
						if (translation.Matrix != new Translation3D(new Vector3D(0, 0, 0)).Matrix)
						{
							if (vector == new ValvoNia.Cad.Geometry.Array.Vector(new double[] { 0, 0, 0, 1 }))
							{
								if ((this.Rotation.IsValid() == true) && (translation.IsValid() == true))
								{
									return true;
								}
							}
						}
					}
				}

				return false;
			}
		}

		[XmlIgnore]
		public bool IsScale
		{
			get
			{
				ValvoNia.Cad.Geometry.Array.Matrix matrix = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
				Translation3D translation = new Translation3D();
				ValvoNia.Cad.Geometry.Array.Vector vector = new ValvoNia.Cad.Geometry.Array.Vector(4);

				if (this.IsIdentity == false)
				{
					translation = this.Translation;
					vector = new ValvoNia.Cad.Geometry.Array.Vector(ValvoNia.Cad.Geometry.Array.Matrix.ToVectorArray(this.Matrix.SubMatrix(3, 0, 1, 4)));
					matrix.CopyFrom(this.matrix.SubMatrix(3, 3), 0, 0);

					if (matrix != ValvoNia.Cad.Geometry.Array.Matrix.Identity(4))
					{
						if (translation.Matrix == new Translation3D(new Vector3D(0, 0, 0)).Matrix)
						{
							if (vector == new ValvoNia.Cad.Geometry.Array.Vector(new double[] { 0, 0, 0, 1 }))
							{
								// Off-diagonal cells must be exactly zero and all three diagonal
								// cells must share one sign. For example, diag(2, 2, 3) passes,
								// while diag(-1, 1, 1) fails here and is handled by IsMirror.
								if ((matrix[0, 1] == 0.0) && (matrix[0, 2] == 0.0) && (matrix[1, 0] == 0.0) && (matrix[1, 2] == 0.0) && (matrix[2, 0] == 0.0) && (matrix[2, 1] == 0.0) && (Utility.GetSign(matrix[0, 0]) == Utility.GetSign(matrix[1, 1])) && (Utility.GetSign(matrix[1, 1]) == Utility.GetSign(matrix[2, 2])))
								{
									return true;
								}
							}
						}
					}
				}

				return false;
			}
		}

		[XmlIgnore]
		public bool IsMirror
		{
			get
			{
				ValvoNia.Cad.Geometry.Array.Matrix matrix = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
				Translation3D translation = new Translation3D();
				ValvoNia.Cad.Geometry.Array.Vector vector = new ValvoNia.Cad.Geometry.Array.Vector(4);

				if (this.IsIdentity == false)
				{
					translation = this.Translation;
					vector = new ValvoNia.Cad.Geometry.Array.Vector(ValvoNia.Cad.Geometry.Array.Matrix.ToVectorArray(this.Matrix.SubMatrix(3, 0, 1, 4)));
					matrix.CopyFrom(this.matrix.SubMatrix(3, 3), 0, 0);

					if (matrix != ValvoNia.Cad.Geometry.Array.Matrix.Identity(4))
					{
						if (translation.Matrix == new Translation3D(new Vector3D(0, 0, 0)).Matrix)
						{
							if (vector == new ValvoNia.Cad.Geometry.Array.Vector(new double[] { 0, 0, 0, 1 }))
							{
								// Off-diagonal cells must be exactly zero and each diagonal cell
								// must be exactly ±1.
								if ((matrix[0, 1] == 0.0) && (matrix[0, 2] == 0.0) && (matrix[1, 0] == 0.0) && (matrix[1, 2] == 0.0) && (matrix[2, 0] == 0.0) && (matrix[2, 1] == 0.0) && (System.Math.Abs(matrix[0, 0]) == 1.0) && (System.Math.Abs(matrix[1, 1]) == 1.0) && (System.Math.Abs(matrix[2, 2]) == 1.0))
								{
									// At least one diagonal sign must differ from the others. For
									// example, diag(-1, 1, 1) returns true, while diag(-1, -1, -1)
									// has matching signs and returns false.
									if ((Utility.GetSign(matrix[0, 0]) != Utility.GetSign(matrix[1, 1])) || (Utility.GetSign(matrix[1, 1]) != Utility.GetSign(matrix[2, 2])) || (Utility.GetSign(matrix[0, 0]) != Utility.GetSign(matrix[2, 2])))
									{
										return true;
									}
								}
							}
						}
					}
				}

				return false;
			}
		}

		#endregion Property Checkers

		#region Constructors

		/// <summary>
		/// Dimension 4 is passed to the base, and the matrix starts as the 4x4 identity.
		/// </summary>
		public Transformation3D()
			: base(4)
		{
			this.matrix = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
		}

		public Transformation3D(ValvoNia.Cad.Geometry.Array.Matrix matrix)
			: this()
		{
			// Replaces the identity set by this() with the given matrix as passed, without
			// checking its size.
			this.matrix = matrix;
		}

		public Transformation3D(double[,] array)
			: this()
		{
			this.matrix = new ValvoNia.Cad.Geometry.Array.Matrix(array);
		}

		#endregion Constructors

		#region Public Methods

		public override object Clone()
		{
			return base.Clone();
		}

		#endregion Public Methods

		#region Operator Overloading

		/// <summary>
		/// Adds the two matrices cell by cell, which is not the same as composing the
		/// transformations.
		/// </summary>
		public static Transformation3D operator +(Transformation3D a, Transformation3D b)
		{
			return new Transformation3D(a.Matrix + b.Matrix);
		}

		public static Transformation3D operator -(Transformation3D a, Transformation3D b)
		{
			return new Transformation3D(a.Matrix - b.Matrix);
		}

		/// <summary>
		/// Composition by matrix product. Swapping the operands generally gives a different result,
		/// because matrix multiplication is not commutative.
		/// </summary>
		public static Transformation3D operator *(Transformation3D a, Transformation3D b)
		{
			return new Transformation3D(a.Matrix * b.Matrix);
		}

		#endregion Operator Overloading

		#region Overrides

		/// <summary>
		/// The base version accepts any matrix. Translation3D overrides it with a stricter test.
		/// </summary>
		public virtual bool IsValid()
		{
			return true;
		}

		#endregion Overrides

		#region Matrix Translation Point User Area

		/// <summary>
		/// Applies TransformBy to the parameter and returns it, so callers should use the return
		/// value.
		/// </summary>
		public Point3D Transform(Point3D point)
		{
			point.TransformBy(this.Matrix);
			return point;
		}
		#endregion Matrix Translation Point User Area
	}

	[Serializable]
	[XmlRoot("Translation3D")]
	public class Translation3D : Transformation3D, ICloneable
	{
		#region Properties

		[XmlIgnore]
		public ValvoNia.Cad.Geometry.Array.Matrix TranslationMatrix
		{
			get
			{
				// Reads rows 0 to dim - 2 of column 3. With dim 4, that is the three translation
				// components.
				return this.matrix.SubMatrix(0, 3, this.dim - 1, 1);
			}
			set
			{
				// Values with too few rows or no columns are ignored silently and leave the
				// translation unchanged.
				if (value.Rows < this.dim - 1)
				{
					return;
				}

				if (value.Cols < 1)
				{
					return;
				}

				// Only the first three rows of the first column are copied, into column 3.
				ValvoNia.Cad.Geometry.Array.Matrix matrix2 = value.SubMatrix(3, 1);
				this.matrix.CopyFrom(matrix2, 0, 3);
			}
		}

		[XmlIgnore]
		public ValvoNia.Cad.Geometry.Array.Vector TranslationVector
		{
			get
			{
				return ValvoNia.Cad.Geometry.Array.Matrix.ToVector(this.matrix.SubMatrix(0, 3, this.dim - 1, 1));
			}
			set
			{
				// A vector shorter than dim - 1 is ignored silently.
				if (value.Rows >= this.dim - 1)
				{
					ValvoNia.Cad.Geometry.Array.Matrix matrix = ValvoNia.Cad.Geometry.Array.Vector.ToMatrix(value).SubMatrix(this.dim - 1, 1);
					this.matrix.CopyFrom(matrix, 0, 3);
				}
			}
		}

		#endregion Properties

		#region Constructors
		/// <summary>
		/// The base constructor supplies the identity, so this is a zero translation.
		/// </summary>
		public Translation3D()
		{
		}

		public Translation3D(ValvoNia.Cad.Geometry.Array.Matrix matrix)
		{
			// A matrix smaller than 3 rows by 4 columns leaves the identity in place instead of
			// throwing.
			if (matrix.Cols < 4)
			{
				return;
			}

			if (matrix.Rows < 3)
			{
				return;
			}

			// Only rows 0 to 2 of column 3 are taken, so any rotation or scale in the source
			// matrix is dropped.
			this.matrix.CopyFrom(matrix.SubMatrix(0, 3, 3, 1), 0, 3);
		}

		public Translation3D(double[,] array)
		{
			ValvoNia.Cad.Geometry.Array.Matrix matrix = new ValvoNia.Cad.Geometry.Array.Matrix(array);
			// Uses the first three rows of the array's first column as the translation.
			this.matrix.CopyFrom(matrix.SubMatrix(3, 1), 0, 3);
		}

		public Translation3D(ValvoNia.Cad.Geometry.Array.Vector vector)
		{
			ValvoNia.Cad.Geometry.Array.Matrix matrix = ValvoNia.Cad.Geometry.Array.Vector.ToMatrix(vector);
			this.matrix.CopyFrom(matrix.SubMatrix(3, 1), 0, 3);
		}

		public Translation3D(Vector3D vector)
		{
			ValvoNia.Cad.Geometry.Array.Matrix matrix = new ValvoNia.Cad.Geometry.Array.Matrix(vector.ToArray());
			this.matrix.CopyFrom(matrix.SubMatrix(3, 1), 0, 3);
		}

		#endregion Constructors

		#region Public Methods

		public override object Clone()
		{
			return base.Clone();
		}
		#endregion Public Methods

		#region Overridden Methods

		public override bool IsValid()
		{
			// A zero translation fails IsTranslation, so an untranslated Translation3D reports
			// itself invalid.
			return this.IsTranslation;
		}

		#endregion Overridden Methods
	}
}
