/*
 * Edits a company's rotation priority settings, stored as a serialized string in the company row.
 * Open loads the company by key and deserializes the row's value into the control. Each
 * SettingsChanged event writes the control's settings back into the row, which is what the save
 * then persists. Cancel reloads the control from the row.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Company;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.RotationAnalyse.Settings;

namespace Jalvavel.Forms.Plm.ProjectManager.RotationChecking
{
    public sealed class FormTypeRotationPriorityManager : FormStandardManager<FormTypeRotationPriority>
    {
        #region Fields

        Company_Table _tableCompany;
        Company_Row _rowCompany;

        #endregion

        #region Constructor

        public FormTypeRotationPriorityManager()
        {
            // Editing is guarded by a lock built from the manager name and a lock table key.
            LockStandard = new LockStandard(Name, "Catalogue.VERROU.TABLE");
        }

        #endregion

        #region Methods

        #region Protected

        protected override void FormVisible()
        {
            base.FormVisible();
        }

        protected override void Cancel()
        {
            base.Cancel();
            // Runs after the base cancel so the control shows the value held in the row again.
            Form.trpcData.Settings = TypeRotationSettings.Deserialize(_rowCompany.CPY_ROTATION_PRIORITY.ToString());
        }

        protected override void AfterSave()
        {
            base.AfterSave();
            CurrentCompany.CuttingZoneOptions = _rowCompany.CPY_CUTTING_ZONE_OPT.ToString();
        }

        protected override void Open(string Key)
        {
            base.Open(Key);
            Form.bsCompanyRow.DataSource = _rowCompany;
            // The key is converted to an integer company id.
            _tableCompany = Company_Factory.GetById(Key.ToInt32(0));
            _rowCompany = _tableCompany.GetFirst();
            // The control is loaded from the row's stored string, not from any earlier control
            // state.
            Form.trpcData.Settings = TypeRotationSettings.Deserialize(_rowCompany.CPY_ROTATION_PRIORITY.ToString());
            SpDatabase.Add(_tableCompany);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.trpcData.SettingsChanged += trpcData_SettingsChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.trpcData.SettingsChanged -= trpcData_SettingsChanged;
        }

        #endregion

        #region Private

        void trpcData_SettingsChanged(object sender, System.EventArgs e)
        {
            // The whole settings object is reserialized on every change, so the row always mirrors
            // the control.
            _rowCompany.CPY_ROTATION_PRIORITY = TypeRotationSettings.Serialize(Form.trpcData.Settings);
        }

        #endregion

        #region Public

        public override void Load()
        {
            base.Load();
            // The key lookup query is limited to companies for the current user.
            Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
            DisableBtnDelete = true;
        }

        #endregion

        #endregion
    }
}
