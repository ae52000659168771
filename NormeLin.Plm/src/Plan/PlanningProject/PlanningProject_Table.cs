/*
 * Describes a planning-project table of PlanningProject_Row: SetDescription registers the table
 * name, key, id field, columns and standard columns, and allows new rows. GoFactorySave hands
 * saving to PlanningProject_Factory, and BuildDeleteCommand builds a stored-procedure delete for
 * one row.
 */
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Plan.PlanningProject
{
    public partial class PlanningProject_Table : Table<PlanningProject_Row>
    {
        public PlanningProject_Table(SP_DataTable dt) : base(dt) { }
        public PlanningProject_Table() : base() { }

        #region base override


        protected override void SetDescription()
        {
            this.nomTable = lm.Comuns.lm.iwecl(1083256);
            this.CreateKey(lm.Comuns.lm.iwecl(1083209));
            this.CreateColumn(lm.Comuns.lm.iwecl(1083103), lm.Comuns.lm.iwecl(1083095), lm.Comuns.lm.iwecl(1084817), lm.Comuns.lm.iwecl(1084776), lm.Comuns.lm.iwecl(1084772), lm.Comuns.lm.iwecl(1086047), lm.Comuns.lm.iwecl(1086038), lm.Comuns.lm.iwecl(1085998), lm.Comuns.lm.iwecl(1085991), lm.Comuns.lm.iwecl(1086000), lm.Comuns.lm.iwecl(1085961), lm.Comuns.lm.iwecl(1085953), lm.Comuns.lm.iwecl(1085977), lm.Comuns.lm.iwecl(1085969), lm.Comuns.lm.iwecl(1086947));
            // This takes the same iwecl value as CreateKey above, so the key and id field must
            // change together.
            this.sChampId = lm.Comuns.lm.iwecl(1083209);
            this.AllowNew = true;
            this.CreateStandardColumn(lm.Comuns.lm.iwecl(1086972), lm.Comuns.lm.iwecl(1086887), lm.Comuns.lm.iwecl(1086826), lm.Comuns.lm.iwecl(1086582));
        }

        protected override void GoFactorySave()
        {
            PlanningProject_Factory.Save(this);
        }
        #endregion

        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(lm.Comuns.lm.iwecl(1086499));
            cmd.CommandType = CommandType.StoredProcedure;
            // Reading the Original version still identifies the stored record when the key was
            // edited or the row is deleted, where the Current version cannot be read.
            ConnexionManager.PlmMain.AddInputParameter(cmd, lm.Comuns.lm.iwecl(1089496), lm.Comuns.lm.iwecl(1089488), GetColumnValue((DataRow)row, lm.Comuns.lm.iwecl(1089488), DataRowVersion.Original), DataRowVersion.Original);
            return cmd;
        }

 

    }
}
