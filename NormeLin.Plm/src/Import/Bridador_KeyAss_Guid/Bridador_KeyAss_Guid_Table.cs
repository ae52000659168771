/*
 * Describes the in-memory layout of the BRIDADOR_KEYASS_GUID table: its data columns, a
 * four-column key, four audit columns and an empty id field name. The column names come from
 * KeyAss_Guid_Table.Description.Fields, so they are the same strings that table uses.
 * NormeLin.Table gets this layout through the SetDescription override, and saving is sent through
 * GoFactorySave to Bridador_KeyAss_Guid_Factory.Save.
 */
using NormeLin.Plm.Import.Bridador_Assembly;
using NormeLin.Plm.KeyAss_Guid;

namespace NormeLin.Plm.Import.Bridador_KeyAss_Guid
{
    /// <summary>
    /// Be a AL-Table.
    /// </summary>
    public class Bridador_KeyAss_Guid_Table : NormeLin.Table<Bridador_KeyAss_Guid_Row>
    {
        #region Constructeurs
        /// <summary>
        /// The SP_DataTable is passed unchanged to the NormeLin.Table base constructor.
        /// </summary>
        public Bridador_KeyAss_Guid_Table(SP_DataTable dt)  : base(dt)                                                 { }
        #endregion

        #region SetDescription
        protected override void SetDescription()
        {
            // The table name is a literal here, not a Description constant.
            this.nomTable = "BRIDADOR_KEYASS_GUID";
          
            // Thirteen columns are declared. They include the BOO_ADD and BOO_BOLT flags and
            // DATE_CHA, all taken from the KeyAss_Guid_Table field names.
            CreateColumn(new string[]    { KeyAss_Guid_Table.Description.Fields.BRIDADOR_ID          ,
                                           KeyAss_Guid_Table.Description.Fields.ASS_ID          ,
                                           KeyAss_Guid_Table.Description.Fields.COM_NAM          ,
                                           KeyAss_Guid_Table.Description.Fields.ASS_NAM          ,
                                           KeyAss_Guid_Table.Description.Fields.ASS_PRI_NAM         ,
                                           KeyAss_Guid_Table.Description.Fields.BOO_STD        ,
                                           KeyAss_Guid_Table.Description.Fields.FAM_NAM_A        ,

                                           KeyAss_Guid_Table.Description.Fields.PRO_NAM        ,
                                           KeyAss_Guid_Table.Description.Fields.ROW_NUM        ,
                                           KeyAss_Guid_Table.Description.Fields.LSE_NAM          ,
                                           
                                           KeyAss_Guid_Table.Description.Fields.DATE_CHA        ,
                                           KeyAss_Guid_Table.Description.Fields.BOO_ADD        ,
                                           KeyAss_Guid_Table.Description.Fields.BOO_BOLT } );
            // The key is built from ASS_PRI_NAM, COM_NAM, ASS_ID and ASS_NAM, in that order, all
            // of them declared in the call above.
            this.CreateKey( new string[] { KeyAss_Guid_Table.Description.Fields.ASS_PRI_NAM     ,
                                           KeyAss_Guid_Table.Description.Fields.COM_NAM        ,
                                           KeyAss_Guid_Table.Description.Fields.ASS_ID        ,
                                           KeyAss_Guid_Table.Description.Fields.ASS_NAM} ) ;

            // The audit column names are passed as string literals, not through Fields constants,
            // so renaming them means editing these strings.
            this.CreateStandardColumn(new string[]   { "USR_IDC",
                                                       "USR_IDM",
                                                       "DATC" ,
                                                       "DATM" } );

            sChampId = "";  // On a besoin que le champ soit nulle à l'enregistrement.
        }
        #endregion

        #region GoFactorySave
        protected override void GoFactorySave()
        {
            // The table does not write itself; it hands itself to
            // Bridador_KeyAss_Guid_Factory.Save.
            Bridador_KeyAss_Guid_Factory.Save(this);
        }
        #endregion
    }
}
