/*
 * Drives the editing of one company's material-code and thickness table. Open stores the key as
 * the editor's company id, and AfterOpenAndNew uses that id to load the table. It registers the
 * table with SpDatabase, together with a plate-gap table linked to it on wsgp_matcodid when one is
 * returned. It then builds a list from the table and shows it in the editor. Edits raised by the
 * list reach the table through handlers that SelectionConnect attaches. When no table is returned,
 * the editor is disabled and every handler returns early.
 */
using System;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Material_Cod_Thk;
using NormeLin.Base.Lock;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Plm.WsPlateGap;
using System.Linq;
using ElnoRa.Data.MatCodThk;
using Jalvavel.Forms.Data;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm {

    public sealed class FormMatCodThkManager :FormStandardManager<FormMatCodThk> {

        private Material_Cod_Thk_Table matCodThkTable;
        private WsPlateGap_Table wsPlateGapTbl;

        private MatCodThkList matCodThkList= new MatCodThkList();

        /// <summary>
        /// The lock uses the same "lblCle0" label key as the form, and the New and Delete buttons
        /// are turned off.
        /// </summary>
        public FormMatCodThkManager() {
            LockStandard = new LockStandard(Name, "lblCle0") ;
            DisableBtnNew = true;
            DisableBtnDelete = true;
        }

        protected override void AfterOpenAndNew() {
            // The lock key is refreshed on every open, before any table is loaded.
            LockStandard.Key= LockKey.Key();
            // The company id comes from Open; if Open has not run, it is still the -1 set by the
            // form layout.
            matCodThkTable= Material_Cod_Thk_Factory.GetByCpyId(Form.matCodThkEditor1.CompanyId);
            if (matCodThkTable != null) {
                Form.matCodThkEditor1.Enabled = true;
                SpDatabase.Add(matCodThkTable);
                wsPlateGapTbl= WsPlateGap_Factory
                    .GetByCpyIdWithMatCod(Form.matCodThkEditor1.CompanyId,-1,0);
                if (wsPlateGapTbl != null) {
                    SpDatabase.Add(wsPlateGapTbl);
                    // The dependency joins the plate-gap rows to the material-code table on the
                    // same column name, under the name "dependency_1".
                    SpDatabase.AddDependency( wsPlateGapTbl, new []{"wsgp_matcodid"}, matCodThkTable, new []{"wsgp_matcodid"}, "dependency_1" ) ;
                }
                // SelectionConnect must come after this assignment, because it subscribes to
                // whatever instance the field holds at the time of the call.
                matCodThkList= MatCodThkList.CreateFrom(matCodThkTable);
                Form.matCodThkEditor1.LoadList(matCodThkList);
                SelectionConnect();
                return;
            }
            Form.matCodThkEditor1.Enabled = false;
        }


        /// <summary>
        /// The key must be numeric text; Convert.ToInt32 throws on anything else.
        /// </summary>
        protected override void Open(string key){
            Form.matCodThkEditor1.CompanyId = Convert.ToInt32(key);
        }
        
        protected override void AfterSave() {
            Recharge();
        }

        protected override void BeforeClose() {
            SelectionDisconnect();
            Form.matCodThkEditor1.Clear();
            base.BeforeClose();
        }


        /// <summary>
        /// Handlers are detached before the list is rebuilt, so the discarded instance stops
        /// writing to the table. They are then attached to the new one.
        /// </summary>
        protected override void Cancel(){
            SelectionDisconnect();
            matCodThkList= MatCodThkList.CreateFrom(matCodThkTable);
            Form.matCodThkEditor1.LoadList(matCodThkList);
            SelectionConnect();
        }
        
        protected override void HandleEvents() {
            base.HandleEvents();
            this.form.ecCle0.Enter += OnEcCle1GotFocus;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            this.form.ecCle0.Enter -= OnEcCle1GotFocus;
           
        }

        /// <summary>
        /// The lookup query for the company field is set again each time the field is entered.
        /// </summary>
        private void OnEcCle1GotFocus(object sender,EventArgs e) {
            this.form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

		/// <summary>
		/// Copies the name of the list's material code into the table. First requires that the id
		/// exists in the current list.
		/// </summary>
		private void ReloadMatCodThk(object sender, int matCodId) {
            if (matCodThkTable == null) return;
            var mCode= matCodThkList.MaterialCodes.First(m=>m.Id==matCodId);
            matCodThkTable.SetName(matCodId,mCode.Name);
        }

        private void deletedMatCodEvent(object sender, int matcodId) {
            if (matCodThkTable == null) return;
            matCodThkTable.RemoveMatCod(matcodId);
        }

        private void AddedThicknessEvent(object sender,double thick) {
          
        }

        private void deletedThicknessEvent(object sender,double thick) {
            if (matCodThkTable == null) return;
            matCodThkTable.RemoveThickness(thick);
        }

        private void MatCodThkSelectionAddedEvent(object sender,int matCodId,double thick) {
            if (matCodThkTable == null) return;
            matCodThkTable.AddMatCodThk(matCodId,thick);
        } 
        private void MatCodThkSelectionDeletedEvent(object sender,int matCodId,double thick) {
            if (matCodThkTable == null) return;
            matCodThkTable.RemoveMatCodThk(matCodId,thick);
        } 
        
        /// <summary>
        /// Clearing the editor's list deletes the whole table through Delete(false).
        /// </summary>
        private void ClearedEvent(object sender,EventArgs e) {
            if (matCodThkTable == null) return;
            matCodThkTable.Delete(false);
        }

        /// <summary>
        /// After a save, only the editor reloads; the list and its handlers stay the same.
        /// </summary>
        void Recharge()
        {
            Form.matCodThkEditor1.Reload();
        }
        
        /// <summary>
        /// Each handler passes one list change to the matching table operation.
        /// </summary>
        void SelectionConnect() {
            if (matCodThkList == null)return;
            matCodThkList.MatCodAdded += ReloadMatCodThk;
            matCodThkList.ThicknessAdded += AddedThicknessEvent;
            matCodThkList.SelectionAdded+=MatCodThkSelectionAddedEvent;
            matCodThkList.SelectionDeleted+=MatCodThkSelectionDeletedEvent;
            matCodThkList.MatCodDeleted+=deletedMatCodEvent;
            matCodThkList.ThicknessDeleted+=deletedThicknessEvent;
            matCodThkList.Cleared += ClearedEvent ;

        }

        void SelectionDisconnect() {
            if (matCodThkList == null)return;
            matCodThkList.MatCodAdded -= ReloadMatCodThk;
            matCodThkList.ThicknessAdded -= AddedThicknessEvent;
            matCodThkList.SelectionAdded-=MatCodThkSelectionAddedEvent;
            matCodThkList.SelectionDeleted-=MatCodThkSelectionDeletedEvent;
            matCodThkList.MatCodDeleted-=deletedMatCodEvent;
            matCodThkList.ThicknessDeleted-=deletedThicknessEvent;
            matCodThkList.Cleared -= ClearedEvent ;

        }

    }
}
