/*
 * Represents a rotation as a Transformation whose 4x4 matrix takes only the upper-left 3x3 block
 * from its input. The rest of the matrix stays identity. Axis and angle are both read from
 * GetQuaternion, so they describe the same rotation, and validity is left to IsRotation.
 */
using Jalvavel.Cad.Geometry.Array;
namespace Jalvavel.Cad.Geometry.Transformations
{
    public partial class Rotation : Transformation, ICloneable, IEquatable<Rotation>
    {
        public Matrix RotationMatrix
        {
            get
            {
                return matrix.SubMatrix(3, 3);
            }
        }

        public Rotation() :
            base()
        {
        }
        public Rotation(Matrix matrix)
        {
            // The implicit base() call has already set a 4x4 identity, so any translation in the
            // input is dropped; e.g. a matrix with translation (1,2,3) gives a rotation with none.
            this.matrix.CopyFrom(matrix.SubMatrix(3, 3), 0, 0);
        }

        public Rotation(double[,] array)
        {
            matrix.CopyFrom(new Matrix(array).SubMatrix(3, 3), 0, 0);
        }
        public Rotation(Rotation tr) :this(tr.Matrix)
        {
        }

        public override bool IsValid()
        {
            return IsRotation();
        }

        public Vector3D GetAxis()
        {
            Quaternion q = GetQuaternion();
            return q.AsVector; 
        }

        public double GetAngle()
        { 
            Quaternion q = GetQuaternion();
            // The quaternion W component is the cosine of half the angle, so it is converted here.
            double w = System.Math.Max(-1.0, System.Math.Min(1.0, q.W));
            // For example, W = 0.7071 gives 2·acos(0.7071) ≈ π/2 and W = 1 gives 0, so results lie
            // in [0, 2π].
            return 2.0 * System.Math.Acos(w);
        }

        public override object Clone()
        {
            return new Rotation(this);
        }

        public bool Equals(Rotation other)
        {
            return Equals(other, 1e-6);
        }
    }
}
