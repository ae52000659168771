/*
 * Static helpers that each fill a caller-supplied SP_DataGridView with a fixed, ordered set of
 * bound columns and then set that grid's behaviour flags. The methods share no state and can be
 * called in any order, each on its own grid; only EmployeesFilter reads global settings, through
 * Param.MoodStatus. Columns are shown in the order of their Columns.Add calls, and the
 * DataPropertyName given to each column must match a field name in the data later bound to the
 * grid. Column text comes from Traduction.TradWord, so headers follow the active language.
 */
using System.Windows.Forms;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using DateTimeInputColumn = DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    class BuildEmployeesFbkColumns
    {
        /// <summary>
        /// Builds the employee list grid: five image columns, then code, name and first name, the
        /// optional availability columns, the load and production columns, and finally read-only
        /// grid settings. Because WinForms freezes every column to the left of a frozen one, the
        /// first seven columns stay in view while the user scrolls horizontally through the
        /// measures.
        /// </summary>
        internal static void EmployeesFilter(SP_DataGridView dgvEmployeeFilter)
        {
            {
                DataGridViewColumn imageCol = SP_DataGridViewColumn.AddImageColumn("EmpImage", SP_ImageColumnType.BinaryImage, true, true, false);
                imageCol.Frozen = true;
                dgvEmployeeFilter.Columns.Add(imageCol);
            }
            {
                DataGridViewColumn imageCol = SP_DataGridViewColumn.AddImageColumn("EmpStatus", SP_ImageColumnType.BinaryImage, true, true, false);
                imageCol.Frozen = true;
                dgvEmployeeFilter.Columns.Add(imageCol);
            }
            {
                DataGridViewColumn imageCol = SP_DataGridViewColumn.AddImageColumn("EmpState", SP_ImageColumnType.BinaryImage, true, true, false);
                imageCol.Frozen = true;
                dgvEmployeeFilter.Columns.Add(imageCol);
            }
            {
                DataGridViewColumn imageCol = SP_DataGridViewColumn.AddImageColumn("EmpHumeur", SP_ImageColumnType.EmpMood, true, true, false);
                imageCol.Frozen = true;
                dgvEmployeeFilter.Columns.Add(imageCol);
            }
            {
                DataGridViewColumn imageCol = SP_DataGridViewColumn.AddImageColumn("EmpHumeurTendance", SP_ImageColumnType.EmpMood, true, true, false);
                imageCol.Frozen = true;
                dgvEmployeeFilter.Columns.Add(imageCol);
            }

            // Code and name are the last frozen columns; first name is added without Frozen, so it
            // and everything after it scroll.
            DataGridViewColumn codeCol = SP_DataGridViewColumn.AddTextBoxColumn("EmpCode", "P_Employee");
            codeCol.Frozen = true;
            dgvEmployeeFilter.Columns.Add(codeCol);

            DataGridViewColumn nameCol = SP_DataGridViewColumn.AddTextBoxColumn("EmpName", "P_Employee");
            nameCol.Frozen = true;
            dgvEmployeeFilter.Columns.Add(nameCol);

            DataGridViewColumn firstNameCol = SP_DataGridViewColumn.AddTextBoxColumn("EmpFirstName", "P_Employee");
            dgvEmployeeFilter.Columns.Add(firstNameCol);

            // This instance is not added until the TotalCharge block below, after the optional
            // availability columns, so those columns keep their place before the load columns.
            ElnoRa.LongTimeSpanEditColumn EmpLongTimeSpanEdit = new LongTimeSpanEditColumn();

            // The two availability columns exist only when the mood feature is active; with
            // MoodStatus.None the grid goes straight from first name to TotalCharge, and code that
            // looks up "Disponibilité" or "GlobalDispo" by name must allow for their absence.
            if (Param.MoodStatus != MoodStatus.None)
            {
                {
                    var EmpSPTextBoxMesure = SP_DataGridViewColumn.AddTextBoxMesureColumn("", "");
                    EmpSPTextBoxMesure.Type = MeasurementType.None;
                    EmpSPTextBoxMesure.AffichageUnite = true;
                    EmpSPTextBoxMesure.VideSiZero = false;
                    EmpSPTextBoxMesure.DataPropertyName = "Disponibilité";
                    EmpSPTextBoxMesure.Name = "Disponibilité";
                    EmpSPTextBoxMesure.HeaderText = Traduction.TradWord("Disponibilité");
                    dgvEmployeeFilter.Columns.Add(EmpSPTextBoxMesure);
                }

                {
                    // Unlike the first availability column (MeasurementType.None), this one uses
                    // Decimal. Its Name "GlobalDispo" differs from its DataPropertyName, so
                    // lookups by name must use "GlobalDispo", not the bound field name.
                    var EmpSPTextBoxMesure = SP_DataGridViewColumn.AddTextBoxMesureColumn("", "");
                    EmpSPTextBoxMesure.Type = MeasurementType.Decimal;
                    EmpSPTextBoxMesure.AffichageUnite = true;
                    EmpSPTextBoxMesure.VideSiZero = false;
                    EmpSPTextBoxMesure.DataPropertyName = "Disponibilité Globale";
                    EmpSPTextBoxMesure.Name = "GlobalDispo";
                    // The header is built by putting the fixed word "Globale " in front of the
                    // translated word, so only the second part follows the language setting.
                    EmpSPTextBoxMesure.HeaderText = "Globale " + Traduction.TradWord("Disponibilité");
                    dgvEmployeeFilter.Columns.Add(EmpSPTextBoxMesure);
                }
            }

            {
                EmpLongTimeSpanEdit.CellValueType = ValueType.ImportedInLong;
                EmpLongTimeSpanEdit.EditSecond = true;
                EmpLongTimeSpanEdit.HeaderText = Traduction.TradWord("Charge Totale");
                EmpLongTimeSpanEdit.DataPropertyName = "TotalCharge";
                EmpLongTimeSpanEdit.Name = "TotalCharge";
                EmpLongTimeSpanEdit.ReadOnly = true;               
                dgvEmployeeFilter.Columns.Add(EmpLongTimeSpanEdit);              

            }
            {
                // A new instance is needed here: a DataGridView column object can belong to only
                // one grid once, and adding the TotalCharge instance a second time would throw
                // instead of creating a MaxCharge column.
                EmpLongTimeSpanEdit = new LongTimeSpanEditColumn();

                EmpLongTimeSpanEdit.CellValueType = ValueType.ImportedInLong;
                EmpLongTimeSpanEdit.EditSecond = true;
                EmpLongTimeSpanEdit.HeaderText = Traduction.TradWord("Charge Max");
                EmpLongTimeSpanEdit.DataPropertyName = "MaxCharge";
                EmpLongTimeSpanEdit.Name = "MaxCharge";
                EmpLongTimeSpanEdit.ReadOnly = true;
                dgvEmployeeFilter.Columns.Add(EmpLongTimeSpanEdit);
            }

            {
                // No Name is assigned to this column or to the Charge(%) one, unlike the other
                // measure columns, so they are reached through their DataPropertyName rather than
                // a chosen name.
                var EmpSPTextBoxMesure = SP_DataGridViewColumn.AddTextBoxMesureColumn("", "");
                EmpSPTextBoxMesure.Type = MeasurementType.Decimal;
                EmpSPTextBoxMesure.VideSiZero = false;
                EmpSPTextBoxMesure.AffichageUnite = true;
                EmpSPTextBoxMesure.DataPropertyName = "Productivité";
                EmpSPTextBoxMesure.HeaderText = Traduction.TradWord("Productivité");
                dgvEmployeeFilter.Columns.Add(EmpSPTextBoxMesure);
            }

            {
                var EmpLongTimeSpanulte = new LongTimeSpanEditColumn();

                {
                    EmpLongTimeSpanulte.CellValueType = ValueType.ImportedInLong;
                    EmpLongTimeSpanulte.HeaderText = Traduction.TradWord("Temps produit");
                    EmpLongTimeSpanulte.Name = "ActivityProdTimeSpanAff";
                    EmpLongTimeSpanulte.ReadOnly = true;
                    EmpLongTimeSpanulte.EditSecond = true;
                    EmpLongTimeSpanulte.DataPropertyName = "ActivityProdTimeSpanAff";

                    dgvEmployeeFilter.Columns.Add(EmpLongTimeSpanulte);
                }
            }

            {
                var EmpSPTextBoxMesure = SP_DataGridViewColumn.AddTextBoxMesureColumn("", "");
                EmpSPTextBoxMesure.Type = MeasurementType.Decimal;
                EmpSPTextBoxMesure.VideSiZero = false;
                EmpSPTextBoxMesure.AffichageUnite = true;
                EmpSPTextBoxMesure.DataPropertyName = "Charge";
                EmpSPTextBoxMesure.HeaderText = Traduction.TradWord("Charge(%)");
                dgvEmployeeFilter.Columns.Add(EmpSPTextBoxMesure);
            }

            // Grid-wide settings: fixed header height, no add or delete rows, editing off and a
            // read-only Function, while filtering, the column context menu and saved layout stay
            // available. The name column is then passed to SetColumnRecherche.
            dgvEmployeeFilter.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvEmployeeFilter.ShowColumnContextMenu = true;
            dgvEmployeeFilter.CanEditGrid = false;
            dgvEmployeeFilter.SupportFiltering = true;
            dgvEmployeeFilter.SaveConfig = true;
            dgvEmployeeFilter.AllowUserToAddRows = false;
            dgvEmployeeFilter.AllowUserToDeleteRows = false;
            dgvEmployeeFilter.Function = Function.ReadOnlyFunction();
            dgvEmployeeFilter.SetColumnRecherche(nameCol);
        }
        /// <summary>
        /// Builds the activity assignment grid. With forHisto false (the default), the date columns
        /// can be edited and rows deleted. With forHisto true, both date columns become read-only,
        /// CanEditGrid is false and deletion is turned off. For example, EmployeeActivity(grid,
        /// true) gives a grid where no row can be changed or removed.
        /// </summary>
        internal static void EmployeeActivity(SP_DataGridView dgvEmployeeActivity, bool forHisto = false)
        {
            // The factory receives one format string, while CustomFormat below sets "dd/MM/yyyy
            // HH:mm:ss" (two spaces before the hour) on the DevComponents column. Both are set, so
            // changing one does not change the other.
            DataGridViewColumn startDateCol = SP_DataGridViewColumn.AddDateTimeInputColumn("StartDate", "yyyy-MM-dd HH:mm:ss", true, true, true, eDateTimeSelectorVisibility.Both);

            // The returned column is accessed through its DevComponents type to reach
            // CustomFormat; the same object is later added to the grid, so its settings apply to
            // that grid column.
            DateTimeInputColumn cellTemplate = startDateCol as DateTimeInputColumn;

            startDateCol.HeaderText = Traduction.TradWord("Début d'affectation");
            startDateCol.Width = 150;
            cellTemplate.CustomFormat = "dd/MM/yyyy  HH:mm:ss";
            cellTemplate.ReadOnly = forHisto;

            dgvEmployeeActivity.Columns.Add(startDateCol);


            // The end date column repeats the start column's setup step for step, so the two show
            // the same format, width and read-only state.
            DataGridViewColumn endDateCol = SP_DataGridViewColumn.AddDateTimeInputColumn("EndDate", "yyyy-MM-dd HH:mm:ss", true, true, true, eDateTimeSelectorVisibility.Both);

            DateTimeInputColumn cellTemplaten = endDateCol as DateTimeInputColumn;

            endDateCol.HeaderText = Traduction.TradWord("Fin d'affectation");
            endDateCol.Width = 150;
            cellTemplaten.CustomFormat = "dd/MM/yyyy  HH:mm:ss";
            cellTemplaten.ReadOnly = forHisto;

            dgvEmployeeActivity.Columns.Add(endDateCol);

            // The status column is always read-only, whatever forHisto is. Its values come from
            // EmployeeActivityStatusCollection.GetAll(), and DisplayStyle.Nothing hides the
            // drop-down button.
            DataGridViewComboBoxColumn statusCol = SP_DataGridViewColumn.AddTradComboBoxColumn("ActivityStatus", "yyyy-MM-dd HH:mm:ss", EmployeeActivityStatusCollection.GetAll(), DataGridViewComboBoxDisplayStyle.Nothing);
            statusCol.HeaderText = Traduction.TradWord("Statut");
            statusCol.ReadOnly = true;
            dgvEmployeeActivity.Columns.Add(statusCol);

            dgvEmployeeActivity.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("LibAct", "P_AppActivity", true));
            dgvEmployeeActivity.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CodeAct", "P_AppActivity", true));

            // CanEditGrid and AllowUserToDeleteRows both follow !forHisto, so a history grid locks
            // editing and deletion together; row adding is off in both modes.
            dgvEmployeeActivity.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvEmployeeActivity.ShowColumnContextMenu = true;
            dgvEmployeeActivity.CanEditGrid = !forHisto;
            dgvEmployeeActivity.SupportFiltering = true;
            dgvEmployeeActivity.SaveConfig = true;
            dgvEmployeeActivity.AllowUserToAddRows = false;
            dgvEmployeeActivity.AllowUserToDeleteRows = !forHisto;
        }

        /// <summary>
        /// Builds the mood grid: a felt-text column and a mood image column, with the whole grid
        /// read-only.
        /// </summary>
        internal static void EmployeeMood(SP_DataGridView dgvEmpMood)
        {
            dgvEmpMood.ReadOnly = true;

            dgvEmpMood.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("LibSensitiveText", "ProductS", true, Traduction.TradWord("Ressentit de la personne"), 150));

            var image2 = SP_DataGridViewColumn.AddImageColumn("EmpHumeur", SP_ImageColumnType.EmpMood, true);

            dgvEmpMood.Columns.Add(image2);

            // WinForms image columns are not sortable by default; Automatic lets a header click
            // sort the rows by mood. It is set after the column is added, on the same object, so
            // it still takes effect.
            image2.SortMode = DataGridViewColumnSortMode.Automatic;
        }
        /// <summary>
        /// Builds the production time grid: an activity code column, then start and end times as
        /// read-only LongTimeSpanEdit columns holding long values with seconds shown.
        /// </summary>
        internal static void EmployeeProdTimes(SP_DataGridView dgvEmployeeInfos)
        {
            DataGridViewColumn @_CodeOp = SP_DataGridViewColumn.AddTextBoxColumn("EmpActT", "P_EmpAppActivity");
            @_CodeOp.Width = 120;
            dgvEmployeeInfos.Columns.Add(@_CodeOp);
            var EmployeeProdTimeStart = new ElnoRa.LongTimeSpanEditColumn();
            EmployeeProdTimeStart.CellValueType = ValueType.ImportedInLong;
            EmployeeProdTimeStart.ReadOnly = true;
            EmployeeProdTimeStart.HeaderText = Traduction.TradWord("Date Début");
            EmployeeProdTimeStart.Name = "EmployeeProdTimeStart";
            EmployeeProdTimeStart.DataPropertyName = "EmployeeProdTimeStart";
            EmployeeProdTimeStart.EditSecond = true;

            var EmployeeProdTimeEnd = new ElnoRa.LongTimeSpanEditColumn();
            EmployeeProdTimeEnd.CellValueType = ValueType.ImportedInLong;
            EmployeeProdTimeEnd.ReadOnly = true;
            EmployeeProdTimeEnd.HeaderText = Traduction.TradWord("Date Fin");
            EmployeeProdTimeEnd.Name = "EmployeeProdTimeEnd";
            EmployeeProdTimeEnd.DataPropertyName = "EmployeeProdTimeEnd";
            EmployeeProdTimeEnd.EditSecond = true;

            // Both time columns are added only once fully configured, start before end, so they
            // always appear in that order after the code column.
            dgvEmployeeInfos.Columns.Add(EmployeeProdTimeStart);
            dgvEmployeeInfos.Columns.Add(EmployeeProdTimeEnd);
            dgvEmployeeInfos.SaveConfig = true;
            dgvEmployeeInfos.AllowUserToDeleteRows = false;
            dgvEmployeeInfos.AllowUserToAddRows = false;
            // The code column is passed to SetColumnRecherche. Editing is turned off for the whole
            // grid, and no rows can be added or deleted.
            dgvEmployeeInfos.SetColumnRecherche(@_CodeOp);
            dgvEmployeeInfos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvEmployeeInfos.ShowColumnContextMenu = true;
            dgvEmployeeInfos.CanEditGrid = false;
            dgvEmployeeInfos.SupportFiltering = true;


        }

        /// <summary>
        /// Builds the time dispatch grid: operation and work label text columns, then the HPD and
        /// HPF time columns. Unlike the other grids, CanEditGrid is true here.
        /// </summary>
        internal static void EmployeeTimeDispatch(SP_DataGridView dgvEmp)
        {
            DataGridViewColumn operationCol = SP_DataGridViewColumn.AddTextBoxColumn("EmpOpeT", "P_EmpOperation");
            operationCol.Width = 120;
            dgvEmp.Columns.Add(operationCol);

            DataGridViewColumn workLabelCol = SP_DataGridViewColumn.AddTextBoxColumn("WorkLibelEmp", "P_WorkLibelEmp");
            workLabelCol.Width = 100;
            dgvEmp.Columns.Add(workLabelCol);


            // The start column is configured here but added inside the block below, directly
            // before the end column, so HPD always comes before HPF.
            var reportStartTimeCol = new ElnoRa.LongTimeSpanEditColumn();
            reportStartTimeCol.CellValueType = ValueType.ImportedInLong;
            reportStartTimeCol.Width = 80;
            reportStartTimeCol.EditSecond = true;
            reportStartTimeCol.HeaderText = Traduction.TradWord("HPD");
            reportStartTimeCol.DataPropertyName = "ReportStartTime";
            reportStartTimeCol.Name = "ReportStartTime";
            // Only the start column is marked read-only in this method; the end column's ReadOnly
            // is left as the factory default.
            reportStartTimeCol.ReadOnly = true;

            {
                var ReportEndTimeCol = new ElnoRa.LongTimeSpanEditColumn();
                ReportEndTimeCol.CellValueType = ValueType.ImportedInLong;
                ReportEndTimeCol.EditSecond = true;
                ReportEndTimeCol.HeaderText = Traduction.TradWord("HPF");
                ReportEndTimeCol.DataPropertyName = "ReportEndTime";
                ReportEndTimeCol.Name = "ReportEndTime";
                ReportEndTimeCol.Width = 80;
                dgvEmp.Columns.Add(reportStartTimeCol);
                dgvEmp.Columns.Add(ReportEndTimeCol);
            }

            // Rows can be neither added nor deleted, and the operation column is passed to
            // SetColumnRecherche; CanEditGrid true leaves cell edits possible within those limits.
            dgvEmp.SaveConfig = true;
            dgvEmp.AllowUserToAddRows = false;
            dgvEmp.AllowUserToDeleteRows = false;
            dgvEmp.SetColumnRecherche(operationCol);
            dgvEmp.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvEmp.ShowColumnContextMenu = true;
            dgvEmp.CanEditGrid = true;
            dgvEmp.SupportFiltering = true;
        }
    }
}
