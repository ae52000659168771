/*
 * Runs the automatic plate nesting procedure. It first stops if Form.tsBtnCancel is still enabled
 * after ForceUserToSave. It then parses the defects into MaterialData and fills their plate
 * nestings. For each nesting, it finds the first optimize-cutting row whose BAR_GUID text equals
 * the nesting Name and deletes the plate offcut linked to that bar, keeping the offcut names. It
 * then shows the plate parameter dialog, drops excluded thicknesses and groups the materials by
 * WsId. For each group it runs DoImbrication, hands over a task that deletes the matching .inp
 * files, and calls SolvePathFinder. Param.Unite is swapped for the run and restored at the end.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using Jalvavel.Forms.Plm.Plan;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Solrozo.Base.Helpers;
using NormeLin.Base.Profile;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Forms.Base;
using System.IO;
using TeldaRia;
using MessageBox = ElnoRa.MessageBox;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        #region Methods
        /// <summary>
        /// procédure d'imbrication automatique
        /// </summary>
        protected override bool ImbricationAuto()
        {
            // Holds the parameter dialog result, which is compared again in the final return.
            DialogResult rep;
            base.ImbricationAuto();
            // An enabled cancel button is treated as pending changes. ForceUserToSave is offered,
            // and if the button is still enabled afterwards the procedure stops with false.
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }
            if (Form.tsBtnCancel.Enabled)
            {
                return false;
            }

            // A null list and an empty list both end the procedure with the same warning.
            List<MaterialData> bradavanMaterialData = ParseDefects();
            if (bradavanMaterialData == null || bradavanMaterialData.Count == 0)
            {
                MessageBox.Show(Traduction.TradWord("Aucun défaut à traiter"), TradTitre, SP_Message_Image.Warning);
                return false;
            }
            // supprime les barres, les articles et les offcuts au préalable
            try
            {
                // This first pass only calls CheckOffcutToDelete with 0 and false on each linked
                // offcut. The actual removal is done in the second pass below, and an exception
                // here shows the error and returns false before anything is deleted.
                foreach (MaterialData mtdTemp in bradavanMaterialData)
                {
                    // fill  plateNesting
                    if (mtdTemp.PlateNestings == null)
                    {
                        // FillNestings is called only when PlateNestings is still null. A material
                        // that stays null is skipped, and the second pass repeats the same check.
                        PlateNestingHelper.FillNestings(mtdTemp, nestBarTable, nestItemTable, bundleTable);
                        if (mtdTemp.PlateNestings == null)
                        {
                            continue;
                        }
                    }

                    foreach (PlateNesting pltTemp in mtdTemp.PlateNestings)
                    {
                        // Every row that matches shares the same BAR_GUID, so the ordering
                        // effectively picks the matching row with the lowest BAR_IDT converted
                        // with ToInt32(0). FirstOrDefault returns null when no row has that GUID.
                        var optiCuttin = optimizeCuttingViewTable.OptimizeCuttingList.OrderBy(oc => oc.BAR_GUID.ToString()).ThenBy(oc =>oc.BAR_IDT.ToInt32(0)).FirstOrDefault(oc => oc.BAR_GUID.ToString() == pltTemp.Name);

                        if (optiCuttin != null)
                        {
                            // Only the first offcut whose BAR_ID equals the row's BAR_GUID is
                            // taken.
                            var plateOffcut = plateOffcutTable.FirstOrDefault(plo => plo.BAR_ID == optiCuttin.BAR_GUID);
                            if (plateOffcut != null)
                            {
                                CheckOffcutToDelete(plateOffcut, 0, false);
                            }
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
                return false;
            }
            // Collects distinct, non-empty offcut names from the deleted offcuts; the .inp
            // clean-up task later searches for a file named after each of them.
            List<String> lsBarStringName = new List<String>();
            //On doit supprimer les barres mais on ne peut pas supprimer les off-cuts qui peuvent être associés à d'autres barres
            foreach (MaterialData mtdTemp in bradavanMaterialData)
            {
                // On remplit le gpNestingTemp
                if (mtdTemp.PlateNestings == null)
                {
                    PlateNestingHelper.FillNestings(mtdTemp, nestBarTable, nestItemTable, bundleTable);
                    if (mtdTemp.PlateNestings == null)
                    {
                        continue;
                    }
                }
                foreach (PlateNesting gpNestingTemp in mtdTemp.PlateNestings)
                {
                    var optiCuttin = optimizeCuttingViewTable.OptimizeCuttingList.OrderBy(oc =>oc.BAR_GUID.ToString()).ThenBy(oc => oc.BAR_IDT.ToInt32(0)).FirstOrDefault(oc => oc.BAR_GUID.ToString() == gpNestingTemp.Name);

                    if (optiCuttin != null)
                    {
                        var plateOffcut = plateOffcutTable.FirstOrDefault(plo => plo.BAR_ID == optiCuttin.BAR_GUID);

                        
                        if (plateOffcut != null)
                        {
                            Log.WriteLog(LogEventType.Info, $"Delete offcut (OFC_ID = {plateOffcut.PLO_ID})");
                            // BAR_ID is cleared before DeleteItem, so the link to the bar is gone
                            // even when deletion fails. The row leaves plateOffcutTable only when
                            // DeleteItem returns true.
                            plateOffcut.BAR_ID = DBNull.Value;
                            if (DeleteItem(plateOffcut) == true)
                            {
                                plateOffcutTable.Remove(plateOffcut);
                            }

                            // The name is read from the offcut object after it may have been
                            // removed from the table. An empty name is skipped and a repeated name
                            // is added once.
                            string strName = plateOffcut.PLO_NAM.ToString();
                            if (!string.IsNullOrEmpty(strName))
                            {
                                if (!lsBarStringName.Contains(strName))
                                {
                                    lsBarStringName.Add(strName);
                                }
                            }
                            
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Info, $"No plateOffcut");
                        }
                    }
                }
            }
            // The current unit is saved here and restored in finally, so the unit from
            // GetCurrentStoredUM(false) applies only during the dialog and the nesting.
            Unite UmStored = Param.Unite;
            FormPlateParameterManager frmPlateParameterMgr = null;

            try
            {
                Param.Unite = GetCurrentStoredUM(false);
                frmPlateParameterMgr = new FormPlateParameterManager();
                // Both tables are assigned before Load, which runs before the dialog is shown.
                frmPlateParameterMgr.NestdetTable = nestdetTable;
                frmPlateParameterMgr.ProfileTable = profileTable;
                frmPlateParameterMgr.Load();
               
                rep = frmPlateParameterMgr.ShowDialog();
                // Any result other than OK ends the procedure, but offcuts deleted above stay
                // deleted.
                if (rep != DialogResult.OK)
                {
                    frmPlateParameterMgr.Dispose();
                    return false;
                }

                // Excluded profiles are turned into distinct PRF_A thicknesses. For example,
                // excluding profiles with PRF_A 10 and 12 removes every optimize-cutting row with
                // BAR_THK 10 or 12 and every material with Thickness 10 or 12.
                if (frmPlateParameterMgr.PlateParameters.ExcludedProfileIds != null)
                {
                    List<Double> thicknessesToExclude =
                        profileTable.Where(prf => frmPlateParameterMgr.PlateParameters.ExcludedProfileIds.Contains(prf.PRF_ID.ToInt32())).
                        Select(prf => prf.PRF_A.ToDouble()).Distinct().ToList();

                    // Thicknesses are matched by exact double equality.
                    List<OptimizeCutting> bradavanOptimizeCutting = optimizeCuttingViewTable.OptimizeCuttingList.Where(oc => thicknessesToExclude.Contains(oc.BAR_THK.ToDouble())).ToList();
                    if (bradavanOptimizeCutting != null && bradavanOptimizeCutting.Count > 0)
                    {
                        foreach (OptimizeCutting optiCut in bradavanOptimizeCutting)
                        {
                            optimizeCuttingViewTable.Remove(optiCut);
                        }
                    }

                    // If exclusion leaves no material, the same warning as for no defects is shown
                    // and the procedure stops.
                    bradavanMaterialData.RemoveAll(w => thicknessesToExclude.Contains(w.Thickness));
                    if (bradavanMaterialData.Count == 0)
                    {
                        MessageBox.Show(Traduction.TradWord("Aucun défaut à traiter"), TradTitre, SP_Message_Image.Warning);
                        return false;
                    }
                }
                else
                {
                    //On vide l'optimizeCuttingViewTable ici afin que l'on écrase pas les résultats obtenus grâce à DoImbrication
                    optimizeCuttingViewTable.Clear();
                }

                // regroupe les matériels par bassin pour faire l'imbrication
                Dictionary<int, List<MaterialData>> dicMtdByBygId = new Dictionary<int, List<MaterialData>>();
                // Each WsId key gets its own list, in the order the materials appear in
                // bradavanMaterialData.
                foreach (MaterialData mtdTemp in bradavanMaterialData)
                {
                    if (!dicMtdByBygId.ContainsKey(mtdTemp.WsId))
                    {
                        dicMtdByBygId[mtdTemp.WsId] = new List<MaterialData>();
                    }
                    dicMtdByBygId[mtdTemp.WsId].Add(mtdTemp);
                }

                // Appel du NestCmd
                foreach (var wsId in dicMtdByBygId.Keys)
                {
                    // From here bradavanMaterialData holds only the current workshop's materials;
                    // DoImbrication and SolvePathFinder work on that subset, not on the full list.
                    bradavanMaterialData = dicMtdByBygId[wsId];
                    // _materialOfActiveNesting is reset for each workshop before its nesting runs, so nothing set
                    // during one workshop is left for the next.
                    _materialOfActiveNesting = null;

                    // The task is only created here. It is started after the clean-up task has
                    // been handed over.
                    Task<List<PlateNesting>> taskNest = new Task<List<PlateNesting>>(() =>
                    {
                        return DoImbrication();
                    });
                    //Fix Bug Barre non effacée
                    if (lsBarStringName != null && lsBarStringName.Count > 0)
                    {
                        // The task state is a copy of lsBarStringName. A name such as PL12
                        // searches for PL12.inp in the folder from GetMetOffcutsPath(-1), and each
                        // file found is passed to TryDeleteFile. The task is built again for every
                        // workshop with the same names.
                        var taskRemFilesNotSolved = new Task(lsob =>
                        {
                            // A fresh Guid tags every log line of one clean-up run so that runs
                            // can be told apart.
                            Guid uid = Guid.NewGuid();
                            Log.WriteLog(LogEventType.Info, $"Thread Remove FilesNotSolved Start id = {uid}");
                            Stopwatch sw = new Stopwatch();
                            sw.Start();

                            string inputFile;

                            foreach (var strName in (List<string>)lsob)
                            {
                                inputFile = strName + ".inp";
                                Log.WriteLog(LogEventType.Info, $"Search File '{inputFile}' (Risk Non Solved) id = {uid}");

                                // Concaténation C:\MET\BDEE\MET_OFFCUTS\*.inp pour chaque offcuts existant
                                string[] inpFilesNotSolved = Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), inputFile);
                                // index is incremented with each iteration, so
                                // inpFilesNotSolved[index] is the same element as item.
                                int index = 0;

                                //On récupère tous les noms de fichiers possibles
                                foreach (var item in inpFilesNotSolved)
                                {
                                    var itemName = inpFilesNotSolved[index];
                                    Log.WriteLog(LogEventType.Info, $"Remove File '{itemName}' id = {uid}");

                                    //Suppression des fichiers
                                    if (SolrozoHelper.TryDeleteFile(itemName))
                                    {
                                        // The removal is logged only when TryDeleteFile reports
                                        // success; a failure is silent.
                                        Log.WriteLog(LogEventType.Info, "File Removed: " + itemName);
                                    }

                                    index++;
                                }

                            }
                            // The elapsed time is read before Stop, so it covers the whole loop
                            // over names.
                            Log.WriteLog(LogEventType.Info, $"Thread Remove FilesNotSolved Total Time {sw.Elapsed.TotalMilliseconds} (ms) id = {uid}");
                            sw.Stop();
                        }, new List<string>(lsBarStringName));
                        // The clean-up task is passed to tsaRetardDeBand without being started
                        // here.
                        tsaRetardDeBand(taskRemFilesNotSolved);
                    }
                    // DoImbrication runs on a scheduler built from the current synchronization
                    // context, and Wait blocks until it finishes. Its returned list is not used
                    // here.
                    taskNest.Start(TaskScheduler.FromCurrentSynchronizationContext());
                    taskNest.Wait();

                    // Mixed nesting requires both MetDistinctMaterial and EquivNuance to be set.
                    bool doMixNest = Param.MetDistinctMaterial && Param.EquivNuance;

                    if (doMixNest)
                    {
                        foreach (MaterialData materialData in bradavanMaterialData)
                        {
                            // In mixed mode each material is solved on its own, always with the
                            // third argument true.
                            SolvePathFinder(new List<MaterialData>() { materialData }, frmPlateParameterMgr.PlateParameters.DoPathFinder, true);
                        }
                    }
                    else
                    {
                        // Otherwise the whole workshop subset is solved in one call. The third
                        // argument is true only when more than one workshop exists.
                        SolvePathFinder(bradavanMaterialData, frmPlateParameterMgr.PlateParameters.DoPathFinder, dicMtdByBygId.Keys.Count > 1);
                    }
                }

                frmPlateParameterMgr.Dispose();
                // This is reached only after every workshop has been processed, and rep is OK at
                // this point.
                return rep == DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure during parameters or nesting shows the error and returns false.
                MessageBox.Show(ex);
                return false;
            }
            finally
            {
                // The unit is restored on every exit, including returns and exceptions. The
                // null-conditional Dispose covers exits that happen before the dialog is created.
                Param.Unite = UmStored;
                frmPlateParameterMgr?.Dispose();
            }
        }

        #endregion
    }
}
