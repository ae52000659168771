using NormeLin.Plm.Select_Part;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Select_Filter
{
    /// <summary>
    /// Représente la table SELECTFILTER.
    /// </summary>
    public class Select_Filter_Table : Table<Select_Filter_Row>
    {
        #region Constructeurs
        /// <summary>
        /// Créer une table avec les informations fournies par l'argument <paramref name="dt"/>.
        /// </summary>
        /// <param name="dt">Table contenant l'information à ajouter à la table <see cref="Select_Filter_Table"/>.</param>
        public Select_Filter_Table(SP_DataTable dt) : base(dt) { }
        /// <summary>
        /// Créer une table avec les informations vides.
        /// </summary>
        public Select_Filter_Table() : base() { }
        #endregion //Constructeurs

        #region Override Methods
        /// <summary>
        /// Définie les informations nécessaire au bon fonctionnement de la table SELECTFILTER.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "SELECTFILTER";
            // Every column the row class reads must be listed here, because the row indexers look
            // the cells up by these names.
            this.CreateColumn("SFI_ID", "SFI_NAM", "CPY_ID", "SFI_DES", "SFI_COM_CAT", "SFI_DWG_CAT", "SFI_DWG_CON", "SFI_DWG_DELIV_START", "SFI_DWG_DELIV_END", "SFI_ASS_NAM", "SFI_ASS_TYP", "SFI_ASS_ENC", "SFI_PCE_NAM", "SFI_PCE_PRF", "SFI_PCE_THICKNESS", "SFI_PCE_MAT", "SFI_PCE_TRT", "SFI_PCE_GRP", "SFI_PCE_USI", "SFI_PCE_SUB_ASSEMBLY", "SFI_PCE_FINISHED_PIECE", "SFI_PCE_MASTER_PART", "SFI_INV", "SFI_PCE_NOT_IN_MEF", "SFI_PCE_NOMENC_ONLY");
            // SFI_ID is the key, and sChampId names it again so the base table can find the
            // identity column.
            this.CreateKey("SFI_ID");
            this.CreateStandardColumn("SFI_NAM", "SFI_DWG_DELIV_START", "SFI_DWG_DELIV_END", "SFI_PCE_NAM");
            this.sChampId = "SFI_ID";
        }
        /// <summary>
        /// Permet d'enregistrer la table dans la BD via la factory <see cref="Select_Filter_Factory"/>.
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving relies on the adapter the factory kept from the last GetById or GetAll, so
            // the table has to be loaded through the factory before it is saved.
            Select_Filter_Factory.Save(this);
        }
        #endregion //Override Methods
    }
}
