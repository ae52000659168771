/*
 * Extends the oxy row with amp, mk and cm, read from the same line after the base constructor has
 * parsed the shared tokens. Amp is converted with DoubleOrDBNull, while mk and cm use
 * IntegerOrDBNull. Unlike the inherited fields, these start as DBNull, so the parameterless
 * constructor leaves them empty rather than zero.
 */
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Fnc.Tools
{
    [DebuggerDisplay("FncFileRowPlasma : Min={this.Min}, Max={this.Max}, Kerf={this.Kerf}, Vit={this.Vit}, Amo={this.Amo}, Amp={this.Amp}, Mk={this.Mk}")]
    public class FncToolFileRowPlasma : FncToolFileRowOxy
    {
        private const string AmpToken = "<AMP>";
        private const string MkToken = "<MK>";
        private const string CmToken = "<CM>";

        private object amp = DBNull.Value;
        private object mk = DBNull.Value;
        private object cm = DBNull.Value;

        public object Amp
        {
            get { return amp; }
            set { amp = value; }
        }

        public object Mk
        {
            get { return mk; }
            set { mk = value; }
        }

        public object Cm
        {
            get { return cm; }
            set { cm = value; }
        }

        public FncToolFileRowPlasma(string pLine) : base(pLine)
        {
            // Replaces the Pointing type that the oxy constructor has just set, because the base
            // constructor runs first.
            typ = ToolType.Punching;

            amp = DoubleOrDBNull(GetTokenValue(pLine, AmpToken).ToString());
            mk = IntegerOrDBNull(GetTokenValue(pLine, MkToken).ToString());
            cm = IntegerOrDBNull(GetTokenValue(pLine, CmToken).ToString());
        }

        public FncToolFileRowPlasma()
        {
            typ = ToolType.Punching;
        }
    }
}
