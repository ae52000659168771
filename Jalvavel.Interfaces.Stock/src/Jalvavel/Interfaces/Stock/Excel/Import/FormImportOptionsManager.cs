/*
 * Binds an ImportOptions object to the import options form and keeps the form's controls in step
 * with it. The constructor wires the format combo box, builds the stock-type grid and sets the
 * first enabled states. Load then restores the quantity/tonnage choice and the Excel column
 * tooltips. HandleEvents and UnhandleEvents attach and detach matching handlers, including a
 * recursive walk over every IntegerInput except iiLigne, so column inputs show their Excel column
 * name while the format is Excel. Binding changes to StorageLocationIndex or ProjectIndex re-run
 * RefreshLocationComponents, and Accept holds the form open while a non-empty backup path has a
 * validation error.
 */
using System;
using System.ComponentModel;
using ElnoRa.Data;
using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data.Link;
using ElnoRa;
using Jalvavel.Interfaces.Stock;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
#region Membres

#region FLD_OPTIONS_PRIVATE

        /// <summary>
        /// The options being edited, bound to bsOptions and also written directly by the handlers
        /// below (Format, QuantitySelected and the filter options).
        /// </summary>
        private ImportOptions _options;

#endregion

#endregion

#region Constructeurs
        public FormImportOptionsManager(ImportOptions options,bool isReadOnly)
            : base(isReadOnly)
        {
	        

            _options = options;

            // The format handler is attached before the current format is selected, so a selection
            // change runs HandleFormatChanged and applies the CSV separator state and the tooltips
            // for the initial format.
            this.Form.bsOptions.DataSource = _options;
			
            ((ComboBoxEx)this.Form.cbFormat).SelectedIndexChanged+=(new EventHandler(this.HandleFormatChanged));
            ((ComboBox)this.Form.cbFormat).SelectedItem = _options.Format;

            this.Form.upImportUnit.Enabled = !Param.UniteDefaut;
            this.Form.tsPrincipal.SelectedTab = this.Form.tiGeneral;
            this.Form.cbFilterByLocation.Visible = Param.Contract;
            // RefreshDataGridSettings adds columns each time it runs, so it is called only here.
            // RefreshLocationComponents sets the first enabled states from the current indexes and
            // may clear filter options.
            this.RefreshDataGridSettings();
            this.RefreshLocationComponents();
		}
#endregion

#region Form Show

		/// <summary>
		/// Null selections and items that are not InterfaceFileFormat are ignored. Otherwise the
		/// format is written back to _options and the separator box is enabled only for CSV. Excel
		/// adds column tooltips across the whole form, and any other format removes every tooltip
		/// from toolTipMgr.
		/// </summary>
		private void HandleFormatChanged(object sender, EventArgs e)
		{
		    ComboBoxEx comboBox = (ComboBoxEx) sender;

		    if (comboBox.SelectedItem != null && comboBox.SelectedItem is InterfaceFileFormat)
		    {
		            
                this._options.Format = (InterfaceFileFormat)comboBox.SelectedItem;
                this.Form.tbCSVSeparator.Enabled = (InterfaceFileFormat)comboBox.SelectedItem == InterfaceFileFormat.CSV;
                if (this._options.Format == InterfaceFileFormat.Excel)
                {
                    this.ShowExcelOptions(this.Form.Controls);
                }
                else
                {
                    this.Form.toolTipMgr.RemoveAll();
                }
            }
		}
        /// <summary>
        /// Walks the control tree recursively. Each IntegerInput other than iiLigne whose value is
        /// above -1 gets a "Colonne : &lt;name&gt;" tooltip. Inputs at -1 or below are skipped and
        /// keep any tooltip they already had.
        /// </summary>
        private void ShowExcelOptions(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is IntegerInput)
                {
                    IntegerInput columnInput = (IntegerInput) control;

                    if (columnInput != this.Form.iiLigne && columnInput.Value > -1)
                    {
                        this.Form.toolTipMgr.SetToolTip(columnInput,
                            string.Concat(Traduction.TradWord("Colonne" ) , " : ",
                                          SmartXLSHelper.GetExcelColumnName(columnInput.Value)));
                    }
                }
                this.ShowExcelOptions(control.Controls);
            }
        }
        /// <summary>
        /// Uses the same recursive walk as UnhandleExcelEvents, so every column input subscribed
        /// here is removed there. Running this twice without unhandling would subscribe each input
        /// twice. iiBarType is among the inputs reached, which HandleColumnValueChanged relies on.
        /// </summary>
        private void HandleExcelEvents(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is IntegerInput)
                {
                    IntegerInput columnInput = (IntegerInput) control;
                    if (columnInput != this.Form.iiLigne)
                    {
                        columnInput.ValueChanged += this.HandleColumnValueChanged;

                    }
                }
                HandleExcelEvents(control.Controls);
            }
        }
        private void UnhandleExcelEvents(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is IntegerInput)
                {
                    IntegerInput columnInput = (IntegerInput)control;
                    if (columnInput != this.Form.iiLigne)
                    {
                        
                        columnInput.ValueChanged -= this.HandleColumnValueChanged;
                    }
                }
                UnhandleExcelEvents(control.Controls);
            }
        }
        /// <summary>
        /// Updates one input's tooltip as its value changes, but only while the format is Excel. A
        /// value of -1 or below sets an empty tooltip.
        /// </summary>
        private void HandleColumnValueChanged(object sender, EventArgs e)
        {
            if (this._options.Format == InterfaceFileFormat.Excel)
            {
                IntegerInput columnInput = (IntegerInput)sender;

                if (columnInput.Value > -1)
                {
                    this.Form.toolTipMgr.SetToolTip(columnInput,
                                                    string.Concat(Traduction.TradWord("Colonne"), " : ",
                                                              SmartXLSHelper.GetExcelColumnName(columnInput.Value)));
                }
                else
                {
                    this.Form.toolTipMgr.SetToolTip(columnInput, string.Empty);
                }
            }
            // Applies for any format. The stock types grid is enabled only while iiBarType is
            // above its MinValue. For example, with a MinValue of -1, a value of -1 disables the
            // grid and 0 enables it.
            if (sender == this.Form.iiBarType)
            {
                this.Form.dgvStockTypes.Enabled = ((IntegerInput)Form.iiBarType).Value > ((IntegerInput)Form.iiBarType).MinValue;
            }
        }
