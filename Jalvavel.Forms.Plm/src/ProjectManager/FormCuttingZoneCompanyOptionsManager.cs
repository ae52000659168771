/*
 * Edits the cutting-zone options of one company row. The options are stored as a serialized value
 * in CPY_CUTTING_ZONE_OPT. Open loads the row by key, binds it and fills the zone editor from the
 * stored value. After that, each OptionsChanged event from the editor writes the serialized editor
 * content back into the row. Cancel reloads the editor from the row. AfterSave copies the saved
 * string into CurrentCompany, so the in-memory company settings match what was saved.
 */
using System;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using Jalvavel.Processes.Plm.CutChecking.Config;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed class FormCuttingZoneCompanyOptionsManager : FormStandardManager<FormCuttingZoneCompanyOptions>
    {
        private Company_Table _Company_Table;
        private Company_Row _Company_Record;

        public FormCuttingZoneCompanyOptionsManager()
        {
            // The lock is keyed by the manager's Name plus a fixed dotted identifier for this
            // form.
            LockStandard = new LockStandard(Name, "VelroRo.Cadworx.FullSize." + "Technical.Assemblage." + "ConceptTechAssemblage" + ".FormCuttingZoneCompanyOptions");
        }

        protected override void FormVisible()
        {
            base.FormVisible();
        }

        protected override void Cancel()
        {
            base.Cancel();
            // This runs after the base cancel, so the editor is refilled from whatever the row
            // holds at that point.
            Form.cutCheckingZoneEditorList.SetOptions(CuttingZoneOptions.Deserialize(_Company_Record.CPY_CUTTING_ZONE_OPT.ToString()));
        }

        protected override void AfterSave()
        {
            base.AfterSave();

            ValvoNia.Base.CurrentCompany.CuttingZoneOptions = _Company_Record.CPY_CUTTING_ZONE_OPT.ToString();
        }

        protected override void Open(string Key)
        {
            base.Open(Key);

            // Key must parse as an integer company id. The table is added to SpDatabase so it
            // takes part in the manager's save and cancel.
            _Company_Table = Company_Factory.GetById(Key.ToInt32(), null);
            SpDatabase.Add(_Company_Table);

            _Company_Record = _Company_Table.GetFirst();

            Form.bsCompanyRow.DataSource = _Company_Record;
            Form.cutCheckingZoneEditorList.SetOptions(CuttingZoneOptions.Deserialize(_Company_Record.CPY_CUTTING_ZONE_OPT.ToString()));
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.cutCheckingZoneEditorList.OptionsChanged += CutCheckingZoneEditorList_OptionsChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.cutCheckingZoneEditorList.OptionsChanged -= CutCheckingZoneEditorList_OptionsChanged;
        }

        private void CutCheckingZoneEditorList_OptionsChanged(object sender, EventArgs e)
        {
            // The row field is rewritten from the whole option list on every change, not merged.
            _Company_Record.CPY_CUTTING_ZONE_OPT = (object)CuttingZoneOptions.Serialize(Form.cutCheckingZoneEditorList.GetOptions());
        }

        public override void Load()
        {
            base.Load();

            if (Form != null)
            {
                // This is set only when the form exists. Delete is disabled because the manager
                // edits an existing company row.
                Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
                DisableBtnDelete = true;
            }
        }
    }
}
