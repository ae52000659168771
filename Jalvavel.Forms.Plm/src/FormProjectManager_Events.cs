/*
 * Wires and unwires the project manager form's UI events, translates a few captions, and manages
 * the project's address links. HandleEvents attaches handlers to the form's controls, some only
 * when a parameter flag or the production scheduling module is on. UnhandleEvents detaches them
 * under the same tests, and also detaches list handlers from the provisional weight and document
 * link tables when those fields are set. The address control raises requests that create or remove
 * Project_Address_Row entries in projectAddressTable, tied to projectRow's COM_ID. Two helpers
 * block until the worker threads in thread and thread2 end, then clear those fields.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using NormeLin.Base.Address;
using NormeLin.Base.DocLink;
using NormeLin.Base.Project_Address;
using NormeLin.Plm.Plan.ProjectProvisionalWeight;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
	public partial class FormProjectManager : FormStandardManager<FormProject>, ILockField
	{
		/// <summary>
		/// The base subscriptions are set up first. Each handler added here has a matching removal
		/// in UnhandleEvents, so the two methods must be edited together.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			// The address control does not build rows itself; it hands creation and deletion to
			// this manager through these two events.
			form.projectAddressControl1.NewAddressNeeded += projadrsMgr_NewAddressNeeded        ;
			form.projectAddressControl1.RemoveAddressNeeded += projadrsMgr_RemoveAddressNeeded  ;

			// The category and affair type selectors get hooks that run before their pick lists
			// open, separate from the Load handlers below.
			form.dbstbProjectCategory.UserControlTypeBeforeOpen += UserControl_BeforeOpen;
			form.dbstbTypeAffaire.UserControlTypeBeforeOpen += dbstbTypeAffaire_BeforeOpen;

			((Control)form.ecCle0).Enter += ecCle0_Init;
			((UserControl)form.dbstbProjectCategory).Load += dbstbProjectCategory_Init;
			((UserControl)form.dbstbTypeAffaire).Load += dbstbTypeAffaire_Init;
			((UserControl)form.dbstbClient).Load += dbstbClient_Init;
			((UserControl)form.dbstbEmployee).Load += btnChangeResponsible_Change;
			((UserControl)form.dbstbTreatment).Load += dbstbTreatment_Init;
			((UserControl)form.dbstbMaterial).Load += dbstbMaterial_Init;
			((UserControl)form.dbstbPainting).Load += dbstbPainting_Init;

			// This handler is attached only when EN 1090 handling is on. UnhandleEvents tests the
			// same flag, so the pair stays balanced as long as the flag does not change between
			// the two calls.
			if (Param.GestionNormeEN1090)
			{
				((UserControl)form.dbstbExcCls).Load += dbstbExcCls_Init;
			}
			form.contactEditor.NewContactNeeded += OnNewContactNeeded;
			form.contactEditor.RemoveContactNeeded += OnRemoveContactNeeded;

			#region Events du Tab avancé

			form.dbstbContract.PropertyChanged += form_PropertyChanged;
			form.tsSynthese.SelectedTabChanged += OnTabStripTabChange_TabSynthese_LongueurPoidsPlat;
			form.tsPrincipal.SelectedTabChanged += OnTabStripTabChange_TabSynthese_Contacts;

			#endregion


			// The material and profile checkboxes each route to their own upgrade handler.
			form.chbMaterialUpgrade.CheckedChanged += materialUpgradeEditor_MaterialUpgradeChanged;
            form.chbProfileUpgrade.CheckedChanged += profileUpgradeEditor_MaterialUpgradeChanged;

			form.upDefautUnit.UnitChanged += FormProject_eUnitChanged;

			form.cbChart.SelectedIndexChanged += cbChart_IndexChanged;

			((DevComponents.DotNetBar.Bar)form.cmbRevision).PopupOpen += btnBaseRevision_PopupOpen;
            form.cbCOM_CAT.SelectedIndexChanged += CbCOM_CAT_SelectedIndexChanged;

            // The reset button for the pattern count reuses dbstbSuite_SelectedValueChanged as its
            // Click handler, and only when blueprint management is enabled.
            if (Param.BlueprintManagement)
				((Control)form.btnResetTtlNumPat).Click += dbstbSuite_SelectedValueChanged;

			form.iiCoefPoids.ButtonClearClick += ClearShpWeightCoef;
            form.iiCoefSurf.ButtonClearClick += ClearShpAreaCoef;

            if (Param.GestionProduit)
            {form.iiCoefMajo.ButtonClearClick += ClearMajo;
            }
			// The scheduling mode selector is wired only when the ProductionScheduling module is
			// present. The same module check guards its removal.
			if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
			{
				this.form.cbProjectProductionSchedulingMode.SelectedValueChanged += CbProjectProductionSchedulingMode_SelectedIndexChanged;
			}
		}

		/// <summary>
		/// Runs the base unwiring first, then removes this form's handlers. In C#, removing a
		/// delegate that was never added leaves the event unchanged, so the removals below do not
		/// fail if a subscription was never made.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			form.projectAddressControl1.RemoveAddressNeeded -= projadrsMgr_RemoveAddressNeeded    ;
			form.projectAddressControl1.NewAddressNeeded -= projadrsMgr_NewAddressNeeded          ;

			form.tsSynthese.SelectedTabChanged -= OnTabStripTabChange_TabSynthese_LongueurPoidsPlat                   ;
			form.dbstbContract.PropertyChanged -= form_PropertyChanged                   ;
			((Control)form.ecCle0).Enter -= ecCle0_Init                              ;


			((DevComponents.DotNetBar.Bar)form.cmbRevision).PopupOpen -= btnBaseRevision_PopupOpen            ;
			((UserControl)form.dbstbProjectCategory).Load -= dbstbProjectCategory_Init            ;
			((UserControl)form.dbstbTypeAffaire).Load -= dbstbTypeAffaire_Init                    ;
			((UserControl)form.dbstbClient).Load -= dbstbClient_Init                              ;
			((UserControl)form.dbstbTreatment).Load -= dbstbTreatment_Init                        ;
			((UserControl)form.dbstbMaterial).Load -= dbstbMaterial_Init                          ;
			((UserControl)form.dbstbPainting).Load -= dbstbPainting_Init                          ;

			if(Param.GestionNormeEN1090)
			{
				((UserControl)form.dbstbExcCls).Load -= dbstbExcCls_Init;
			}
			((UserControl)form.dbstbEmployee).Load -= btnChangeResponsible_Change                          ;
			form.chbMaterialUpgrade.CheckedChanged -= materialUpgradeEditor_MaterialUpgradeChanged             ;
            form.chbProfileUpgrade.CheckedChanged -= profileUpgradeEditor_MaterialUpgradeChanged;
            form.upDefautUnit.UnitChanged -= FormProject_eUnitChanged;
			form.tsPrincipal.SelectedTabChanged -= OnTabStripTabChange_TabSynthese_Contacts                 ;
			form.contactEditor.RemoveContactNeeded -= OnRemoveContactNeeded               ;
			form.contactEditor.NewContactNeeded -= OnNewContactNeeded                     ;
			form.dbstbProjectCategory.UserControlTypeBeforeOpen -= UserControl_BeforeOpen;
			form.dbstbTypeAffaire.UserControlTypeBeforeOpen -= dbstbTypeAffaire_BeforeOpen;
			form.cbChart.SelectedIndexChanged -= cbChart_IndexChanged                             ;
            form.cbCOM_CAT.SelectedIndexChanged -= CbCOM_CAT_SelectedIndexChanged;

            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                // Detached only when the field is set. The cast assumes the table is a BindingList
                // of ProjectProvisionalWeight_Row.
                if (provisionalWeightTable != null)
                    (provisionalWeightTable as System.ComponentModel.BindingList<ProjectProvisionalWeight_Row>).AddingNew -= ProvisionalWeight_AddingNew;
            }

            // Unlike the provisional weight table, this is detached whether or not the scheduling
            // module is present. It casts to BindingList of DocLink_Row.
            if (docLinkTable != null)
                (docLinkTable as System.ComponentModel.BindingList<DocLink_Row>).ListChanged -= new System.ComponentModel.ListChangedEventHandler(DocLink_ListChanged);

            if (Param.BlueprintManagement)
                ((Control)form.btnResetTtlNumPat).Click -= dbstbSuite_SelectedValueChanged;

            form.iiCoefPoids.ButtonClearClick -= ClearShpWeightCoef;
            form.iiCoefSurf.ButtonClearClick -= ClearShpAreaCoef;

            if (Param.GestionProduit)
                form.iiCoefMajo.ButtonClearClick -= ClearMajo;

			if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
			{				
                this.form.cbProjectProductionSchedulingMode.SelectedValueChanged -= CbProjectProductionSchedulingMode_SelectedIndexChanged;
			}
		}

		/// <summary>
		/// Base translation runs first. Then the three coefficient clear buttons get the same
		/// tooltip, and the quantity and weight items get their captions, each through
		/// Traduction.TradWord with the French phrase as the lookup key.
		/// </summary>
		protected override void Trad()
		{
			base.Trad();

            form.iiCoefPoids.ButtonClear.Tooltip = Traduction.TradWord("RAZ du coefficient");
            form.cbiQty.Text = Traduction.TradWord("Quantité officielle");
            form.iiCoefMajo.ButtonClear.Tooltip = Traduction.TradWord("RAZ du coefficient");
            form.cbiPoids.Text = Traduction.TradWord("Poids officiel");
            form.iiCoefSurf.ButtonClear.Tooltip = Traduction.TradWord("RAZ du coefficient");
        }

        /// <summary>
        /// Returns at once when no worker is stored. Otherwise it shows the wait cursor, waits for
        /// the worker, clears the field so a second call does nothing, and restores the arrow
        /// cursor.
        /// </summary>
        private void WaitThreadScheduling()
        {
            if (thread != null)
            {
                form.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Blocks the UI thread until the worker has ended, so the form cannot repaint
                // meanwhile. The wait cursor is set first so the user sees the screen is busy.
                thread.Join();

                // Once the first Join has returned, the thread is aborted and joined again before
                // the field is cleared.
                thread.Abort();
                {
                    thread.Join();
                    thread = null;
                }

                form.Cursor = System.Windows.Forms.Cursors.Arrow;
            }            
        }

        /// <summary>
        /// Same sequence as WaitThreadScheduling, applied to thread2 and its own field.
        /// </summary>
        private void WaitThreadScheduling2()
        {
            if (thread2 != null)
            {
                form.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                thread2.Join();

                thread2.Abort();
                {
                    thread2.Join();
                    thread2 = null;
                }

                form.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Acts only when the control supplies a row. The cast expects the Project_Address_Row that
        /// NewAddressNeeded put into UsedAddressRow. The linked Address_Row itself stays in
        /// addressTable.
        /// </summary>
        private void projadrsMgr_RemoveAddressNeeded(object sender, RemoveAddressNeededEventArgs arguments)
        {
            if (arguments.UsedAddressRow != null)
            {
                projectAddressTable.Remove((Project_Address_Row)arguments.UsedAddressRow);
            }
        }

        private void projadrsMgr_NewAddressNeeded(object sender, NewAddressNeededEventArgs arguments)
        {
            Address_Row adrstRow = null;

            // A null AddressRow means a brand new address. An empty row is created on
            // addressTable's schema and added before it is linked.
            if (arguments.AddressRow == null)
            {
                adrstRow = new Address_Row((System.Data.DataTable)addressTable.GetTable());

                addressTable.NewRow(adrstRow);
            }
            else
            {
                adrstRow = (Address_Row)arguments.AddressRow;
            }

            Project_Address_Row projadrstRow = new Project_Address_Row((System.Data.DataTable)projectAddressTable.GetTable());

            // ADR_ID is read only after the address row has been added through NewRow in the
            // new-address branch.
            projadrstRow.ADR_ID = adrstRow.ADR_ID;
            projadrstRow.COM_ID = projectRow.COM_ID;
            // Only an existing address fills the link. A company sets CPY_ID and anything else
            // sets CLI_ID, both from ADR_LNK_ID. A new address leaves both IDs, the name and the
            // description unset.
            if (arguments.AddressRow != null)
            {
                if (arguments.AddressRow.IsCompany)
                {
                    projadrstRow.CPY_ID = arguments.AddressRow.ADR_LNK_ID;
                }
                else
                {
                    projadrstRow.CLI_ID = arguments.AddressRow.ADR_LNK_ID;
                }

                projadrstRow.CAD_NAM = arguments.AddressRow.ADR_LNK_NAM;
                projadrstRow.CAD_DES = arguments.AddressRow.ADR_LNK_DES;
            }

            projadrstRow.SetAddressRow(adrstRow);

            // The row goes back to the control so it can later hand the same row to
            // RemoveAddressNeeded. The row is added to projectAddressTable only after all its
            // fields are filled.
            arguments.UsedAddressRow = projadrstRow;
            projectAddressTable.NewRow(projadrstRow);
        }
    }
}
