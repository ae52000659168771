using System;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Base.Tools;
using System.Xml.Serialization;


namespace ValvoNia.Cad.Geometry.Geometry3D
{
	/// <summary>
	/// Un sistema di coordinate ortonormale definito nello spazio 3D (in caso contrario, viene normalizzato durante la costruzione).
	/// </summary>
	[Serializable, XmlRootAttribute("CoordinateSystem3D")]
	public class CoordinateSystem3D : ICloneable
	{
		private Point3D    origin;
		private Vector3D   axisX;
		private Vector3D   axisY;
		private Vector3D   axisZ;

        /// <summary>
        /// Origine del sistema di coordinate.
        /// </summary>
        [XmlElement("Origin", Order = 0)]
		public Point3D Origin
		{
			get { return this.origin; }
			set { this.origin = value; }
		}

		/// <summary>
		/// Asse X del sistema di coordinate.
		/// </summary>
		[XmlElement("AxisX", Order = 1)]
		public Vector3D AxisX
		{
			get { return this.axisX; }
			set { this.axisX = value; }
		}
		
		/// <summary>
		/// Asse Y del sistema di coordinate.
		/// </summary>
		[XmlElement("AxisY", Order = 2)]
		public Vector3D AxisY
		{
			get { return this.axisY; }
			set { this.axisY = value; }
		}
		
		/// <summary>
		/// Asse Z del sistema di coordinate.
		/// </summary>
		[XmlElement("AxisZ", Order = 3)]
		public Vector3D AxisZ
		{
			get 
			{
				// When no explicit Z axis is stored, Z is derived each time as X cross Y, so it
				// follows later changes to the two axes.
				if (this.axisZ == null && this.axisX != null && this.axisY != null)	return Vector3D.Cross(axisX, axisY);
				else																return this.axisZ; 
			}
			set { this.axisZ = value; }
		}

        /// <summary>
        /// Crea un sistema di coordinate per default.
        /// </summary>
        public CoordinateSystem3D()
        {
            origin = new Point3D(0, 0, 0);
            this.axisX = Vector3D.AxisX;
            this.axisY = Vector3D.AxisY;
            // Z is left null so the AxisZ getter derives it from X and Y.
            this.axisZ = null;
        }
        
        /// <summary>
        /// Crea un sistema di coordinate dato un'origine e due assi.
        /// </summary>
        /// <param name="origin">Origine.</param>
        /// <param name="axisX">Direzione di X.</param>
        /// <param name="axisY">Direzione di Y.</param>
        public CoordinateSystem3D(Point3D origin, Vector3D axisX, Vector3D axisY)
		{
			this.origin = origin;
			this.axisX    = (Vector3D)axisX.Clone();
			this.axisY    = (Vector3D)axisY.Clone();

			// Axes are normalized but not made orthogonal; a skewed X and Y stay skewed.
			this.axisX.Normalize();
			this.axisY.Normalize();
		}

		/// <summary>
		/// Crea un sistema di coordinate dato un'origine e tre assi.
		/// </summary>
		/// <param name="origin">Origine.</param>
		/// <param name="axisX">Direzione di X.</param>
		/// <param name="axisY">Direzione di Y.</param>
		/// <param name="axisZ">Direzione di Z.</param>
		public CoordinateSystem3D(Point3D origin, Vector3D axisX, Vector3D axisY, Vector3D axisZ) : this(origin, axisX, axisY)
		{
			// An explicit Z replaces the derived one and is only normalized, not checked against X
			// cross Y.
			this.axisZ    = (Vector3D)axisZ.Clone();
			this.axisZ.Normalize();
		}

		/// <summary>
		/// Crea un sistema di coordinate partendo da una matrice di trasformazione 4X4.
		/// </summary>
		public CoordinateSystem3D(Array.Matrix matrix)
		{
			int rows, cols;
			Array.Matrix.GetDimension(matrix, out rows, out cols);

			// The check passes when either dimension is 4, so a 4x3 or 3x4 matrix is accepted and
			// then indexed up to column 3.
			if
            (
				rows == 4 || cols == 4
			)
			{
				// Columns 0, 1 and 2 hold the axes and column 3 the origin, the same layout
				// FromLocalToGlobal writes.
				axisX = new Vector3D(matrix[0,0], matrix[1,0], matrix[2,0]);
                axisZ = new Vector3D(matrix[0,2], matrix[1,2], matrix[2,2]);
                axisY = new Vector3D(matrix[0,1], matrix[1,1], matrix[2,1]);
                origin = new Vector3D(matrix[0, 3], matrix[1, 3], matrix[2, 3]);
            }
			else throw new ArgumentOutOfRangeException("Too many rows.");
		}

