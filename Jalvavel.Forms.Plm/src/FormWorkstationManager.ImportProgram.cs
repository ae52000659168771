/*
 * Imports tool-file rows into the current workstation's cut and hole parameter tables, and keeps
 * the parameter grids in step when rows are added. ImportProgram classifies the rows through
 * CheckIsSingleTypeFile into a bit mask. Bit 2 only switches to the hole tab. Bit 1 runs Delete on
 * the cut table and rebuilds it, one ImportRowTechCut call per oxy row, either silently with a
 * save or after the user confirms. Each row's material name is resolved by getMaterial, which
 * reuses or appends a material row. The event handlers open grids for editing and write the
 * current workstation id onto rows still in the Added state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using System.Collections.Generic;
using NormeLin.Base.Material_Typ;
using System.Linq;
using Jalvavel.Fnc.Tools;
using Jalvavel.Fnc.Enums;
using NormeLin.Base.Material;
using NormeLin.Plm.WsWeldingTime;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region Import programs
        /// <summary>
        /// With promptMessage false the cut import runs unasked and is saved. With promptMessage
        /// true it waits for OK, leaves the result unsaved and shows the cut tab. totalDeleted only
        /// feeds the confirmation text.
        /// </summary>
        private void ImportProgram(List<FncToolFileRow> rows, bool promptMessage, int totalDeleted)
        {
            if (rows.Count > 0)
            {
                // Bit 1 marks cut content and bit 2 marks hole content, so both can apply. For
                // example, typeFile = 3 with promptMessage true and OK selects the hole tab, then
                // the cut tab, which stays selected.
                int typeFile = CheckIsSingleTypeFile(m_currentWorkstation, m_wsHoleParamsetTable, rows);
                #region Update hole technology
                if ((typeFile & 2) == 2)
                    Form.tsGeneral.SelectedTab = Form.tiWsHoleParamset;
                #endregion

                #region Import cut technology
                if ((typeFile & 1) == 1 && !promptMessage)
                {
                    // Delete runs before any row is added, so whatever it removes cannot include
                    // the imported rows.
                    m_wsCutParamsetTable.Delete(false);
                    foreach (var item in rows)
                    {
                        // Rows that are not FncToolFileRowOxy or a subtype are skipped. Plasma
                        // rows pass this test, since ImportRowTechCut accepts them as oxy rows.
                        if (item is FncToolFileRowOxy)
                        {
                            ImportRowTechCut(item as FncToolFileRowOxy);
                        }
                    }
                    // Only this silent path saves.
                    Action_Save();
                }
                else if ((typeFile & 1) == 1)
                {
                    // rows.Count and totalDeleted fill the placeholders of one translated string.
                    // Cancel leaves every table untouched.
                    if (ElnoRa.MessageBox.Show(string.Format(TradWord("075_00022"), string.Format(TradWord("078_00038"), rows.Count, totalDeleted)) + Environment.NewLine + TradWord("000_00180") + Environment.NewLine + TradWord("078_00039"), TradWord("000_00108"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        m_wsCutParamsetTable.Delete(false);
                        foreach (var item in rows)
                        {
                            if (item is FncToolFileRowOxy)
                                ImportRowTechCut(item as FncToolFileRowOxy);
                        }
                        // No save follows here, so the imported rows stay pending in the table.
                        Form.tsGeneral.SelectedTab = Form.tiWsCutParamset;
                    }
                }
                #endregion

            }
        }
        /// <summary>
        /// Builds one cut parameter row from a file row and appends it through NewRow. Plasma rows
        /// also carry amperage and, when resolvable, a material type.
        /// </summary>
        private void ImportRowTechCut(FncToolFileRowOxy row)
        {
            WsCutParamset_Row cutRow = new WsCutParamset_Row(m_wsCutParamsetTable.GetTable());
            #region Standard
            cutRow.WSC_TYP = row.Type;
            cutRow.WSC_VIT = row.Vit;
            cutRow.WSC_E_MIN = row.Min;
            cutRow.WSC_FORWARD_SPEED = row.VitLame;
            cutRow.WSC_AMO = row.Amo;
            // getMaterial may append a new material row as a side effect. An empty name yields
            // DBNull.
            cutRow.MAT_ID = getMaterial(row.MatId.ToString());
            cutRow.WSC_KERF = row.Kerf;
            cutRow.WSC_E_MAX = row.Max;
            #endregion

            #region Plasma
            if (row is FncToolFileRowPlasma)
            {
                FncToolFileRowPlasma oxyRow = row as FncToolFileRowPlasma;
                cutRow.WSC_AMP = oxyRow.Amp;
                // The material type is looked up only when the row has a code and the type table
                // has entries. Otherwise MAT_TYP_ID keeps the row's default.
                if (oxyRow.Cm.IsNullOrDbNull() == false)
                {
                    if (m_materialTypTable != null && m_materialTypTable.Count > 0)
                    {
                        // An unknown code falls back to Undefined instead of throwing.
                        FncMaterialCode materialCode = oxyRow.Cm.ToEnumType<FncMaterialCode>(FncMaterialCode.Undefined);
                        var materialCodeType = EnumExtensions.GetMaterialCodeTypeAttribute(materialCode);
                        if (materialCodeType.HasValue)
                        {
                            // The first material type whose code maps to the same code-type
                            // attribute wins. With no attribute or no match, MAT_TYP_ID is not
                            // set.
                            Material_Typ_Row typRow = m_materialTypTable.FirstOrDefault(p => materialCodeType == EnumExtensions.GetMaterialCodeTypeAttribute(p.MAT_TYP_COD_TYP.ToEnumType<FncMaterialCode>(FncMaterialCode.Undefined)));
                            if (typRow != null)
                                cutRow.MAT_TYP_ID = typRow.MAT_TYP_ID.ToInt32(0);
                        }
                    }
                }
            }
            #endregion

            // Creator and modifier are both the current user, or 0 when the id does not convert.
            cutRow.USR_IDC = CurrentUser.ID.ToInt32(0);
            cutRow.USR_IDM = CurrentUser.ID.ToInt32(0);
            m_wsCutParamsetTable.NewRow(cutRow);
        }
        /// <summary>
        /// Fills a hole parameter row from a drill or punch file row. Drill rows clear width and
        /// WSH_DES. Punch rows reuse Dia for WSH_MIN, WSH_DIA and WSH_MAX and clear angle,
        /// WSH_DEBH, WSH_FINH and speed. A punch row with Dia 20 gives 20 in all three fields. Rows
        /// of neither kind get only the standard fields.
        /// </summary>
        private void ImportRowTechDrillPunch(FncToolFileRowPunchDrill row)
        {
            WsHoleParamset_Row holeRow = new WsHoleParamset_Row(m_wsHoleParamsetTable.GetTable());
            #region Standard
            // The enum value of Type is stored as its integer.
            holeRow.WSH_TYP = (int)row.Type;
            holeRow.WSH_OUTIL = row.Outil;
            holeRow.WSH_E_MIN = row.E_min;
            holeRow.WSH_E_MAX = row.E_max;
            holeRow.WSH_COD = row.Cod;
            holeRow.MAT_ID = getMaterial(row.MatId.ToString());
            if (row is FncToolFileRowDrill)
            {
                holeRow.WSH_MIN = (row as FncToolFileRowDrill).Min;
                holeRow.WSH_DIA = (row as FncToolFileRowDrill).Dia;
                holeRow.WSH_LEN = (row as FncToolFileRowDrill).Len;
                holeRow.WSH_DEBH = (row as FncToolFileRowDrill).Deb_h;
                holeRow.WSH_WID = DBNull.Value;
                holeRow.WSH_MAX = (row as FncToolFileRowDrill).Max;
                holeRow.WSH_ANG = (row as FncToolFileRowDrill).Ang;
                holeRow.WSH_FINH = (row as FncToolFileRowDrill).Fin_h;
                holeRow.WSH_THL = (row as FncToolFileRowDrill).ToolHolderLen;
                holeRow.WSH_DES = DBNull.Value;
                holeRow.WSH_VIT = (row as FncToolFileRowDrill).Vit;
                holeRow.WSH_THD = (row as FncToolFileRowDrill).ToolHolderDia;
            }
            else if (row is FncToolFileRowPunch)
            {
                holeRow.WSH_MIN = (row as FncToolFileRowPunch).Dia;
                holeRow.WSH_DIA = (row as FncToolFileRowPunch).Dia;
                holeRow.WSH_DES = (row as FncToolFileRowPunch).Des;
                holeRow.WSH_ANG = DBNull.Value;
                holeRow.WSH_DEBH = DBNull.Value;
                holeRow.WSH_FINH = DBNull.Value;
                holeRow.WSH_VIT = DBNull.Value;
                holeRow.WSH_LEN = (row as FncToolFileRowPunch).Len;
                holeRow.WSH_WID = (row as FncToolFileRowPunch).Wid;
                holeRow.WSH_MAX = (row as FncToolFileRowPunch).Dia;
            }
            #endregion

            holeRow.USR_IDC = CurrentUser.ID.ToInt32(0);
            holeRow.USR_IDM = CurrentUser.ID.ToInt32(0);
            m_wsHoleParamsetTable.NewRow(holeRow);
        }
        /// <summary>
        /// Returns object so the caller can assign DBNull for a blank name. Otherwise it returns
        /// the matching material's MAT_ID, or the MAT_ID of a newly appended row named with the
        /// trimmed text; either id becomes 0 when it does not convert.
        /// </summary>
        private object getMaterial(string matName)
        {
            if (matName.Trim().Length > 0)
            {
                // The lookup passes matName as given, without trimming.
                Material_Row row = m_materialTable.FindName(matName);
                if (row != null)
                    return row.MAT_ID.ToInt32(0);
                row = new Material_Row(m_materialTable.GetTable());
                row.MAT_NAM = matName.Trim();
                m_materialTable.NewRow(row);
                return row.MAT_ID.ToInt32(0);
            }
            return DBNull.Value;
        }
        #region NewRow event
        /// <summary>
        /// Puts the grid in edit mode if needed. It then moves the current cell to the last visible
        /// row, in the first column that is visible and not read-only, so typing can start there.
        /// </summary>
        private void WsCutParamsetTable_NewRowEvent(object sender, EventArgs e)
        {
            if (!Form.dgvWsCutParamset.EditGrid)
                Form.dgvWsCutParamset.EditGrid = true;
            Form.dgvWsCutParamset.CurrentCell = Form.dgvWsCutParamset.Rows[Form.dgvWsCutParamset.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[Form.dgvWsCutParamset.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly).Index];
        }
        private void WsHoleParamsetTable_NewRowEvent(object sender, EventArgs e)
        {
            if (!Form.dgvWsHoleParamset.EditGrid)
                Form.dgvWsHoleParamset.EditGrid = true;
            Form.dgvWsHoleParamset.CurrentCell = Form.dgvWsHoleParamset.Rows[Form.dgvWsHoleParamset.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[Form.dgvWsHoleParamset.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly).Index];
        }
        /// <summary>
        /// Unlike the other handlers, this one does not move the current cell.
        /// </summary>
        private void WsWeldingTime_NewRowEvent(object sender, EventArgs e)
        {
            if (!Form.dgvWsWeldingTime.EditGrid)
                Form.dgvWsWeldingTime.EditGrid = true;
        }
        private void WsZone_NewRowEvent(object sender, EventArgs e)
        {
            if (!Form.dgvUnloadingZone.EditGrid)
                Form.dgvUnloadingZone.EditGrid = true;
            Form.dgvUnloadingZone.CurrentCell = Form.dgvUnloadingZone.Rows[Form.dgvUnloadingZone.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[Form.dgvUnloadingZone.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly).Index];
        }
        /// <summary>
        /// Selects only rows in the Added state and writes the current workstation's id into their
        /// WS_ID column. Rows already loaded or saved are not touched.
        /// </summary>
        private void WsHoleParamset_SetWorkstationOnAddedRows(object sender, EventArgs e)
        {
            if (m_wsHoleParamsetTable != null)
            {
                DataRow[] rows = m_wsHoleParamsetTable.SelectDataRows("", "", System.Data.DataViewRowState.Added);
                if (rows != null && rows.Length > 0)
                {
                    for (int x = 0; x < rows.Length; x++)
                    {
                        // The column name comes from the workstation table's WS_ID constant. The
                        // id is 0 when it does not convert.
                        rows[x][NormeLin.Plm.Ws.Ws_Table.WS_ID] = m_currentWorkstation.WS_ID.ToInt32(0);
                    }
                }
            }
        }
        /// <summary>
        /// Same stamping as for holes, applied to added cut parameter rows.
        /// </summary>
        private void WsCutParamset_SetWorkstationOnAddedRows(object sender, EventArgs e)
        {
            if (m_wsCutParamsetTable != null)
            {
                DataRow[] rows = m_wsCutParamsetTable.SelectDataRows("", "", System.Data.DataViewRowState.Added);
                if (rows != null && rows.Length > 0)
                {
                    for (int x = 0; x < rows.Length; x++)
                    {
                        rows[x][NormeLin.Plm.Ws.Ws_Table.WS_ID] = m_currentWorkstation.WS_ID.ToInt32(0);
                    }
                }
            }
        }
        /// <summary>
        /// Same stamping, applied to added welding time rows.
        /// </summary>
        private void WsWeldingTime_SetWorkstationOnAddedRows(object sender, EventArgs e)
        {
            if (m_wsWeldingTimeTable != null)
            {
                DataRow[] rows = m_wsWeldingTimeTable.SelectDataRows("", "", System.Data.DataViewRowState.Added);
                if (rows != null && rows.Length > 0)
                {
                    for (int x = 0; x < rows.Length; x++)
                    {
                        rows[x][NormeLin.Plm.Ws.Ws_Table.WS_ID] = m_currentWorkstation.WS_ID.ToInt32(0);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
