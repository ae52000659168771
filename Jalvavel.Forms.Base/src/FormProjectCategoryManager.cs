/*
 * Lets the user create, open, cancel, delete and save a project category on the form, with tbName
 * as a required field and a lock named after the category table. New and Open both fill _Table and
 * _Row, and AfterOpenAndNew then binds _Row to the form and adds _Table to SpDatabase, so one of
 * them must run first. The lock key comes from the category id: it is set in Open for existing
 * rows, and only after saving for new ones. On close, the category's id and name are handed back
 * through Retour.
 */
using ElnoRa.Data;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Project_Category;
using Jalvavel.Forms.Base.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    public class FormProjectCategoryManager : Forms.Data.FormStandardManager<Base.FormProjectCategory>
    {
        private Project_Category_Table _Table;
        private Project_Category_Row _Row;

        public FormProjectCategoryManager()
        {
            ChampObligatoire(new Control[] {Form.tbName});
            LockStandard = new LockStandard(Name, "CATEGORIE_DE_PROJET");
        }

        protected override void New(string nom)
        {
            _Table = Project_Category_Factory.GetById(-1);
            _Row = new Project_Category_Row(_Table.GetTable());
            // The name is cut with SP_Substring(0, 31), the same 31 that AfterOpenAndNew sets as
            // tbName's maximum length.
            _Row.COM_CAT_NAM = nom.SP_Substring(0, 31);
            _Table.NewRow(_Row);
        }

        protected override void Open(string key)
        {
            _Table = Project_Category_Factory.GetById(Convert.ToInt32(key));
            _Row = _Table.GetFirst();
            LockStandard.Key = LockKey.Key(_Row.COM_CAT_ID.ToString());
        }

        protected override void AfterOpenAndNew()
        {
            Form.bsProjectCategory.DataSource = _Row;
            SpDatabase.Add(_Table);
            Form.tbDescription.MaxLength = 128;
            Form.tbName.MaxLength = 31;
        }

        protected override void Cancel()
        {
            // A detached row is not part of the table, so the binding falls back to the table's
            // first row.
            if (_Row.State == DataRowState.Detached)
            {
                _Row = _Table.GetFirst();
                Form.bsProjectCategory.DataSource = _Row;
            }
        }

        protected override void Delete(CancelEventArgs e)
        {
            _Table.DeleteRowCourant();
        }

        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                // A new row's id is read only after saving.
                LockStandard.Key = LockKey.Key(_Row.COM_CAT_ID.ToString());
            }
        }

        protected override void BeforeClose()
        {
            // Retour is set only for rows that are neither newly added nor detached.
            if (_Row != null && _Row.State != DataRowState.Added && _Row.State != DataRowState.Detached)
            {
                Retour =
                    new ElnoRa.Data.FormRetour(
                        _Row.COM_CAT_ID.ToString(),
                        _Row.COM_CAT_NAM.ToString());
            }
            base.BeforeClose();
        }
    }
}
