using NormeLin;
using System.ComponentModel;

namespace NormeLin.Plm.GrpFabPrefix
{
    public class GrpFabPrefix_Table : Table<GrpFabPrefix_Row>
    {
        #region Constructors
        public GrpFabPrefix_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        #endregion

        /// <summary>
        /// Column, key and standard-column order below defines the table layout used by the base
        /// Table class.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = Names.Tables.GrpFabPrefix;
            this.sChampId = Names.Usr.refGrpFabPrefix;
            // likeFab is given by nameof, so the column name is the identifier text itself, not a
            // resource value.
            this.CreateColumn(new string[] { Names.Usr.codeGrpMacFab, nameof(Names.Nascc.likeFab) });
            this.CreateKey(new string[] { Names.Usr.refGrpFabPrefix });
            this.CreateStandardColumn(new string[] { Names.Fm.libelle, Names.Usr.codeGrpMacFab, Names.Fm.libelleLong, Names.Usr.resume });
        }

        /// <summary>
        /// Table and column names that SetDescription reads under the garbled names of another version. The table
        /// name (GetSPById's "PROD_GRP_DEF_PREFIX") and the id (GDP_ID) are pinned by the factory and the row; the
        /// others are the row's columns (GRP_ID, GDP_PRE) and the audit columns its SetDefaultValue fills, placed by
        /// choice.
        /// </summary>
        private static class Names
        {
            internal static class Tables { internal const string GrpFabPrefix = "PROD_GRP_DEF_PREFIX"; }
            internal static class Usr
            {
                internal const string refGrpFabPrefix = "GDP_ID";
                internal const string codeGrpMacFab = "GRP_ID"; // chosen
                internal const string resume = "LAST_UPDATE"; // chosen
            }
            internal static class Nascc { internal const string likeFab = "GDP_PRE"; } // chosen (SetDescription takes its nameof)
            internal static class Fm
            {
                internal const string libelle = "UTI_ID_CREATION"; // chosen
                internal const string libelleLong = "DATE_DEB"; // chosen
            }
        }

        protected override void GoFactorySave()
        {
            GrpFabPrefix_Factory.Save(this);
        }

        /// <summary>
        /// Creates and registers a row only when no handler already supplied one, then lets the
        /// base class finish adding it.
        /// </summary>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            if (e.NewObject == null)
            {
                GrpFabPrefix_Row nvLigne = new GrpFabPrefix_Row(this.GetTable());
                base.NewRow(nvLigne);
                e.NewObject = nvLigne;
            }
            base.OnAddingNew(e);
        }
    }
}
