/*
 * Handles the part, assembly and drawing toolbar actions of the affair manager: copying a drawing,
 * assembly or part through a modal dialog, choosing a master part, opening a part's drawing,
 * adding a product at part level, and reading or writing the majoration of the selected product
 * rows. The three copy handlers pass the same guards: the button is enabled, the save button is
 * disabled, the current level matches, the contract tab is selected and the matching grid is not
 * in edit mode. After an OK result they reload the current level and refresh the trees. The
 * majoration helpers both walk the selected rows of dgvPart and act only on rows flagged as
 * products.
 */
#region Using Directives
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;

using ElnoRa.Data.Alridex;

using NormeLin.Base.Product;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.PartView;

using Jalvavel.Forms.Data;

using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;

using System;
using System.Windows.Forms;
#endregion

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		/// <summary>
		/// Copies a drawing. The dialog gets drawingWithoutName and the contract elements from
		/// GetElementsContractData(true, null). Focus goes back to the active grid whether the
		/// dialog was confirmed or cancelled.
		/// </summary>
		private void BtnCopierDrawing_Click(object sender, EventArgs e)
		{
            if (this.IsItemEnabled(this.Form.btnCopierDrawing))
            {
                if (!this.Form.tsBtnSave.Enabled)
                {
                    if (this.currentLevel == Level.Drawing)
                    {
                        if (this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem && !this.Form.dgvDrawing.EditGrid)
                        {
                            FrmDrawingCopie d = new FrmDrawingCopie(this.drawingWithoutName);
                            d.SelectElement(this.GetElementsContractData(true, null));
                            if (d.ShowDialog() == DialogResult.OK)
                            {
                                this.ReloadCurrentLevel();
                                this.RefreshTrees();
                            }
                            this.activeGrid.Focus();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Works like the drawing copy but at assembly level, gated by dgvAssembly's edit state and
		/// opening FrmAssemblyCopie.
		/// </summary>
		private void BtnCopierAssembly_Click(object sender, EventArgs e)
		{
            if (this.IsItemEnabled(this.Form.btnCopierAssembly))
            {
                if (!this.Form.tsBtnSave.Enabled)
                {
                    if (this.currentLevel == Level.Assembly)
                    {
                        if (this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem && !this.Form.dgvAssembly.EditGrid)
                        {
                            FrmAssemblyCopie d = new FrmAssemblyCopie(this.drawingWithoutName);
                            d.SelectElement(this.GetElementsContractData(true, null));
                            if (d.ShowDialog() == DialogResult.OK)
                            {
                                this.ReloadCurrentLevel();
                                this.RefreshTrees();
                            }
                            this.activeGrid.Focus();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Unlike the other copy handlers, this one does nothing when the current part row is a
		/// product, fetches contract elements with false as the first argument, and disposes the
		/// dialog through using.
		/// </summary>
		private void BtnCopierPart_Click(object sender, EventArgs e)
		{
            if (this.IsItemEnabled(this.Form.btnCopierPart))
            {
                if (!this.Form.tsBtnSave.Enabled)
                {
                    if (this.currentLevel == Level.Part)
                    {
                        if (this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem && !this.Form.dgvPart.EditGrid)
                        {
                            if (!this.currentPartView.RowIsProduct)
                            {
                                using (FrmPartCopie d = new FrmPartCopie())
                                {
                                    ContractElementDefCollection contractElements = this.GetElementsContractData(false, null);
                                    // With an empty collection the dialog is never shown, but
                                    // focus still returns to the active grid below.
                                    if (contractElements.Count > 0)
                                    {
                                        d.SelectElement(contractElements);
                                        if (d.ShowDialog() == DialogResult.OK)
                                        {
                                            this.ReloadCurrentLevel();
                                            this.RefreshTrees();
                                        }
                                    }
                                    this.activeGrid.Focus();
                                }
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Makes the current part view row the master part of partViewTable, only at part level and
		/// only when both the part and assembly elements have an ID other than -1.
		/// </summary>
		private void BtnMasterPart_Click(object sender, EventArgs e)
		{
            if (this.IsItemEnabled(this.Form.btnMasterPart) && this.currentLevel == Level.Part)
            {
                if (this.partElement.ID == -1) { return; }
                if (this.assemblyElement.ID == -1) { return; }
                // The production check runs only when the ProductionManager module is present; the
                // && short-circuit skips the Assembly_Factory query otherwise. When it blocks, a
                // translated warning is shown and MasterPart is left unchanged.
                if (ModuleManager.Manager.HaveModule(Features.ProductionManager) && Assembly_Factory.IsAssemblyInProduction(this.assemblyElement.ID))
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(global::aps.aicm(106104)), Traduction.TradWord(global::aps.aicm(106072)), SP_Message_Image.Warning, MessageBoxButtons.OK);
                    return;
                }
                this.partViewTable.MasterPart = this.currentPartView;
            }
        }

		/// <summary>
		/// Just opens the drawing of the selected part once the button is enabled.
		/// </summary>
		private void BtnPartDrafterDessin_Click(object sender, EventArgs e)
		{
            if (this.IsItemEnabled(this.Form.btnPartDrafterDessin))
            {
                this.OpenSelectedPartDessin();
            }
        }

		/// <summary>
		/// Takes one of two paths. At part level with an assembly selected, the part piece is
		/// edited in place. Otherwise the handler builds empty product-level elements and navigates
		/// to part level. The sender checks below show that btnProductInDrawing also routes here.
		/// </summary>
		private void BtnAddProductInPart_Click(object sender, EventArgs e)
		{
            if (this.IsItemEnabled(this.Form.btnAddProductInPart))
            {
                if (!this.Form.tsBtnSave.Enabled)
                {
                    if (this.topLevel == ValvoNia.Base.Enums.TopLevel.Contract)
                    {
                        if (this.currentLevel == Level.Part)
                        {
                            if (this.assemblyElement != Element.Null)
                            {
                                this.openedFormElement = Element.Null;
                                // Binding stays suspended while the part view table is removed
                                // from the database, edited and added back to SpDatabase. It is
                                // resumed only after the table is re-added.
                                this.SuspendBindingNormeLinBase = true;
                                this.partViewTable.RemoveFromDataBase();
                                this.OuvrirEditionPiece();
                                this.partViewTable.AddToDatabase(this.SpDatabase);
                                this.SuspendBindingNormeLinBase = false;
                                return;
                            }
                        }
                        try
                        {
                            // From btnProductInDrawing the selected assembly is cleared, so the
                            // cascade below starts from the drawing instead.
                            if (sender == this.Form.btnProductInDrawing) { this.assemblyElement = Element.Null; }
                            // These locals share the field names; only the this. prefix tells them
                            // apart.
                            Element drawingElement = Element.Null;
                            Element assemblyElement = Element.Null;
                            Element partElement = Element.Null;
                            // Only the deepest selected level is cloned, into the slot one level
                            // below it. For example, with an assembly selected, partElement
                            // becomes a clone of it and the drawing and assembly locals stay Null.
                            // With only a drawing selected, the assembly local holds the clone.
                            if (this.assemblyElement != Element.Null)
                            {
                                partElement = this.assemblyElement.Clone();
                                Product_Factory.BuildProductLevel(drawingElement, assemblyElement, partElement);
                            }
                            else if (this.drawingElement != Element.Null)
                            {
                                assemblyElement = this.drawingElement.Clone();
                                Product_Factory.BuildProductLevel(drawingElement, assemblyElement, partElement);
                            }
                            else if (this.projectElement != Element.Null)
                            {
                                drawingElement = this.projectElement.Clone();
                                Product_Factory.BuildProductLevel(drawingElement, assemblyElement, partElement);
                            }
                            // Only the add-product button sets searchPending; the drawing-product
                            // button leaves it as it was.
                            if (sender == this.Form.btnAddProductInPart) { this.searchPending = true; }
                            this.Select(Level.Part, this.contractElement.Clone(), drawingElement, assemblyElement, partElement, Element.Null, false);
                        }
                        catch { }
                    }
                }
            }
        }

		/// <summary>
		/// Returns how many selected rows are products. Through the out parameter it reports their
		/// shared PCE_MAJO, or null when the values differ. For example, selected products at 5 and
		/// 5 give 2 and 5, while 5 and 8 give 2 and null.
		/// </summary>
		private int GetSelectedProductsMajoration(out object majoration)
		{
            int productCount = 0;
            majoration = null;
            for (int index = 0; index < this.Form.dgvPart.SelectedRow.Count; index++)
            {
                PartView_Row row = (PartView_Row)this.Form.dgvPart.SelectedRow[index].DataBoundItem;
                if (row.RowIsProduct)
                {
                    if (index == 0)
                    {
                        // Only the row at index 0 seeds a value. Later rows can only reset it to
                        // null, so once it is null it stays null.
                        majoration = ObjectExtensions.ToDouble(row.PCE_MAJO, 0d);
                    }
                    else if (ObjectExtensions.ToDouble(majoration, 0d) != ObjectExtensions.ToDouble(row.PCE_MAJO, 0d)) { majoration = null; }
                    productCount++;
                }
            }
            return productCount;
        }

		/// <summary>
		/// Writes the diMajoration value into PCE_MAJO of every selected product row. Non-product
		/// rows are skipped. Nothing is written when no row is selected or the editor has no value.
		/// </summary>
		private void ApplyMajorationToSelectedProducts(object sender, EventArgs e)
		{
            if (this.Form.dgvPart.SelectedRow.Count > 0)
            {
                if (this.Form.diMajoration.Value >= 0d)
                {
                    if (this.Form.diMajoration.ValueObject != null)
                    {
                        double majoration = this.Form.diMajoration.Value;
                        if (majoration < 0d) { return; }
                        // Together with the check above, this keeps the accepted range at 0 to 100
                        // inclusive. For example, 120 changes nothing, while 15 is written to each
                        // selected product row.
                        if (majoration > 100d) { return; }
                        foreach (DataGridViewRow gridRow in this.Form.dgvPart.SelectedRow)
                        {
                            PartView_Row row = (PartView_Row)gridRow.DataBoundItem;
                            if (row.RowIsProduct)
                            {
                                row.PCE_MAJO = majoration;
                            }
                        }
                    }
                }
            }
        }

    }
}
