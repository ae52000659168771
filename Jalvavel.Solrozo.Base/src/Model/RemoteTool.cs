/*
 * Serializable record pairing a tool's Libelle and Code strings with an integer Qty. The
 * properties store and return values as given, with no checks or derived data.
 */
using System;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public partial class RemoteTool
    {
        #region ---------- Fields ----------

        private String _libelle;
        private String _code;
        private Int32 _qty;

        #endregion Fields


        #region ---------- Properties ----------

        public string Libelle
        {
            get { return _libelle; }
            set { _libelle = value; }
        }
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public Int32 Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }

        #endregion Properties
    }
}