#endregion

#region Gestion du datagrid

        /// <summary>
        /// Adds a Name column and a Checked column, bound through DataPropertyName, with EditGrid
        /// switched off while they are added. A second call would add duplicate columns.
        /// </summary>
        private void RefreshDataGridSettings()
        {
            Form.dgvStockTypes.EditGrid = false;

            DataGridViewTextBoxColumn nameColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Checked", "", true, Traduction.TradWord("Name"), 130);
            nameColumn.DataPropertyName = "Name";
            Form.dgvStockTypes.Columns.Add(nameColumn);

            DataGridViewTextBoxColumn choiceColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Checked", "", false, Traduction.TradWord("Choix"), 130);
            choiceColumn.DataPropertyName = "Checked";
            Form.dgvStockTypes.Columns.Add(choiceColumn);

            Form.dgvStockTypes.EditGrid = true;
        }

        /// <summary>
        /// Only first-column values are changed. Known English stock-type names are switched on
        /// length first, then matched exactly, and mapped to a French word before translation.
        /// </summary>
        private void CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.Value != null)
            {
                var ChaineATraduire = e.Value.ToString();

                if (ChaineATraduire != null)
                {
                    switch (ChaineATraduire.Length)
                    {
                        // For example, "Telephone Line" has 14 characters, so it reaches case 14,
                        // matches exactly and is shown as TradWord("Ligne Téléphonique").
                        case 8:
                        if (ChaineATraduire == "Category")
                        {
                            e.Value = Traduction.TradWord("Catégorie");
                            return;
                        }
                        break;
                        case 11:
                        if (ChaineATraduire == "Informatics")
                        {
                            e.Value = Traduction.TradWord("Informatique");
                            return;
                        }
                        if (ChaineATraduire == "Consumables")
                        {
                            e.Value = Traduction.TradWord("Consommable");
                            return;
                        }
                        if (ChaineATraduire == "Subcategory")
                        {
                            e.Value = Traduction.TradWord("Sous catégorie");
                            return;
                        }
                        break;
                        case 36:
                        if (ChaineATraduire == "Information Technologies Engineering")
                        {
                            e.Value = Traduction.TradWord("Ingénierie technologie");
                            return;
                        }
                        break;
                        case 21:
                        if (ChaineATraduire == "IT Equipment Delivery")
                        {
                            e.Value = Traduction.TradWord("Livraison Matériel");
                            return;
                        }
                        break;
                        case 14:
                        if (ChaineATraduire == "Telephone Line")
                        {
                            e.Value = Traduction.TradWord("Ligne Téléphonique");
                            return;
                        }
                        break;
                        case 17:
                        if (ChaineATraduire == "Safety Equipement")
                        {
                            e.Value = Traduction.TradWord("Equipement de sécurité");
                            return;
                        }
                        break;
                        case 31:
                        if (ChaineATraduire == "Information Technologies Assets")
                        {
                            e.Value = Traduction.TradWord("Assets informatiques");
                            return;
                        }
                        break;
                    }
                }

                // Reached when no case matched, including strings with a listed length but
                // different text. The raw value is then translated as it stands.
                e.Value = Traduction.TradWord(e.Value.ToString());
            }
        }

#endregion

