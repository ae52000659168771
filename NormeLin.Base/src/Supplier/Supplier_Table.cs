using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using NormeLin.Base.Properties;

namespace NormeLin.Base.Supplier
{
    /// <summary>
    /// Describes the columns of the SUPPLIER table. The constants are the database column names.
    /// </summary>
    public class Supplier_Table : Table<Supplier_Row>
    {
        //   Table
        /// <summary>
        /// Nom de la table dans la base de données (SUPPLIER)
        /// </summary>
        public const string TABLE_NAME = "SUPPLIER";

        //Champs de la table
        /// <summary>
        /// Nom d'un champ de type standard (SUP_ID)
        /// </summary>
        public const string TABLE_ID = "SUP_ID";
        /// <summary>
        /// Nom d'un champ (SUP_NAM)
        /// </summary>
        public const string SUP_NAM = "SUP_NAM";
        /// <summary>
        /// Nom d'un champ (SUP_DES)
        /// </summary>
        public const string SUP_DES = "SUP_DES";
        /// <summary>
        /// Nom d'un champ (SUP_CMT1)
        /// </summary>
        public const string SUP_CMT1 = "SUP_CMT1";
        /// <summary>
        /// Nom d'un champ (SUP_CMT2)
        /// </summary>
        public const string SUP_CMT2 = "SUP_CMT2";
        /// <summary>
        /// Nom d'un champ (SUP_CON)
        /// </summary>
        public const string SUP_CON = "SUP_CON";
        /// <summary>
        /// Nom d'un champ (SUP_CPY_ID)
        /// </summary>
        public const string SUP_CPY_ID = "SUP_CPY_ID";
        /// <summary>
        /// Nom d'un champ (SUP_FBK_DETAIL)
        /// </summary>
        public const string SUP_FBK_DETAIL = "SUP_FBK_DETAIL";
        /// <summary>
        /// Nom d'un champ 
        /// </summary>
        public const string SUP_FBK_AUTO = "SUP_FBK_AUTO";
        /// <summary>
        /// Nom d'un champ (SUP_ID_EXT)
        /// </summary> 
        public const string SUP_ID_EXT = "SUP_ID_EXT";
        /// <summary>
        /// Nom d'un champ (SUP_UNIT)
        /// </summary>
        public const string SUP_UNIT = "SUP_UNIT";
        /// <summary>
        /// Nom d'un champ (SUP_COD)
        /// </summary>
        public const string SUP_COD = "SUP_COD";

        #region Constructeurs

        public Supplier_Table(SP_DataTable dt) : base(dt) { }
        public Supplier_Table() : base() { }

        #endregion Constructeurs

        #region Méthodes protégées

        /// <summary>
        /// Sets the table name and the id column before any columns are created. The key is built
        /// after the named columns, and the standard columns are added last.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = TABLE_NAME;
            sChampId = TABLE_ID;
            // SUP_ID is not listed here because CreateKey adds it through sChampId.
            base.CreateColumn(
                SUP_NAM,
                SUP_DES,
                SUP_CMT1,
                SUP_CMT2,
                SUP_CON,
                SUP_CPY_ID,
                SUP_FBK_DETAIL,
                SUP_FBK_AUTO,
                SUP_ID_EXT,
                SUP_UNIT,
                SUP_COD
                );
            base.CreateKey();
            base.CreateAllStandardColumn();
        }

        /// <summary>
        /// Saving goes through Supplier_Factory, so the rules of that factory apply to this table's
        /// writes.
        /// </summary>
        protected override void GoFactorySave()
        {
            Supplier_Factory.Save(this);
        }

        #endregion
    }
}
