/*
 * Binds an ImportOptions instance to the import options form and keeps the form's CAD parameter
 * controls in step with it. The constructor prepares the form, binds the options and their STEP
 * sub-options to binding sources, and adds three columns to the dgvUDA grid. HandleEvents and
 * UnhandleEvents attach and detach the same two handlers, one for grid cell changes and one for
 * form load. Macro and analysis parameters are loaded when the form loads and saved on Accept, but
 * only if the form holds CAD parameter controls and Verify passes.
 */
using System;
using System.Windows.Forms;

using ElnoRa;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Step
{
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
	{
		public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
			: base(isReadOnly)
		{
			CadParamsHelper < FormImportOptions >.UpdateForm(this.Form);
			if(Variables.IsModeDebug)
			{
				Form.tiDebug.Visible = true;
			}
			this.form.ts.SelectedTab = form.tiOptions;
			// The import unit can be edited only when Param.UniteDefaut is false.
			Form.upImportUnit.Enabled = !Param.UniteDefaut;
			this.importOptions = options;
			this.form.bsOptions.DataSource = importOptions;
			this.Form.stepImportOptionsControl.bsOptions.DataSource = importOptions.StepOptions;
			this.Form.ignoredBlockControl.BlockOptions = importOptions.StepOptions.BlockFilters;
			InitializeUdaColumns();
		}
		protected override void HandleEvents()
		{
			base.HandleEvents();
			// Columns[0] needs the grid to already have a column at this point, or the indexer
			// throws; its DataGridView is dgvUDA itself.
			this.form.dgvUDA.Columns[0].DataGridView.CellValueChanged += new DataGridViewCellEventHandler(OnUdaCellValueChanged);
			this.Form.Load += new EventHandler(this.OnFormLoad);
		}
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			// A new delegate instance still detaches the earlier one, because delegates compare
			// equal by target and method.
			this.form.dgvUDA.Columns[0].DataGridView.CellValueChanged -= new DataGridViewCellEventHandler(OnUdaCellValueChanged);
			this.Form.Load -= new EventHandler(this.OnFormLoad);
		}
		protected override void Accept()
		{
			// When Verify fails, nothing is saved and base.Accept is not called.
			if(Verify())
			{
				if(CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
				{
					CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).SaveParams();
					CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).SaveParams();
				}
				base.Accept();
			}
		}
		/// <summary>
		/// Always passes here; subclasses can override it to block Accept.
		/// </summary>
		protected virtual bool Verify()
		{
			return true;
		}
		private void OnUdaCellValueChanged(object sender,DataGridViewCellEventArgs e)
		{
			if(this.form.dgvUDA.CurrentCell != null)
			{
				// Repaints column index 2 of the edited row. Given the add order below, that is
				// the value column when the grid starts empty.
				this.form.dgvUDA.CurrentCell.DataGridView.UpdateCellValue(2, this.form.dgvUDA.CurrentCell.RowIndex);
			}
		}
		private void InitializeUdaColumns()
		{
			SpComboBoxDataGridViewColumn entityColumn = new SpComboBoxDataGridViewColumn(new PlmEntityComboBoxDataCollection());
			SpComboBoxDataGridViewColumn propertyColumn= new SpComboBoxDataGridViewColumn(new PlmPropertyComboBoxDataCollection());
			SP_TextBoxDataGridViewColumn valueColumn = new SP_TextBoxDataGridViewColumn();
			valueColumn.HeaderText = Traduction.TradWord("Propriété") + "/" + Traduction.TradWord("Valeur");
			valueColumn.DataPropertyName = "Value";
			entityColumn.HeaderText = Traduction.TradWord("Propriété") + "/" + Traduction.TradWord("Propriété");
			entityColumn.DataPropertyName = "PLMEntityCodeProperty";
			propertyColumn.HeaderText = Traduction.TradWord("Propriété");
			propertyColumn.DataPropertyName = "CADProperty";
			propertyColumn.Width = 90;
			entityColumn.Width = 90;
			// Refers to the entity column by the Name assigned to it below.
			propertyColumn.AttachedColumnName = "PLMEntityCodeProperty";
			propertyColumn.Name = "CADProperty";
			entityColumn.Name = "PLMEntityCodeProperty";
			valueColumn.Name = "Value";
			valueColumn.Width = 220;
			// The add order sets the column indices: property is 0, entity is 1 and value is 2.
			this.Form.dgvUDA.Columns.Add(propertyColumn);
			this.Form.dgvUDA.Columns.Add(entityColumn);
			this.Form.dgvUDA.Columns.Add(valueColumn);
		}
		private void OnFormLoad(object sender,EventArgs e)
		{
			if(CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
			{
				CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
				CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
			}
		}
		ImportOptions importOptions;
	}
}
