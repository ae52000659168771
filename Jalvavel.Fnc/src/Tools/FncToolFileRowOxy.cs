/*
 * Parses one tool-file line into a row's min, max, kerf, vit, vit lame and amo settings. Each
 * value is found by its angle-bracket token with GetTokenValue and converted with DoubleOrDBNull,
 * both inherited from FncToolFileRow. The fields are typed object, so each holds whatever
 * DoubleOrDBNull returns. The parameterless constructor leaves the zero defaults in place.
 * FncToolFileRowPlasma derives from this class and reads its extra tokens after this constructor
 * has run.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Diagnostics;

namespace Jalvavel.Fnc.Tools
{
    [DebuggerDisplay("FncFileRowOxy : Min={this.Min}, Max={this.Max}, Kerf={this.Kerf}, Vit={this.Vit}, Amo={this.Amo}, VitLame={this.VitLame}")]
    public class FncToolFileRowOxy : FncToolFileRow
    {
        private const string MinToken = "<MIN>";
        private const string MaxToken = "<MAX>";
        private const string KerfToken = "<KERF>";
        private const string VitToken = "<VIT>";
        private const string VitAltToken = "<VIT_ALT>";
        private const string VitLameToken = "<VIT_LAME>";
        private const string AmoToken = "<AMO>";

        /// <summary>
        /// These defaults are boxed integer zeros, not doubles. A row built with the parameterless
        /// constructor holds int values until a property is set.
        /// </summary>
        private object min = 0;
        private object max = 0;
        private object kerf = 0;
        private object vit = 0;
        private object vitLame = 0;
        private object amo = 0;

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

        public object Kerf
        {
            get { return kerf; }
            set { kerf = value; }
        }

        public object Vit
        {
            get { return vit; }
            set { vit = value; }
        }

        public object VitLame
        {
            get { return vitLame; }
            set { vitLame = value; }
        }

        public object Amo
        {
            get { return amo; }
            set { amo = value; }
        }

        public FncToolFileRowOxy(string pLine) : base(pLine)
        {
            // A derived constructor runs after this one and can replace this tool type, as the
            // plasma row does.
            typ = ToolType.Pointing;

            min = DoubleOrDBNull(GetTokenValue(pLine, MinToken).ToString());
            max = DoubleOrDBNull(GetTokenValue(pLine, MaxToken).ToString());
            kerf = DoubleOrDBNull(GetTokenValue(pLine, KerfToken).ToString());
            vit = DoubleOrDBNull(GetTokenValue(pLine, VitToken).ToString());

            // The alternative speed token is read only when VIT gives null or DBNull, so VIT wins
            // when the line carries both.
            if (vit.IsNullOrDbNull())
                vit = DoubleOrDBNull(GetTokenValue(pLine, VitAltToken).ToString());

            vitLame = DoubleOrDBNull(GetTokenValue(pLine, VitLameToken).ToString());
            amo = DoubleOrDBNull(GetTokenValue(pLine, AmoToken).ToString());
        }

        public FncToolFileRowOxy()
        {
            typ = ToolType.Pointing;
        }
    }
}
