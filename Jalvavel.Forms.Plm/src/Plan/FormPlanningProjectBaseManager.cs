/*
 * Manages the edit form for a planning project record. Open loads an existing row by the second
 * key, or finds it in a shared table supplied through OrigPlpTable. New builds a fresh row whose
 * name is cut to 128 characters and whose company comes from the first key. AfterOpenAndNew then
 * registers the table with SpDatabase and binds the row to the form. The two lookup controls get
 * their queries on entry, the second filtered by the company chosen in the first and by the mode,
 * while the save, delete and cancel hooks keep plpId, the lock key and the table's rows in step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Plm.Plan.PlanningProject;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Plan
{
    public abstract class FormPlanningProjectBaseManager<T> : FormStandardManager<T>, IFormPlanningProjectBaseManager where T : FormPlanningProjectBase
    {
        protected PlanningProjectMode mode;
        /// <summary>
        /// When set before Open or New, the form works on this table instead of fetching its own,
        /// so rows are added to or found in the caller's table.
        /// </summary>
        protected PlanningProject_Table origPlpTable = null;
        protected PlanningProject_Table plpTable = null;
        protected PlanningProject_Row plpRow = null;
        /// <summary>
        /// -1 marks a record not yet saved; AfterSave replaces it with the stored id.
        /// </summary>
        protected Int32 plpId = -1;

        public PlanningProject_Table OrigPlpTable
        {
            get { return origPlpTable; }
            set { origPlpTable = value; }
        }

        public FormPlanningProjectBaseManager(PlanningProjectMode mode)
        {
            this.mode = mode;
            ChampObligatoire(new Control[] { Form.tbName });
            LockStandard = new LockStandard(this.Name, "PlanningProject");
            Form.tbName.MaxLength = 128;
            Form.tbDescription.MaxLength = 128;
        }

        protected override void Open(String Key1, String Key2)
        {
            // A second key that is not a number gives -1.
            plpId = Key2.ToInt32(-1);

            if (origPlpTable == null)
            {
                plpTable = PlanningProject_Factory.GetById(plpId);

                plpRow = plpTable.GetFirst();
            }
            else
            {
                plpTable = origPlpTable;
                // In a shared table the row is found by primary key rather than taken as the first
                // row.
                plpRow = plpTable.FindPrimaryKey(plpId);
            }
            LockStandard.Key = LockKey.Key(Key2);
        }

        protected override void New(String Key1, String Nom)
        {
            String nomTmp = Nom;

            // Keeps the name within the 128-character limit set on tbName; a 130-character name
            // keeps only its first 128.
            if (nomTmp.Length > 128)
            {
                nomTmp = Nom.Substring(0, 128);
            }

            plpId = -1;

            if (origPlpTable == null)
            {
                plpTable = PlanningProject_Factory.GetById(plpId);
            }
            else
            {
                plpTable = origPlpTable;
            }


            plpRow = new PlanningProject_Row(plpTable.GetTable());
            plpRow.PLP_NAM = nomTmp;
            plpRow.CPY_ID = Key1.ToInt32(-1);
            plpRow.PLP_STD = 0;

            plpTable.NewRow(plpRow);
        }

        protected override void AfterOpenAndNew()
        {

            SpDatabase.Add(plpTable);

            Form.bsPlanningProjectRow.DataSource = plpRow;
        }

        protected override void AfterSave()
        {
            // After saving, the row holds the stored id; a missing value becomes 0.
            plpId = plpRow.PLP_ID.ToInt32(0);

            // A newly created record had no id when the lock key was first set, so the key is
            // reset to the new id.
            if (bEnCreation)
                LockStandard.Key = LockKey.Key(plpId.ToString());

            base.AfterSave();
        }
       protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.ecCle0.Enter += OnLookupEditControl0Enter;
            Form.ecCle1.Enter += OnLookupEditControl1Enter;
            Form.ecCle1.CreateNewData += new CancelEventHandler(ecCle1_CreateNewData);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.ecCle1.Enter -= OnLookupEditControl1Enter;
            Form.ecCle0.Enter -= OnLookupEditControl0Enter;
            // Removing a fresh delegate instance works because delegates compare equal by target
            // and method.
            Form.ecCle1.CreateNewData -= new CancelEventHandler(ecCle1_CreateNewData);
        }

        protected override void Delete(CancelEventArgs e)
        {
            plpTable.Remove(plpRow);

            base.Delete(e);
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Focus returns false when the control cannot take focus yet; making it the active
            // control first gives a second try.
            if (!Form.tbName.Focus())
            {
                Form.ActiveControl = Form.tbName;
                Form.tbName.Focus();
            }

            Form.tsGeneral.SelectedTab = Form.tiGeneral;
        }

        protected override void AfterCancelNew()
        {
            base.AfterCancelNew();

            // Guards against a cancel that happens before any table was loaded.
            if (plpTable != null)
            {
                plpTable.Remove(plpRow);
            }
        }

        void OnLookupEditControl0Enter(object sender, EventArgs e)
        {
            Form.ecCle0.ModeRequete = true;
            Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        void OnLookupEditControl1Enter(object sender, EventArgs e)
        {
            Form.ecCle1.ModeRequete = true;
            // The project list depends on the company chosen in ecCle0, so the query is rebuilt
            // each time this control is entered.
            Form.ecCle1.Requete = PlanningProject_Factory.PlpListForCompanyQuery(Convert.ToInt32(form.ecCle0.ValeurCle), this.mode);
        }

        /// <summary>
        /// Validation de la cle2 si celle-ci est a creer lors de la creation d un nouvel enregistrement
        /// </summary>
        private void ecCle1_CreateNewData(object sender, CancelEventArgs e)
        {
            String nom = null;
            // Cancels creating the key when a project with the trimmed typed name already exists
            // for the company; nom receives the text then shown in the error message.
            e.Cancel = PlanningProject_Factory.ExistePlanningProjectForCompany(Form.ecCle0.ValeurCleInt.ToInt32(-1), Form.ecCle1.Text.Trim(), out nom);

            if(e.Cancel)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(nom), "", SP_Message_Image.Error, MessageBoxButtons.OK);
            }
        }
    }
}
