/*
 * Manages printing, event wiring, save-error handling, disposal and initial building for a
 * workflow form's layout screen. Print shows a landscape print preview with a page handler
 * attached only while the preview is open. HandleEvents attaches handlers to layoutManager and to
 * many Form controls, and UnhandleEvents detaches the same handlers, so the two lists must stay in
 * step. SaveErrorPersonalised handles one SQL Server error number itself, and Dispose releases
 * layoutManager when the base disposal succeeds. Build fills the tooling list and group items,
 * then resets the layouts list and serializes Form.layout.
 */
#region Using
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.WorkstationView;
using Traduction = ValvoNia.Base.Traduction;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
#endregion Using
namespace Jalvavel.Forms.Plm
{
    /// <summary> Allows to <see langword="override"/> the <see cref="FormStandardManager{T}"/> class.
    public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T> where T : FormWorkflowBase
    {
        #region Override Methods
        /// <summary>
        /// Each call creates a new PrintDocument, shows it in the form's preview dialog, and
        /// detaches everything before the using block disposes it, so nothing is left holding a
        /// disposed document.
        /// </summary>
        protected override void Print()
        {
            using (System.Drawing.Printing.PrintDocument PrintDocument1 = new System.Drawing.Printing.PrintDocument())
            {
                //https://docs.microsoft.com/en-us/dotnet/api/system.drawing.printing.printpagesettings
                PrintDocument1.DefaultPageSettings.Landscape = true;
                // layoutPrintDocument_PrintPage is subscribed just before the preview opens, so it
                // draws each page the preview or printer asks for.
                PrintDocument1.PrintPage += layoutPrintDocument_PrintPage;
                Form.printPreviewDialog1.Document = PrintDocument1;
                // ShowDialog blocks until the user closes the preview, so the cleanup below runs
                // only after preview and printing are finished.
                Form.printPreviewDialog1.ShowDialog();
                // Clearing Document keeps the dialog from pointing at a PrintDocument that is
                // disposed when the using block ends.
                Form.printPreviewDialog1.Document = null;
                PrintDocument1.PrintPage -= layoutPrintDocument_PrintPage;
            }

            // The base Print runs after the custom preview has closed and been cleaned up.
            base.Print();

        }
        /// <summary> Allows to <see langword="override"/> the set of Events handlers definition.
        protected override void HandleEvents()
        {
            // The base subscriptions come first; each += below must have a matching -= in
            // UnhandleEvents, or handlers would fire twice after a second HandleEvents call.
            base.HandleEvents();

            // Layout manager
            layoutManager.ConnectionDoubleClic += ConnectionDoubleClic_Handler;
            layoutManager.OpenLayout += OnWorkstationOpen;
            Form.btnEditConnection.Click += btnEditConnection_Click;
            Form.btnDeleteConnection.Click += btnDeleteConnection_Click;

            Form.ecCle0.Enter += ws_Changed;
            Form.VisibleChanged += FormManager_VisibleChanged;
            layoutManager.DragDrop += LayoutDragDrop;
            layoutManager.DragOver += LayoutDragEnter;

            Form.btnEndLoop.Click += btnEndLoop_Click;
            Form.btnUsiNever.Click += btnUsiNever_Click;
            Form.btnAddWorkstation.Click += bexpandableWorkstation_Click;
            Form.btnAddTooling.Click += bexpandableTooling_Click;
            Form.btnZoom.Click += btnZoom_Click;
            Form.zoomSlider.ValueChanged += zoomSlider_ValueChanged;
            layoutManager.MouseWheel += LayoutMouseWheel;
            layoutManager.ProductionToolingRemoved += Layout_ProductionToolingRemoved;
            layoutManager.ConnectionAdding += OnConnectionAdding;
            layoutManager.ConnectionRemoved += OnConnectionRemoved;

            Form.btnUsiFirst.Click += btnUsiFirst_Click;
            Form.btnUsiSecond.Click += btnUsiSecond_Click;
            Form.btnDeleteFormula.Click += btnDeleteFormula_Click;
            Form.btnAddFormula.Click += btnAddFormula_Click;
            layoutManager.WorkstationRemoving += Layout_WorkstationCancel;
            Form.btnAdd.Click += buttonXItem_AccessibleRoleDocumentTableChanged;
            Form.sbItemDrag.MouseClick += WsItemList_MouseClick;
            Form.btnDeleteItem.Click += cmItem_Click;
            Form.btnAddSite.Click += bexpandableSite_Click;
            Form.btnAddStock.Click += bexpandableStock_Click;

            Form.stcLayout.SelectedTabChanged += scLayout_SelectedTabChanged;
            Form.tvProductionWorkflow.WorkstationDoubleClic += wsDg_SelectedIndexChanged;
            Form.btnUsiAlways.Click += btnUsiAlways_Click;
            // The Edit Formula button shares btnAddFormula_Click with the Add Formula button, so
            // that handler serves both actions.
            Form.btnEditFormula.Click += btnAddFormula_Click;
            Form.sbItemDrag.GiveFeedback += mySuperTabControl1_GiveFeedback;
            // The same GiveFeedback handler is attached to both sbItemDrag and the form itself.
            Form.GiveFeedback += mySuperTabControl1_GiveFeedback;
            Form.btnNeededConnection.Click += Connection_btnNeededConnection_CheckedChanged;
            Form.btnStartLoop.Click += Connection_btnStartLoop_CheckedChanged;
            Form.sbItemDrag.ExpandedChange += sbItemLogicWs_MouseMove;
            Form.cmlayout.PopupOpen += menuStrip_Opening;
            Form.btnAddGrpFab.Click += bexpandableGrpProfil_Click;
            Form.btnAddDepartement.Click += bexpandableDepartement_Click;
        }
        #endregion

        /// <summary> Allows to <see langword="override"/> the set of Events Handlers undefinition.
        protected override void UnhandleEvents()
        {
            // The removal order differs from HandleEvents, which does not matter for C# events;
            // removing a handler that was never added does nothing.
            base.UnhandleEvents();
            Form.sbItemDrag.ExpandedChange -= sbItemLogicWs_MouseMove;
            Form.cmlayout.PopupOpen -= menuStrip_Opening;
            Form.btnZoom.Click -= btnZoom_Click;
            Form.zoomSlider.ValueChanged -= zoomSlider_ValueChanged;
            Form.btnUsiFirst.Click -= btnUsiFirst_Click;
            Form.btnUsiSecond.Click -= btnUsiSecond_Click;
            Form.btnNeededConnection.Click -= Connection_btnNeededConnection_CheckedChanged;
            Form.btnStartLoop.Click -= Connection_btnStartLoop_CheckedChanged;
            // Layout manager
            layoutManager.ConnectionDoubleClic -= ConnectionDoubleClic_Handler;
            layoutManager.OpenLayout -= OnWorkstationOpen;
            Form.btnEditConnection.Click -= btnEditConnection_Click;
            Form.btnDeleteConnection.Click -= btnDeleteConnection_Click;
            layoutManager.ConnectionAdding -= OnConnectionAdding;
            layoutManager.ConnectionRemoved -= OnConnectionRemoved;
            Form.btnAddGrpFab.Click -= bexpandableGrpProfil_Click;
            Form.btnAddDepartement.Click -= bexpandableDepartement_Click;
            Form.btnDeleteFormula.Click -= btnDeleteFormula_Click;
            Form.btnAddFormula.Click -= btnAddFormula_Click;
            layoutManager.MouseWheel -= LayoutMouseWheel;
            layoutManager.ProductionToolingRemoved -= Layout_ProductionToolingRemoved;
            Form.btnAddSite.Click -= bexpandableSite_Click;
            Form.btnAddStock.Click -= bexpandableStock_Click;
            Form.sbItemDrag.MouseClick -= WsItemList_MouseClick;
            Form.btnDeleteItem.Click -= cmItem_Click;
            layoutManager.DragDrop -= LayoutDragDrop;
            layoutManager.DragOver -= LayoutDragEnter;
            Form.btnAddWorkstation.Click -= bexpandableWorkstation_Click;
            Form.btnAddTooling.Click -= bexpandableTooling_Click;
            Form.btnEndLoop.Click -= btnEndLoop_Click;
            layoutManager.WorkstationRemoving -= Layout_WorkstationCancel;
            Form.btnAdd.Click -= buttonXItem_AccessibleRoleDocumentTableChanged;
            Form.ecCle0.Enter -= ws_Changed;
            Form.VisibleChanged -= FormManager_VisibleChanged;
            Form.btnUsiAlways.Click -= btnUsiAlways_Click;
            Form.btnEditFormula.Click -= btnAddFormula_Click;
            Form.stcLayout.SelectedTabChanged -= scLayout_SelectedTabChanged;
            Form.tvProductionWorkflow.WorkstationDoubleClic -= wsDg_SelectedIndexChanged;
            Form.btnUsiNever.Click -= btnUsiNever_Click;

        }
        #region Override Methods
        /// <summary> Allows to <see langword="override"/> the mechanism of treating an error at the time of an enregistrement
        protected override bool SaveErrorPersonalised(NormeLinBaseSaveErrorEventArgs e)
        {
            // Any exception that is not a SqlException returns false, so the standard save-error
            // handling still applies.
            if (!(e.Exception is System.Data.SqlClient.SqlException SqlException)) return false;

            switch (SqlException.Number)
            {
                // Only this error number is handled here: a translated information message is
                // shown and true is returned to mark the error as handled.
                case 530:
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Error_Unhandled"), Traduction.TradWord("Message_Sql_Error"), SP_Message_Image.Information);
                    return true;

                default:
                    break;
            }
            // Every other SQL error number falls through to false and is left to the default
            // handling.
            return false;
        }
        #endregion
        #region Implement IDisposable

        public override bool Dispose()
        {
            // layoutManager is released only when base.Dispose reports success, and that result is
            // passed back unchanged to the caller.
            if (base.Dispose())
            {
                // layoutManager may be null, so it is checked before Dispose is called.
                if (layoutManager != null)
                {
                    layoutManager.Dispose();
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// The order is start point first, then tooling items, then group items, then
        /// RefreshSpBoard; the method is virtual, so subclasses can change this sequence.
        /// </summary>
        protected virtual void Build()
        {
            AddStartPoint();
            foreach (NormeLin.Base.Tooling.Tooling_Row dr in workstationViewTable.ToolingTable)
            {
                // One ToolingItem is created for each row of workstationViewTable.ToolingTable and
                // added to sbpiTooling; an empty table adds no tooling items.
                ElnoRa.Data.Alridex.LayoutGamme.ItemList.ToolingItem bi = new ElnoRa.Data.Alridex.LayoutGamme.ItemList.ToolingItem(dr);

                Form.sbpiTooling.SubItems.Add(bi);
            }
            // The all-groups item is added before the items for each GrpFabTable row.
            AddGrpFabAll();
            foreach (NormeLin.Plm.GrpFab.GrpFab_Row GrpFabRow in wsPathViewTable.GrpFabTable)
            {
                AddGrpItem(GrpFabRow);
            }
            RefreshSpBoard();
        }
        private void RefreshSpBoard()
        {

            // A new empty list replaces layouts, so earlier entries are dropped before
            // SerializedLayout is called on Form.layout.
            layouts = new List<ElnoRa.Data.Alridex.LayoutGamme.Layout>();
            SerializedLayout(Form.layout);
        }
    }
}
