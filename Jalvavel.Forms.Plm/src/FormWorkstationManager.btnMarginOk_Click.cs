/*
 * Handles the workstation manager form's button, grid and tab events for macro flags, export
 * links, plate gaps and resource editors. Ok/Cancel buttons pass a technology and a true/false
 * flag to SetMacroColumn or SetMacroCell, which write that flag into every macro
 * canInstMacBradavan returns for the technology. The export grid is bound to rows held in
 * m_wsLinkTable; new rows are stamped with the current workstation's WS_ID, and the link search
 * query is rebuilt from the ids already in use. Both resource editor buttons share the single
 * m_rscEditorProxy field, so opening either editor first closes whichever editor is already open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using NormeLin.Base.Link;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Macro;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ElnoRa.Data;
using MessageBox = ElnoRa.Data.MessageBox;
using Core = ValvoNia;
using WsMacro = NormeLin.Plm.WsMacro;
using WsLink = NormeLin.Plm.WsLink;

namespace Jalvavel.Forms.Plm
{
	public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
	{
        #region Event Margin Click Ok/Cancel

        /// <summary>
        /// Each Ok/Cancel pair below passes the same technology, with true for Ok and false for
        /// Cancel; the Margin pair writes the Robot flag through its named column, COL_IS_ROB.
        /// </summary>
        private void btnMarginOk_Click(object sender, EventArgs e)
        {
            SetMacroCell(WsMacro.MacroTechnology.Robot, true);
        }

        private void btnMarginCancel_Click(object sender, EventArgs e)
        {
            SetMacroCell(WsMacro.MacroTechnology.Robot, false);
        }

        /// <summary>
        /// The Lamine pair writes StrypyLaser through the technology-keyed indexer, while the
        /// LamineColumn pair below writes the same technology through the COL_IS_LAS column name.
        /// </summary>
        private void btnLamineOk_Click(object sender, EventArgs e)
        {
            SetMacroColumn(WsMacro.MacroTechnology.StrypyLaser, true);
        }

        private void btnLamineCancel_Click(object sender, EventArgs e)
        {
            SetMacroColumn(WsMacro.MacroTechnology.StrypyLaser, false);
        }

        private void btnLamineColumnOk_Click(object sender, EventArgs e)
        {
            SetMacroCell(WsMacro.MacroTechnology.StrypyLaser, true);
        }

        private void btnLamineColumnCancel_Click(object sender, EventArgs e)
        {
            SetMacroCell(WsMacro.MacroTechnology.StrypyLaser, false);
        }

        /// <summary>
        /// ExtTube goes through the technology-keyed indexer and IntTube through the COL_IS_FRS
        /// column name, both for TECH_MILLING.
        /// </summary>
        private void btnMarginExtTube_Ok_Click(object sender, EventArgs e)
        {
            SetMacroColumn(WsMacro.MacroTechnology.TECH_MILLING, true);
        }

        private void btnMarginExtTube_Cancel_Click(object sender, EventArgs e)
        {
            SetMacroColumn(WsMacro.MacroTechnology.TECH_MILLING, false);
        }

        private void btnMarginIntTube_Ok_Click(object sender, EventArgs e)
        {
            SetMacroCell(WsMacro.MacroTechnology.TECH_MILLING, true);
        }

        private void btnMarginIntTube_Cancel_Click(object sender, EventArgs e)
        {
            SetMacroCell(WsMacro.MacroTechnology.TECH_MILLING, false);
        }

        /// <summary>
        /// This pair passes Stozza through SetMacroColumn, the same technology and path as the
        /// Stozza pair below, so both pairs set the same flag.
        /// </summary>
        private void btnMillingOk_Click(object sender, EventArgs e)
        {
            SetMacroColumn(WsMacro.MacroTechnology.Stozza, true);
        }

        private void btnMillingCancel_Click(object sender, EventArgs e)
        {
            SetMacroColumn(WsMacro.MacroTechnology.Stozza, false);
        }

        private void btnStozzaOk_Click(object sender, EventArgs e)
        {
            SetMacroColumn(WsMacro.MacroTechnology.Stozza, true);
        }

        private void btnStozzaCancel_Click(object sender, EventArgs e)
        {
            SetMacroColumn(WsMacro.MacroTechnology.Stozza, false);
        }

        /// <summary>
        /// Converts the flag with value.ToBoolean() and writes it through the technology-keyed
        /// indexer of each macro canInstMacBradavan yields; an empty sequence changes nothing.
        /// </summary>
        private void SetMacroColumn(WsMacro.MacroTechnology macroTechnology, bool value)
        {
            foreach (var wsMacro in canInstMacBradavan(macroTechnology))
                wsMacro[macroTechnology] = value.ToBoolean();
        }

        /// <summary>
        /// Maps the technology to its boolean column name and writes the flag through the macro's
        /// string-keyed indexer. A technology with no case leaves columnName null, so no macro is
        /// touched.
        /// </summary>
        private void SetMacroCell(WsMacro.MacroTechnology macroTechnology, bool value)
        {
            string columnName = null; 
            switch (macroTechnology)
            {
                case WsMacro.MacroTechnology.Robot:
                    columnName = COL_IS_ROB;
                    break;
                case WsMacro.MacroTechnology.StrypyLaser:
                    columnName = COL_IS_LAS;
                    break;
                case WsMacro.MacroTechnology.TECH_MILLING:
                    columnName = COL_IS_FRS;
                    break;
                case WsMacro.MacroTechnology.Stozza:
                    columnName = COL_IS_STO;
                    break;
            }
            if (columnName != null)
                foreach (var wsMacro in canInstMacBradavan(macroTechnology))
                    wsMacro[columnName] = value;
        }

	    #endregion Event Margin Ok/Cancel

        #region Event Export

        /// <summary>
        /// Reuses one exporter instance for three runs (Robot, Mill, Stozza) and reads its buffer
        /// right after each run, before the next one, storing it in the matching Variables field.
        /// </summary>
        private void RefreshMacroFile()
        {
            var processMacroFile = new MacroFileExporterProcess();
            processMacroFile.Run( new MacroFileExporterArgs { MacroFileType = MacroFileType.Robot } );
            Variables.RobotIniFileBuffer = processMacroFile.GetMacroIniFileBuffer();
            processMacroFile.Run(new MacroFileExporterArgs { MacroFileType = MacroFileType.Mill });
            Variables.MillIniFileBuffer = processMacroFile.GetMacroIniFileBuffer();
            processMacroFile.Run(new MacroFileExporterArgs { MacroFileType = MacroFileType.Stozza });
            Variables.StozzaIniFileBuffer = processMacroFile.GetMacroIniFileBuffer();
        }

        /// <summary>
        /// Only an edit of the LNK_ID column rebuilds the search column's query; edits in other
        /// columns leave it as it was.
        /// </summary>
        private void dgvExport_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (Form.dgvExport.Columns[e.ColumnIndex].DataPropertyName == ValvoNia.Base.DbColumnsConst.LNK_ID)
            {
                WsLink.WsLink_Row oWsLink_Row;
                string errFilterCsm = string.Empty;
                if (!m_currentWorkstation.LNK_ID.NullOrDbNull()) errFilterCsm = m_currentWorkstation.LNK_ID.ToString();
                // Appends, comma separated, the LNK_ID of every bound row except the one being
                // edited, after the workstation's own LNK_ID when it has one.
                for (int i = 0; i < Form.dgvExport.Rows.Count; i++)
                {
                    if (i == e.RowIndex) continue;
                    oWsLink_Row = Form.dgvExport.Rows[i].DataBoundItem as WsLink.WsLink_Row;
                    if (oWsLink_Row != null)
                    {
                        if (errFilterCsm != string.Empty) errFilterCsm += ",";
                        errFilterCsm += (oWsLink_Row.LNK_ID).ToString();
                    }
                }
                // Example: a workstation LNK_ID of 5 and other rows with 7 and 9 give "( 5,7,9 )".
                // With no ids at all, the filter passed on is null rather than an empty string.
                if (errFilterCsm != string.Empty) errFilterCsm = string.Format("( {0} )", errFilterCsm);
                else errFilterCsm = null;
                _CsmSearchTextBoxColumn.Requete = Link_Factory.RequestLinkForCompany(m_companyId, LinkType.Configuration, errFilterCsm, true);
            }
        }

        /// <summary>
        /// A click in the delete column removes the row only when its LNK_ID is null, DbNull or
        /// reads as -1 through ToInt32(-1); rows holding any other id stay.
        /// </summary>
        private void dgvExport_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Form.dgvExport.Columns[e.ColumnIndex].DataPropertyName == WsLinkColumns.COL_DELETE)
            {
                var wsLinkRow = Form.dgvExport.Rows[e.RowIndex].DataBoundItem as WsLink.WsLink_Row;
                if (wsLinkRow != null)
                    if (wsLinkRow.LNK_ID.NullOrDbNull() || wsLinkRow.LNK_ID.ToInt32(-1) == -1)
                        m_wsLinkTable.Remove(wsLinkRow);
            }
        }

        /// <summary>
        /// Any added row switches the grid into edit mode and moves the current cell to the first
        /// cell of the last visible row.
        /// </summary>
        private void dgvExport_RowsAdded(object sender, EventArgs e)
        {
            if (!Form.dgvExport.EditGrid) Form.dgvExport.EditGrid = true;
            Form.dgvExport.CurrentCell = Form.dgvExport.Rows[Form.dgvExport.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[0];    
        }

        /// <summary>
        /// Gives the binding a row built on m_wsLinkTable's table and tied to the current
        /// workstation's WS_ID. It is registered through NewRow(row, false) before being handed
        /// back through e.NewObject.
        /// </summary>
        private void dgvExport_AddingNew(object sender, AddingNewEventArgs e)
        {
            WsLink.WsLink_Row oWsLink_Row = new WsLink.WsLink_Row(m_wsLinkTable.GetTable());
            oWsLink_Row.WS_ID = m_currentWorkstation.WS_ID;
            m_wsLinkTable.NewRow(oWsLink_Row, false);
            e.NewObject = oWsLink_Row;
        }

        #endregion Event Export

        #region Event Tab

        /// <summary>
        /// True for the None, Cutter and ErectionLine workstation types, and false for any other
        /// type.
        /// </summary>
        private bool IsMachineFront(Core.Base.WorkstationType.WorkstationType wsTypeRow)
        {
            return (wsTypeRow.Type == Core.Base.WorkstationType.WsType.None
                    || wsTypeRow.Type == Core.Base.WorkstationType.WsType.Cutter
                    || wsTypeRow.Type == Core.Base.WorkstationType.WsType.ErectionLine);
        }

        /// <summary>
        /// Leaving the export tab turns off editing in its grid; entering the macros tab reloads
        /// macro data only when it is missing or belongs to another workstation.
        /// </summary>
        private void tbxMain_TabStripTabChanging( object sender, TabStripTabChangingEventArgs e )
        {
            if ( e.OldTab == Form.tiExport )
                Form.dgvExport.EditGrid = false;

            if (e.NewTab == Form.tiMacros)
            {
                // With no macro table yet, the grid loads at once and nothing else runs.
                if (m_wsMacroTable == null)
                {
                    Form.dgvMacros.LoadDataAuto();
                    return;
                }

                if (m_wsMacroTable != null)
                {
                    // A table already loaded for the current workstation is kept. WS_ID is read
                    // with ToInt32(0), so a null id compares as 0; otherwise RemoveFromDataBase
                    // runs on the old table before the grid reloads.
                    if (m_wsMacroTable.WS_ID == m_currentWorkstation.WS_ID.ToInt32(0))
                        return;
                    m_wsMacroTable.RemoveFromDataBase();
                    Form.dgvMacros.LoadDataAuto();
                }
            }
        }

        #endregion Event Tab

        #region Event Delete PlateGap

        /// <summary>
        /// Clears only cells from column index 2 onward, so the first two columns keep their
        /// values. With no selected rows, only the current cell is cleared, and only when it lies
        /// in column 2 or later.
        /// </summary>
        private void PlateGap_Delete_Click(object sender, EventArgs e)
        {
            if (Form.dgvPlateGap.SelectedRow.Count > 0)
                foreach (DataGridViewRow row in Form.dgvPlateGap.SelectedRow)
                    for (var i = 2; i < row.Cells.Count; i++)
                        row.Cells[i].Value = null;
            else if (Form.dgvPlateGap.CurrentCell != null && Form.dgvPlateGap.CurrentCell.ColumnIndex > 1)
                Form.dgvPlateGap.CurrentCell.Value = null;
        }
        #endregion Event Delete PlateGap

        #region Event Rsc Editor - Plasma / Burner

        /// <summary>
        /// Opens the resource editor for the current workstation; the wait cursor and disabled
        /// button last until the finally block restores both.
        /// </summary>
        private void btnRscEditor_Click(object sender, EventArgs e)
        {
	        try
	        {
                Form.Cursor = Cursors.WaitCursor;
                Form.btnRscEditor.Enabled = false;
                if (m_rscEditorProxy != null)
                {
                    // Exited is unhooked before the old editor closes, so that close does not run
                    // DisposeRscEditor.
                    m_rscEditorProxy.Exited -= DisposeRscEditor;
			        try
			        {
			            m_rscEditorProxy.Obj.Close();
			        }
			        catch (Exception ex)
			        {
			            // A close failure is logged and rethrown as InvalidOperationException,
			            // which the outer catch shows, so this click opens no new editor; the
			            // inner finally still clears the field.
			            Log.WriteLog(ex, "BtnRscEditor_ClickError", "btnRscEditor_Click", false);
			            throw new InvalidOperationException("CloseRobotEditorApplication");
			        }
			        finally
			        {
			            m_rscEditorProxy = null;
			        }
                }
                
                // A fresh proxy is built for the workstation named by WS_NAM, and DisposeRscEditor
                // is hooked to its Exited event.
                m_rscEditorProxy = new RscEditorApplicationProxy(ActcutManager.GetRscEditorInstance(m_currentWorkstation.WS_NAM.ToString(), null));
                m_rscEditorProxy.Exited += DisposeRscEditor;

                string filename;
                RscEditorTypeAction typeAction;

                typeAction = RscEditorTypeAction.ShowResources;

                // The action's enum name, here ShowResources, is what gets passed on as the file
                // name to run.
                filename = typeAction.ToString();
                
                // A 32-bit process runs the editor directly through its object, while a 64-bit
                // process hands the run to ActcutManager.WaitRunSolrozoProcess.
                if (!Environment.Is64BitProcess)
	                m_rscEditorProxy.Obj.Run(filename, 0, true, false);
                else
	                ActcutManager.WaitRunSolrozoProcess(filename, true, m_rscEditorProxy);
	        }
	        catch (Exception exception)
	        {
		        MessageBox.Show(exception);
	        }
	        finally
	        {
				// The cursor and button are restored only while Form is still set.
				if (Form != null)
				{
					Form.Cursor = Cursors.Default;
					Form.btnRscEditor.Enabled = true;
				}
	        }
        }

        #endregion Event Rsc Editor - Plasma / Burner

        #region Event Rsc Editor - Espit Machine 3D

        /// <summary>
        /// Follows the same steps as btnRscEditor_Click, but with the ShowResources_3DMachine
        /// action and its own button. Because it shares m_rscEditorProxy, it closes an editor left
        /// open by the other button, and the other button does the same to it.
        /// </summary>
        private void btn3DRscEditor_Click(object sender, EventArgs e)
        {
            try
            {
                Form.Cursor = Cursors.WaitCursor;
                Form.btn3DRscEditor.Enabled = false;
                if (m_rscEditorProxy != null)
                {
                    m_rscEditorProxy.Exited -= DisposeRscEditor;
                    try
                    {
                        m_rscEditorProxy.Obj.Close();
                    }
                    catch (Exception ex)
                    {
                        // As in the other handler, a close failure surfaces through the outer
                        // catch's message box and no new editor opens.
                        Log.WriteLog(ex, "Btn3DRscEditorError", "btn3dRscEditor_Click", false);
                        throw new InvalidOperationException("Close3DRobotEditorApplication");
                    }
                    finally
                    {
                        m_rscEditorProxy = null;
                    }
                }

                m_rscEditorProxy = new RscEditorApplicationProxy(ActcutManager.GetRscEditorInstance(m_currentWorkstation.WS_NAM.ToString(), null));
                m_rscEditorProxy.Exited += DisposeRscEditor;

                RscEditorTypeAction typeAction;
                typeAction = RscEditorTypeAction.ShowResources_3DMachine;

                string filename = typeAction.ToString();
                
                if (!Environment.Is64BitProcess)
	                m_rscEditorProxy.Obj.Run(filename, 0, true, false);
                else
	                ActcutManager.WaitRunSolrozoProcess(filename, true, m_rscEditorProxy);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            finally
            {
	            // Unlike the other handler, this restore runs without checking Form for null.
	            Form.Cursor = Cursors.Default;
                Form.btn3DRscEditor.Enabled = true;
            }
        }
        #endregion

    }
}
