/*
 * Describes the in-memory layout of the BRIDADOR_KEYASS_ITEM table for NormeLin.Table, using
 * column names from KeyAss_Item_Table.Description.Fields. SetDescription declares the id and name
 * columns, then the end order, revision and material columns, then the assembly id, the add flag
 * and the external GUID. It builds the key from four of these columns. Saving goes through
 * GoFactorySave to Bridador_KeyAss_Item_Factory.Save, which uses the adapter from that factory's
 * last load.
 */
using NormeLin.Plm.KeyAss_Item;

namespace NormeLin.Plm.Import.Bridador_KeyAss_Item
{
    /// <summary>
    /// Be a AL-Table.
    /// </summary>
    public class Bridador_KeyAss_Item_Table : NormeLin.Table<Bridador_KeyAss_Item_Row>
    {
        #region Constructeurs
        /// <summary>
        /// The SP_DataTable is passed unchanged to the base constructor.
        /// </summary>
        public Bridador_KeyAss_Item_Table(SP_DataTable dt)  : base(dt)                                                 { }

        #endregion

        #region SetDescription
        protected override void SetDescription()
        {
            this.nomTable = "BRIDADOR_KEYASS_ITEM";

            // BRIDADOR_ID and the three name columns go through CreateStandardColumn. The
            // remaining columns use CreateColumn below.
            CreateStandardColumn    (   new string[] {  KeyAss_Item_Table.Description.Fields.BRIDADOR_ID            ,
                                                        KeyAss_Item_Table.Description.Fields.COM_NAM           ,
                                                        KeyAss_Item_Table.Description.Fields.ASS_NAM            ,
                                                        KeyAss_Item_Table.Description.Fields.PCE_NAM          } );

            CreateColumn            (   new string[] {  KeyAss_Item_Table.Description.Fields.KEYAI_ORD_END     ,
                                                        KeyAss_Item_Table.Description.Fields.KEYAM_REV_END     ,
                                                        KeyAss_Item_Table.Description.Fields.KEYAM_MAT_END    } );
            // ASS_ID and KEYAI_GUID_EXT are declared here because the key below refers to them.
            CreateColumn            (   new string[] {  KeyAss_Item_Table.Description.Fields.ASS_ID            ,
                                                        KeyAss_Item_Table.Description.Fields.BOO_ADD           ,
                                                        KeyAss_Item_Table.Description.Fields.KEYAI_GUID_EXT          } );

            // The key joins the external GUID, the end revision, the end material and the assembly
            // id. All four are declared by the two CreateColumn calls above.
            CreateKey               (  new string[] {  KeyAss_Item_Table.Description.Fields.KEYAI_GUID_EXT           ,
                                                       KeyAss_Item_Table.Description.Fields.KEYAM_REV_END     ,
                                                       KeyAss_Item_Table.Description.Fields.KEYAM_MAT_END     ,
                                                       KeyAss_Item_Table.Description.Fields.ASS_ID            } );   // Il faut etre plus changeant que KEYAM_GUID.

            sChampId = "";  // On a besoin que le champ soit nulle à l'enregistrement.
        }
        #endregion

        #region GoFactorySave
        protected override void GoFactorySave()
        {
            // The factory must already hold an adapter from GetByImportId or GetTblEmpty when this
            // runs.
            Bridador_KeyAss_Item_Factory.Save(this);
        }

        #endregion
    }
}
