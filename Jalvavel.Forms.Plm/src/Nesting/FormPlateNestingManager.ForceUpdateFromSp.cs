/*
 * Toolbar button states are recomputed here, and a material's part list is reconciled with the
 * parts an AGI application already uses. ForceUpdateFromSp sets the Enabled flags from several
 * inputs: the active dock, the selected optimize-cutting row, nestingRow, the read-only flag and
 * _funcPlateOffcut. DoRefresh asks the AGI proxy for used parts and removes them from md.NedIds.
 * It then gathers the remaining nestdet rows flagged for material equivalence and may show a
 * dialog that fills md.SkippedNedIds. ConvertCurrentGuidToPlmId maps AGI GUIDs to NED ids, and
 * ResetToolsNavigator writes error and material data back into the shared nestdetTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DlhSoft.Windows.Controls;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Project;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms;
using Jalvavel.Fnc;
using TeldaRia;
using Function = ValvoNia.Base.Function;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Exception = System.Exception;
using MessageBox = ElnoRa.MessageBox;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using NormeLin.Plm.Enums;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
	{
        /// <summary>
        /// Returns early when isCreatePLateNestActivated is set; otherwise recomputes which toolbar buttons are enabled.
        /// </summary>
        private void ForceUpdateFromSp()
        {
            // While isCreatePLateNestActivated is true, every button keeps whatever state it had
            // before, because nothing below runs.
            if (isCreatePLateNestActivated)
                return;

            #region ---> FilterNavigator <---
            // Path finder and doc viewer can only become enabled while the imbrication tree view
            // dock is the active one.
            if (ReferenceEquals(activeDock, config_TreeViewImbricationControlDockPanel))


            {
                #region ---> Parts Navigator <---

                if (selectedOptimizeCutting != null && isReadOnly == false && selectedOptimizeCutting.NestBarRow != null)
                {
                    // BAR_STAGE converts with a default of 0, so an unset stage still enables the
                    // path finder. Stage 0 enables only the path finder, and stage 1 or more also
                    // enables the doc viewer.
                    Form.btnPathFinder.Enabled = selectedOptimizeCutting.BAR_STAGE.ToInt32(0) >= 0;

                    Form.btnDocViewer.Enabled = selectedOptimizeCutting.BAR_STAGE.ToInt32(0) >= 1;
                }
                else
                {
                    Form.btnPathFinder.Enabled = false;
                    Form.btnDocViewer.Enabled = false;
                }

                #endregion
            }
            else
            {
                Form.btnPathFinder.Enabled = false;
                Form.btnDocViewer.Enabled = false;
            }
            #endregion

            // Palletization mirrors the doc viewer, so this line must stay after both branches
            // that set btnDocViewer.
            Form.btnPalletization.Enabled = Form.btnDocViewer.Enabled;

            #region ---> Outils Navigator <---

            // Offcut import and management need a nesting row with a positive NES_BON and a form
            // that is not read-only.
            bool isEnabled = nestingRow != null && nestingRow.NES_BON.ToInt32(0) > 0 && !isReadOnly;

            Form.btnImportOffcuts.Enabled = Form.btnManageOffcuts.Enabled = isEnabled;
            #endregion

            // This depends only on _funcPlateOffcut being non-null, and ignores both read-only
            // state and selection.
            Form.btnPlateOffcutsManager.Enabled = _funcPlateOffcut != null;
        }

		/// <summary>
		/// Returns Cancel when no material part is left outside AGI. Otherwise it returns OK or the
		/// equivalence dialog's result. hasChange becomes true only when the user picks Ignore and
		/// some equivalence entry's MaterialData equals md.
		/// </summary>
		private DialogResult DoRefresh(MaterialData md, bool forceRefresh, out bool hasChange,bool displayTfe = true)
        {
            hasChange = false;
            var result = DialogResult.OK;
            List<int>? initialNedIds;
            PartsUsedInAgi? agiParts = null;
            // This copy lets md.NedIds be restored at the end when no dialog was shown and the AGI
            // data was not a forced refresh.
            var originalNedIds = new List<int>(md.NedIds);
            List<int> nedIdsInAgi = new List<int>();
            // With an empty nestBarTable the AGI query is skipped, nedIdsInAgi stays empty and
            // md.NedIds is left unchanged here.
            if (nestBarTable.Count > 0)
            {
                #region ---> Get Parts from AGI <---
                using (var agi = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(null)))
                {
                    if (agi != null)
                    {
                        if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
                        {
                            // Version v1000 returns GUIDs that must be mapped to NED ids through
                            // nestdetTable, while other versions return ids directly and also need
                            // the result path. The root name is passed only on a forced refresh.
                            var agiPartsUsed = agi.Obj.GetPartsUsedInAgi(nestingRow.NES_BON.ToInt32(0), forceRefresh ? md.GetRootName() : null);
                            agiParts = ConvertCurrentGuidToPlmId(agiName: forceRefresh ? md.GetRootName() : null, partsGuidUsed: agiPartsUsed, nestdetTable: nestdetTable);
                            nedIdsInAgi.AddRange(agiParts.PartsUsedInAgiList);
                        }
                        else
                        {
                            agiParts = agi.Obj.GetPartsUsedInAgi(nestingRow.NES_BON.ToInt32(0),
                                SolrozoPathHelper.GetMetResulPath(), forceRefresh ? md.GetRootName() : null);
                            nedIdsInAgi.AddRange(agiParts.PartsUsedInAgiList);
                        }
                    }
                }
                #endregion
                if (md?.NedIds.Count>0)
                    Log.WriteLog(LogEventType.Information,$"Material Detected [forceRefresh:{forceRefresh}]: {string.Join("|",md.NedIds)}");
                else
                    Log.WriteLog(LogEventType.Information,$"Material Detected [forceRefresh:{forceRefresh}]");
                // Example: md.NedIds [1,2,3] with AGI reporting [2] gives initialNedIds [1,3].
                initialNedIds = md.NedIds.Except(nedIdsInAgi).ToList();
                if (initialNedIds != null && initialNedIds.Count > 0)
                    Log.WriteLog(LogEventType.Information, $"Parts used in Jalvavel manager that were removed from Mat [{string.Join("|", initialNedIds)}]");
                else
                    Log.WriteLog(LogEventType.Information, $"Parts used in Jalvavel manager that were removed from Mat []");

                // An empty result, either because AGI holds every part or because md.NedIds was
                // already empty, shows the warning and cancels before md is modified.
                if (initialNedIds?.Count == 0)
                {
                    MessageBox.Show(Traduction.TradWord("L'Agi Ficheur utilisé est vide"), TradTitre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                    return DialogResult.Cancel;
                }
                #region ---> Utiliser ou pas GUID_ID (IsGuidMode) <---
                // On a forced refresh, v1000 replaces md.NedIds with the filtered list. Other
                // versions keep the full list and append current-AGI parts not yet present. Both
                // paths mark current-AGI parts as used, so the equivalence loop below skips them.
                if (agiParts != null && forceRefresh)
                {
                    if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
                    {
                        md.NedIds = initialNedIds;
                        nedIdsInAgi.AddRange(agiParts.PartsUsedInCurrentAgiList);
                    }
                    else
                    {
                        md.NedIds.AddRange(agiParts.PartsUsedInCurrentAgiList.Except(md.NedIds));
                        nedIdsInAgi.AddRange(agiParts.PartsUsedInCurrentAgiList);
                    }
                }
                else
                    md.NedIds = initialNedIds;

                #endregion
            }

            #region ---> Equivalences MEF <---

            // The MEF id comes from the first nesting row, and becomes 0 when nestingTable is null
            // or empty.
            var savedMefId = nestingTable?.FirstOrDefault()?.MEF_ID.ToInt32(0);

            var mefStatus = Project_Factory.GetProjectEquivStatusForListMef(new List<int> { savedMefId.GetValueOrDefault() });
            var savedTable = Nestdet_Factory.GetEmptyTable();
            // Only rows not used in AGI, and whose COM_ID status has COM_MAT_EQUIV equal to 1,
            // reach savedTable. A COM_ID that cannot convert is looked up as -1.
            foreach (var row in nestdetTable)
            {
                if (nedIdsInAgi.Contains(row.NED_ID.ToInt32(0))) continue;

                var partStatus = mefStatus?.FindPrimaryKey(row.COM_ID.ToInt32(-1));

                if (partStatus?.COM_MAT_EQUIV.ToInt32(0) != 1)
                    continue;

                // The new row wrapper is pointed at savedTable before being added, so it belongs
                // to that table rather than to nestdetTable.
                var partClone = new Nestdet_Row(row.DataRow);
                partClone.Table = savedTable;
                savedTable.AddRow(partClone, true);
            }

            #region ---> MatEquiv <---

            // When displayTfe is false no equivalences are computed, so control falls to the
            // else-if below.
            var materialEquivalences = displayTfe ? PlateNestingHelper.GetEquivalences(GetMaterialData(), base.GetMaterialEquivTable(), savedTable, md) : null;

            if (displayTfe && materialEquivalences != null && materialEquivalences.Count > 0)
            {
                var formMaterialEquivalences = new FormPlateNestingEquivManager(materialEquivalences, nestdetTable);
                formMaterialEquivalences.ShowIgnoreButton = true;
                formMaterialEquivalences.Load();
                result = formMaterialEquivalences.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (formMaterialEquivalences.SelectedNedIds != null && formMaterialEquivalences.SelectedNedIds.Count > 0)
                    {
                        // OK adds only the ids the user selected to SkippedNedIds, whereas Ignore
                        // adds every id of the entries whose MaterialData equals md.
                        formMaterialEquivalences.SelectedNedIds.ForEach(m => md.SkippedNedIds.Add(m));
                    }
                }
                else if (result == DialogResult.Ignore)
                {
                    foreach (var item in materialEquivalences)
                    {
                        if (!md.Equals(item.MaterialData)) continue;
                        item.NedIds.ForEach(m => md.SkippedNedIds.Add(m));
                        hasChange = true;
                    }
                }
            }
            else if (agiParts == null || forceRefresh == false)
                md.NedIds = originalNedIds;
            #endregion

            #endregion

            return result;
		}


        #region ---> ConvertToPlmId <---

        /// <summary>
        /// Convertir la liste des Guid en N°PLM
        /// </summary>
        /// <param name="nestdetTable">Liste actuelle des NEDS</param>
        /// <param name="agiName">Nom du matériaux</param>
        /// <param name="partsGuidUsed">Liste des GUID obtenu depuis Actcut</param>
        /// <returns>Liste des NED N°PLM</returns>
        public static PartsUsedInAgi ConvertCurrentGuidToPlmId(Nestdet_Table nestdetTable, string? agiName, PartsGuidUsedInAgi partsGuidUsed)
        {
            // The model is named after agiName, which may be null when the caller did not force a
            // refresh.
            var model = new PartsUsedInAgi(agiName);

            // Current-AGI GUIDs are recorded only when a name is given. Any GUID with no matching
            // NED_GUID in nestdetTable is silently dropped.
            if (!string.IsNullOrEmpty(agiName))
            {
                foreach (var guid in partsGuidUsed.PartsUsedInCurrentAgiList)
                {
                    var nedParts = nestdetTable.FirstOrDefault(n => n.NED_GUID.ToString().Equals(guid, StringComparison.OrdinalIgnoreCase));
                    if (nedParts != null)
                    {
                        model.AddPartUsed(partId: nedParts.NED_ID.ToInt32(0), agiName);
                    }
                }
            }
            // Each dictionary entry's GUIDs are recorded under that entry's key, whether or not
            // agiName is set.
            foreach (var item in partsGuidUsed.PartsGuidUsedInAgiList)
            {
                foreach (var guid in item.Value)
                {
                    var nedParts = nestdetTable.FirstOrDefault(n => n.NED_GUID.ToString().Equals(guid, StringComparison.OrdinalIgnoreCase));
                    if (nedParts != null)
                    {
                        model.AddPartUsed(partId: nedParts.NED_ID.ToInt32(0), item.Key);
                    }
                }
            }

            return model;
        }

        #endregion

        #region    -->ResetToolsNavigator<--
        /// <summary>
        /// Returns the number of error rows reported for the given ids. It returns 0 when neds is
        /// empty, when no rows come back, or when an exception is logged.
        /// </summary>
        private int ResetToolsNavigator(int[] neds, int? changedMef = null, int? newMef = null)
        {
            int errorCount = 0;
            try
            {
                if (neds.Length != 0)
                {
                    var dt = Nestdet_Factory.GetNestdetErrors(neds, changedMef, newMef);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        errorCount = dt.Rows.Count;
                        foreach (DataRow dataRow in dt.Rows)
                        {
                            // Rows whose NED_ID is absent from nestdetTable are still counted in
                            // errorCount but change nothing.
                            var editor = nestdetTable.FindById(dataRow["NED_ID"].ToInt32(0));

                            if (editor != null)
                            {
                                editor.NED_ERR = dataRow["NED_ERROR"];
                                // Material code columns are copied only when a new MEF id is
                                // supplied.
                                if (newMef != null)
                                {
                                    editor.DEFAULT_MAT_COD_ID = dataRow["MAT_COD_DFT_ID"];
                                    editor.MAT_COD_ID = dataRow["MAT_COD_ID"];
                                    editor.MAT_COD_NAM = dataRow["MAT_COD_NAM"];
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no error rows, NED_ERR is cleared only for parts whose NED_ID is 0
                        // or negative; all other parts keep their current value.
                        foreach (var nedPart in nestdetTable)
                        {
                            if (nedPart.NED_ID.ToInt32(0) <= 0)
                                nedPart.NED_ERR = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex: ex);  
            }
            return errorCount;

            #endregion
        }
    }
}
