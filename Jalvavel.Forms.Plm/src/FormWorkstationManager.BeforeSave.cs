/*
 * Validates an edited workstation before it is saved and updates related state after the save.
 * BeforeSave runs its checks in a fixed order: endpoint type, storage for the park type, export
 * link compatibility, then duplicate rows in the parameter, treatment and painting grids and
 * invalid unloading zones. Offending rows are painted yellow, problems are reported through
 * SetError, and the matching tab is selected. It also copies plate-gap grid edits into
 * m_wsPlateGapSavedTable, saves macros, and calls the base class last. AfterSave re-registers the
 * plate-gap table that BeforeSave removed from SpDatabase, so the two calls must run as a pair.
 */
using WorkstationType = ValvoNia.Base.WorkstationType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsMacro;
using NormeLin.Plm.WsParamView;
using NormeLin.Plm.WsPlateGap;
using NormeLin.Plm.WsUnloadingZone;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Macro;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region Save

        /// <summary>
        /// Only the treatment and painting duplicate checks set e.Cancel directly here. Every other
        /// check reports through SetError, and the effect of its last argument is defined in the
        /// base class.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            #region Type Borne Fin Bloquée

            // For the endpoint type, Ws_Factory must allow it for this id. A WS_ID that fails to
            // convert is passed as -1.
            if (m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.EndPoint)
            {
                if (!Ws_Factory.CanSetEndPointType(m_currentWorkstation.WS_ID.ToInt32(-1)))
                {
                    SetError(Form.cbSelectType, aps.aicm(74406), true);
                }
            }

            // WS_END is cleared for every endpoint workstation, whatever the result of the check
            // above.
            if (m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.EndPoint)
            {
                m_currentWorkstation.WS_END = 0;
            }

            #endregion Type Borne Fin Bloquée

            #region Ws Type Buffer Stock Requierd

            // The park type needs at least one storage row. The storage tab is selected before the
            // error is set, so the flagged control is on screen.
            if (m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.PA_PARK)
            {
                if (m_wsStorageTable.Count == 0)
                {
                    Form.tsGeneral.SelectedTab = Form.tiStorage;
                    SetError(Form.sourceDestStorage, aps.aicm(74378), true);
                }
            }

            #endregion Ws Type Buffer Stock Requierd

            #region Export config Validation

            // This check only runs when a link is assigned and m_linkTable has rows. The cached
            // table is searched first. If that misses, Link_Factory.GetById is called, with 0 when
            // LNK_ID fails to convert, and its first result is used.
            if (CompareFunctions.NullOrDbNull(m_currentWorkstation.LNK_ID) == false)
            {
                if (m_linkTable != null && m_linkTable.Count > 0)
                {
                    Link_Row l = m_linkTable.FindPrimaryKey(m_currentWorkstation.LNK_ID);
                    if (l == null)
                    {
                        l = Link_Factory.GetById(m_currentWorkstation.LNK_ID.ToInt32(0), null).GetFirst();
                    }
                    // Only ProjectExport links are checked. LNK_TYP is parsed through its string
                    // form into LinkType before the comparison.
                    if (l != null && (LinkType)Enum.Parse(typeof(LinkType), l.LNK_TYP.ToString()) == LinkType.ProjectExport)
                    {
                        Jalvavel.Processes.Base.Link.IProjectExport px = null;
                        // Any exception while the export is resolved is handled like an
                        // incompatible type: the same error is set and the General tab is shown.
                        try
                        {
                            var no = Jalvavel.Processes.Base.Link.LinkHelper.GetLinkExport(l);
                            if (no != null)
                            {
                                if (no is Jalvavel.Processes.Base.Link.IProjectExport)
                                {
                                    px = (Jalvavel.Processes.Base.Link.IProjectExport)no;
                                    // A null Workstations list places no limit. Otherwise the
                                    // current workstation type must appear in it.
                                    if (null != px.Workstations)
                                    {
                                        if (px.Workstations.Contains(m_currentWorkstation.GetWorkstationType().Type) == false)
                                        {
                                            SetError(Form.dbstbExport, aps.aicm(74450), true);
                                            Form.tsGeneral.SelectedTab = Form.tiGeneral;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            SetError(Form.dbstbExport, aps.aicm(74450), true);
                            Form.tsGeneral.SelectedTab = Form.tiGeneral;
                        }
                    }
                }
            }

            #endregion Export config Validation

            #region Verify Duplicate Parameters Profile

            // gbj keeps the first occurrence of each distinct row. Each row is compared only with
            // the rows kept so far. Example: for rows A, B, A2, where A2 matches A in cells 0 to
            // 9, A and B turn white and are kept, and A2 turns yellow. A fourth copy of A would
            // also turn yellow, because it matches the kept A.
            List<DataGridViewRow> gbj = new List<DataGridViewRow>();

            gbj.Clear();
            bool ebs = false;
            for (int i = 0; i < Form.dgvParamProfile.Rows.Count; i++)
            {
                ebs = false;
                for (int j = 0; j < gbj.Count; j++)
                {
                    // A row counts as a duplicate only when all ten cells, indexes 0 to 9, match
                    // the same kept row through AreSameCellValues.
                    if (AreSameCellValues(gbj[j].Cells[0].Value, Form.dgvParamProfile.Rows[i].Cells[0].Value))
                    {
                        if (AreSameCellValues(gbj[j].Cells[1].Value, Form.dgvParamProfile.Rows[i].Cells[1].Value))
                        {
                            if (AreSameCellValues(gbj[j].Cells[2].Value, Form.dgvParamProfile.Rows[i].Cells[2].Value))
                            {
                                if (AreSameCellValues(gbj[j].Cells[3].Value, Form.dgvParamProfile.Rows[i].Cells[3].Value))
                                {
                                    if (AreSameCellValues(gbj[j].Cells[4].Value, Form.dgvParamProfile.Rows[i].Cells[4].Value))
                                    {
                                        if (AreSameCellValues(gbj[j].Cells[5].Value, Form.dgvParamProfile.Rows[i].Cells[5].Value))
                                        {
                                            if (AreSameCellValues(gbj[j].Cells[6].Value, Form.dgvParamProfile.Rows[i].Cells[6].Value))
                                            {
                                                if (AreSameCellValues(gbj[j].Cells[7].Value, Form.dgvParamProfile.Rows[i].Cells[7].Value))
                                                {
                                                    if (AreSameCellValues(gbj[j].Cells[8].Value, Form.dgvParamProfile.Rows[i].Cells[8].Value))
                                                    {
                                                        if (AreSameCellValues(gbj[j].Cells[9].Value, Form.dgvParamProfile.Rows[i].Cells[9].Value))
                                                        {
                                                            ebs = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Duplicates are never added to gbj, so later rows are compared against first
                // occurrences only. Rows that are no longer duplicates are reset to white.
                if (ebs)
                {
                    Form.dgvParamProfile.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;

                    SetError(Form.lblError, aps.aicm(74035), true);
                }
                else
                {
                    Form.dgvParamProfile.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    gbj.Add(Form.dgvParamProfile.Rows[i]);
                }
            }
            // Refresh repaints the grid so the new row colors show at once.
            Form.dgvParamProfile.Refresh();

            #endregion Verify Duplicate Parameters Profile

            #region Manual Parameters Needed For WSCNC Batch Creation

            // The flag is true only when the ProductionManager module is missing and WsToolTable
            // reports IsUpdate(false). The handler then runs only for an existing workstation, not
            // during creation.
            m_addTypCnwGrp = (false == ModuleManager.Manager.HaveModule(Features.ProductionManager)) && this.m_workstationTable.WsToolTable.IsUpdate(false);
            if (bEnCreation == false)
            {
                if (m_addTypCnwGrp)
                {
                    FormWorkstationManager_BeforeUpdateEvent();
                }
            }
            #endregion Manual Parameters Needed For WSCNC Batch Creation

            #region Controllers

            if (m_wsPlateGapTable != null)
            {
                #region Supprimés

                // The plate-gap table stays out of SpDatabase from here until AfterSave adds it
                // back after AcceptChanges. Its edits reach the database through
                // m_wsPlateGapSavedTable instead.
                SpDatabase.Remove(m_wsPlateGapTable);
                // Only deleted rows and rows whose current values were modified are selected. Each
                // one is matched to a saved row by workstation id plus the two key columns.
                DataRow[] rows = m_wsPlateGapTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                if (rows.Length > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        WsPlateGap_Row wspgr = null;
                        // The current values of a deleted DataRow cannot be read, so its key
                        // columns are read from the Original version.
                        if (row.RowState != DataRowState.Deleted)
                        {
                            wspgr = this.m_wsPlateGapSavedTable.FindPrimaryKey(m_wsIdText.ToInt32(0), row[aps.aicm(74009)].ToInt32(0), row[aps.aicm(74081)].ToInt32(0));
                        }
                        else
                        {
                            wspgr = this.m_wsPlateGapSavedTable.FindPrimaryKey(m_wsIdText.ToInt32(0), row[aps.aicm(74009), DataRowVersion.Original].ToInt32(0), row[aps.aicm(74081), DataRowVersion.Original].ToInt32(0));
                        }

                        // When no saved row exists for a row that is still present, one is created
                        // with the two keys and this workstation's id. The grid row's id column is
                        // also set to WS_ID.
                        if (wspgr == null && row.RowState != DataRowState.Deleted)
                        {
                            wspgr = new WsPlateGap_Row((DataTable)(this.m_wsPlateGapSavedTable.GetTable()));

                            wspgr.MCTH_ID = row[aps.aicm(74009)];
                            wspgr.WSPG_3D_MACHINE = row[aps.aicm(74081)];
                            wspgr.WS_ID = m_currentWorkstation.WS_ID;

                            row[aps.aicm(74097)] = m_currentWorkstation.WS_ID;
                            this.m_wsPlateGapSavedTable.NewRow(wspgr);
                        }
                        // A row whose values are all null removes its saved counterpart. Otherwise
                        // the seven gap values are copied across one by one.
                        if (row.ToSpRow<WsPlateGap_Row>().IsAllNull() == true)
                        {
                            this.m_wsPlateGapSavedTable.Remove(wspgr);
                        }
                        else
                        {
                            wspgr.WSPG_PART = row[aps.aicm(74103)];
                            wspgr.WSPG_LEFT = row[aps.aicm(74072)];
                            wspgr.WSPG_RIGHT = row[aps.aicm(74112)];
                            wspgr.WSPG_COMMON_CUT = row[aps.aicm(74141)];
                            wspgr.WSPG_BOTTOM = row[aps.aicm(74236)];
                            wspgr.WSPG_TOP = row[aps.aicm(74207)];
                            wspgr.WSPG_SKELETON = row[aps.aicm(73768)];
                        }
                    }
                }
                #endregion Supprimés
            }
            // Each bound zone is invalid when its minimum length is greater than its maximum, as
            // doubles, or when its name is null or empty. For example, a minimum of 500 with a
            // maximum of 300 is flagged.
            if (m_wsUnloadingZoneTable.Count > 0)
            {
                #region Controllers
                for (int i = 0; i < this.Form.dgvUnloadingZone.Rows.Count; i++)
                {
                    var wszr = this.Form.dgvUnloadingZone.Rows[i].DataBoundItem as WsUnloadingZone_Row;

                    if (wszr != null)
                    {
                        if (wszr.WUZ_LEN_MINI.ToDouble(0) > wszr.WUZ_LEN_MAX.ToDouble(0) ||
                            CompareFunctions.DbNullOrEmpty(wszr.WUZ_NAM) == true)
                        {
                            this.Form.dgvUnloadingZone.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                            SetError(this.Form.dgvUnloadingZone, aps.aicm(73788), true);
                            // continue skips the white reset below, so a flagged row stays yellow.
                            // Rows that are not bound to a WsUnloadingZone_Row are always reset to
                            // white.
                            continue;
                        }
                    }

                    this.Form.dgvUnloadingZone.Rows[i].DefaultCellStyle.BackColor = Color.White;
                }
                #endregion Controllers
            }
            if (m_wsTreatmentCnwTable.Count > 0)
            {
                #region Verify Duplicate Treatments Parameters Profile
                // gbj and ebs are reused, so they must be cleared first, or rows from the
                // parameter grid would enter this comparison. Here only cell 0 is compared.
                gbj.Clear();
                ebs = false;
                for (int i = 0; i < Form.dgvWsTreatmentParamset.Rows.Count; i++)
                {
                    ebs = false;
                    for (int j = 0; j < gbj.Count; j++)
                    {
                        if (AreSameCellValues(gbj[j].Cells[0].Value, Form.dgvWsTreatmentParamset.Rows[i].Cells[0].Value))
                        {
                            ebs = true;
                        }
                    }

                    if (ebs)
                    {
                        Form.dgvWsTreatmentParamset.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                        Form.tsGeneral.SelectedTab = Form.tiWsTreatment;

                        SetError(Form.lblError, aps.aicm(74035), true);

                        e.Cancel = true;
                    }
                    else
                    {
                        Form.dgvWsTreatmentParamset.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        gbj.Add(Form.dgvWsTreatmentParamset.Rows[i]);
                    }
                }
                Form.dgvWsTreatmentParamset.Refresh();
                #endregion Verify Duplicate Treatments Parameters Profile
            }
            if (m_wsPaintingCnwTable.Count > 0)
            {
                #region Verify Duplicate Painting Parameters Profile
                // Same first-occurrence scan as the treatment grid, on cell 0 of the painting
                // grid, and it also cancels the save.
                gbj.Clear();
                ebs = false;
                for (int i = 0; i < Form.dgvWsPaintingParamset.Rows.Count; i++)
                {
                    ebs = false;
                    for (int j = 0; j < gbj.Count; j++)
                    {
                        if (AreSameCellValues(gbj[j].Cells[0].Value, Form.dgvWsPaintingParamset.Rows[i].Cells[0].Value))
                        {
                            ebs = true;
                        }
                    }

                    if (ebs)
                    {
                        Form.tsGeneral.SelectedTab = Form.tiWsPainting;
                        Form.dgvWsPaintingParamset.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;

                        SetError(Form.lblError, aps.aicm(74035), true);

                        e.Cancel = true;
                    }
                    else
                    {
                        Form.dgvWsPaintingParamset.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        gbj.Add(Form.dgvWsPaintingParamset.Rows[i]);
                    }
                }
                Form.dgvWsPaintingParamset.Refresh();
                #endregion Verify Duplicate Painting Parameters Profile
            }
            // The macro table is saved inside BeforeSave, before base.BeforeSave runs. Unused
            // macro definitions are then deleted.
            if (m_wsMacroTable != null)
            {
                m_wsMacroTable.Save();
                // Delete Unused Macro Definitions
                MacroDef_Factory.DeleteUnusedMacroDefinitions(null);
            }
            #endregion Controllers

            // The base save logic runs last, after every check above has updated e and set its
            // errors.
            base.BeforeSave(e);



        }

        protected override void AfterSave()
        {

            // When creating, the lock key is built from WS_ID now that the row has been saved.
            if (bEnCreation)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(m_currentWorkstation.WsRow.WS_ID.ToString());
            }
            else
            {
                Form.btnImportMacros.Enabled = false;
            }
            Form.btnImportMacros.Enabled = true;
            #region Controllers

            #region Bench Entry & Exit Params

            // Bench entry and exit are each looked up by parameter name. A true value gives one
            // text. A false value or a missing parameter gives the other.
            if (m_wsParamViewTable != null)
            {
                WsParamView_Row wspvr = m_wsParamViewTable.FindByNam(aps.aicm(76770));
                if (wspvr != null)
                {
                    if (wspvr.Val.ToBoolean(false))
                    {
                        m_currentWorkstation.BENCH_ENTRY = aps.aicm(76306);
                    }
                    else
                    {
                        m_currentWorkstation.BENCH_ENTRY = aps.aicm(76308);
                    }
                }
                else
                {
                    m_currentWorkstation.BENCH_ENTRY = aps.aicm(76308);
                }
                WsParamView_Row wspvr2 = m_wsParamViewTable.FindByNam(aps.aicm(76313));
                if (wspvr2 != null)
                {
                    if (wspvr2.Val.ToBoolean(false))
                    {
                        m_currentWorkstation.BENCH_EXIT = aps.aicm(76306);
                    }
                    else
                    {
                        m_currentWorkstation.BENCH_EXIT = aps.aicm(76308);
                    }
                }
                else
                {
                    m_currentWorkstation.BENCH_EXIT = aps.aicm(76308);
                }
            }

            #endregion Bench Entry & Exit Params

            if (m_wsPlateGapTable != null)
            {
                // AcceptChanges clears the row states, so the next BeforeSave's Deleted and
                // ModifiedCurrent selection sees only later edits. The table is then registered in
                // SpDatabase again if it is missing.
                m_wsPlateGapTable.AcceptChanges();

                if (SpDatabase.Contains(m_wsPlateGapTable) == false)
                {
                    SpDatabase.Add(m_wsPlateGapTable);
                }
                #region Clean Grid
                // The plate-gap grid leaves edit mode after a successful save.
                if (Form.dgvPlateGap.EditGrid == true)
                {
                    Form.dgvPlateGap.EditGrid = false;
                }
                #endregion Clean Grid
            }
            #region Remontée

            // The feedback configuration is reloaded from the saved WS_CNC_FBK value, but only
            // while its tab is visible.
            if (Form.tiRemonte.Visible == true)
            {
                LoadFeedbackConfig(m_currentWorkstation.WsRow.WS_CNC_FBK.ToString(), true);
            }

            #region Update Gantt
            this.Set3D();
            this.cbDllPostpro_SelectedIndexChanged();

            #endregion Update Gantt

            #endregion Remontée

            #region Macro déja presente en base , envoie vers file-manager
            // For an existing workstation with changed macro ids, the folder remover process runs
            // on those ids. The list is then cleared so the same ids are not processed again on
            // the next save.
            if (bEnCreation == false && m_changedIds.Count() > 0)
            {
                MacroImageBaseFolderRemoverProcessArgs eup = new MacroImageBaseFolderRemoverProcessArgs(m_changedIds);
                new MacroImageBaseFolderRemoverProcess().Run(eup);
                m_changedIds.Clear();
            }
            #endregion

            #endregion Controllers

            // The macro file view is refreshed last, after every other update above.
            RefreshMacroFile();
        }
        #endregion Save
    }
}
