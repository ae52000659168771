/*
 * Reports import totals, tracks import progress and settles each assembly's principal part.
 * Import_CalculateProgressEvent sets counter8 to the expected total and clears counter9. Each
 * IgnoreData_Import_ValidRowEvent call may then advance counter9 and report a percentage, so it
 * needs that call first. BuildAssemblyPartList either looks up a manually named principal part or
 * gathers candidate parts from the import and the database for Assembly_Factory.MasterPart, and
 * writes the resulting id into the row's ASS_PRI. BuildNewAssemblyPartList records tooling keys
 * and part-tool links for new assemblies, skipping ones already present.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Single;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Import;
using NormeLin.Plm.Import.Bridador_Part;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Plm.Part;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        #region Methods

        /// <summary>
        /// Writes counter1, counter2 and counter3 to the log, one translated label per line.
        /// </summary>
        private void Import_FillingEvent()
        {
            OnLogMessageAdded(Traduction.TradWord("Nombre de Projets traités") + " : " + counter1.ToString() + Environment.NewLine);
            OnLogMessageAdded(Traduction.TradWord("Nombre de Assemblés traités") + " : " + counter2.ToString() + Environment.NewLine);
            OnLogMessageAdded(Traduction.TradWord("Nombre de Parts traités") + " : " + counter3.ToString() + Environment.NewLine);
        }

        /// <summary>
        /// Only a difference in the trimmed text of column nameStep changes anything: both cells
        /// then take the normal style of their own first cell, so differences in surrounding
        /// whitespace are ignored.
        /// </summary>
        private void LogMatchingResultEvent(ICompareNode newNode, ICompareNode curNode, string nameStep)
        {
            if (newNode.Cells[nameStep].Text.Trim() != curNode.Cells[nameStep].Text.Trim())
            {
                newNode.Cells[nameStep].StyleNormal = newNode.Cells[0].StyleNormal;
                curNode.Cells[nameStep].StyleNormal = curNode.Cells[0].StyleNormal;
            }
        }

        /// <summary>
        /// Resets the reported progress to 0 with no message.
        /// </summary>
        private void Import_PostFilling()
        {
            ImportProgressChanged(0, null);
        }

        /// <summary>
        /// Clearing counter9 here restarts the percentage against the new total; row events that
        /// run before this would divide by a stale counter8.
        /// </summary>
        private void Import_CalculateProgressEvent()
        {
            counter8 = CalcTotalProgress();
            counter9 = 0;
            Import_PostFilling();
            ImportProgressChanged(0, string.Format("{0}", ValvoNia.Base.Traduction.TradWord("CalculateProgress")));
        }

        /// <summary>
        /// Returns the principal part name, or an empty string when none could be settled. Along
        /// the way it sets, clears or leaves row.ASS_PRI.
        /// </summary>
        private string BuildAssemblyPartList(Assembly_Import naAssImport, Assembly_Row row, Project_Import projectImport)
        {
            Part_Row part = null;
            var isAssembly = false;
            Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "Build the assembly critical part!", "", "");
            // Manual mode: the name already in ASS_PRI is resolved to an id under the row's
            // COM_ID. An id of 0 or a missing COM_ID stores DBNull, yet the imported name is still
            // returned.
            if (Convert.ToInt32(naAssImport.ASS_MAN) == 1)
            {
                if (row.COM_ID != null && row.COM_ID != DBNull.Value)
                {
                    var asspri = Convert.ToInt32(RecupPartId(Convert.ToInt32(row.COM_ID), Convert.ToString(naAssImport.ASS_PRI)));
                    if (asspri != 0)
                        row.ASS_PRI = asspri;
                    else
                        row.ASS_PRI = DBNull.Value;
                }
                else
                    row.ASS_PRI = DBNull.Value;

                return naAssImport.ASS_PRI;
            }

            List<SOLVEVAN_MasterPartRow> listPartUnivers = new List<SOLVEVAN_MasterPartRow>();       
                Bridador_Part_Row partTrim = null;
                Part_Row partRow = null;
                // Only a positive stored id is looked up. If that part exists, the assembly counts
                // as existing, and a bridador row with the same name under COM_NAM replaces it as
                // the base part.
                var assPri = Core.Base.Tools.ConversionFunctions.StringToInt(row.ASS_PRI.ToString());
                if (assPri > 0)
                    part = partTable.FindID(assPri);
                if (part != null)
                {
                    isAssembly = true;
                    partTrim = bridadorPartTable.FindPrimaryKey(naAssImport.COM_NAM, part.PCE_NAM.ToString());
                    if (partTrim != null)
                        part = partTrim;
                }
                // For each imported part name, a bridador row is preferred. Its quantity comes
                // from the key-assembly import when MasterAuto is All and is 0 otherwise. If there
                // is no bridador row, a partTable row under COM_ID is used with quantity 1. Names
                // found in neither table are skipped.
                foreach (string pce in naAssImport.Part)
                {
                    partTrim = bridadorPartTable.FindPrimaryKey(naAssImport.COM_NAM, pce);
                    if (partTrim != null)
                    {
                        var pceQty = Param.MasterAuto == Core.Base.Enums.PartMasterAuto.All ? projectImport.GetKeyAssImport(projectImport.COM_NAM, naAssImport.ASS_NAM, pce).PCE_QTY : 0;                        
                            PartObjectQtyWrapper pceQtyWrapper = new PartObjectQtyWrapper(partTrim, pceQty);
                            listPartUnivers.Add(pceQtyWrapper);
                    }
                    else
                    {
                        partRow = partTable.FindPrimaryKey(projectImport.COM_ID, pce);
                        if (partRow != null)
                        {
                            PartObjectQtyWrapper pceQtyWrapper = new PartObjectQtyWrapper(partRow, 1);
                            listPartUnivers.Add(pceQtyWrapper);
                        }
                    }
                    
                }
                // For an existing assembly, parts already linked to it in the database but absent
                // from the import list are added as well. IndexOf compares the trimmed database
                // name with the import list exactly.
                if (isAssembly)
                    using (DbDataReader dr = Part_Factory.drDistinctPartForAssembly(Convert.ToInt32(row.ASS_ID)))
                    {
                        while (dr.Read())
                        {
                            if (naAssImport.Part.IndexOf(dr["PCE_NAM"].ToString().Trim()) == -1)
                            {
                                partTrim = bridadorPartTable.FindPrimaryKey(naAssImport.COM_NAM, dr["PCE_NAM"].ToString());
                                if (partTrim != null)
                                {
                                    var pceQty = 0;

                                    // Bridador parts from the database are added only when
                                    // MasterAuto is All. Their quantity comes from the import key
                                    // if one exists, otherwise from the database PCE_QTY, which
                                    // defaults to 0.
                                    if (Param.MasterAuto == Core.Base.Enums.PartMasterAuto.All)
                                    {
                                        KeyAss_Import ex = projectImport.GetKeyAssImport(projectImport.COM_NAM, naAssImport.ASS_NAM, dr["PCE_NAM"].ToString());
                                        if (ex != null)
                                            pceQty = ex.PCE_QTY;
                                        else
                                            pceQty = ObjectExtensions.ToInt32(dr["PCE_QTY"], 0);
                                        PartObjectQtyWrapper pceQtyWrapper = new PartObjectQtyWrapper(partTrim, pceQty);
                                        listPartUnivers.Add(pceQtyWrapper);
                                    }
                                }
                                else
                                {
                                    partRow = partTable.FindPrimaryKey(projectImport.COM_ID, dr["PCE_NAM"].ToString());
                                    if (partRow != null)
                                    {
                                        PartObjectQtyWrapper pceQtyWrapper = new PartObjectQtyWrapper(partRow, ObjectExtensions.ToInt32(dr["PCE_QTY"], 0));
                                        listPartUnivers.Add(pceQtyWrapper);
                                    }                                    
                                }                                
                            }
                        }
                        dr.Close();
                        dr.Dispose();
                    }

                // Only a non-empty candidate list reaches MasterPart. The chosen part's name is
                // returned, and ASS_PRI gets its partTable id under COM_ID, or DBNull if that name
                // is not there. An empty list or a null result falls through and leaves
                // row.ASS_PRI untouched.
                if (listPartUnivers.Count > 0)
                {
                    NormeLin.Plm.SOLVEVAN_MasterPartRow rowPartAss = Assembly_Factory.MasterPart(naAssImport.ASS_NAM, part, listPartUnivers, profileTable, materialTable, false);
                    if (rowPartAss == null)
                        part = null;
                    else
                        part = rowPartAss.GetPartRow();
                    if (part != null)
                    {
                        partRow = partTable.FindPrimaryKey(projectImport.COM_ID, part.PCE_NAM.ToString());
                        if (partRow != null)
                            row.ASS_PRI = partRow.PCE_ID;
                        else
                            row.ASS_PRI = DBNull.Value;
                        return part.PCE_NAM.ToString();
                    }                   
                }
            Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "Assembly Critical part not processed", "", "");
            return string.Empty;
        }

        /// <summary>
        /// Duplicate checks use Contains, so whether a key or link counts as already present
        /// depends on the equality defined by Base_Key and PartTool_Import.
        /// </summary>
        private void BuildNewAssemblyPartList(Project_Import projectImport, string part, string assembly, int ASS_PRI, int PCE_QTY)
        {
            Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "Build the list of parts for the new assemblies!", "", "");

            Base_Key bk = new Base_Key(assembly, ASS_PRI, null);
            if (!toolingKeys.Contains(bk))
                toolingKeys.Add(bk);

            PartTool_Import pti = new PartTool_Import(projectImport.COM_NAM, part, assembly);
            // The quantity is set only on a newly added link; an existing link keeps its earlier
            // PTO_QTY.
            if (!projectImport.BradavanPartTool.Contains(pti))
            {
                pti.PTO_QTY = PCE_QTY;
                projectImport.BradavanPartTool.Add(pti);
            }

            Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "Processing of the building list of parts for the new assemblies DONE!", "", "");
        }


        /// <summary>
        /// keyIndexes holds the expected count for a type, or 0 if the type is absent, and
        /// keyCounts counts the calls made for it. Only calls within the expected count advance
        /// counter9. For example, with keyIndexes["Part"] = 2, the third "Part" call is logged as
        /// already updated and counter9 stays the same.
        /// </summary>
        private void IgnoreData_Import_ValidRowEvent(string type)
        {
            int valeurprogress = 0;
            if (keyIndexes.ContainsKey(type))
                valeurprogress = keyIndexes[type];

            int valeurprogressupdated = 0;
            if (keyCounts.ContainsKey(type))
            {
                valeurprogressupdated = keyCounts[type];
                valeurprogressupdated++;
                keyCounts[type] = valeurprogressupdated;
            }
            else
            {
                // A type's first call starts its count at 1, so with an expected count of 0 even
                // that call is logged rather than counted.
                keyCounts.Add(type, 1);
                valeurprogressupdated = keyCounts[type];
            }
            if (valeurprogressupdated <= valeurprogress)
            {
                counter9++;
            }
            else
            {
                Log.WriteLog(Core.Base.Enums.LogEventType.Debug, type + " already updated !", "", "");
            }
            int val = 0;
            // Progress is a rounded percentage of counter9 over counter8. For example, 7 of 20 gives 35.
            // When nothing is expected it stays 0, which avoids dividing by zero.
            if (counter8 > 0)
                val = (int)Math.Round((double)counter9 / (double)counter8 * 100);
            // When counter9 overtakes counter8 the percentage can exceed 100; such updates are
            // dropped rather than capped, so the bar stays at its last value.
            if(val <= 100)
                ImportProgressChanged(val, string.Format("Update {0}", ValvoNia.Base.Traduction.TradWord("Object")));
        }
        #endregion
    }
}
