/*
 * Describes the read-only SLOTVIEW result for the generic Table<SlotView_Row>. SetDescription
 * registers the name, the SLO_ID key and the 21 columns that SlotView_Factory's select returns, in
 * the same order, and any save throws. SlotView_Factory fills it through the SP_DataTable
 * constructor.
 */
using NormeLin;

namespace NormeLin.Base.SlotView
{
    public class SlotView_Table : NormeLin.Table<SlotView_Row>
    {
        public SlotView_Table(SP_DataTable dt) : base(dt)
        {
        }

        public SlotView_Table() : base()
        {
        }


        protected override void SetDescription()
        {
            // No table of this name appears in the query, which reads SLOT with joins; the name
            // labels the result and matches Description.Name, which the factory also assigns as
            // the DataTable name.
            this.nomTable = "SLOTVIEW";

            sChampId = Description.Fields.SLO_ID;

            CreateKey(new string[] { Description.Fields.SLO_ID });

            // Follows the select list column for column; adding a field means changing the query,
            // Description.Fields and this list together.
            CreateColumn(new string[] { Description.Fields.SLO_ID, Description.Fields.STR_ID, Description.Fields.LOC_ID, Description.Fields.SLO_NAM,
                                        Description.Fields.SLO_DES, Description.Fields.SLO_ID_EXT, Description.Fields.USR_IDC, Description.Fields.USR_IDM,
                                        Description.Fields.DATC, Description.Fields.DATM, Description.Fields.PAL_ID, Description.Fields.PAL_NAM,
                                        Description.Fields.PAL_DES, Description.Fields.PAL_LEN, Description.Fields.PAL_WDT, Description.Fields.PAL_HEI,
                                        Description.Fields.PAL_WEI_MAX, Description.Fields.PAL_HEI_MAX, Description.Fields.PAL_ID_EXT, Description.Fields.STR_NAM,
                                        Description.Fields.LOC_NAM});

            // Same four standard columns as Slot_Table, so the two tables agree on SLO_ID,
            // SLO_NAM, SLO_DES and SLO_ID_EXT.
            CreateStandardColumn(new string[] { Description.Fields.SLO_ID, Description.Fields.SLO_NAM, Description.Fields.SLO_DES, Description.Fields.SLO_ID_EXT });
        }

        /// <summary>
        /// Any save on this table throws NotSupportedException, so edits made to SlotView rows
        /// cannot be persisted through it.
        /// </summary>
        protected override void GoFactorySave()
        {
            throw new System.NotSupportedException();
        }

        //Classe de Description
        public static class Description
        {
            public const string Name = "SLOTVIEW";

            //! Liste des champs de la table
            public static class Fields
            {
                public const string SLO_ID = "SLO_ID";
                public const string STR_ID = "STR_ID";
                public const string LOC_ID = "LOC_ID";
                public const string SLO_NAM = "SLO_NAM";
                public const string SLO_DES = "SLO_DES";
                public const string SLO_ID_EXT = "SLO_ID_EXT";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                /// <summary>
                /// In this view PAL_ID is taken from PALETTE, not SLOT; see the factory's select.
                /// </summary>
                public const string PAL_ID = "PAL_ID";
                public const string PAL_NAM = "PAL_NAM";
                public const string PAL_DES = "PAL_DES";
                public const string PAL_LEN = "PAL_LEN";
                public const string PAL_WDT = "PAL_WDT";
                public const string PAL_HEI = "PAL_HEI";
                public const string PAL_WEI_MAX = "PAL_WEI_MAX";
                public const string PAL_HEI_MAX = "PAL_HEI_MAX";
                public const string PAL_ID_EXT = "PAL_ID_EXT";
                public const string STR_NAM = "STR_NAM";
                public const string LOC_NAM = "LOC_NAM";
            }
            //! Fin de la liste des champs de la table
        }

    }
}
