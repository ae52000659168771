/*
 * Reconfigures the workstation editor each time the type combo box selection changes. It looks up
 * the selected workstation type in m_workstationTypes, then shows, hides, enables or disables
 * tabs, grid columns and buttons from that type, the form mode, the modification right and the
 * installed modules. Flags set early are read again further down, so the order of assignments
 * matters: tiWsCutParamset drives tiUnloadZone, btnImportParamset feeds the DDD snap button, and
 * btnRscEditor drives btnCutMachine, Compare and the insert column. Once visibility is settled,
 * tabs that became visible get their grids initialised, the tables behind hidden tabs are cleared
 * with Delete(false), and some fields of m_currentWorkstation are forced to fixed values.
 */
using System;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.WsParamView;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        /// <summary>
        /// Compared with ActcutManager.DetectedVersion cast to int. Equality is needed to enable
        /// btnCutMachine, and it also decides which of the two editor buttons the tube cutting
        /// fallback may enable.
        /// </summary>
        private const int ActcutCutMachineVersion = 1000;

        private void CbSelectType_SelectedIndexChanged(object sender, EventArgs args)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected, and an index at or past
                // m_workstationTypes.Count would throw on lookup. Both cases fall through to the
                // else branch, which only refreshes the image.
                if (base.Form.cbSelectType.SelectedIndex >= 0 && base.Form.cbSelectType.SelectedIndex < this.m_workstationTypes.Count)
                {
                    ValvoNia.Base.WorkstationType.WorkstationType r = this.m_workstationTypes[base.Form.cbSelectType.SelectedIndex];

                    this.setPlmWorkstationImage();
                    // The property explorer is rebuilt before tiParam's visibility is set, because
                    // that visibility reads the rebuilt node count.
                    this.m_paramExplorer.BuildPropertyExplorer();
                    base.Form.tiParam.Visible = this.m_paramExplorer.Nodes.Count > 0;
                    base.Form.tiWsCutParamset.Visible = this.IsCuttingWorkstation(r);
                    // The unload zone tab always follows the cut paramset tab, so both tabs are
                    // shown or both are hidden. Their tables are cleared further down based on
                    // these two flags.
                    base.Form.tiUnloadZone.Visible = base.Form.tiWsCutParamset.Visible;

                    base.Form.tiWsHoleParamset.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r) && r.Type != WsType.LaserMachine && r.Type != WsType.PaintingAdditive;
                    // The import buttons need Workstation mode, the modification right and a type
                    // that is not machine front. btnImportParamset.Enabled is read again when
                    // deciding the DDD snap button.
                    base.Form.btnImportParamset.Enabled = this.m_formMode == FormWorkstationMode.Workstation && this.m_getAllFunction.bModification && !this.IsMachineFront(r);
                    base.Form.btnImportTrad.Enabled = base.Form.btnImportParamset.Enabled;

                    // For example, TubeCutting in Workstation mode gives profile = true, which
                    // shows tiProfile and hides every cut measure column.
                    bool profile = this.m_formMode == FormWorkstationMode.Workstation && (r.Type == WsType.Machining || r.Type == WsType.PunchPressCombined || r.Type == WsType.TubeCutting || r.Type == WsType.LaserMachine || r.Type == WsType.TubeBlanking);
                    base.Form.tiProfile.Visible = profile;

                    // Columns 1 to 5 appear only when profile is false and the type is not
                    // LaserMachine. Column 6 appears only for LaserMachine outside the profile
                    // case. LaserMachine in Workstation mode hides all six columns, while
                    // LaserMachine in another mode shows only column 6.
                    bool showMeasures = !profile && r.Type != WsType.LaserMachine;
                    this.m_cutMeasureColumn5.Visible = showMeasures;
                    this.m_cutMeasureColumn4.Visible = showMeasures;
                    this.m_cutMeasureColumn3.Visible = showMeasures;
                    this.m_cutMeasureColumn2.Visible = showMeasures;
                    this.m_cutMeasureColumn1.Visible = showMeasures;
                    this.m_cutMeasureColumn6.Visible = !profile && r.Type == WsType.LaserMachine;

                    // The contractor panel also needs the global SubContracting parameter, not
                    // just the mode and type.
                    base.Form.pnlContractor.Visible = ValvoNia.Base.Param.SubContracting && this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                    base.Form.tiRemonte.Visible = this.m_formMode == FormWorkstationMode.Workstation && (r.Type == WsType.Punch || r.Type == WsType.PlasmaCutting || r.Type == WsType.TubeCutting || r.Type == WsType.LaserCutting || r.Type == WsType.Drilling || r.Type == WsType.PunchPressCombined || r.Type == WsType.Machining || r.Type == WsType.LaserMachine || r.Type == WsType.TubeBlanking);
                    base.Form.tiWsWeldingTime.Visible = this.TypeIsInFormMode(r);

                    // plateNesting needs Workstation mode, the PlateNesting module and a plasma or
                    // laser cutting type. It drives the plate length tab, the plate gap tab and
                    // the DDD snap button.
                    bool plateNesting = this.m_formMode == FormWorkstationMode.Workstation && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.PlateNesting) && (r.Type == WsType.PlasmaCutting || r.Type == WsType.LaserCutting);
                    bool plateGap = false;
                    // Without plate nesting, a tube cutting workstation can still show the plate
                    // gap tab when the modification right is held and the parameter row found by
                    // aps.aicm(78658) converts to 1. A missing row, or a value that falls back to
                    // the default 0, leaves plateGap false.
                    if (this.m_formMode == FormWorkstationMode.Workstation && this.m_getAllFunction.bModification && !plateNesting && r.Type == WsType.TubeCutting)
                    {
                        WsParamView_Row nb = this.m_wsParamViewTable.FindByNam(aps.aicm(78658));
                        plateGap = nb != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nb.Val, 0) == 1;
                    }
                    base.Form.tiPlateBizLen.Visible = plateNesting;
                    base.Form.tiPlateGap.Visible = plateNesting || plateGap;
                    base.Form.tiWsTreatment.Visible = r.Type == WsType.LaserMachine;
                    base.Form.tiWsPainting.Visible = r.Type == WsType.PaintingAdditive;

                    // g stays false unless plate nesting applies, the row found by aps.aicm(78673)
                    // converts to true, and btnImportParamset was enabled above. A missing row or
                    // a value that cannot be converted counts as false.
                    bool g = false;
                    if (plateNesting)
                    {
                        WsParamView_Row on = this.m_wsParamViewTable.FindByNam(aps.aicm(78673));
                        bool pi = on != null && ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(on.Val, false);
                        if (pi)
                        {
                            g = base.Form.btnImportParamset.Enabled;
                        }
                    }
                    base.Form.btnDDDExtractSnap.Enabled = g;

                    // The plate nesting editor needs the 3D cutting right, Workstation mode, the
                    // modification right, the PlateNesting module and a plasma or laser cutting
                    // type.
                    base.Form.btnRscEditor.Enabled = this.m_has3DCuttingRight && this.m_formMode == FormWorkstationMode.Workstation && this.m_getAllFunction.bModification && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.PlateNesting) && (r.Type == WsType.PlasmaCutting || r.Type == WsType.LaserCutting);
                    // btnCutMachine is enabled only when btnRscEditor is already enabled and the
                    // detected version equals ActcutCutMachineVersion.
                    base.Form.btnCutMachine.Enabled = this.m_has3DCuttingRight && base.Form.btnRscEditor.Enabled && (int)Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion == ActcutCutMachineVersion;
                    // These two follow the plate nesting editor state only; enabling the editor
                    // for tube cutting below does not show m_dynamicInsertColumn or enable Compare.
                    this.m_dynamicInsertColumn.Visible = base.Form.btnRscEditor.Enabled;
                    base.Form.btnCompare.Enabled = base.Form.btnRscEditor.Enabled;
                    // When the detected version differs, a btnRscEditor that is still disabled can
                    // be enabled for tube cutting if m_rscEditor3DEnabled is set. When the version
                    // matches, the same condition is applied to btn3DRscEditor, but only while
                    // that button is disabled.
                    if ((int)Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion != ActcutCutMachineVersion)
                    {
                        if (!base.Form.btnRscEditor.Enabled)
                        {
                            base.Form.btnRscEditor.Enabled = this.m_rscEditor3DEnabled && this.m_formMode == FormWorkstationMode.Workstation && this.m_getAllFunction.bModification && r.Type == WsType.TubeCutting;
                        }
                    }
                    else if (!base.Form.btn3DRscEditor.Enabled)
                    {
                        base.Form.btn3DRscEditor.Enabled = this.m_rscEditor3DEnabled && this.m_formMode == FormWorkstationMode.Workstation && this.m_getAllFunction.bModification && r.Type == WsType.TubeCutting;
                    }

                    // The controls in this block change only when the ProductionManager module is
                    // present; otherwise they keep their previous state. tiExport is still read
                    // after the block, whether or not the module is present.
                    if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                    {
                        // These nine export and tracking controls share one condition: Workstation
                        // mode and a type that is not machine front.
                        base.Form.gpCnc.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        base.Form.lblExport.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        base.Form.dbstbExport.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        base.Form.lblWsAlias.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        base.Form.dbstbWsAlias.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        base.Form.lblTypeSuivi.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        base.Form.dbstbTypeSuivi.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        base.Form.lblEnd.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        base.Form.chbEnd.Visible = this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        // The multi-export tab also needs the GestionWsMultiExport parameter.
                        base.Form.tiExport.Visible = ValvoNia.Base.Param.GestionWsMultiExport && this.m_formMode == FormWorkstationMode.Workstation && !this.IsMachineFront(r);
                        // The bundle checkbox exists only for Plate and PaintingAdditive in
                        // Workstation mode. When it is hidden, WS_BUNDLE is forced so no stale
                        // user choice remains: 1 for LaserMachine and 0 for every other type.
                        base.Form.chbBundle.Visible = this.m_formMode == FormWorkstationMode.Workstation && (r.Type == WsType.Plate || r.Type == WsType.PaintingAdditive);
                        base.Form.lblBundle.Visible = base.Form.chbBundle.Visible;
                        if (!base.Form.chbBundle.Visible)
                        {
                            if (r.Type == WsType.LaserMachine)
                            {
                                this.m_currentWorkstation.WS_BUNDLE = 1;
                            }
                            else
                            {
                                this.m_currentWorkstation.WS_BUNDLE = 0;
                            }
                        }
                        // When the end control checkbox is hidden, because of the listed types or
                        // a mode other than Workstation, WS_END_CTL is forced. LaserMachine gets 0
                        // and every other type gets 1; for example, Shipping is hidden and set to
                        // 1.
                        base.Form.chbEndCtl.Visible = this.m_formMode == FormWorkstationMode.Workstation && r.Type != WsType.PlasmaCutting && r.Type != WsType.TubeCutting && r.Type != WsType.PunchPressCombined && r.Type != WsType.Machining && r.Type != WsType.LaserMachine && r.Type != WsType.PaintingAdditive && r.Type != WsType.Assembly && r.Type != WsType.Shipping && r.Type != WsType.LaserCutting;
                        base.Form.lblEndCtl.Visible = base.Form.chbEndCtl.Visible;
                        if (!base.Form.chbEndCtl.Visible)
                        {
                            if (r.Type != WsType.LaserMachine)
                            {
                                this.m_currentWorkstation.WS_END_CTL = 1;
                            }
                            else
                            {
                                this.m_currentWorkstation.WS_END_CTL = 0;
                            }
                        }
                        // The cutting sheet option is shown in Workstation or Stock mode for every
                        // type except Shipping. Hiding it also unchecks it, so a hidden value is
                        // not kept.
                        base.Form.lblCuttingSheet.Visible = (this.m_formMode == FormWorkstationMode.Workstation || this.m_formMode == FormWorkstationMode.Stock) && r.Type != WsType.Shipping;
                        base.Form.chbCuttingSheet.Visible = (this.m_formMode == FormWorkstationMode.Workstation || this.m_formMode == FormWorkstationMode.Stock) && r.Type != WsType.Shipping;
                        if (!base.Form.chbCuttingSheet.Visible)
                        {
                            base.Form.chbCuttingSheet.Checked = false;
                        }
                    }

                    // A hidden export tab means its link rows are deleted from m_wsLinkTable.
                    if (!base.Form.tiExport.Visible)
                    {
                        this.m_wsLinkTable.Delete(false);
                    }
                    // From here on, each visible tab initialises its grid and each hidden tab
                    // clears its backing table. The null checks cover tables that have not been
                    // created yet.
                    if (base.Form.tiWsCutParamset.Visible)
                    {
                        this.InitFormDataGridViewWsCut();
                    }
                    else if (this.m_wsCutParamsetTable != null)
                    {
                        this.m_wsCutParamsetTable.Delete(false);
                    }
                    if (!base.Form.tiUnloadZone.Visible && this.m_wsUnloadingZoneTable != null)
                    {
                        this.m_wsUnloadingZoneTable.Delete(false);
                    }
                    if (!base.Form.tiWsHoleParamset.Visible && this.m_wsHoleParamsetTable != null)
                    {
                        this.m_wsHoleParamsetTable.Delete(false);
                    }
                    if (base.Form.tiWsTreatment.Visible)
                    {
                        this.InitFormDataGridViewWsTreat();
                    }
                    else if (this.m_wsTreatmentCnwTable != null)
                    {
                        this.m_wsTreatmentCnwTable.Delete(false);
                    }
                    if (base.Form.tiWsPainting.Visible)
                    {
                        this.InitFormDataGridViewWsPainting();
                    }
                    else if (this.m_wsPaintingCnwTable != null)
                    {
                        this.m_wsPaintingCnwTable.Delete(false);
                    }
                    if (base.Form.tiWsWeldingTime.Visible)
                    {
                        this.SetDataGridView();
                    }
                    else if (this.m_wsWeldingTimeTable != null)
                    {
                        this.m_wsWeldingTimeTable.Delete(false);
                    }
                    if (!base.Form.tiProfile.Visible && this.m_wsParamProfileTable != null)
                    {
                        this.m_wsParamProfileTable.Delete(false);
                    }

                    // Tooling is kept only for types that are not machine front in Workstation
                    // mode. Otherwise LNK_ID is set to DBNull and all toolings are deleted before
                    // the tab is hidden. The Sigfox controls still stay visible for Shipping.
                    if (!this.IsMachineFront(r) && this.m_formMode == FormWorkstationMode.Workstation)
                    {
                        base.Form.tiTooling.Visible = true;
                        this.Set_SigfoxControls_Visibility(true);
                    }
                    else
                    {
                        this.m_currentWorkstation.LNK_ID = DBNull.Value;
                        this.deleteAllToolings();
                        base.Form.tiTooling.Visible = false;
                        if (r.Type == WsType.Shipping)
                        {
                            this.Set_SigfoxControls_Visibility(true);
                        }
                        else
                        {
                            this.Set_SigfoxControls_Visibility(false);
                        }
                    }
                    // chbEnd is unchecked when hidden, which happens without the ProductionManager
                    // module only if it was already hidden before.
                    if (!base.Form.chbEnd.Visible)
                    {
                        base.Form.chbEnd.Checked = false;
                    }
                    // The plate business length tab is visible only when plateNesting is true.
                    if (base.Form.tiPlateBizLen.Visible)
                    {
                        this.ShowPlateBizLen();
                    }
                    else if (this.m_wsPlateBizLenExclTable != null)
                    {
                        this.m_wsPlateBizLenExclTable.Delete(false);
                    }
                    if (base.Form.tiPlateGap.Visible)
                    {
                        this.InitGapTable();
                    }
                    else if (this.m_wsPlateGapTable != null)
                    {
                        this.m_wsPlateGapSavedTable.Delete(false);
                    }

                    // The robot files button is visible for tube and laser cutting, but enabled
                    // only when the workstation row reports IsTelsazoMachine.
                    if (r.Type == WsType.TubeCutting || r.Type == WsType.LaserCutting)
                    {
                        base.Form.btnGetRobotFiles.Visible = true;
                        base.Form.btnGetRobotFiles.Enabled = this.m_currentWorkstation.WsRow.IsTelsazoMachine();
                    }
                    else
                    {
                        base.Form.btnGetRobotFiles.Visible = false;
                    }
                    // The plate files button is shown for plasma cutting. Enabling it needs the
                    // modification right, the TTSTimer authorisation and a workstation row that
                    // reports IsTelsazoMachine.
                    if (r.Type == WsType.PlasmaCutting)
                    {
                        base.Form.btnGetPlateFiles.Visible = true;
                        base.Form.btnGetPlateFiles.Enabled = this.m_getAllFunction.bModification && VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.TTSTimer) && this.m_currentWorkstation.WsRow.IsTelsazoMachine();
                    }
                    else
                    {
                        base.Form.btnGetPlateFiles.Visible = false;
                    }

                    // The storage tab needs Workstation mode and a type for which HasStorage
                    // returns true.
                    base.Form.tiStorage.Visible = this.m_formMode == FormWorkstationMode.Workstation && this.HasStorage(r.Type);
                }
                else
                {
                    this.setPlmWorkstationImage();
                }
            }
            catch
            {
                // Any exception stops the remaining updates and is swallowed, so only the image is
                // refreshed. Controls changed before the failure keep their new state, and later
                // ones keep their old state.
                this.setPlmWorkstationImage();
            }
        }

        /// <summary>
        /// Each time the event fires, this assigns the current user's company query from
        /// Group_ForUsers_Factory to ecCle0.Requete.
        /// </summary>
        private void OnCompanyQueryRequested(object sender, EventArgs args)
        {
            base.Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }
    }
}
