/*
 * Builds the column sets of three grids on the workstation form: hole parameters, cut parameters
 * and unloading zones. Each method clears its grid's columns and then adds new column objects in a
 * fixed order, so calling it again rebuilds the grid instead of appending duplicates.
 * fill_dgvHoleParam calls fill_dgvCutParam before adding its own columns, so building the hole
 * grid always rebuilds the cut grid too; the unloading zone grid is built separately. Some columns
 * are kept in form fields, and the tool and tolerance search columns draw on table sources held by
 * the form.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        /// <summary>
        /// Configure dgvHoleParam
        /// </summary>
        private void fill_dgvHoleParam()
        {
            // Removing the existing columns first makes the method repeatable: a second call
            // rebuilds the hole grid with one set of columns instead of adding a second copy of
            // each.
            if (this.Form.dgvWsHoleParamset.Columns.Count > 0) this.Form.dgvWsHoleParamset.Columns.Clear();

            // The cut grid is rebuilt here, before any hole column is added, so every call that
            // configures the hole grid also resets dgvWsCutParamset and re-creates its search
            // columns along with their Enter handlers.
            fill_dgvCutParam();

            // After the clear above, this return is taken only if the hole grid has columns again
            // at this point; otherwise the build continues on an empty column collection.
            if (this.Form.dgvWsHoleParamset.Columns.Count > 0) return;

            // The row template height is set before any column is added and applies to rows the
            // grid creates from its template, here a height of 24.
            this.Form.dgvWsHoleParamset.RowTemplateHeight = 24;

            //Col Etat
            {
                // m_dynamicInsertColumn is a form field rather than a local, so after this method runs it refers to
                // the state column of the hole grid; other members can reach that column through
                // it.
                m_dynamicInsertColumn = new DataGridViewCheckBoxXColumn();
                // The column is two-state: ThreeState is off and Checked starts false, so a cell
                // shows either the Normal image when unchecked or the GrayNormal image when
                // checked.
                m_dynamicInsertColumn.ThreeState = false;
                m_dynamicInsertColumn.Checked = false;
                m_dynamicInsertColumn.CheckBoxImageUnChecked = ElnoRa.Data.Alridex.Properties.Resources.Normal.ToBitmap();
                m_dynamicInsertColumn.CheckBoxPosition = eCheckBoxPosition.Bottom;
                m_dynamicInsertColumn.CheckBoxImageChecked = ElnoRa.Data.Alridex.Properties.Resources.GrayNormal.ToBitmap();
                // Cells are bound to the Etat property and the column is read-only, so the state
                // is shown but cannot be toggled from the grid; setting both Width and
                // MinimumWidth holds the column at 40.
                m_dynamicInsertColumn.DataPropertyName = @"Etat";
                m_dynamicInsertColumn.ReadOnly = true;
                m_dynamicInsertColumn.Width = 40;
                m_dynamicInsertColumn.MinimumWidth = 40;

                this.Form.dgvWsHoleParamset.Columns.Add(m_dynamicInsertColumn);
            }

            //Col Id_Hole_Typ
            {
                // Combobox Hole Type
                DataGridViewComboBoxColumn cmb_holetyp = SP_DataGridViewColumn.AddTradComboBoxColumn(@"Id_Hole_Typ", @"Workstation", FncHoleTypCollection.GetAll(), DataGridViewComboBoxDisplayStyle.DropDownButton);
                // Automatic sort mode lets a header click sort rows by hole type; the list of
                // choices is read from FncHoleTypCollection.GetAll() each time the grid is built.
                cmb_holetyp.SortMode = DataGridViewColumnSortMode.Automatic;
                this.Form.dgvWsHoleParamset.Columns.Add(cmb_holetyp);
            }

            //Combobox tool
            {
                var sp_C_Id_Tool = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(@"C_Id_Tool", @"Tool", @"Workstation", false);
                // The header text produced by the factory is replaced with the translated
                // description of the Tool column of the Workstation table.
                sp_C_Id_Tool.HeaderText = ElnoRa.SP_Traduction.GetDescriptionForTableColonne(@"Workstation", @"Tool").TradWord();
                // The tool search column of the hole grid and the ToleranceConstructor column of
                // the cut grid share the same m_materialTable table source.
                sp_C_Id_Tool.SPTable = m_materialTable;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_C_Id_Tool);
            }

            //Col ThreadingLeft
            {
                SP_TextBoxDataGridViewColumn sp_ThreadingLeft = SP_DataGridViewColumn.AddSPTextBoxColumn(@"ThreadingLeft", @"Workstation");
                sp_ThreadingLeft.SortMode = DataGridViewColumnSortMode.Automatic;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_ThreadingLeft);
            }

            //Col ToolLifeTime_Manualy
            {
                // ToolLifeTime_Manualy and StepMinimalSize are the only columns that set both
                // VideSiZero to false and SupportNullValue to true; StepDepth sets only
                // VideSiZero, and every other measure column sets neither and keeps the factory
                // defaults.
                SPTextBoxMesureColumn sp_ToolLifeTime_Manualy = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"ToolLifeTime_Manualy", @"TxtToolLifeTimeManualy".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_ToolLifeTime_Manualy.Width = 70;
                // Measure columns get a Width of 70 together with AllCells auto-sizing; with
                // AllCells the grid fits the width to the header and cell contents, so the
                // explicit 70 is overridden once sizing runs.
                sp_ToolLifeTime_Manualy.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                sp_ToolLifeTime_Manualy.VideSiZero = false;
                sp_ToolLifeTime_Manualy.SupportNullValue = true;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_ToolLifeTime_Manualy);
            }

            //Col StepMinimalSize
            {
                // Of the hole measure columns, only this one passes MeasurementType.Diameter;
                // StepDepth, ThreadStepDepth and AnchuckMaxDepth pass Length, and the rest pass
                // Distance, all with the unit Param.Unite.
                SPTextBoxMesureColumn stepMinimalSize = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"StepMinimalSize", @"TxtHole".TradWord(), Param.Unite, MeasurementType.Diameter, true);
                stepMinimalSize.Width = 70;
                stepMinimalSize.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                stepMinimalSize.VideSiZero = false;
                stepMinimalSize.SupportNullValue = true;
                this.Form.dgvWsHoleParamset.Columns.Add(stepMinimalSize);
            }

            // step 5 Col StepDepth
            {
                SPTextBoxMesureColumn SP_StepDepth = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"StepDepth", @"DeplHole".TradWord(), Param.Unite, MeasurementType.Length, true);
                SP_StepDepth.Width = 70;
                SP_StepDepth.VideSiZero = false;
                SP_StepDepth.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(SP_StepDepth);
            }

            //Col ColorStrategie
            {
                // ColorStrategie, like ThreadingLeft and Id, is built by AddSPTextBoxColumn from
                // only the column name and the Workstation table name, and only its sort mode is
                // changed here.
                SP_TextBoxDataGridViewColumn sp_ColorStrategie = SP_DataGridViewColumn.AddSPTextBoxColumn(@"ColorStrategie", @"Workstation");
                sp_ColorStrategie.SortMode = DataGridViewColumnSortMode.Automatic;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_ColorStrategie);
            }

            // step 6 Col ThreadStepDepth
            {
                SPTextBoxMesureColumn SP_ThreadStepDepth = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"ThreadStepDepth", @"TxtDeplHoleTapper".TradWord(), Param.Unite, MeasurementType.Length, true);
                SP_ThreadStepDepth.Width = 70;
                SP_ThreadStepDepth.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(SP_ThreadStepDepth);
            }

            //Col cut_Width
            {
                // Cut_Width, Cut_Ap and Cut_Adm use the same property names and header keys as the
                // matching cut grid columns, so both grids show these values under the same
                // translated headers.
                SPTextBoxMesureColumn SP_Cut_Width = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"Cut_Width", @"TxtCutDiameter".TradWord(), Param.Unite, MeasurementType.Distance, true);
                SP_Cut_Width.Width = 70;
                SP_Cut_Width.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(SP_Cut_Width);
            }

            //SP_Cut_Ap
            {
                SPTextBoxMesureColumn SP_Cut_AP = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"Cut_Ap", @"TxtCutDepth".TradWord(), Param.Unite, MeasurementType.Distance, true);
                SP_Cut_AP.Width = 70;
                SP_Cut_AP.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(SP_Cut_AP);
            }

            //Col Id
            {
                // Columns appear in the grid in the order they are added, so Id sits in the middle
                // of the hole grid rather than first.
                SP_TextBoxDataGridViewColumn Id = SP_DataGridViewColumn.AddSPTextBoxColumn(@"Id", @"Workstation");
                Id.SortMode = DataGridViewColumnSortMode.Automatic;
                this.Form.dgvWsHoleParamset.Columns.Add(Id);
            }

            //Col Cut_Adm
            {
                SPTextBoxMesureColumn sp_Cut_ADM = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"Cut_Adm", @"TxtToollingDeviation".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_Cut_ADM.Width = 70;
                sp_Cut_ADM.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_Cut_ADM);
            }

            //Col ToolWear_Adm
            {
                // This column binds to ToolWear_Adm, while the cut grid uses the same header key
                // TxtToollingDeviationWear for Cut_ToolWear, so the two grids give the same label
                // to differently named properties.
                SPTextBoxMesureColumn sp_ToolWear_Adm = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"ToolWear_Adm", @"TxtToollingDeviationWear".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_ToolWear_Adm.Width = 70;
                sp_ToolWear_Adm.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_ToolWear_Adm);
            }

            //Col ConeHeight
            {
                SPTextBoxMesureColumn sp_ConeHeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"ConeHeight", @"TxtConeHeight".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_ConeHeight.Width = 70;
                sp_ConeHeight.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_ConeHeight);
            }

            //Col MinimalThreadEngagement
            {
                // The factory receives NotSortable, but the SortMode assignment two lines below
                // replaces it with Automatic, so the column ends up sortable; NominalCuttingSpeed
                // and NominalCuttingFeed in the cut grid follow the same pattern.
                DoubleInputColumn double_threadMinimalEngagement = SP_DataGridViewColumn.AddDoubleColumn(@"MinimalThreadEngagement", @"TxtMinTap".TradWord(), DataGridViewColumnSortMode.NotSortable);
                double_threadMinimalEngagement.Width = 70;
                double_threadMinimalEngagement.SortMode = DataGridViewColumnSortMode.Automatic;
                double_threadMinimalEngagement.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(double_threadMinimalEngagement);
            }

            //Col SP_Commentaire
            {
                DataGridViewColumn SP_Commentaire = SP_DataGridViewColumn.AddTextBoxColumn(@"SP_Commentaire", @"Workstation", true);
                // The header produced by AddTextBoxColumn is replaced with the translation of the
                // SP_Comment key.
                SP_Commentaire.HeaderText = @"SP_Comment".TradWord();
                SP_Commentaire.Width = 70;
                SP_Commentaire.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(SP_Commentaire);
            }

            //Col Clearance
            {
                SPTextBoxMesureColumn sp_Clearance = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"Clearance", @"TxtClearance".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_Clearance.Width = 70;
                sp_Clearance.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_Clearance);
            }

            //Col AnchuckMaxDepth
            {
                // The header key comes from the constant
                // Std_Workstation.WsScriptStd.AnchuckMaxDepth rather than a literal, the same
                // class that supplies the IstBackHole and TotalTime headers.
                SPTextBoxMesureColumn sp_AnChuckMaxDepth = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"AnchuckMaxDepth", Std_Workstation.WsScriptStd.AnchuckMaxDepth.TradWord(), Param.Unite, MeasurementType.Length, true);
                sp_AnChuckMaxDepth.Width = 70;
                sp_AnChuckMaxDepth.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsHoleParamset.Columns.Add(sp_AnChuckMaxDepth);
            }

            //Col Libelle
            {
                // No width or auto-size mode is set for Libelle, so it keeps the sizing that
                // AddTextBoxColumn gives it.
                DataGridViewColumn libelle = SP_DataGridViewColumn.AddTextBoxColumn(@"Libelle", @"Workstation", true);
                libelle.HeaderText = @"WsDesignation".TradWord();
                this.Form.dgvWsHoleParamset.Columns.Add(libelle);
            }

            //Col IstBackHole
            {
                DataGridViewColumn checkCol = SP_DataGridViewColumn.AddCheckBoxColumn(@"IstBackHole", @"Workstation", false);
                checkCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                checkCol.HeaderText = Std_Workstation.WsScriptStd.IstBackHole.TradWord();
                // Frozen is set to false, so the back-hole column scrolls horizontally with the
                // other columns instead of staying pinned.
                checkCol.Frozen = false;
                this.Form.dgvWsHoleParamset.Columns.Add(checkCol);
            }

            //groupe 6 properties macro of strategie 
            {
                // No DataPropertyName is set here; the column gets a Name and a TotalColumn, and
                // each AddColumnValue call adds one colored entry tied to a column name and a
                // translated label.
                SP_100ProgressBarColumn colmnOfProgress = new SP_100ProgressBarColumn();
                colmnOfProgress.Name = Std_Workstation.WsScriptStd.TotalTime;
                colmnOfProgress.HeaderText = Std_Workstation.WsScriptStd.TotalTime.TradWord();
                colmnOfProgress.ActiveTooltip = true;
                colmnOfProgress.TooltipType = SPTooltipMessageColumn.TextMaster;
                // TotalColumn is given the literal TotalTime, while the Name comes from the
                // Std_Workstation.WsScriptStd.TotalTime constant.
                colmnOfProgress.TotalColumn = @"TotalTime";
                {
                    // The three entries are registered green, orange and blue in that order, and
                    // each column name also serves as its own translation key.
                    colmnOfProgress.AddColumnValue(Color.Green, @"ProgressBarDurationManualy", @"ProgressBarDurationManualy".TradWord());
                    colmnOfProgress.AddColumnValue(Color.Orange, @"CalcToolLifeTime_DurationManualy", @"CalcToolLifeTime_DurationManualy".TradWord());
                    colmnOfProgress.AddColumnValue(Color.Blue, @"Duration_Manualy", @"Duration_Manualy".TradWord());
                }

                // Added last, so the progress column is the rightmost column of the hole grid.
                this.Form.dgvWsHoleParamset.Columns.Add(colmnOfProgress);
            }
        }

        /// <summary>
        /// Configure dgvCutParam
        /// </summary>
        private void fill_dgvCutParam()
        {
            // Clearing first lets fill_dgvHoleParam call this method on every rebuild without the
            // cut grid collecting duplicate columns.
            if (this.Form.dgvWsCutParamset.Columns.Count > 0) this.Form.dgvWsCutParamset.Columns.Clear();

            // The return is taken only if columns remain after the clear; otherwise the cut
            // columns are added below, with Cut_Type first.
            if (this.Form.dgvWsCutParamset.Columns.Count > 0) return;

            //Col Cut_Type
            {
                // The cut type choices are read from FncCutTypCollection.GetAll() each time the
                // grid is built.
                DataGridViewComboBoxColumn cmb_Cut_Type = SP_DataGridViewColumn.AddTradComboBoxColumn(@"Cut_Type", @"Workstation", FncCutTypCollection.GetAll(), DataGridViewComboBoxDisplayStyle.DropDownButton);
                cmb_Cut_Type.SortMode = DataGridViewColumnSortMode.Automatic;
                this.Form.dgvWsCutParamset.Columns.Add(cmb_Cut_Type);
            }

            //Col - Etat
            {
                // m_lidMachineColumn and m_lidMachineColumn2 are kept as form fields because each column has an Enter handler
                // attached; a rebuild makes new columns and attaches the handlers to them.
                this.m_lidMachineColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(@"Etat", @"Cut_Tat", @"Workstation", true, 170);
                // In this grid Etat is a database search column for Cut_Tat with a width argument
                // of 170, unlike the read-only check box bound to Etat in the hole grid; its
                // header is the translated description of Cut_Tat.
                this.m_lidMachineColumn.HeaderText = ElnoRa.SP_Traduction.GetDescriptionForTableColonne(@"Workstation", @"Cut_Tat").TradWord();
                // This column draws on m_materialTypTable, whereas the tolerance constructor
                // column below and the hole grid's tool column draw on m_materialTable.
                this.m_lidMachineColumn.SPTable = m_materialTypTable;
                // Each search column has its own Enter handler: this one runs
                // dgvWsCutParamset_SelectionChanged and the next one runs
                // dgvWsCutParamset_SelectionChanged2.
                this.m_lidMachineColumn.Enter += dgvWsCutParamset_SelectionChanged;
                this.Form.dgvWsCutParamset.Columns.Add(m_lidMachineColumn);
            }

            //Col Id_ToleranceConstructor
            {
                this.m_lidMachineColumn2 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(@"Id_ToleranceConstructor", @"ToleranceConstructor", @"Workstation", true, 170);
                this.m_lidMachineColumn2.HeaderText = ElnoRa.SP_Traduction.GetDescriptionForTableColonne(@"Workstation", @"ToleranceConstructor").TradWord();
                this.m_lidMachineColumn2.SPTable = m_materialTable;
                this.m_lidMachineColumn2.Enter += dgvWsCutParamset_SelectionChanged2;
                this.Form.dgvWsCutParamset.Columns.Add(m_lidMachineColumn2);
            }

            //Col Cut_Width
            {
                var sp_Cut_Width = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"Cut_Width", @"TxtCutDiameter".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_Cut_Width.Width = 70;
                sp_Cut_Width.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsCutParamset.Columns.Add(sp_Cut_Width);
            }

            //Col Cut_Ap
            {
                var sp_Cut_Ap = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"Cut_Ap", @"TxtCutDepth".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_Cut_Ap.Width = 70;
                sp_Cut_Ap.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsCutParamset.Columns.Add(sp_Cut_Ap);
            }

            //Col Cut_Adm
            {
                var sp_Cut_Adm = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"Cut_Adm", @"TxtToollingDeviation".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_Cut_Adm.Width = 70;
                sp_Cut_Adm.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsCutParamset.Columns.Add(sp_Cut_Adm);
            }

            //Col Cut_ToolWear
            {
                var sp_Cut_ToolWear = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"Cut_ToolWear", @"TxtToollingDeviationWear".TradWord(), Param.Unite, MeasurementType.Distance, true);
                sp_Cut_ToolWear.Width = 70;
                sp_Cut_ToolWear.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsCutParamset.Columns.Add(sp_Cut_ToolWear);
            }

            //Col NominalCuttingSpeed
            {
                DoubleInputColumn double_NominalCuttingSpeed = SP_DataGridViewColumn.AddDoubleColumn(@"NominalCuttingSpeed", @"NominalCuttingSpeed".TradWord(), DataGridViewColumnSortMode.NotSortable);
                double_NominalCuttingSpeed.Width = 70;
                double_NominalCuttingSpeed.SortMode = DataGridViewColumnSortMode.Automatic;
                double_NominalCuttingSpeed.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsCutParamset.Columns.Add(double_NominalCuttingSpeed);
            }

            //Col NominalCuttingFeed
            {
                // The feed header is translated from the
                // Std_Workstation.WsScript.CuttingFeedInMMTr constant, while the speed column
                // above uses the literal key NominalCuttingSpeed.
                DoubleInputColumn double_NominalCuttingFeed = SP_DataGridViewColumn.AddDoubleColumn(@"NominalCuttingFeed", Std_Workstation.WsScript.CuttingFeedInMMTr.TradWord(), DataGridViewColumnSortMode.NotSortable);
                double_NominalCuttingFeed.Width = 70;
                double_NominalCuttingFeed.SortMode = DataGridViewColumnSortMode.Automatic;
                double_NominalCuttingFeed.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                this.Form.dgvWsCutParamset.Columns.Add(double_NominalCuttingFeed);
            }
        }

        /// <summary>
        /// Configure dgvUnloadingZone
        /// </summary>
        private void fill_dgvUnloadZoneParam()
        {
            // This grid is rebuilt on its own: neither of the other two methods calls this one, it
            // has no early return after the clear, and it leaves the row template height
            // unchanged.
            if (this.Form.dgvUnloadingZone.Columns.Count > 0) this.Form.dgvUnloadingZone.Columns.Clear();

            //Col Désignation
            {
                SP_TextBoxDataGridViewColumn Libelle = SP_DataGridViewColumn.AddSPTextBoxColumn(@"Libelle", @"Workstation");
                // The description column is 225 wide, and MaxLength limits the text entered in a
                // cell to 31 characters.
                Libelle.Width = 225;
                Libelle.MaxLength = 31;
                this.Form.dgvUnloadingZone.Columns.Add(Libelle);
            }

            //Col XCoord
            {
                // Both coordinate columns pass MeasurementType.Other, four false flags and the
                // Workstation table name in the header position, unlike the hole and cut measure
                // columns, which pass a translated header and a single true flag.
                SPTextBoxMesureColumn XCoord = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"XCoord", @"Workstation", Param.Unite, MeasurementType.Other, false, false, false, false);
                XCoord.Width = 70;
                this.Form.dgvUnloadingZone.Columns.Add(XCoord);
            }

            //Col YCoord
            {
                SPTextBoxMesureColumn YCoord = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"YCoord", @"Workstation", Param.Unite, MeasurementType.Other, false, false, false, false);
                YCoord.Width = 70;
                this.Form.dgvUnloadingZone.Columns.Add(YCoord);
            }
        }
    }
}
