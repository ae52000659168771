/*
 * Describes a drill row whose nine values are untyped and start as null. Callers fill them through
 * the setters after construction with a tool type and three strings, since nothing here parses a
 * line. It inherits Outil, Cod and the E_min and E_max bounds from FncToolFileRowPunchDrill.
 */
using System.Diagnostics;
using Lt = ValvoNia.Base.Localization.TarnyDefaults;

namespace ValvoNia.Base.Fnc
{
    /// <summary>
    /// Description d'une ligne d'un fichier de perçage Velsato
    /// </summary>
    [DebuggerDisplay("FncFileRowDrill : Min={this.Min}, Max={this.Max}, Dia={this.Dia}, Vit={this.Vit}, Ang={this.Ang}, Deb_h={this.Deb_h}, Fin_h={this.Fin_h}")]
    public partial class FncToolFileRowDrill : FncToolFileRowPunchDrill
    {

        #region Constructor

        public FncToolFileRowDrill(Base.Enums.ToolType tt, string code, string ts, string mat)
            : base(code, ts, mat)
        {
            // Stores the tool type given by the caller after the base constructor runs.
            typ = tt;
        }

        /// <summary>
        /// Inclusive at both ends: Between(5, 5, 10) and Between(10, 5, 10) are true, while
        /// Between(11, 5, 10) is false.
        /// </summary>
        static bool Between(int value, int minValue, int maxValue)
        {
            return (value >= minValue && value <= maxValue);
        }
        #endregion


        #region Private

        /// <summary>
        /// Unlike the plasma and punch-drill fields, which start as DBNull, these start as null, so
        /// code testing for a missing value must handle null.
        /// </summary>
        private object _min = null;
        private object _max = null;
        private object _Dia = null;
        private object _vit = null;

        private object _deb_h = null;
        private object _fin_h = null;
        private object _ang = null;
        private object _tool_holder_dia = null;
        private object _tool_holder_len = null;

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
        public object Dia
        {
            get { return _Dia; }
            set { _Dia = value; }
        }
        public object Vit
        {
            get { return _vit; }
            set { _vit = value; }
        }

        public object Ang
        {
            get { return _ang; }
            set { _ang = value; }
        }
        public object Deb_h
        {
            get { return _deb_h; }
            set { _deb_h = value; }
        }
        public object Fin_h
        {
            get { return _fin_h; }
            set { _fin_h = value; }
        }

        public object ToolHolderDia
        {
            get { return _tool_holder_dia; }
            set { _tool_holder_dia = value; }
        }
        public object ToolHolderLen
        {
            get { return _tool_holder_len; }
            set { _tool_holder_len = value; }
        }
        #endregion

    }
}
