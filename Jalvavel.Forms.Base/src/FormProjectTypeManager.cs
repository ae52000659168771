/*
 * Edits one project type through a standard open/new/save/close lifecycle. New builds an unsaved
 * row for a company id, and Open loads an existing row by id and sets the lock key.
 * AfterOpenAndNew then binds the row to the form and registers its table for saving. The table and
 * row fields are shared by every later step, so New or Open must run first. Two key pickers are
 * chained: the second lists project types for the company picked in the first.
 */
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Base.Project_Type;
using Jalvavel.Forms.Data;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    public class FormProjectTypeManager : FormStandardManager<FormProjectType>
    {
        private Project_Type_Table m_tableTypeAffaires;
        private Project_Type_Row m_rowProjectType;

        public FormProjectTypeManager() : base()
        {
            this.ChampObligatoire(this.form.tbTypeAffaire);
            // The lock key is set later, in Open or AfterSave, once a row id exists.
            LockStandard = new LockStandard(this.Name, FormAdmin.NameLockFormProjectType);
        }

        protected override void New(string key1, string nom)
        {
            this.m_tableTypeAffaires = Project_Type_Factory.GetById(-1);
            this.m_rowProjectType = new Project_Type_Row(this.m_tableTypeAffaires.GetTable());
            // Keeps names within the 31-character limit that AfterOpenAndNew puts on the text box;
            // a 40-character name keeps its first 31.
            if (nom != null && nom.Length > 31)
            {
                nom = nom.Substring(0, 31);
            }
            this.m_rowProjectType.COM_TYP_NAM = nom;
            // key1 carries the company id; a non-numeric value makes Convert.ToInt32 throw.
            this.m_rowProjectType.CPY_ID = Convert.ToInt32(key1);
            m_tableTypeAffaires.NewRow(m_rowProjectType);
        }

        protected override void Open(string key1, string key2)
        {
            m_tableTypeAffaires = Project_Type_Factory.GetById(Convert.ToInt32(key2));
            m_rowProjectType = m_tableTypeAffaires.GetFirst();
            // Locks by the loaded row's id.
            this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.m_rowProjectType.COM_TYP_ID.ToString());
        }

        protected override void AfterOpenAndNew()
        {
            this.form.projectTypeRowBindingSource.DataSource = this.m_rowProjectType;
            this.form.tbTypeAffaire.MaxLength = 31;
            SpDatabase.Add(this.m_tableTypeAffaires);
            this.form.tbDescription.MaxLength = 31;
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            this.m_tableTypeAffaires.DeleteRowCourant();
        }

        protected override void FormVisible()
        {
            this.form.tbTypeAffaire.Focus();
        }

        protected override void AfterSave()
        {
            if (this.bEnCreation)
            {
                // New sets no lock key, so a newly created row is locked by its id after its first
                // save.
                this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.m_rowProjectType.COM_TYP_ID.ToString());
            }
        }


        protected override void BeforeClose()
        {
            if (this.m_rowProjectType != null)
            {
                if (this.m_rowProjectType.State != System.Data.DataRowState.Detached)
                {
                    // Only rows already stored produce a return value; detached or still-added
                    // rows leave Retour unset.
                    if (this.m_rowProjectType.State != System.Data.DataRowState.Added)
                    {
                        Retour = new FormRetour(this.m_rowProjectType.COM_TYP_ID.ToString(), this.m_rowProjectType.COM_TYP_NAM.ToString());
                    }
                }
            }
            base.BeforeClose();
        }

        protected override void Cancel()
        {
            // If the edited row is detached from its table, the form falls back to the table's
            // first row and rebinds to it.
            if (this.m_rowProjectType.State == System.Data.DataRowState.Detached)
            {
                this.m_rowProjectType = this.m_tableTypeAffaires.GetFirst();
                this.form.projectTypeRowBindingSource.DataSource = this.m_rowProjectType;
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.ecCle0.Enter += Ecles0_Enter;
            this.form.ecCle1.Enter += Ecles1_Enter;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Detaches the handlers in the reverse order of HandleEvents.
            this.form.ecCle1.Enter -= Ecles1_Enter;
            this.form.ecCle0.Enter -= Ecles0_Enter;
        }

        private void Ecles0_Enter(object sender, EventArgs e)
        {
            this.form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        private void Ecles1_Enter(object sender, EventArgs e)
        {
            // The query is rebuilt on each entry, so it follows the company currently picked in
            // ecCle0.
            this.form.ecCle1.Requete = Project_Type_Factory.sRequeteIdNamProjectTypeForCompany(Convert.ToInt32(this.form.ecCle0.ValeurCle));
        }

    }
}