		/// <summary>
		/// Clone
		/// </summary>
		public object Clone()
		{
			CoordinateSystem3D returnCS = new CoordinateSystem3D();
			// Axes that are null in the source keep the default values of the new instance, so a
			// null X or Y comes back as the world axis.
			if (origin != null) returnCS.Origin = (Point3D)origin.Clone();
			if (axisX  != null) returnCS.AxisX  = (Vector3D)axisX.Clone();
			if (axisY  != null) returnCS.AxisY  = (Vector3D)axisY.Clone();
			if (axisZ  != null) returnCS.AxisZ  = (Vector3D)axisZ.Clone();
			return returnCS;
		}

        /// <summary>
        /// Crea la trasformazione dal sistema di riferimento di WorldXYZ a quello desiderato.
        /// </summary>
        public Transformation3D FromLocalToGlobal()
        {
            try
            {
                Array.Matrix m = Array.Matrix.Identity(4);
                // Entries are rounded to Eps6 so near-zero noise such as 1e-17 becomes 0 in the
                // matrix.
                m[0, 0] = Base.Tools.Math.Round(axisX.X, Base.Tools.Math.Eps6, false);
                m[0, 1] = Base.Tools.Math.Round(axisY.X, Base.Tools.Math.Eps6, false);
                m[0, 2] = Base.Tools.Math.Round(AxisZ.X, Base.Tools.Math.Eps6, false);
                m[1, 0] = Base.Tools.Math.Round(axisX.Y, Base.Tools.Math.Eps6, false);
                m[1, 1] = Base.Tools.Math.Round(axisY.Y, Base.Tools.Math.Eps6, false);
                m[1, 2] = Base.Tools.Math.Round(AxisZ.Y, Base.Tools.Math.Eps6, false);
                m[2, 0] = Base.Tools.Math.Round(axisX.Z, Base.Tools.Math.Eps6, false);
                m[2, 1] = Base.Tools.Math.Round(axisY.Z, Base.Tools.Math.Eps6, false);
                m[2, 2] = Base.Tools.Math.Round(AxisZ.Z, Base.Tools.Math.Eps6, false);

                // Translation times rotation, so points are rotated into the frame first and then
                // moved to the origin.
                return new Transformation3D(new Translation3D(new Vector3D(Origin)).Matrix * m);
            }

            catch
            {
                // Any failure, such as a null axis, is passed on to the caller.
                throw;
            }
        }

        /// <summary>
        /// Crea la trasformazione di coordinate dal sistema locale a quello di riferimento.
        /// </summary>
        public Transformation3D FromGlobalToLocal()
        {
            try
            {
                Transformation3D backToWorld = this.FromLocalToGlobal();
                ValvoNia.Cad.Geometry.Array.Matrix m = null;
                // A singular matrix, for example from parallel X and Y axes, gives the identity
                // instead of an error.
                if (backToWorld.Matrix.Inverse(out m)) return new Transformation3D(m);
                else return new Transformation3D(Array.Matrix.Identity(4));
            }
            catch { throw; }
        }

        /// <summary>
        /// Ritorna la trasformazione corrispondente al cambio di coordinate dal sistema locale al WorldXY 
        /// aventi la cs come sistema di riferimento.
        /// </summary>
        public Transformation3D ToAnotherCS(CoordinateSystem3D csTo)
        {
            // Calcola la trasformazione di coordinate dall'origine (una WCS) al worldXY.
            Transformation3D worldToThis = this.FromLocalToGlobal();

            // Ritorna la trasformazione di coordinate dalla origine al WorldXy e dal WorldXY a questo
            // sistema di coordinate.
            return csTo.FromGlobalToLocal() * worldToThis;
        }

