/*
 * Defines the column names of the BRIDADOR_KEYDWG_ITEM table and the layout that NormeLin.Table
 * builds from them. The nested Description class holds the table name and one string constant per
 * column. The SetDescription override reads these constants to declare the standard columns, the
 * ordinary columns and the key. Bridador_KeyDwg_Item_Row uses the same constants to reach its
 * cells. The constructor only forwards the SP_DataTable, and GoFactorySave sends the table to
 * Bridador_KeyDwg_Item_Factory.Save.
 */
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Import.Bridador_Assembly;

namespace NormeLin.Plm.Import.Bridador_KeyDwg_Item
{
    /// <summary>
    /// Be a AL-Table.
    /// </summary>
    public class Bridador_KeyDwg_Item_Table : NormeLin.Table<Bridador_KeyDwg_Item_Row>
    {
        #region Description 
        /// <summary>
        /// The new modifier marks this nested class as hiding a member of the same name from the
        /// base. References written as Bridador_KeyDwg_Item_Table.Description therefore reach these
        /// constants, which both this class and its row class rely on.
        /// </summary>
        public new static class Description
        {
            /// <summary>
            /// SetDescription assigns this constant to nomTable.
            /// </summary>
            public const string Name = "BRIDADOR_KEYDWG_ITEM";
            
            /// <summary>
            /// Every constant's value is its own name, so each one is the literal column name used
            /// by the indexer and the Create calls.
            /// </summary>
            public static class Fields
            {  
                /// <summary>
                /// Ids, order, material, revision, the add flag and the external GUID used by the
                /// ordinary columns and the key.
                /// </summary>
                public const string    DWG_ID                    =    "DWG_ID"                    ;
                public const string    ASS_ID                    =    "ASS_ID"                    ;
                public const string    KEYDI_ORD                 =    "KEYDI_ORD"                 ;
                public const string    KEYDM_MAT                 =    "KEYDM_MAT"                 ;
                public const string    KEYDM_REV                 =    "KEYDM_REV"                 ;
                public const string    BOO_ADD                   =    "BOO_ADD"                   ;
                public const string    KEYDI_GUID_EXT            =    "KEYDI_GUID_EXT"            ;

                /// <summary>
                /// BRIDADOR_ID, the name columns and the BOO_BOLT flag read and written by
                /// Bridador_KeyDwg_Item_Row.
                /// </summary>
                public const string    BRIDADOR_ID                    =    "BRIDADOR_ID"                    ;
                public const string    COM_NAM                   =    "COM_NAM"                   ;
                public const string    DWG_NAM                   =    "DWG_NAM"                   ;
                public const string    ASS_NAM                   =    "ASS_NAM"                   ;
                public const string    BOO_BOLT                  =    "BOO_BOLT"                  ;

                //  Champs supplémentaires
                public const string    USR_IDC         =  "USR_IDC"    ;
                public const string    USR_IDM         =  "USR_IDM"    ;
                public const string    DATC            =  "DATC"       ;
                public const string    DATM            =  "DATM"       ;
            }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Forwards the SP_DataTable unchanged to NormeLin.Table.
        /// </summary>
        public Bridador_KeyDwg_Item_Table(SP_DataTable dt)  : base(dt)                                                 { }

        #endregion

        #region SetDescription
        protected override void SetDescription()
        {
            // The name is reached through the fully qualified path to this class's own
            // Description.
            nomTable =  NormeLin.Plm.Import.Bridador_KeyDwg_Item.Bridador_KeyDwg_Item_Table.Description.Name;

            // BRIDADOR_ID and the name columns are created as standard columns. The ids and flags are
            // created in the next two calls.
            CreateStandardColumn (   new string[] {     Bridador_KeyDwg_Item_Table.Description.Fields.BRIDADOR_ID             ,
                                                        Bridador_KeyDwg_Item_Table.Description.Fields.COM_NAM            ,
                                                        Bridador_KeyDwg_Item_Table.Description.Fields.DWG_NAM            ,
                                                        Bridador_KeyDwg_Item_Table.Description.Fields.ASS_NAM             } );

            // Revision, material, order and drawing id go in as ordinary columns. Revision,
            // material and drawing id are also parts of the key.
            CreateColumn           (   new string[] {   Bridador_KeyDwg_Item_Table.Description.Fields.KEYDM_REV        ,
                                                        Bridador_KeyDwg_Item_Table.Description.Fields.KEYDM_MAT        ,
                                                        Bridador_KeyDwg_Item_Table.Description.Fields.KEYDI_ORD        ,
                                                        Bridador_KeyDwg_Item_Table.Description.Fields.DWG_ID            } );

            // The flags and the assembly id are declared here. ASS_ID must exist before it is used
            // as the first key column.
            CreateColumn            (   new string[] {  Bridador_KeyDwg_Item_Table.Description.Fields.BOO_ADD        ,
                                                        Bridador_KeyDwg_Item_Table.Description.Fields.BOO_BOLT        ,
                                                                       Bridador_KeyDwg_Item_Table.Description.Fields.ASS_ID         } );

            // The key joins five columns in this order: assembly id, external GUID, revision,
            // material and drawing id.
            CreateKey               (  new string[] {  Bridador_KeyDwg_Item_Table.Description.Fields.ASS_ID         ,
                                                       Bridador_KeyDwg_Item_Table.Description.Fields.KEYDI_GUID_EXT,
                                                       Bridador_KeyDwg_Item_Table.Description.Fields.KEYDM_REV,
                                                       Bridador_KeyDwg_Item_Table.Description.Fields.KEYDM_MAT,
                                                       Bridador_KeyDwg_Item_Table.Description.Fields.DWG_ID      } );
            sChampId = "";  // ON a besoin que le champ soit nul à l'enregistrement.
        }
        #endregion

        #region GoFactorySave
        protected override void GoFactorySave()
        {
            // The table never writes itself; Save in the factory does it with the adapter from its
            // last load.
            Bridador_KeyDwg_Item_Factory.Save(this);
        }

        #endregion
    }
}
