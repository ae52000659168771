/*
 * Describes a punch row with four untyped values that start as null and are filled through
 * setters. It is built from a tool type and three strings passed to the base, and inherits Outil,
 * Cod and the E_min and E_max bounds.
 */
using System.Diagnostics;

namespace ValvoNia.Base.Fnc
{
    /// <summary>
    /// Description d'une ligne d'un fichier de poinçon Velsato
    /// </summary>
    [DebuggerDisplay("FncFileRowDrill : Dia={this.Dia}, Des={this.Des}, Len={this.Len}, Wid={this.Wid}")]
    public partial class FncToolFileRowPunch : FncToolFileRowPunchDrill
    {
        #region constructeur
        public FncToolFileRowPunch(Base.Enums.ToolType tt, string code, string ts, string mat)
            : base(code, ts, mat)
        {
            // Stores the tool type the caller gives after the base constructor has run.
            this.typ = tt;
        }
        #endregion


        #region Private
        /// <summary>
        /// These start as null rather than DBNull, unlike the inherited fields.
        /// </summary>
        private object _dia = null;
        private object _des = null;
        private object _len = null;
        private object _wid = null;
        #endregion



        #region Public
        public object Dia
        {
            get { return _dia; }
            set { _dia = value; }
        }
        public object Des
        {
            get { return _des; }
            set { _des = value; }
        }
        public object Len
        {
            get { return _len; }
            set { _len = value; }
        }
        public object Wid
        {
            get { return _wid; }
            set { _wid = value; }
        }
        #endregion
    }
}
