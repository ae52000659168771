/*
 * Builds plane rotations about the origin or about a given point, keeping the linear part in the
 * top-left 2x2 of the inherited matrix. The angle constructors fill the standard cosine-sine
 * block, and the fixed-point constructor adds a translation so the chosen point stays in place.
 * Validity is left to the inherited IsRotation check.
 */
using System;
using System.Xml.Serialization;


namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable, XmlRoot("Rotation2D")]
    public class Rotation2D : Transformation2D, ICloneable
    {
        [XmlIgnore]
        public ValvoNia.Cad.Geometry.Array.Matrix RotationMatrix
        {
            get
            {
                return matrix.SubMatrix(dim - 1, dim - 1);
            }
            set
            {
                ValvoNia.Cad.Geometry.Array.Matrix r = default;
                // Values with fewer than dim - 1 rows or columns are ignored, and the rotation is
                // left as it was.
                if(
                (value.Rows >= dim - 1) && (value.Cols >= dim - 1))
                {
                    r = value.SubMatrix(2, 2);
                    matrix.CopyFrom(r, 0, 0);
                }
            }
        }

        [XmlIgnore]
        public static Rotation2D HalfPI
        {
            get
            {
                // A quarter turn counterclockwise: (1, 0) maps to (0, 1), matching
                // Rotation2D(Math.PI / 2) up to rounding.
                return new Rotation2D(new ValvoNia.Cad.Geometry.Array.Matrix(2, 2)
                {
                    [0, 0] = 0, [0, 1] = -1,

                    [1, 0] = 1, [1, 1] = 0
                });

            }
        }

        [XmlIgnore]
        public static Rotation2D PI
        {
            get
            {
                // A half turn, negating both coordinates: (3, 4) becomes (-3, -4).
                return new Rotation2D(new ValvoNia.Cad.Geometry.Array.Matrix(2, 2)
                {
                    [0, 0] = -1, [0, 1] = 0,

                    [1, 0] = 0, [1, 1] = -1
                });

            }
        }

        public Rotation2D()
        {

        }

        public Rotation2D(ValvoNia.Cad.Geometry.Array.Matrix matrix)
        {
            this.matrix.CopyFrom(matrix.SubMatrix(2, 2), 0, 0);
        }

        public Rotation2D(double[,] array)
        {
            matrix.CopyFrom(new ValvoNia.Cad.Geometry.Array.Matrix(array).SubMatrix(2, 2), 0, 0);
        }

        /// <summary>
        /// Creates a Rotation2D by using an angle value.
        /// </summary>
        /// <param name="angle">Angle expressed in radians</param>
        public Rotation2D(double angle)
        {
            ValvoNia.Cad.Geometry.Array.Matrix matrix2D = new ValvoNia.Cad.Geometry.Array.Matrix(2, 2);
            // Positive angles turn counterclockwise; for angle = Math.PI / 2 the block is [0 -1; 1
            // 0].
            matrix2D[0, 0] = Math.Cos(angle);
            matrix2D[0, 1] = -1 * Math.Sin(angle);
            matrix2D[1, 0] = Math.Sin(angle);
            matrix2D[1, 1] = Math.Cos(angle);
            matrix.CopyFrom(matrix2D, 0, 0);
        }
        
        
        
        /// <summary>
        /// Construct the matrix around a fixed point.
        /// </summary>
        /// <param name="angle">Angle expressed in radians</param>
        /// <param name="fixedPoint"></param>
        public Rotation2D(double angle, Point2D fixedPoint)
        {
            Point2D fixedPointTransformed = default;
            Translation2D translation = default;
            ValvoNia.Cad.Geometry.Array.Matrix matrix3D = new ValvoNia.Cad.Geometry.Array.Matrix(3, 3);
            matrix3D[0, 0] = Math.Cos (angle);
            matrix3D[0, 1] = -1 * Math.Sin (angle);
            matrix3D[0, 2] = 0;
            matrix3D[1, 0] = Math.Sin (angle);
            matrix3D[1, 1] = Math.Cos (angle);
            matrix3D[1, 2] = 0;
            matrix3D[2, 0] = 0;
            matrix3D[2, 1] = 0;
            matrix3D[2, 2] = 1;
            // TransformBy is called on a copy, so the argument is left alone; a null fixedPoint
            // fails at this Clone call.
            fixedPointTransformed = (Point2D)fixedPoint.Clone();
            fixedPointTransformed.TransformBy(matrix3D);
            // The translation brings the rotated point back to where it started: for angle π/2 and
            // fixed point (1, 0), the rotated point is (0, 1) and the shift is (1, -1).
            translation = new Translation2D(
            new Vector2D(fixedPoint - fixedPointTransformed));
            matrix.CopyFrom(matrix3D, 0, 0);
            // The translation is multiplied on the left, so the rotation is applied first and the
            // shift second: (2, 0) goes to (0, 2) and then to (1, 1), its quarter turn about (1,
            // 0).
            matrix = translation.Matrix * matrix;
        }
        
        /// <summary>
        /// Creates a copy of this istance.
        /// </summary>
        public override object Clone()
        {
            return base.Clone();
        }
        
        /// <summary>
        /// Verifies the validity of an istance.
        /// </summary>
        public override bool IsValid()
        {
            return IsRotation;
        }
        
    }
}
