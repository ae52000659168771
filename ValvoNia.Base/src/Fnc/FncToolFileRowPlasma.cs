/*
 * Adds amperage and two integer codes to the cutting row. The base constructor parses the shared
 * values and sets typ to Pointing. This constructor then overwrites typ with Punching and parses
 * its own three tokens.
 */
using System;
using System.Diagnostics;

namespace ValvoNia.Base.Fnc
{
    /// <summary>
    /// Description d'une ligne d'un fichier de plasma
    /// </summary>
    [DebuggerDisplay("FncFileRowPlasma : Min={this.Min}, Max={this.Max}, Kerf={this.Kerf}, Vit={this.Vit}, Amo={this.Amo}, Amp={this.Amp}, Mk={this.Mk}")]
    public class FncToolFileRowPlasma : FncToolFileRowOxy
    {
        #region Constructor
        public FncToolFileRowPlasma(string pLine)
            : base(pLine)
        {
            // Replaces the Pointing type the base constructor just assigned, so the final tool
            // type is Punching.
            typ = Base.Enums.ToolType.Punching; // Defini outils FNC

            _amp = DoubleOrDBNull(GetTokenValue(pLine, Localization.TarnyDefaults._txtVarAmp).ToString());//Amperage
            // Mk and Cm go through IntegerOrDBNull, unlike the double-valued fields.
            _mk = IntegerOrDBNull(GetTokenValue(pLine, Localization.TarnyDefaults._txtVarMk).ToString());//type plasma
            _cm = IntegerOrDBNull(GetTokenValue(pLine, Localization.TarnyDefaults._txtVarCm).ToString());//condition de coupe
        }
        public FncToolFileRowPlasma()
        {
            typ = Base.Enums.ToolType.Punching; // Defini outils FNC
        }
        #endregion



        #region Private


        /// <summary>
        /// Field initializers run before the base constructor, so these start as DBNull and stay so
        /// when the parameterless constructor is used.
        /// </summary>
        private object _amp = System.DBNull.Value;
        private object _mk = System.DBNull.Value;
        private object _cm = System.DBNull.Value;

        #endregion

        #region Public


        public object Amp
        {
            get { return _amp; }
            set { _amp = value; }
        }
        public object Mk
        {
            get { return _mk; }
            set { _mk = value; }
        }
        public object Cm
        {
            get { return _cm; }
            set { _cm = value; }
        }

        #endregion
    }
}
