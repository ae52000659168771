/*
 * Holds the intermittent-weld settings of a weld symbol under the fixed kind SHAPE. These are a
 * text type plus an increment amount, length and pitch for the above side, and the same three for
 * the below side. Printf writes them as one eight-field comma-separated record with the type in
 * double quotes, and Scanf reads that record back into the fields. Scanf does not read the first
 * field, so the kind stays as constructed or as last set. Equals compares the seven setting fields
 * and ignores the kind.
 */
using ValvoNia.Base.Tools;

#pragma warning disable 0169, 1591
namespace ValvoNia.Cad.Cam.Blocs.Welding
{
    #region Class CamWeldShape

    /// <summary>
    /// Forme de soudure
    /// </summary>
    public class CamWeldShape
    {
        #region Variables

        /// <summary>
        /// Set to SHAPE by the constructor and changed only through the Prefixe setter, since Scanf
        /// never assigns it.
        /// </summary>
        private CamWeldType prefixe;
        private string      intermittentType;
        /// <summary>
        /// The increment amounts are ints parsed with StringToInt, while the lengths and pitches
        /// are doubles parsed with StringToDouble.
        /// </summary>
        private int         aboveIncrementAmount;
        private double      aboveLength;
        private double      abovePitch;
        private int         belowIncrementAmount;
        private double      belowLength;
        private double      belowPitch;

        #endregion

        #region Constructeur

        public CamWeldShape()
        {
            prefixe              = CamWeldType.SHAPE;
            intermittentType     = "";
            aboveIncrementAmount = 0;
            aboveLength          = 0;
            abovePitch           = 0;
            belowIncrementAmount = 0;
            belowLength          = 0;
            belowPitch           = 0;
        }

        #endregion

        #region Accesseur

        public CamWeldType Prefixe
        {
            get { return prefixe; }
            set { prefixe = value; }
        }

        public string IntermittentType
        {
            get { return intermittentType; }
            set { intermittentType = value; }
        }

        public int AboveIncrementAmount
        {
            get { return aboveIncrementAmount; }
            set { aboveIncrementAmount = value; }
        }

        public double AboveLength
        {
            get { return aboveLength; }
            set { aboveLength = value; }
        }

        public double AbovePitch
        {
            get { return abovePitch; }
            set { abovePitch = value; }
        }

        public int BelowIncrementAmount
        {
            get { return belowIncrementAmount; }
            set { belowIncrementAmount = value; }
        }

        public double BelowLength
        {
            get { return belowLength; }
            set { belowLength = value; }
        }

        public double BelowPitch
        {
            get { return belowPitch; }
            set { belowPitch = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Expects Printf's layout: kind, quoted type, then the above amount, length and pitch,
        /// then the below amount, length and pitch. The split stops at eight parts, so extra commas
        /// stay in the below pitch text.
        /// </summary>
        public void Scanf(string buffer)
        {
            var strSplitter = new char[1] { ',' };
            var args        = buffer.Split(strSplitter, 8);

            // The double quotes Printf writes around it are removed.
            if(args[1] != null)
                intermittentType = args[1].Trim('"');

            if(args[2] != null)
                aboveIncrementAmount = ConversionFunctions.StringToInt(args[2]);

            if(args[3] != null)
                aboveLength = ConversionFunctions.StringToDouble(args[3]);

            if(args[4] != null)
                abovePitch = ConversionFunctions.StringToDouble(args[4]);

            if(args[5] != null)
                belowIncrementAmount = ConversionFunctions.StringToInt(args[5]);

            if(args[6] != null)

                belowLength = ConversionFunctions.StringToDouble(args[6]);

            if(args[7] != null)
                belowPitch = ConversionFunctions.StringToDouble(args[7]);
        }

        /// <summary>
        /// Always writes, unlike CamWeldLine, and replaces the buffer. Numbers use the invariant
        /// culture, so the record splits back into the same eight fields.
        /// </summary>
        public void Printf(ref string buffer)
        {
            // For example, with IntermittentType "CH", above values 3, 50 and 100 and all below
            // values at zero, the text after the kind number is ,"CH",3,50,100,0,0,0.
            buffer = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},\"{1}\",{2},{3},{4},{5},{6},{7}", (int)prefixe, intermittentType, aboveIncrementAmount, aboveLength, abovePitch, belowIncrementAmount, belowLength, belowPitch);
        }

        public override string ToString()
        {
            string str = null;

            // Printf always assigns the buffer, so unlike the line and point classes this result
            // is never null.
            Printf(ref str);

            return str;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var weldLine = obj as CamWeldShape;

            if (weldLine == null)
                return false;

            // Two shapes with different Prefixe values but equal settings count as equal. Doubles
            // are compared exactly with ==, so a 50.0 length and a 50.0000001 length differ.
            if(IntermittentType == weldLine.IntermittentType && aboveIncrementAmount == weldLine.AboveIncrementAmount && belowIncrementAmount == weldLine.BelowIncrementAmount &&
               abovePitch == weldLine.AbovePitch && belowLength == weldLine.BelowLength && aboveLength == weldLine.AboveLength && belowPitch == weldLine.BelowPitch)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }

    #endregion
}
