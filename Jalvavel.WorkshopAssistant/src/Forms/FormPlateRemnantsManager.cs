/*
 * Drives the plate remnants dialog for one offcut table. The constructor stores the table and the
 * CNC flag, then InitColumns adds four read-only columns, shows the Ok button and picks a row
 * height, and the title is set last. Load starts the grid's automatic load, and the
 * LoadingDataAuto handler answers it with the stored table. HandleEvents and UnhandleEvents attach
 * and detach that handler and the Ok click, which closes the form with DialogResult.OK.
 */
using ElnoRa;
using ValvoNia.Base;
using Core = ValvoNia;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{

    public sealed class FormPlateRemnantsManager : Jalvavel.Forms.FormManager<FormPlateRemnants>
    {
        /// <summary>
        /// This is the table the caller passes in, and LoadDataAuto returns it as the grid's data
        /// source; it is not replaced after the constructor.
        /// </summary>
        private NormeLin.Plm.Plate_Offcut.PlateOffcut_Table Table;
        private bool isCncMachine = false;
        private string _FormTitle = string.Empty;

        public FormPlateRemnantsManager(NormeLin.Plm.Plate_Offcut.PlateOffcut_Table ploTable, int nesBon, int barIdt, bool contextCncMode)
        {
            Table = ploTable;
            // This must be assigned before InitColumns, because that method reads it to choose the
            // row height.
            isCncMachine = contextCncMode;
            InitColumns();
            // With nesBon 12 and barIdt 3, the title is TradWord's result followed by " : N12 B3".
            _FormTitle = string.Format("{0} : N{1} B{2}", Traduction.TradWord("Bon"), nesBon, barIdt);
            Form.Text = _FormTitle;
        }

        #region IFormManager

        public override void Load()
        {
            base.Load();
            // base.Load runs first; the rows then come from the LoadingDataAuto handler, which
            // supplies Table.
            Form.dgvPlateRemnants.LoadDataAuto();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.dgvPlateRemnants.LoadingDataAuto += new LoadingDataAutoEventHandler(LoadDataAuto);
            Form.btnOk.Click += new EventHandler(OnButtonEventClick);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a new delegate instance works because delegates are equal when their
            // target and method match, so each handler attached in HandleEvents is detached.
            Form.btnOk.Click -= new EventHandler(OnButtonEventClick);
            Form.dgvPlateRemnants.LoadingDataAuto -= new LoadingDataAutoEventHandler(LoadDataAuto);
        }

        #endregion IFormManager


        #region Method

        /// <summary>
        /// Ajoute les colonnes au DataGridView.
        /// </summary>
        private void InitColumns()
        {
            // Header height grows to fit the header texts instead of keeping the designer's fixed
            // 26.
            Form.dgvPlateRemnants.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            //Boutons de contole

            Form.dgvPlateRemnants.CanEditGrid = false;
            // These override the designer's settings, including AllowUserToChangeEditGrid, which
            // the designer set to true, so the user cannot switch the grid into editing.
            Form.dgvPlateRemnants.AllowUserToAddRows = false;
            Form.dgvPlateRemnants.AllowUserToDeleteRows = false;
            Form.dgvPlateRemnants.AllowUserToChangeEditGrid = false;

            Form.dgvPlateRemnants.SaveConfig = true;
            Form.dgvPlateRemnants.Function = Core.Base.Function.ReadOnlyFunction();

            DataGridViewTextBoxColumn colThicknessProfile = null;
            // Columns are added here because the designer turned AutoGenerateColumns off, so a
            // bound table would show nothing without them.
            colThicknessProfile = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ThicknessProfile", "DataPropertyName", true);
            colThicknessProfile.HeaderText = Traduction.TradWord("Thickness");
            colThicknessProfile.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            Form.dgvPlateRemnants.Columns.Add(colThicknessProfile);

            ElnoRa.SPTextBoxMesureColumn colPloLength = null;
            colPloLength = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PloLength", "DataPropertyName");
            colPloLength.HeaderText = Traduction.TradWord("Length");
            colPloLength.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colPloLength.Unite = Param.Unite;
            colPloLength.Type = Core.Base.Enums.MeasurementType.Length;
            colPloLength.AffichageUnite = true;
            colPloLength.VideSiZero = true;

            Form.dgvPlateRemnants.Columns.Add(colPloLength);

            ElnoRa.SPTextBoxMesureColumn colPloWidth = null;
            colPloWidth = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PloWidth", "DataPropertyName");
            colPloWidth.HeaderText = Traduction.TradWord("Width");
            colPloWidth.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colPloWidth.Unite = Param.Unite;
            colPloWidth.Type = Core.Base.Enums.MeasurementType.Length;
            colPloWidth.AffichageUnite = true;
            colPloWidth.VideSiZero = true;

            Form.dgvPlateRemnants.Columns.Add(colPloWidth);

            DataGridViewTextBoxColumn colPloComment1 = null;
            colPloComment1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PloComment1", "DataPropertyName", true);
            colPloComment1.HeaderText = Traduction.TradWord("Comment");
            colPloComment1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            Form.dgvPlateRemnants.Columns.Add(colPloComment1);

            // The designer leaves Ok hidden and disabled, so it becomes usable only after this
            // configuration.
            Form.btnOk.Visible = true;
            Form.btnOk.Enabled = true;
            // CNC mode uses a row height of 22; any other context uses 36.
            if (isCncMachine)
            {
                Form.dgvPlateRemnants.RowTemplateHeight = 22;
            }
            else
            {
                Form.dgvPlateRemnants.RowTemplateHeight = 36;
            }
        }

        #endregion Method


        #region Event

        private void OnButtonEventClick(object sender, EventArgs e)
        {
            // This is set before Close, so the form's result is OK by the time it closes.
            Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void LoadDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The same table is handed over on every load, so a reload shows whatever the table
            // holds at that moment.
            e.DataSource = Table;
        }

        #endregion Event

    }
}
