/*
 * Base class for punch and drill rows. It holds the Outil and Cod values and the E_min and E_max
 * bounds, and all four start as DBNull. The line-parsing constructor reads Outil and Cod as
 * strings and leaves the bounds to derived classes or callers.
 */
using System;

namespace ValvoNia.Base.Fnc
{
    /// <summary>
    /// Classe abstraite utilisée par FncToolFileRowPunch et FncToolFileRowDrill
    /// </summary>
    public abstract partial class FncToolFileRowPunchDrill : FncToolFileRow
    {
        #region Private
        private object _outil = System.DBNull.Value;
        private object _cod = System.DBNull.Value;
        protected object e_min = System.DBNull.Value;
        protected object e_max = System.DBNull.Value;
        #endregion


        #region Public
        /// <summary>
        /// Read-only: only the constructor below can change it from DBNull.
        /// </summary>
        public object Outil
        {
            get { return _outil; }
        }
        public object Cod
        {
            get { return _cod; }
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
        #endregion


        #region Constructor
        public FncToolFileRowPunchDrill(string pLine)
            : base(pLine)
        {
            // Values are stored as strings through ToString, not converted to numbers.
            _outil = this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarOutil).ToString();
            _cod   = this.GetTokenValue(pLine, Localization.TarnyDefaults._txtVarCod).ToString();
        }
        #endregion
    }
}
