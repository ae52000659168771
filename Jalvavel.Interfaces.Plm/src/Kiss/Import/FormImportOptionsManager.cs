/*
 * Drives the import options dialog by binding an ImportOptions object to the form and building the
 * property-mapping grid. The constructor wires the options into the form's binding source and the
 * DSTV control, adds the grid columns and opens on the options tab. When the form loads, it loads
 * the CAD macro and analysis parameters if the form contains them. On accept, those parameters are
 * saved only after Verify finds no row errors in the grid. New grid rows start with all four
 * mapping codes undefined.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
	{
		#region Private Properties

		/// <summary>
		/// Options edited by the dialog; set once in the constructor and used as the data source of
		/// bsOptions, so the bound controls read and write this object.
		/// </summary>
		private ImportOptions _options;

		#endregion // Private Properties

		#region Constructors

		public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
			: base(isReadOnly)
		{
			// Prepares the form for CAD parameters before any binding; Form_Load and Accept later
			// touch the parameter controls only when ContainsCadParams reports them.
			CadParamsHelper<FormImportOptions>.UpdateForm(Form);

			_options = options;
			this.Form.bsOptions.DataSource = _options;
			// The import unit can be chosen only when Param.UniteDefaut is false; when it is true
			// the control is disabled.
			this.Form.upImportUnit.Enabled = !Param.UniteDefaut;
			// Hands the DSTV options of the bound import options to the dedicated DSTV control.
			this.Form.dstvOptionsControl.DstvOptions = this._options.Dstv.DstvOptions;
			SetTradControlException(Form.lbFormatTemplate);
			SetDataGridViewOptions();

			// The dialog always opens on the options tab, whatever tab the designer left selected.
			this.Form.tsOptions.SelectedTab = this.Form.tiOptions;
		}

		#endregion // Constructors

		#region Protected Methods

		/// <summary>
		/// Ajouter les évenements
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.Load += Form_Load;
			Form.bsProperties.AddingNew += bs_AddingNew;
		}

		/// <summary>
		/// Retirer les évenements
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.Load -= Form_Load;
			Form.bsProperties.AddingNew -= bs_AddingNew;
		}

		protected override void Accept()
		{
			// When Verify fails, nothing is saved and base.Accept is skipped.
			if (Verify())
			{
				if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
				{
					// Parameters are saved before base.Accept, and only when the form contains
					// them, the mirror of Form_Load.
					CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
					CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
				}

				base.Accept();
			}
		}

		protected virtual bool Verify()
		{
			// True only when the property grid reports no rows in error; derived managers can
			// override it to add checks.
			return (Form.dgvProperties.HaveRowError().Count <= 0);
		}

		#endregion // Protected Methods

		#region Private Methods

		private void Form_Load(object s, EventArgs e)
		{
			if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
			{
				CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
				CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
			}
		}

		/// <summary>
		/// Paramètrer le présentation du datagridview de paramètrage des propriétés
		/// </summary>
		private void SetDataGridViewOptions()
		{
			// Name and DataPropertyName share one constant per column, so each cell binds to the
			// matching property of a PropertyMapping row.
			var colPlmEntityCode = new SpComboBoxDataGridViewColumn(new PlmEntityComboBoxDataCollection());
			colPlmEntityCode.Name = CPlmPropertyMappingColumn.PlmEntity;
			colPlmEntityCode.DataPropertyName = CPlmPropertyMappingColumn.PlmEntity;
			colPlmEntityCode.HeaderText = Traduction.TradWord("Code") + TC.Sep + Traduction.TradWord("Entité");
			colPlmEntityCode.Width = 100;
			Form.dgvProperties.Columns.Add(colPlmEntityCode);

			var colPlmPropertyCode = new SpComboBoxDataGridViewColumn(new PlmPropertyComboBoxDataCollection());
			colPlmPropertyCode.Name = CPlmPropertyMappingColumn.PlmProperty;
			colPlmPropertyCode.DataPropertyName = CPlmPropertyMappingColumn.PlmProperty;
			colPlmPropertyCode.HeaderText = Traduction.TradWord("Code") + TC.Sep + Traduction.TradWord("Propriété");
			colPlmPropertyCode.Width = 100;
			// Attached columns form the chain PlmEntity to PlmProperty and KissEntity, then
			// KissEntity to KissProperty.
			colPlmPropertyCode.AttachedColumnName = CPlmPropertyMappingColumn.PlmEntity;
			Form.dgvProperties.Columns.Add(colPlmPropertyCode);

			var colKissEntityCode = new SpComboBoxDataGridViewColumn(new KissEntityComboBoxDataCollection());
			colKissEntityCode.Name = CPlmPropertyMappingColumn.KissEntity;
			colKissEntityCode.DataPropertyName = CPlmPropertyMappingColumn.KissEntity;
			colKissEntityCode.HeaderText = Traduction.TradWord("Code") + TC.Sep + Traduction.TradWord("Entité");
			colKissEntityCode.Width = 100;
			colKissEntityCode.AttachedColumnName = CPlmPropertyMappingColumn.PlmEntity;
			Form.dgvProperties.Columns.Add(colKissEntityCode);

			var colKissPropertyCode = new SpComboBoxDataGridViewColumn(new KissPropertyComboBoxDataCollection());
			colKissPropertyCode.Name = CPlmPropertyMappingColumn.KissProperty;
			colKissPropertyCode.DataPropertyName = CPlmPropertyMappingColumn.KissProperty;
			colKissPropertyCode.HeaderText = Traduction.TradWord("Code") + TC.Sep + Traduction.TradWord("Propriété");
			colKissPropertyCode.Width = 100;
			colKissPropertyCode.AttachedColumnName = CPlmPropertyMappingColumn.KissEntity;
			Form.dgvProperties.Columns.Add(colKissPropertyCode);
		}

		private bool IsValidCode(object s)
		{
			// A value is valid when its text differs from CUnknown.Code.
			return s.ToString() != CUnknown.Code;
		}

		private void bs_AddingNew(object s, AddingNewEventArgs e)
		{
			// Rows added through the binding source get a full PropertyMapping with every code
			// Undefined.
			e.NewObject = new PropertyMapping(PlmEntity.Undefined, PlmProperty.Undefined, KissEntity.Undefined, KissProperty.Undefined);
		}

		private void dgv_CellValidating(object s, DataGridViewCellValidatingEventArgs e)
		{
			// On an invalid code the cell gets the IsEmpty error text, and e.Cancel keeps the edit
			// in the cell.
			if (!IsValidCode(e.FormattedValue))
			{
				Form.dgvProperties.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = CErrorCodes.IsEmpty;
				e.Cancel = true;
			}
		}

		#endregion // Private Methods
	}

}
