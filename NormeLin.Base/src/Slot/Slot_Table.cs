/*
 * Describes the SLOT table for the generic Table<Slot_Row>. SetDescription registers its name, id
 * field, key and columns from the constants in Description.Fields. Saving is handed to
 * Slot_Factory, and FindStrIdLocId filters the loaded rows in memory by STR_ID and LOC_ID.
 */
using System.Data;
using NormeLin;

namespace NormeLin.Base.Slot
{
    public partial class Slot_Table : NormeLin.Table<Slot_Row>
    {
        //! Propriétés
        public int SLO_NAM_LENGTH = 31;
        /// <summary>
        /// Public instance fields rather than constants, so each table object carries its own value
        /// and callers can change it.
        /// </summary>
        public int SLO_DES_LENGTH = 31;

        //! Constructeurs
        public Slot_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Slot_Table() : base()
        {
        }

        //! Methodes
        protected override void SetDescription()
        {
            this.nomTable = "SLOT";

            sChampId = Description.Fields.SLO_ID;

            CreateKey(new string[] { Description.Fields.SLO_ID });

            // Lists all eleven constants in Description.Fields; a new field has to be added both
            // there and here.
            CreateColumn(new string[] { Description.Fields.SLO_ID, Description.Fields.STR_ID, Description.Fields.LOC_ID, Description.Fields.PAL_ID,
                                        Description.Fields.SLO_NAM, Description.Fields.SLO_DES, Description.Fields.SLO_ID_EXT, Description.Fields.USR_IDC,
                                        Description.Fields.USR_IDM, Description.Fields.DATC, Description.Fields.DATM});

            CreateStandardColumn(new string[] { Description.Fields.SLO_ID, Description.Fields.SLO_NAM, Description.Fields.SLO_DES, Description.Fields.SLO_ID_EXT });
        }

        /// <summary>
        /// Sauvegarder la table courante
        /// </summary>
        protected override void GoFactorySave()
        {
            Slot_Factory.Save(this);
        }

        /// <summary>
        /// Recherche l'emplacement correspondant au stockage et à la localisation donnés
        /// </summary>
        public Slot_Row FindStrIdLocId(int paletteId, int storageId, int locationId = -1)
        {
            // The filter is built from storageId and locationId; both are ints, so plain
            // concatenation needs no quoting. For example, storageId 3 with the default gives
            // "STR_ID = 3 AND LOC_ID = -1", which matches only rows whose LOC_ID is -1.
            DataRow[] rows = SelectDataRows(Description.Fields.STR_ID + " = " + storageId.ToString() + " AND " + Description.Fields.LOC_ID + " = " + locationId.ToString());

            // Keeps only the first match. The as cast yields null if the converted row is not a
            // Slot_Row, and null is also returned when no row matches.
            if (rows.Length != 0)
                return rows[0].ToSpRow() as Slot_Row;

            return null;
        }


        //! Classe de Description
        public static class Description
        {
            public const string Name = "SLOT";

            //! Liste des champs de la table
            public static class Fields
            {
                public const string SLO_ID = "SLO_ID";
                public const string STR_ID = "STR_ID";
                public const string LOC_ID = "LOC_ID";
                public const string PAL_ID = "PAL_ID";
                public const string SLO_NAM = "SLO_NAM";
                public const string SLO_DES = "SLO_DES";
                public const string SLO_ID_EXT = "SLO_ID_EXT";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
            }

            //! Fin de la liste des champs de la table
        }
    }
}
