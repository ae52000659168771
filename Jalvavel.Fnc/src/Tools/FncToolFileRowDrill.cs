/*
 * Turns one tool-file line into a drill-family row. The base constructor runs first and supplies
 * OUTIL. The line constructor then chooses the tool type from OUTIL's number and reads each tagged
 * value as a double, or as DBNull.Value when it is missing or not numeric. The four-argument
 * constructor skips line parsing and takes the tool type from its caller. Values built that way
 * stay null until they are assigned through their properties.
 */
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Fnc.Tools
{
    /// <summary>
    /// The debugger summary leaves out Len and the two tool holder values, so check those fields
    /// directly.
    /// </summary>
    [DebuggerDisplay("FncFileRowDrill : Min={this.Min}, Max={this.Max}, Dia={this.Dia}, Vit={this.Vit}, Ang={this.Ang}, Deb_h={this.Deb_h}, Fin_h={this.Fin_h}")]
    public class FncToolFileRowDrill : FncToolFileRowPunchDrill
    {
        /// <summary>
        /// Each token is literal tag text searched for in the raw line, and the value that follows
        /// it is what gets parsed.
        /// </summary>
        private const string EMinToken = "<E_MIN>";
        private const string EMaxToken = "<E_MAX>";
        private const string MinToken = "<MIN>";
        private const string MaxToken = "<MAX>";
        private const string DiaToken = "<DIA>";
        private const string VitToken = "<VIT>";
        private const string AngToken = "<ANG>";
        private const string DebHToken = "<DEB_H>";
        private const string FinHToken = "<FIN_H>";
        private const string LenToken = "<LEN>";

        /// <summary>
        /// The fields are typed object so that one field can hold a double, DBNull.Value or null,
        /// depending on which constructor built the row.
        /// </summary>
        private object min;
        private object max;
        private object dia;
        private object vit;
        private object debH;
        private object finH;
        private object ang;
        /// <summary>
        /// Neither constructor reads the tool holder values from the line, so they stay null unless
        /// a caller sets them.
        /// </summary>
        private object toolHolderDia;
        private object toolHolderLen;
        private object len;

        public object Min
        {
            get { return min; }
            set { min = value; }
        }

        public object Max
        {
            get { return max; }
            set { max = value; }
        }

        public object Dia
        {
            get { return dia; }
            set { dia = value; }
        }

        public object Vit
        {
            get { return vit; }
            set { vit = value; }
        }

        public object Ang
        {
            get { return ang; }
            set { ang = value; }
        }

        public object Deb_h
        {
            get { return debH; }
            set { debH = value; }
        }

        public object Fin_h
        {
            get { return finH; }
            set { finH = value; }
        }

        public object ToolHolderDia
        {
            get { return toolHolderDia; }
            set { toolHolderDia = value; }
        }

        public object ToolHolderLen
        {
            get { return toolHolderLen; }
            set { toolHolderLen = value; }
        }

        public object Len
        {
            get { return len; }
            set { len = value; }
        }

        public FncToolFileRowDrill(string pLine) : base(pLine)
        {
            // The tool kind comes from the OUTIL number; a non-integer or missing OUTIL means
            // Drill.
            object wToolCode = IntegerOrDBNull((string)Outil);

            // A missing or non-integer OUTIL takes this branch, so OUTIL values "abc" and "" both
            // give Drill.
            if (wToolCode == DBNull.Value)
                typ = ToolType.Drilling;
            else
            {
                // Any code outside the listed ranges falls to the last else and becomes Drill. For
                // example, 21, 40 and 90 all give Drill, the same as the explicit 31 to 33.
                int wCode = (int)wToolCode;
                // Ranges are inclusive. Example: 12 is Punch, 38 Oxy, 71 Tap, 35 Countersink, 34
                // Mill, 62 Mark.
                if (IsInRange(wCode, 11, 20))
                    typ = ToolType.Punching;
                else if (IsInRange(wCode, 31, 33))
                    typ = ToolType.Drilling;
                else if (IsInRange(wCode, 37, 39))
                    typ = ToolType.Pointing;
                else if (IsInRange(wCode, 41, 48) || IsInRange(wCode, 71, 72))
                    typ = ToolType.Tapping;
                else if (wCode == 35)
                    typ = ToolType.Countersink;
                else if (wCode == 34 || wCode == 36)
                    typ = ToolType.Milling;
                else if (wCode == 75 || IsInRange(wCode, 61, 68) || IsInRange(wCode, 76, 79) || IsInRange(wCode, 86, 89))
                    typ = ToolType.Marking;
                else
                    typ = ToolType.Drilling;
            }

            // E_MIN and E_MAX are read here because the shared base only reads OUTIL and COD.
            e_min = DoubleOrDBNull(GetTokenValue(pLine, EMinToken).ToString());
            e_max = DoubleOrDBNull(GetTokenValue(pLine, EMaxToken).ToString());
            // Each token is looked up on its own, so one absent or malformed value makes only that
            // field DBNull.Value and the rest still parse.
            min = DoubleOrDBNull(GetTokenValue(pLine, MinToken).ToString());
            max = DoubleOrDBNull(GetTokenValue(pLine, MaxToken).ToString());
            dia = DoubleOrDBNull(GetTokenValue(pLine, DiaToken).ToString());
            vit = DoubleOrDBNull(GetTokenValue(pLine, VitToken).ToString());
            ang = DoubleOrDBNull(GetTokenValue(pLine, AngToken).ToString());
            debH = DoubleOrDBNull(GetTokenValue(pLine, DebHToken).ToString());
            finH = DoubleOrDBNull(GetTokenValue(pLine, FinHToken).ToString());
            len = DoubleOrDBNull(GetTokenValue(pLine, LenToken).ToString());
        }

        /// <summary>
        /// The tool type is supplied by the caller, so OUTIL is never mapped to a type on this
        /// path.
        /// </summary>
        public FncToolFileRowDrill(ToolType tt, string code, string ts, string mat) : base(code, ts, mat)
        {
            // Only the type is set here, so this class's drill values keep their default null, not
            // DBNull.Value, and readers must handle both.
            typ = tt;
        }

        /// <summary>
        /// Both bounds are inclusive: (20, 11, 20) gives true, while (21, 11, 20) gives false.
        /// </summary>
        private static bool IsInRange(int value, int min, int max)
        {
            return value >= min && value <= max;
        }
    }
}
