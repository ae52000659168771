/*
 * Carries a parameter name, its DbType and its value, all set once in the constructor and exposed
 * only through read-only properties.
 */
using System.Data;



namespace NormeLin.Plm.Select_Part
{
    public class ParameterSelect
    {
        private string fsName;

        private System.Data.DbType fDbType;

        private object fValeur;

        public string sName
        {
            get
            {
                return fsName;
            }
        }

        public System.Data.DbType Type
        {
            get
            {
                return fDbType;
            }
        }

        public object Valeur
        {
            get
            {
                return fValeur;
            }
        }

        /// <summary>
        /// Val is stored as given, with no conversion or check against Type.
        /// </summary>
        public ParameterSelect(string sName, System.Data.DbType Type, object Val)
        {
            fsName = sName;
            fDbType = Type;
            fValeur = Val;
        }
    }
}
