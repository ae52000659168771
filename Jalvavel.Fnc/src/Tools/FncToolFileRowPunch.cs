/*
 * Reads a punch tool line into the inherited e_min and e_max limits plus its own len, wid, des and
 * dia values. A second constructor builds a row from a code, ts and mat with no parsing, and takes
 * the tool type from the caller.
 */
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Fnc.Tools
{
    [DebuggerDisplay("FncFileRowDrill : Dia={this.Dia}, Des={this.Des}, Len={this.Len}, Wid={this.Wid}")]
    public class FncToolFileRowPunch : FncToolFileRowPunchDrill
    {
        private const string DiaToken = "<DIA>";
        private const string DesToken = "<DES>";
        private const string LenToken = "<LEN>";
        private const string WidToken = "<WID>";
        private const string EMinToken = "<E_MIN>";
        private const string EMaxToken = "<E_MAX>";

        /// <summary>
        /// These fields start as null, not DBNull, so a row built with the four-argument
        /// constructor leaves them null.
        /// </summary>
        private object dia;
        private object des;
        private object len;
        private object wid;

        public object Dia
        {
            get { return dia; }
            set { dia = value; }
        }

        public object Des
        {
            get { return des; }
            set { des = value; }
        }

        public object Len
        {
            get { return len; }
            set { len = value; }
        }

        public object Wid
        {
            get { return wid; }
            set { wid = value; }
        }

        public FncToolFileRowPunch(string pLine) : base(pLine)
        {
            typ = ToolType.Punching;

            e_min = DoubleOrDBNull(GetTokenValue(pLine, EMinToken).ToString());
            e_max = DoubleOrDBNull(GetTokenValue(pLine, EMaxToken).ToString());
            len = DoubleOrDBNull(GetTokenValue(pLine, LenToken).ToString());
            wid = DoubleOrDBNull(GetTokenValue(pLine, WidToken).ToString());
            // Des is kept as raw token text without numeric conversion, so it is never DBNull
            // after parsing.
            des = GetTokenValue(pLine, DesToken).ToString();
            dia = DoubleOrDBNull(GetTokenValue(pLine, DiaToken).ToString());

            // When the first DIA lookup gives DBNull, the lookup is retried with
            // GetTokenValueStartIndex from two characters past where the token begins. The retry
            // is skipped when the token is missing (index -1) or sits at the very start of the
            // line (index 0).
            if (dia == DBNull.Value)
            {
                int wIndex = pLine.IndexOf(DiaToken);
                if (wIndex > 0)
                    dia = DoubleOrDBNull(GetTokenValueStartIndex(pLine, DiaToken, wIndex + 2).ToString());
            }
        }

        public FncToolFileRowPunch(ToolType tt, string code, string ts, string mat) : base(code, ts, mat)
        {
            typ = tt;
        }
    }
}