#region Handle

        /// <summary>
        /// Validate runs first so HasError reflects the current text. A blank or whitespace path is
        /// accepted whatever its error state. Otherwise an error switches to the Backup tab and
        /// skips base.Accept, so the form stays open.
        /// </summary>
        protected override void Accept()
        {

            this.Form.tbBackupPath.Validate();

            if (!string.IsNullOrWhiteSpace(this.Form.tbBackupPath.Text) && this.Form.tbBackupPath.HasError())
            {
                this.Form.tsPrincipal.SelectedTab = Form.tiBackup;
            }
            else
            {
                base.Accept();
            }


		}

        public override void Load()
        {
            base.Load();
            
            // Applies the tooltips for options that are already Excel at load time, since
            // HandleFormatChanged does not fire for them here.
            if (this._options.Format == InterfaceFileFormat.Excel)
            {
                this.ShowExcelOptions(this.Form.Controls);
            }
            // The two checkboxes are set as opposites from QuantitySelected. HandleComponents
            // reads _options directly, so the input enabled states do not depend on the checkbox
            // events.
            this.Form.cbQuantity.Checked = this._options.QuantitySelected;
            this.HandleComponents();
            this.Form.cbTon.Checked = !this._options.QuantitySelected;

            
            // The drawing input and its label are shown only when Param.DrawingReservation is set.
            this.Form.iiDrawing.Visible = Param.DrawingReservation;
            this.Form.lblDrawing.Visible = Param.DrawingReservation;
        }

        /// <summary>
        /// cbTon and cbQuantity share HandleQuantityChanged, which reads only cbQuantity.Checked
        /// whichever box raised the event.
        /// </summary>
        protected override void HandleEvents()
        {

	        base.HandleEvents();

            this.Form.bsOptions.ListChanged += this.HandleListChanged;

            this.Form.cbTon.CheckValueChanged += this.HandleQuantityChanged;
	        this.HandleExcelEvents(this.Form.Controls);

	        this.Form.dgvStockTypes.CellFormatting += this.CellFormatting;

	        this.Form.cbQuantity.CheckValueChanged += this.HandleQuantityChanged;
        }

		/// <summary>
		/// Detaches the same handlers HandleEvents attaches; the two lists must be kept in step.
		/// </summary>
		protected override void UnhandleEvents()
		{

			base.UnhandleEvents();
            this.Form.cbQuantity.CheckValueChanged -= this.HandleQuantityChanged;
			
			this.UnhandleExcelEvents(this.Form.Controls);
			this.Form.cbTon.CheckValueChanged -= this.HandleQuantityChanged;
		    this.Form.bsOptions.ListChanged -= this.HandleListChanged;
            Form.dgvStockTypes.CellFormatting -= CellFormatting;

		}

		/// <summary>
		/// Ignores sender and takes the choice from cbQuantity, then re-applies the enabled states.
		/// </summary>
		private void HandleQuantityChanged(object sender, EventArgs e)
		{
			
			this._options.QuantitySelected = this.Form.cbQuantity.Checked;
			this.HandleComponents();

		}

		/// <summary>
		/// Exactly one of iiQuantity and iiTon is enabled at a time, following QuantitySelected.
		/// </summary>
		private void  HandleComponents()
		{

			this.Form.iiQuantity.Enabled = this._options.QuantitySelected;
			this.Form.iiTon.Enabled = !this._options.QuantitySelected;
		}

        /// <summary>
        /// Reacts only to ItemChanged for StorageLocationIndex or ProjectIndex. Other property
        /// changes and list resets are ignored.
        /// </summary>
        private void HandleListChanged(object sender, ListChangedEventArgs e)
        {
            if ((e.ListChangedType == ListChangedType.ItemChanged) && e.PropertyDescriptor != null &&
                (e.PropertyDescriptor.Name == "StorageLocationIndex" || e.PropertyDescriptor.Name == "ProjectIndex"))
            {
                this.RefreshLocationComponents();
            }
        }

        /// <summary>
        /// A negative index disables the related controls and resets their options. For example, a
        /// StorageLocationIndex of -1 unchecks cbFilterByLocation, sets FilterByStorageLocationName
        /// to empty and sets FilterByLocation to false. Returning to 0 or above re-enables the
        /// controls but does not restore the cleared values.
        /// </summary>
        private void RefreshLocationComponents()
        {
            if (this._options.StorageLocationIndex >= 0)
            {
                this.Form.tbStorageLocation.Enabled = true;
                this.Form.cbFilterByLocation.Enabled = true;
            }
            else
            {
                this.Form.cbFilterByLocation.Checked = false;
                this.Form.cbFilterByLocation.Enabled = false;
                this.Form.tbStorageLocation.Enabled = false;
                this._options.FilterByStorageLocationName = string.Empty; 
                this._options.FilterByLocation = false; 
            }

            // Works like the storage location case, except only FilterByProject is reset when
            // ProjectIndex is negative.
            if (this._options.ProjectIndex >= 0)
            {
                this.Form.cbFilterByProject.Enabled = true;
            }
            else
            {
                this.Form.cbFilterByProject.Enabled = false;
				this._options.FilterByProject = false;
            }
        }

#endregion

    }

}
