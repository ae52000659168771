/*
 * Drives the form that creates or edits one finish record, keeping its table and row in two
 * fields. New or Open fills those fields first, from id -1 for a new record or from the key parsed
 * as an integer. AfterOpenAndNew then binds the row to the form, caps the text box lengths and
 * adds the table to SpDatabase. The later hooks work on that same row, so they rely on New or Open
 * having run first.
 */
using System.Windows.Forms;

using ValvoNia.Base.Extensions;
using ElnoRa.Data;
using NormeLin.Base.Finish;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    public sealed class FormFinishManager : FormStandardManager<FormFinish>
    {
        #region constructor
        public FormFinishManager() : base()
        {
            // The finish name is the only control marked as required.
            ChampObligatoire(new Control[]
            { Form.tbFinishName });
            LockStandard = new NormeLin.Base.Lock.LockStandard(Form.Name, $"Finish");
        }
        #endregion
        #region SolveVanForm overide
        /// <summary>
        /// Table and row of the record being edited, set by New or Open and read by the later
        /// steps.
        /// </summary>
        Finish_Table fw;
        Finish_Row fx;
        protected override void New(string name)
        {
            base.New(name);
            fw = Finish_Factory.GetById(-1);
            fx = new Finish_Row(fw.GetTable());
            // Names over 31 characters are cut, so a 40-character name keeps its first 31; a null
            // name passes through unchanged.
            if (name != null
                &&
                name.Length > 31)
                name = name.Substring(0, 31);
            fx.FIN_NAM = name;
            fw.NewRow(fx);
        }
        protected override void Open(string Key)
        {
            base.Open(Key);
            // The key is parsed with -1 given as the fallback value.
            fw = Finish_Factory.GetById(Key.ToInt32(-1));
            fx = fw.GetFirst();
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key($"{fx.FIN_ID}");
        }
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            Form.bsFinishRow.DataSource = fx;
            Form.tabStrip.SelectedTab = Form.tiGeneral;
            Form.tbFinishName.MaxLength = Finish_Table.FIN_NAM_LENGTH;
            Form.tbFinishDes.MaxLength = Finish_Table.FIN_DES_LENGTH;
            SpDatabase.Add(fw);
        }
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            base.Delete(e);
            if (fw != null
                &&
                fx != null)
                fw.Remove(fx);
        }
        protected override void Cancel()
        {
            // A row still detached was never stored, so the binding is moved back to the table's
            // first row.
            if (fx.State == System.Data.DataRowState.Detached)
            {
                fx = fw.GetFirst();
                Form.bsFinishRow.DataSource = fx;
            }
        }
        protected override void FormVisible()
        {
            base.FormVisible();
            if (!Form.tbFinishName.Focus())
                Form.ActiveControl = Form.tbFinishName;
        }
        protected override void AfterSave()
        {
            base.AfterSave();
            // A new record has its id only once saved, so its lock key is set here.
            if (bEnCreation)
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key($"{fx.FIN_ID}");
        }
        protected override void BeforeClose()
        {
            if (fx != null)
            {
                // Only rows that are neither detached nor newly added, so already saved, give a
                // return value with their id and name.
                if (fx.State != System.Data.DataRowState.Detached
                     &&
                     fx.State != System.Data.DataRowState.Added)
                    Retour = new FormRetour($"{fx.FIN_ID}",
                        $"{fx.FIN_NAM}");
            }
            base.BeforeClose();
        }
        #endregion
        #region Events
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
        #endregion
        #region Traduction
        protected override void Trad()
        {
            base.Trad();
        }
        #endregion
    }
}