        /// <summary>
        /// Ritorna la trasformazione corrispondente al cambio di coordinate dal sistema cartesiano 3D
        /// al sistema locale aventi la cs regerimento.
        /// </summary>
        public Transformation3D FromAnotherCS(CoordinateSystem3D csFrom)
        {
            // Calcola la trasformazione di coordinate dell'origine dal worldXY.
            Transformation3D backToWorld = csFrom.FromLocalToGlobal();

            // Ritorna la trasformazione di coordinate dalla osa al WorldXY e dal World al
            // nuovo sistema di coordinate.
            return this.FromGlobalToLocal() * backToWorld;
        }

        /// <summary>
        /// Esegue la trasformazione rigida sul sistema di riferimento.
        /// </summary>
        public void TransformBy(Transformation3D transformation)
        {
            // Z is recomputed from the transformed X and Y, so a stored explicit Z is replaced.
            if ((Transformation)transformation != null)
            {
                axisX.TransformBy(transformation.Matrix);
                axisY.TransformBy(transformation.Matrix);
                axisZ = Vector3D.Cross(axisX, axisY);
                origin.TransformBy(transformation.Matrix);
            }
        }

        /// <summary>
        /// Ritorna la trasformazione di coordinate dal sistema locale al global, rigirando il sistema locale come
        /// da sistema globale.
        /// </summary>
        public Transformation3D FromLocalToPositiveXYZ()
        {
            // Works on a clone so this instance is not changed.
            CoordinateSystem3D q = (CoordinateSystem3D)this.Clone();
            Transformation3D ret = q.FromLocalToGlobal();
            // After applying its own local-to-global transform, q is expressed in the transformed
            // frame; the rotations below then align its axes to world.
            q.TransformBy(ret);

            // Ruotiamo partendo da asse x.
            if  (q.AxisX != Vector3D.AxisX)
            {
                if (System.Math.Abs(q.AxisX.AngleFromXY) > Base.Tools.Math.Eps6)
                {
                    Rotation3D r1 = new Rotation3D(Vector3D.AxisY, q.AxisX.AngleFromXY);

                    q.TransformBy(r1);
                    // Each rotation is premultiplied, so ret applies the steps in the order they
                    // were found.
                    ret = r1 * ret;
                }

                if (System.Math.Abs(q.AxisX.AngleInXY) > Base.Tools.Math.Eps6)
                {
                    Rotation3D r2 = new Rotation3D(Vector3D.AxisZ, -q.AxisX.AngleInXY);

                    q.TransformBy(r2);
                    ret = r2 * ret;
                }
            }

            // Ruotiamo partendo da asse y.
            if (q.AxisY != Vector3D.AxisY)
            {
                if (System.Math.Abs(q.AxisY.AngleFromXY) > Base.Tools.Math.Eps6)
                {
                    Rotation3D r3 = new Rotation3D(Vector3D.AxisZ, q.AxisY.AngleFromXY);

                    q.TransformBy(r3);
                    ret = r3 * ret;
                }

                if (System.Math.Abs(q.AxisY.AngleInXY) > Base.Tools.Math.Eps6)
                {
                    Rotation3D r4 = new Rotation3D(Vector3D.AxisX, q.AxisY.AngleInXY);

                    q.TransformBy(r4);
                    ret = r4 * ret;
                }
            }

            // Ruotiamo partendo da asse z.
            if (q.AxisZ != Vector3D.AxisZ)
            {
                if (System.Math.Abs(q.AxisZ.AngleFromXY) > Base.Tools.Math.Eps6)
                {
                    Rotation3D r5 = new Rotation3D(Vector3D.AxisY, q.AxisZ.AngleFromXY);

                    q.TransformBy(r5);
                    ret = r5 * ret;
                }

                if (System.Math.Abs(q.AxisZ.AngleInXY) > Base.Tools.Math.Eps6)
                {
                    Rotation3D r6 = new Rotation3D(Vector3D.AxisX, q.AxisZ.AngleInXY);

                    q.TransformBy(r6);
                    ret = r6 * ret;
                }
            }

            return ret;
        }
    }
}
