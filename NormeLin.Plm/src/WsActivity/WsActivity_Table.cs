/*
 * Describes the WS_ACTIVITY table for the generic Table base. SetDescription registers the table
 * name, its data columns, the WSA_ID key, and the standard and history columns. GoFactorySave
 * hands the whole table to WsActivity_Factory.Save, and UpdateRowCommand fills a command's
 * parameters from a row. The nested Description class holds the name strings that these steps
 * share, so renaming a column there changes each use shown here.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Data.Common;

namespace NormeLin.Plm.WsActivity
{
    /// <summary>
    /// Classe WS_ACTIVITY_Table
    /// </summary>
    public class WsActivity_Table : Table<WsActivity_Row>
    {
        #region Constructeurs
        public WsActivity_Table(SP_DataTable dt)
            : base(dt)
        {

        }

        public WsActivity_Table()
        {

        }
        #endregion

        #region Methodes de dérivation
        protected override void SetDescription()
        {
            nomTable = Description.Name;

            // WSA_ID is left out of this list; it is set separately below as the id field and the
            // key.
            CreateColumn(Description.Fields.WS_ID,
                Description.Fields.WSA_DAT_IN, 
                Description.Fields.WSA_IN_MANUAL,
                Description.Fields.WSA_DAT_OUT, 
                Description.Fields.WSA_OUT_MANUAL,
                Description.Fields.WSA_STATUS,
                Description.Fields.TBH_ID
                );
            sChampId = Description.Fields.WSA_ID;
 
            CreateKey(Description.Fields.WSA_ID);

            CreateStandardColumn();
            // Only the in and out dates are passed as history columns; the manual flags, status,
            // WS_ID and TBH_ID are not.
            SetHistoColumn(Description.BradavanHistoColumns);
        }
        protected override void GoFactorySave()
        {
            WsActivity_Factory.Save(this);
        }
        /// <summary>
        /// Parameters with a null SourceColumn are left unchanged. Standard columns other than
        /// WSA_ID take their value from GetStandardColumnValue. WSA_ID and every non-standard
        /// column read the row at the parameter's own SourceVersion.
        /// </summary>
        private void UpdateRowCommand(DbCommand cmd, SP_DataRow row)
        {
            foreach (DbParameter param in cmd.Parameters)
            {

                if (param.SourceColumn != null)
                {
                    if (bradavanStandardColumn.Contains(param.SourceColumn))
                    {
                        // Within the standard column set, WSA_ID is the one column whose value is
                        // read from the row rather than from GetStandardColumnValue.
                        if (param.SourceColumn == Description.Fields.WSA_ID)
                        {
                            param.Value = row[param.SourceColumn, param.SourceVersion];
                        }
                        else
                            param.Value = GetStandardColumnValue(row, param.SourceColumn);
                    }
                    else
                    {
                        param.Value = row[param.SourceColumn, param.SourceVersion];
                    }
                }
            }
        }
        #endregion Methodes de dérivation
        #region static-Class
        public static class Description
        {
            #region Constantes
            public const string Name = "WS_ACTIVITY";
            //la liste de toutes les colonnes a copier dans l'historique, exclure la clé primaire.
            public static string[] BradavanHistoColumns = new string[]
            {
                Fields.WSA_DAT_IN,Fields.WSA_DAT_OUT
            };
            #region Fields	
            public static class Fields
            {
                public const string WSA_ID = "WSA_ID";
                public const string WS_ID = "WS_ID";
                public const string WSA_DAT_IN = "WSA_DAT_IN";
                public const string WSA_IN_MANUAL = "WSA_IN_MANUAL";
                public const string WSA_DAT_OUT = "WSA_DAT_OUT";
                public const string WSA_OUT_MANUAL = "WSA_OUT_MANUAL";
                public const string WSA_STATUS = "WSA_STATUS";
                public const string TBH_ID = "TBH_ID";

            }
            #endregion Fields
            #endregion Constantes
        }
        #endregion static-Class
    }
}
