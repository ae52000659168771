/*
 * Models a mark as a position x with a diameter dia, equal when both fields match and ordered by x
 * alone.
 */
namespace ValvoNia.Cad.Cam
{
    public class CMark
    {
        public double x { get; set; }
        public double dia { get; set; }

        public CMark()
        {
            x = 0;
            dia = 0;
        }

        public CMark(double _x, double _dia)
        {
            x = _x;
            dia = _dia;
        }

        /// <summary>
        /// Every mark hashes to 1, which stays consistent with Equals whatever x and dia hold.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            CMark cmp = obj as CMark;
            if ((object)cmp == null) { return false; }
            // Doubles compare exactly, so values differing only in the last bit are unequal.
            return (x == cmp.x && dia == cmp.dia);
        }

        public static bool operator < (CMark cmp1, CMark cmp2)
        {
            // Only x is compared, so marks (5, 2) and (5, 3) are neither less, greater nor equal;
            // a null operand throws.
            return cmp1.x < cmp2.x;
        }

        public static bool operator > (CMark cmp1, CMark cmp2)
        {
            // The mirror of <: marks with equal x are neither greater nor less.
            return cmp2 < cmp1;
        }

        public static bool operator == (CMark cmp1, CMark cmp2)
        {
            // Casting to object avoids recursing into this operator.
            if ((object)cmp1 == null) { return (object)cmp2 == null; }
            return cmp1.Equals(cmp2);
        }

        public static bool operator != (CMark cmp1, CMark cmp2)
        {
            if ((object)cmp1 == null) { return (object)cmp2 != null; }
            return !cmp1.Equals(cmp2);
        }

    }
}
