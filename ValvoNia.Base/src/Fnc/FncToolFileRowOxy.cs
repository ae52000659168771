/*
 * Describes a cutting row and parses it from a line. For each field, GetTokenValue finds a token,
 * its text goes through DoubleOrDBNull, and the result is stored. The speed token has a fallback.
 * The parameterless constructor leaves every field as a boxed int 0 rather than a double, so
 * readers must not assume one numeric type. FncToolFileRowPlasma extends this parsing.
 */
using System.Diagnostics;

using ValvoNia.Base.Extensions;

namespace ValvoNia.Base.Fnc
{
    /// <summary>
    /// Description d'une ligne d'un fichier FNC de type oxycoupage
    /// </summary>
    [DebuggerDisplay("FncFileRowOxy : Min={this.Min}, Max={this.Max}, Kerf={this.Kerf}, Vit={this.Vit}, Amo={this.Amo}, VitLame={this.VitLame}")]
    public class FncToolFileRowOxy : FncToolFileRow
    {
        #region Private

        /// <summary>
        /// A boxed int 0 stays only when the parameterless constructor is used, because the parsing
        /// constructor overwrites every field.
        /// </summary>
        private object _min = 0;
        private object _max = 0;
        private object _kerf = 0;
        private object _vit = 0;      // vitesse de coupe
        private object _vitLame = 0;  // pour hybride : vitesse de coupe au jet d'eau
        private object _amo = 0;
        #endregion


        #region Public

        public object Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public object Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public object Kerf
        {
            get { return _kerf; }
            set { _kerf = value; }
        }
        public object Vit
        {
            get { return _vit; }
            set { _vit = value; }
        }
        public object VitLame
        {
            get { return _vitLame; }
            set { _vitLame = value; }
        }
        public object Amo
        {
            get { return _amo; }
            set { _amo = value; }
        }
        #endregion


        #region Constructor
        public FncToolFileRowOxy(string pLine)
            : base(pLine)
        {
            this.typ = Base.Enums.ToolType.Pointing; // Defini outils FNC Bulls d'oeil, Filetron & Trump

            // Each value is converted by DoubleOrDBNull, and the check below treats a null or
            // DBNull result as missing.
            _min = this.DoubleOrDBNull(this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarMin).ToString());
            _max = this.DoubleOrDBNull(this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarMax).ToString());
            _kerf = this.DoubleOrDBNull(this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarKerf).ToString());
            _vit = this.DoubleOrDBNull(this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarVit).ToString());
            // If the first speed token gives no value, the second speed token is tried. Only Vit
            // has this fallback.
            if (this._vit.IsNullOrDbNull() == true)
                _vit = this.DoubleOrDBNull(this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarVit1).ToString());
            // VitLame and Amo have no fallback and keep whatever their own token gives.
            _vitLame = this.DoubleOrDBNull(this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarVit1a).ToString());
            _amo = this.DoubleOrDBNull(this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarAmo).ToString());
        }
        public FncToolFileRowOxy()
        {
            this.typ = Base.Enums.ToolType.Pointing; // Defini outils FNC Bulls d'oeil,  Filetron & Trump
        }
        #endregion
    }
}
