/*
 * Abstract base for punch and drill rows. It holds the outil and cod values plus the e_min and
 * e_max limits, which derived classes fill. A row is built either by parsing a line for the OUTIL
 * and COD tokens, or from explicit code, ts and mat values. In the second case the row is marked
 * valid and the code is reduced by ExtractCode.
 */
using System;

namespace Jalvavel.Fnc.Tools
{
    public abstract class FncToolFileRowPunchDrill : FncToolFileRow
    {
        private const string OutilToken = "<OUTIL>";
        private const string CodToken = "<COD>";

        /// <summary>
        /// Outil and cod start as DBNull and have no public setter, so only the constructors assign
        /// them.
        /// </summary>
        private object outil = DBNull.Value;
        private object cod = DBNull.Value;
        protected object e_min = DBNull.Value;
        protected object e_max = DBNull.Value;

        public object Outil
        {
            get { return outil; }
        }

        public object Cod
        {
            get { return cod; }
        }

        public object E_min
        {
            get { return e_min; }
            set { e_min = value; }
        }

        public object E_max
        {
            get { return e_max; }
            set { e_max = value; }
        }

        public FncToolFileRowPunchDrill(string pLine) : base(pLine)
        {
            outil = GetTokenValue(pLine, OutilToken).ToString();
            cod = GetTokenValue(pLine, CodToken).ToString();
        }

        protected FncToolFileRowPunchDrill(string cod, string ts, string mat)
        {
            // This constructor sets the base matID and isValid directly, since no line is parsed.
            this.cod = ExtractCode(cod);
            outil = ts;
            matID = mat;
            isValid = true;
        }

        /// <summary>
        /// Splits the code on dash, space, tab and bullet, dropping empty pieces, and returns the
        /// last piece only when there are at least three. "AB-12-X7" gives "X7", while "AB-12" and
        /// a null code both give an empty string.
        /// </summary>
        private static string ExtractCode(string code)
        {
            string wCode = code;
            if (code == null)
                wCode = string.Empty;

            string[] wParts = wCode.Split(new char[] { '-', ' ', '\t', '•' }, StringSplitOptions.RemoveEmptyEntries);
            if (wParts.Length <= 2)
                return string.Empty;

            return wParts[wParts.Length - 1].Trim();
        }
    }
}
