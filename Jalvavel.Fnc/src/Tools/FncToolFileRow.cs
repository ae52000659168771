/*
 * Base for one parsed tool row. The constructor taking a line marks the row valid and reads the
 * material id, and subclasses then pull their own fields from the same line through GetTokenValue.
 * Numeric fields are kept as object so that a missing or malformed value can be stored as
 * DBNull.Value instead of a number.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace Jalvavel.Fnc.Tools
{
    [DebuggerDisplay("Type={this.Type}")]
    public abstract class FncToolFileRow
    {
        protected ToolType typ;
        protected bool isValid;
        /// <summary>
        /// Holds the raw text after "M ", or an empty string when the line has no such token.
        /// </summary>
        protected object matID;

        protected int lifeTime;
        public ToolType Type => typ;
        public bool IsValid => isValid;
        public object MatId => matID;

        public int LifeTime
        {
            get => lifeTime;
            set => lifeTime = value;
        }

        public FncToolFileRow(string pLine)
        {
            // Only the parameterless constructor leaves a row invalid, and FncToolFile rejects
            // rows whose IsValid is false.
            this.isValid = true;
            this.matID = this.GetTokenValue(pLine, "M ");
        }

        public FncToolFileRow()
        {
            this.isValid = false;
        }

        /// <summary>
        /// Takes the first match of pToken and returns the characters after it up to the next space
        /// or the line end. For "A M 7 L 30" and "M " it returns "7". It returns "" when the token
        /// is missing or is followed directly by a space.
        /// </summary>
        protected string GetTokenValue(string pLine, string pToken)
        {
            StringBuilder lSB = null;
            int lTknIdx = pLine.IndexOf(pToken);
            if (lTknIdx >= 0)
            {
                lTknIdx += pToken.Length;
                lSB = new StringBuilder();
                while (lTknIdx < pLine.Length && pLine[lTknIdx] != ' ')
                {
                    lSB.Append(pLine[lTknIdx++]);
                }
                return lSB.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Works like GetTokenValue but starts the search at startindex, which must not exceed the
        /// line length or IndexOf throws.
        /// </summary>
        protected string GetTokenValueStartIndex(string pLine, string pToken, int startindex)
        {
            StringBuilder lSB = null;
            int lTknIdx = pLine.IndexOf(pToken, startindex);
            if (lTknIdx >= 0)
            {
                lTknIdx += pToken.Length;
                lSB = new StringBuilder();
                while (lTknIdx < pLine.Length && pLine[lTknIdx] != ' ')
                {
                    lSB.Append(pLine[lTknIdx++]);
                }
                return lSB.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Parses with the number format of Variables.Culture, so "" or a non-number yields
        /// DBNull.Value rather than an exception.
        /// </summary>
        protected object DoubleOrDBNull(string value)
        {
            return double.TryParse(value, NumberStyles.Float, Variables.Culture.NumberFormat, out double lvalue) ? lvalue : (object)DBNull.Value;
        }

        protected object IntegerOrDBNull(string value)
        {
            return int.TryParse(value, NumberStyles.Integer, Variables.Culture.NumberFormat, out int lvalue) ? lvalue : (object)DBNull.Value;
        }
    }
}
