using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Classe d'exportation d'un point Dstv
    /// </summary>
    [DebuggerDisplay("X={this.X},Y={this.Y},R={this.R} [Chamfer | W1={this.W1}, Y1={this.Y1}, W2={this.W2}, Y2={this.Y2}]")]
    public class DstvExportPoint : IEquatable<DstvExportPoint>
    {
        /// <summary>
        /// Coordonnées X
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Coordonnées Y
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Coordonnées R
        /// </summary>
        public double R { get; set; }

        /// <summary>
        /// Type de contour
        /// </summary>
        public DstvContourType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Points start as UNKNOW until a contour type is assigned.
        /// </summary>
        private DstvContourType _type = DstvContourType.UNKNOW;

        /// <summary>
        /// Chamfer coordonnée W1
        /// </summary>
        public double W1 { get; set; }

        /// <summary>
        /// Chamfer coordonnée Y1
        /// </summary>
        public double Y1 { get; set; }

        /// <summary>
        /// Chamfer coordonnée W2
        /// </summary>
        public double W2 { get; set; }

        /// <summary>
        /// Chamfer coordonnée Y2
        /// </summary>
        public double Y2 { get; set; }

        /// <summary>
        /// Opérateur d'égalité
        /// </summary>
        public static bool operator ==(DstvExportPoint left, DstvExportPoint right)
        {
            // The casts to object force reference comparison, which keeps these null checks from
            // calling this operator again and recursing.
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            // Tolerance
            const double tolerance = 0.01;

            // Tolerance
            if (Math.Abs(left.X - right.X) < tolerance)
                if (Math.Abs(left.Y - right.Y) < tolerance)
                    return true;

            // Because of the tolerance, equality is not transitive: 0 equals 0.006 and 0.006
            // equals 0.012, but 0 does not equal 0.012.
            return false;
        }

        /// <summary>
        /// Opérateur de différence
        /// </summary>
        public static bool operator !=(DstvExportPoint left, DstvExportPoint right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Teste l'égalité avec une autre instance
        /// </summary>
        public bool Equals(DstvExportPoint other)
        {
            return this == other;
        }

        /// <summary>
        /// Teste l'égalité avec un autre object
        /// </summary>
        public override bool Equals(object other)
        {
            // Any other type, and null, compares unequal.
            if (other is DstvExportPoint)
                return this == (DstvExportPoint)other;

            return false;
        }

        /// <summary>
        /// Optient le hash code de l'instance
        /// </summary>
        public override int GetHashCode()
        {
            // Equality uses a tolerance, so no coordinate-based hash can agree with it; a constant
            // hash keeps points that compare equal in the same bucket of a Dictionary or HashSet.
            return 0;
        }
    }
}
