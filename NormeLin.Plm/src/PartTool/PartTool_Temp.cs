/*
 * Holds a flat, typed snapshot of one part-tool entry plus COM_NAM, PCE_NAM and TOL_COR, whose
 * identity for equality is the pair PCE_ID and TOL_ID alone.
 */
namespace NormeLin.Plm.PartTool
{
    public class PartTool_Temp
    {
        public string COM_NAM;
        public string PCE_NAM;
        public int TOL_COR;
        public int PCE_ID;
        public int PTO_QTY;
        public int TOL_ID;
        public string PTO_DES;
        public double PTO_QT1;
        public double PTO_QT2;
        public double PTO_QT3;
        public double PTO_QT4;
        public int PTO_STD;
        public int PTO_USI;

        /// <summary>
        /// Two instances with the same PCE_ID and TOL_ID are equal whatever their quantities or
        /// descriptions.
        /// </summary>
        public override bool Equals(object obj)
        {
            PartTool_Temp other = obj as PartTool_Temp;
            if (other == null)
                return false;
            return PCE_ID == other.PCE_ID && TOL_ID == other.TOL_ID;
        }

        /// <summary>
        /// Hashes the ToString() text, which this class does not override, so equal instances share
        /// a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

}
