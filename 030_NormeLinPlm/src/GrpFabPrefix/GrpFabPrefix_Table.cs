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
            this.nomTable = NormeLin.Plm.Resources.Tables.GrpFabPrefix;
            this.sChampId = NormeLin.Plm.Resources.Usr.refGrpFabPrefix;
            // likeFab is given by nameof, so the column name is the identifier text itself, not a
            // resource value.
            this.CreateColumn(new string[] { NormeLin.Plm.Resources.Usr.codeGrpMacFab, nameof(NormeLin.Plm.Resources.Nascc.likeFab) });
            this.CreateKey(new string[] { NormeLin.Plm.Resources.Usr.refGrpFabPrefix });
            this.CreateStandardColumn(new string[] { NormeLin.Plm.Resources.Fm.libelle, NormeLin.Plm.Resources.Usr.codeGrpMacFab, NormeLin.Plm.Resources.Fm.libelleLong, NormeLin.Plm.Resources.Usr.resume });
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
