/*
 * Holds one weld symbol line, made of a CamWeldType kind plus text and numeric attributes, and
 * turns it to and from a single comma-separated text record. Printf writes the ten fields in a
 * fixed order with the text fields in double quotes. Scanf reads the same order back, splitting on
 * commas and removing the quotes. ToString reuses Printf, so it gives null unless the kind is
 * ABOVELINE or BELOWLINE. Equals compares all ten fields, except that a line whose kind is UNKNOW
 * matches any other line.
 */
using System.Globalization;
using ValvoNia.Base.Tools;

#pragma warning disable 0169, 1591
namespace ValvoNia.Cad.Cam.Blocs.Welding
{
    #region Class CamWeldLine

    /// <summary>
    /// Ligne de soudure
    /// </summary>
    public class CamWeldLine
    {
        #region Variables

        /// <summary>
        /// Kind of the line. It alone decides whether Printf writes anything and whether Equals
        /// compares fields at all.
        /// </summary>
        private CamWeldType prefixe;
        private string      prefix;
        private string      type;
        private double      size;
        private double      angle;
        private string      finish;
        private string      contour;
        private double      rootFace;
        private double      effectiveThroat;
        private double      rootOpening;

        #endregion

        #region Constructeur

        /// <summary>
        /// Only the kind is given. Every text field starts empty and every number at zero, so
        /// Printf on a fresh line writes empty quoted strings and zeros.
        /// </summary>
        public CamWeldLine(CamWeldType prefixe)
        {
            this.prefixe = prefixe;

            prefix          = "";
            type            = "";
            size            = 0;
            angle           = 0;
            contour         = "";
            finish          = "";
            rootFace        = 0;
            effectiveThroat = 0;
            rootOpening     = 0;
        }

        #endregion

        #region Accesseur

        public CamWeldType Prefixe
        {
            get { return prefixe; }
            set { prefixe = value; }
        }

        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public double Size
        {
            get { return size; }
            set { size = value; }
        }

        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        public string Finish
        {
            get { return finish; }
            set { finish = value; }
        }

        public string Contour
        {
            get { return contour; }
            set { contour = value; }
        }

        public double RootFace
        {
            get { return rootFace; }
            set { rootFace = value; }
        }

        public double EffectiveThroat
        {
            get { return effectiveThroat; }
            set { effectiveThroat = value; }
        }

        public double RootOpening
        {
            get { return rootOpening; }
            set { rootOpening = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Expects Printf's layout: kind number, quoted prefix, quoted type, size, angle, quoted
        /// contour, quoted finish, root face, effective throat and root opening. The split stops at
        /// ten parts, so any further commas stay inside the last field.
        /// </summary>
        public void Scanf(string buffer)
        {
            var strSplitter = new char[1] { ',' };
            var args        = buffer.Split(strSplitter, 10);

            // The integer is cast straight to CamWeldType, so a number with no matching member is
            // kept as it is.
            if(args[0] != null)
                prefixe = (CamWeldType) ConversionFunctions.StringToInt(args[0]);

            // Printf writes the text fields in double quotes, and this strips them.
            if(args[1] != null)
                prefix = args[1].Trim('"');

            if(args[2] != null)
                type = args[2].Trim('"');

            if(args[3] != null)
                size = ConversionFunctions.StringToDouble(args[3]);

            if(args[4] != null)
                angle = ConversionFunctions.StringToDouble(args[4]);


            // Contour comes before finish in the record, matching the {5} and {6} positions in
            // Printf.
            if(args[5] != null)
                contour = args[5].Trim('"');

            if(args[6] != null)
                finish = args[6].Trim('"');

            if(args[7] != null)
                rootFace = ConversionFunctions.StringToDouble(args[7]);

            if(args[8] != null)
                effectiveThroat = ConversionFunctions.StringToDouble(args[8]);

            if(args[9] != null)
                rootOpening = ConversionFunctions.StringToDouble(args[9]);
        }

        /// <summary>
        /// For any other kind the buffer is left exactly as passed in, so a caller's earlier text
        /// survives unchanged.
        /// </summary>
        public void Printf(ref string buffer)
        {
            // Numbers use the invariant culture, so the record splits back into the same ten fields.
            if(prefixe == CamWeldType.ABOVELINE || prefixe == CamWeldType.BELOWLINE)
                buffer = string.Format(CultureInfo.InvariantCulture, "{0},\"{1}\",\"{2}\",{3},{4},\"{5}\",\"{6}\",{7},{8},{9}", (int)prefixe, prefix, type, size, angle, contour, finish, rootFace, effectiveThroat, rootOpening);
        }

        /// <summary>
        /// Starting from null, this returns null whenever Printf skips the line, for example for a
        /// line of kind UNKNOW.
        /// </summary>
        public override string ToString()
        {
            string str = null;

            Printf(ref str);

            return str;
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
                return false;

            var weldLine = obj as CamWeldLine;

            if(weldLine == null)
                return false;

            // A receiver of kind UNKNOW acts as a wildcard and equals any CamWeldLine. The reverse
            // call, with the UNKNOW line as the argument, still compares fields normally.
            if(prefixe == CamWeldType.UNKNOW)
                return true;

            // Doubles are compared with ==, so a size of 0.1 + 0.2 does not equal a size of 0.3. A
            // line read back by Scanf matches only if parsing yields the very same doubles.
            if(prefixe == weldLine.Prefixe && prefix == weldLine.Prefix && type == weldLine.Type && size == weldLine.Size && angle == weldLine.Angle && contour == weldLine.Contour && finish == weldLine.Finish && rootFace == weldLine.RootFace &&
               effectiveThroat == weldLine.EffectiveThroat && rootOpening == weldLine.RootOpening)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hashes the prefixe, prefix and type values, so two value-equal lines hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // The unchecked block lets the multiply-and-add wrap around instead of throwing when
            // the build turns on overflow checking.
            unchecked
            {
                int hash = (int)prefixe;
                hash = hash * 31 + (prefix == null ? 0 : prefix.GetHashCode());
                hash = hash * 31 + (type == null ? 0 : type.GetHashCode());
                return hash;
            }
        }

        #endregion
    }

    #endregion
}
