/*
 * Edits a company's probing assignment options, which are held serialized in the company row. Open
 * loads the company by key and binds its first row. BeforeSave writes the control's options into
 * that row, and Cancel reloads them from it. Editing a part type opens a modal
 * FormPartTypeManager, with PopPartType carrying the edited row through the form's shown and
 * closed hooks. When a part type is deleted there, its assignments are removed and the company is
 * saved at once.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Base.Part_Type;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.PartAction.Actions;
using System;
using System.ComponentModel;
using System.Data;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class FormProbingAssignManager : FormStandardManager<FormProbingAssign>
    {
        /// <summary>
        /// Company table loaded in Open; saved directly when a deleted part type's assignments are
        /// dropped.
        /// </summary>
        private Company_Table PopCompany;

        /// <summary>
        /// First row of PopCompany, holding the serialized options column; null until Open runs.
        /// </summary>
        private Company_Row PopCompanyRow;

        /// <summary>
        /// Part type being edited in the modal form; set just before opening it and cleared once it
        /// closes.
        /// </summary>
        private Part_Type_Row PopPartType;

        public FormProbingAssignManager()
        {
            base.LockStandard = new LockStandard(base.Name, "Project manager parameters");
            base.Form.btnReset.Enabled = true;
            base.Form.probingAssignControl1.CanDelete = true;
            base.Form.probingAssignControl1.AllowNew = true;
        }

        private void UpdateconfigDateTime()
        {
            // Guard for changes that arrive before Open has set the row.
            if (PopCompanyRow != null)
            {
                PopCompanyRow.DATM = DateTime.Now;
            }
        }

        private void ResetOptionsClick(object sender, EventArgs e)
        {
            base.Form.probingAssignControl1.ResetProbingAssignOptions();
        }

        private void ValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a Selection change stamps the row's DATM; other property names are ignored.
            if (e.PropertyName == "Selection")
            {
                UpdateconfigDateTime();
            }
        }

        private void PartTypeEditRequired(object sender, Part_Type_Row e)
        {
            // Cleared first, so a null row leaves nothing for OnOpenFormClosed to act on.
            PopPartType = null;
            if (e != null)
            {
                using (FormPartTypeManager formPartTypeManager = new FormPartTypeManager())
                {
                    Function function = new Function(CurrentUser.GetFunctionByType(typeof(FormPartTypeManager)));
                    // A system part type opens with create, modify and delete rights all turned
                    // off.
                    function.bCreation = !e.IsSystem();
                    function.bModification = !e.IsSystem();
                    function.bDelete = !e.IsSystem();
                    formPartTypeManager.SetDroits(function);
                    formPartTypeManager.FermetureSurAutreSaisie = true;
                    // Set before the modal opens, so OnOpenFormShown can load this part type as
                    // the key.
                    PopPartType = e;
                    OpenModalManagedForm(formPartTypeManager, false);
                }
            }
        }

        private void PartTypeCreationRequired(object sender, EventArgs e)
        {
            using (FormPartTypeManager formPartTypeManager = new FormPartTypeManager())
            {
                // Rights are used as given, and PopPartType stays null, so the shown and closed
                // hooks skip their part-type handling for this form.
                Function function = CurrentUser.GetFunctionByType(typeof(FormPartTypeManager));
                formPartTypeManager.SetDroits(function);
                formPartTypeManager.FermetureSurAutreSaisie = true;
                OpenModalManagedForm(formPartTypeManager, false);
                // The form is modal, so PartTypeRow is read after it closes; it is null when
                // nothing was created.
                if (formPartTypeManager.PartTypeRow != null)
                {
                    base.Form.probingAssignControl1.AddNewPartTypeNode(formPartTypeManager.PartTypeRow, true);
                }
            }
        }

        private void SaveProbingAssignOptions()
        {
            // The same serialized string goes into CurrentCompany and into the row column that
            // gets saved; PopCompanyRow must already be set by Open.
            CurrentCompany.ProbingAssignOptions = ProbingAssignOptions.Serialize(base.Form.probingAssignControl1.ProbingAssignOptions);
            PopCompanyRow.CPY_PROBING_OPT = CurrentCompany.ProbingAssignOptions;
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
            // Suspended on every shown form, but restored only when a FormPartTypeManager closes.
            base.SuspendBindingNormeLinBase = true;
            if (managedForm.GetType() == typeof(FormPartTypeManager) && PopPartType != null)
            {
                if (Variables.IsModeDebugTech)
                {
                    formManager.SetTitleExtension(string.Format("{0}", PopPartType.PCE_TYP_ID.ToString()));
                }
                // Keys the child form by trimmed name and id; an id that does not convert becomes
                // 0.
                managedForm.SetCle0(PopPartType.PCE_TYP_NAM.ToTrim(), PopPartType.PCE_TYP_ID.ToInt32(0));
            }
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            if (managedForm is FormPartTypeManager)
            {
                if (PopPartType != null)
                {
                    FormPartTypeManager formPartTypeManager = (FormPartTypeManager)managedForm;
                    FormRetour formRetour = formPartTypeManager.FormRetour();
                    Part_Type_Row partTypeRow = formPartTypeManager.PartTypeRow;
                    // Rename case: names are compared after trimming, so " Valve" against "Valve"
                    // counts as unchanged.
                    if (formRetour != null && formRetour.ValText.ToTrim() != PopPartType.PCE_TYP_NAM.ToTrim())
                    {
                        PopPartType.PCE_TYP_NAM = formRetour.ValText.ToTrim();
                        base.Form.probingAssignControl1.UpdateSelectedNode(PopPartType);
                    }
                    else if (partTypeRow != null && partTypeRow.State == DataRowState.Detached)
                    {
                        // The company is saved only if at least one assignment had this part type
                        // id, but the tree node is removed either way.
                        if (base.Form.probingAssignControl1.ProbingAssignOptions.ProbingAssingList.RemoveAll(IsPopPartType) > 0)
                        {
                            SaveProbingAssignOptions();
                            PopCompany.FactorySave();
                        }
                        base.Form.probingAssignControl1.RemoveSelectedNode();
                    }
                    PopPartType = null;
                }
                base.SuspendBindingNormeLinBase = false;
            }
        }

        protected override void FormVisible()
        {
            base.FormVisible();
            base.Form.probingAssignControl1.StartLoadPartTypes();
        }

        protected override void Cancel()
        {
            base.Cancel();
            // Drops unsaved edits by reloading options from the row's stored column, or null when
            // it holds none.
            CurrentCompany.ProbingAssignOptions = PopCompanyRow.CPY_PROBING_OPT.ToStringValue((string)null);
            base.Form.probingAssignControl1.Cancel();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);
            // Runs after the base step and puts the current options into the row before it is
            // saved.
            SaveProbingAssignOptions();
        }

        protected override void Open(string Key)
        {
            base.Open(Key);
            // A key that is not a number becomes 0.
            PopCompany = Company_Factory.GetById(Key.ToInt32(0), (ConnectionFlavorBase)null);
            PopCompanyRow = PopCompany.GetFirst();
            base.Form.bsCompanyRow.DataSource = PopCompanyRow;
            SpDatabase.Add(PopCompany);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.probingAssignControl1.PropertyChanged += ValueChanged;
            base.Form.probingAssignControl1.PartTypeEditRequired += PartTypeEditRequired;
            base.Form.probingAssignControl1.PartTypeCreationRequired += PartTypeCreationRequired;
            base.Form.btnReset.Click += ResetOptionsClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Mirrors HandleEvents, detaching each handler it attached.
            base.Form.probingAssignControl1.PropertyChanged -= ValueChanged;
            base.Form.probingAssignControl1.PartTypeEditRequired -= PartTypeEditRequired;
            base.Form.probingAssignControl1.PartTypeCreationRequired -= PartTypeCreationRequired;
            base.Form.btnReset.Click -= ResetOptionsClick;
        }

        public override void Load()
        {
            base.Load();
            base.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
            // Companies cannot be deleted from this form.
            base.DisableBtnDelete = true;
        }

        private bool IsPopPartType(ProbingAssign probingAssign)
        {
            // RemoveAll predicate; it relies on PopPartType being non-null, as it is at its only
            // call.
            return probingAssign.PartTypeId == PopPartType.PCE_TYP_ID.ToInt32(0);
        }
    }
}
