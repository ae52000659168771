/*
 * Provides extension methods that link PLM nesting table rows to nesting, tool and plate-result
 * objects. The main path is GetMaterialData. It filters nest detail rows and groups them into
 * MaterialData entries, one per distinct material. Each entry gets optional equivalence data and a
 * snapped thickness. Each entry also gets a zone index, and UpdateZoneIndex and a shared list of
 * taken indexes keep those indexes unique. The other methods convert tool rows into GenericTool
 * objects in both directions of comparison, turn a PlateNesting result into a PlateResult, and
 * normalise or compare GUIDs and names. The methods share no state and can be called in any order.
 */
using Core = ValvoNia;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Remoting.Interfaces;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cn;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Tools;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WsActivity;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Fnc.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NormeLin.Plm.PlateNesting
{
    public static class NestingExtensions
    {
        /// <summary>
        /// Write in STDOUT the NED_ID, PCE_NAM and NED_GUID for all rows
        /// </summary>
        public static void Trace(this Nestdet_Table nestDetTable)
        {
            // Prints one line per row with its id, workstation, piece name and the GUID string
            // from GetId.
            foreach (Nestdet_Row nestDetRow in nestDetTable)
            {
                Console.WriteLine("Nestdet row NED_ID {0} with WS_ID {1} and PCE_NAM {2} has GUID {3}", 
                                                        nestDetRow.NED_ID,
                                                        nestDetRow.WS_ID,
                                                        nestDetRow.PCE_NAM,
                                                        nestDetRow.GetId());
            }
        }

        /// <summary>
        /// Generate a GUID for rows that haven't one
        /// </summary>
        /// <param name="nestDetTable"></param>
        public static void CheckGuids(this Nestdet_Table nestDetTable)
        {
            // The null check runs before the loop, so a null table fails here with
            // ArgumentNullException instead of failing inside the enumeration.
            if (nestDetTable == null)
                throw new ArgumentNullException();

            foreach (Nestdet_Row nestDetRow in nestDetTable)
            {
                // Only rows whose GUID is null or DBNull get a new value, so rows that already
                // have a GUID keep it.
                if (nestDetRow.NED_GUID.IsNullOrDbNull())
                {
                    nestDetRow.NED_GUID = Guid.NewGuid();
                    // Each generated GUID is logged with the row id so that auto-filled rows can
                    // be traced; a missing NED_ID is logged as 0.
                    Log.WriteLog(LogEventType.Error, "Auto-generation of GUID for Nestdet row NED_ID " + nestDetRow.NED_ID.ToInt32(0));
                }
            }
        }

        public static string GetId(this Nestdet_Row nestDetRow)
        {
            // Returns the GUID column as text; Trace and other callers use it as the row's stable
            // identity.
            return nestDetRow.NED_GUID.ToStringValue();
        }

        public static double GetThickness(this Nestdet_Row nestDetRow)
        {
            // A missing or unreadable PRF_A yields -1, and the fallback below treats that as
            // "unknown".
            double thickness = nestDetRow.PRF_A.ToDouble(-1);
            // The fallback runs only when the row has no usable thickness and has a manager; with
            // neither, the method returns -1.
            if (thickness < 0 && nestDetRow.GetManager() != null)
            {
                // Falls back to the thickness of the profile of the first part in the manager's
                // Cam3D project structure.
                thickness = nestDetRow.GetManager().GetCam3D().ProjectStructure.Parts.GetFirst().GetProfile().GetThickness();
            }
            return thickness;
        }

        /// <summary>
        /// Get the list of material data used by a nest list
        /// </summary>
        /// <param name="nesBon"></param>
        /// <returns></returns>
        public static List<MaterialData> GetMaterialData(this Nestdet_Table nestDetTable,
            int nesBon,
            WsPlateGap_Table wspgTable = null,
            MaterialEqualityList bradavanMaterialEquality = null,
            Dictionary<int, List<string>> nestDetBarIdList = null)
        {
            // Runs the array overload over every row of the table.
            return GetMaterialData(nestDetTable.Select(),
                nesBon,
                wspgTable,
                bradavanMaterialEquality,
                nestDetBarIdList);
        }

        public static List<MaterialData> GetMaterialData(this Nestdet_Row[] nestDetRows,
            int nesBon,
            WsPlateGap_Table wspgTable = null,
            MaterialEqualityList bradavanMaterialEquality = null,
            Dictionary<int, List<string>> nestDetBarIdList = null)
        {
            // The result stays null until the first row passes the filter, so the method returns
            // null, not an empty list, when no row qualifies.
            List<MaterialData> bradavanMaterialData = null;

            // Holds the zone indexes already claimed by materials. UpdateZoneIndex and the merge
            // logic fill it, and the final numbering pass skips these values.
            List<int> alreadyFoundIndexes = new List<int>();
            // Material codes of the current company; they are used only to set MaterialCodeTyp.
            Material_Cod_Table materialCodes = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);

            Equivalence_Table equivalenceTable = null;
            Neststk_Table neststkTable = null;
            Project_Table proList = null;
            NestItem_Table nestItemTable = null;
            NestBar_Table nestBarTable = null;

            // The equivalence tables load only when EquivNuance is on and the first row's nesting
            // has a nonzero MEF_ID. Otherwise all five tables stay null and the equivalence block
            // below finds nothing.
            if (Param.EquivNuance)
            {
                Nestdet_Row masterNestdetRow = nestDetRows.FirstOrDefault();
                // The first row stands for the whole list; an empty array gives job id 0.
                int fabJobId = masterNestdetRow == null ? 0 : masterNestdetRow.NES_ID.ToInt32(0);
                // The null-conditional chain turns a missing nesting into a null MEF id, which
                // GetValueOrDefault then treats as 0.
                int? mefID = Nesting_Factory.GetById(fabJobId)?.FirstOrDefault()?.MEF_ID.ToInt32(0);
                if (mefID.GetValueOrDefault() != 0)
                {
                    int mefId = mefID.GetValueOrDefault();
                    equivalenceTable = Equivalence_Factory.GetEquivMaterialForFabjob(mefId, null);
                    proList = Project_Factory.GetProjectEquivStatusForListMef(new List<int>() { mefId });
                    neststkTable = Neststk_Factory.GetByMefId(mefId);
                    nestItemTable = NestItem_Factory.GetByMefId(mefId);
                    nestBarTable = NestBar_Factory.GetByMefId(mefId);
                }
            }
           
            // Each row either creates a new MaterialData or merges into an existing equal one, and
            // its NED_ID is recorded in that entry's NedIds.
            foreach (Nestdet_Row nestDetRow in nestDetRows)
            {
                // Skips rows with an error flag, rows without a material code, and rows with a
                // nonzero NED_CTL.
                if (nestDetRow.NED_ERR.ToInt32(0) == 0 && !nestDetRow.MAT_COD_NAM.IsNullOrDbNull() && nestDetRow.NED_CTL.ToInt32(0) == 0)
                {
                    // Index starts at 0, which the rest of the method treats as "no zone index
                    // yet".
                    MaterialData currentMaterialData = new MaterialData(new Core.Base.Tools.UnitConverter() as IUnitConverter)
                    {
                        NestingNumber = nesBon,
                        WsId = nestDetRow.WS_ID.ToInt32(0),
                        WsName = nestDetRow.WS_NAM.ToStringValue(),
                        Thickness = nestDetRow.GetThickness(),
                        MaterialCode = nestDetRow.MAT_COD_NAM.ToStringValue(),
                        MaterialCodeId = nestDetRow.CALC_MAT_COD_ID.ToInt32(0),
                        Index = 0
                    };

                    //only plates keep their profile name
                    if (nestDetRow.PRF_CAT.ToProfileCategory() == Profile_Category.PLATE || nestDetRow.PRF_CAT.ToProfileCategory() == Profile_Category.SHEET)
                    {
                        // Other categories leave ProfileName unset, so they can group with each
                        // other whatever their profile name.
                        currentMaterialData.ProfileName = nestDetRow.PRF_NAM.ToString();
                    }
                    currentMaterialData.ProfileCategory = nestDetRow.PRF_CAT.ToProfileCategory();

                    // MaterialCodeTyp stays at its default when the company has no codes or the
                    // row's CALC_MAT_COD_ID has no match.
                    if (materialCodes != null)
                    {
                        Material_Cod_Row mat = materialCodes.FirstOrDefault(item => item.MAT_COD_ID.ToInt32(0) == currentMaterialData.MaterialCodeId);

                        if (mat != null)
                        {
                            currentMaterialData.MaterialCodeTyp = mat.MAT_COD_TYP.ToEnumType<MaterialCodeType>();
                        }
                    }

                    //Material name and id
                    if (Param.MetDistinctMaterial)
                    {
                        // Material id and name come from the material equality list when it has an
                        // entry for the row's MAT_ID. Otherwise they come straight from the row.
                        MaterialEquality matEq = null;

                        // try to find equivalence of MetDistinctMaterial
                        if (bradavanMaterialEquality != null)
                        {
                            matEq = bradavanMaterialEquality.Find(nestDetRow.MAT_ID.ToInt32(0));
                        }

                        if (matEq != null)
                        {
                            if (matEq.MatName == string.Empty)
                            {
                                // This writes into the shared MaterialEquality object, so later
                                // rows that map to the same entry see the name taken from this
                                // first row.
                                matEq.MatName = nestDetRow.MAT_NAM.ToStringValue();
                            }
                            // The first BradavanMaterialId of the equality entry becomes the
                            // material id, so all equal materials share one id.
                            currentMaterialData.MaterialId = matEq.BradavanMaterialId[0];
                            currentMaterialData.MaterialName = matEq.MatName;
                        }
                        else
                        {
                            currentMaterialData.MaterialId = nestDetRow.MAT_ID.ToInt32(0);
                            currentMaterialData.MaterialName = nestDetRow.MAT_NAM.ToStringValue();
                        }

                        // Equivalence lookup follows a chain of tables: project by COM_ID (only if
                        // COM_MAT_EQUIV is 1), nest item by NED_ID, bar by BAR_ID, stock by
                        // NST_ID, and finally the equivalence row. A missing link at any step
                        // stops the lookup.
                        if (Param.EquivNuance)
                        {
                            Project_Row pro = proList != null ? proList.FirstOrDefault(item => item.COM_ID.ToInt32(-1) == nestDetRow.COM_ID.ToInt32(-1)) : null;
                            if (pro != null && pro.COM_MAT_EQUIV.ToInt32(0) == 1)
                            {
                                NestItem_Row nestItem = nestItemTable != null ? nestItemTable.FirstOrDefault(item => item.NED_ID.ToInt32(-1) == nestDetRow.NED_ID.ToInt32(-1)) : null;
                                if (nestItem != null)
                                {
                                    var nestBar = nestBarTable != null ? nestBarTable.FirstOrDefault(item => item.BAR_ID.ToInt32(-1) == nestItem.BAR_ID.ToInt32(-1)) : null;
                                    if (nestBar != null)
                                    {
                                        // The bar's BAR_IDT becomes the material's index even if
                                        // the stock or equivalence lookup below finds nothing.
                                        currentMaterialData.Index = nestBar.BAR_IDT.ToInt32(0);
                                        var neststk = neststkTable != null ? neststkTable.FirstOrDefault(item => item.NST_ID.ToInt32(-1) == nestBar.NST_ID.ToInt32(-1)) : null;
                                        if (neststk != null)
                                        {
                                            // Selects the equivalence row whose NES_BON is the
                                            // resolved material id and whose MAT_BON is the
                                            // stock's material id, for example "NES_BON=12 AND
                                            // MAT_BON=40".
                                            DataRow matRow = equivalenceTable?.SelectDataRows("NES_BON=" + currentMaterialData.MaterialId + " AND MAT_BON=" + neststk.MAT_ID.ToInt32(-1)).FirstOrDefault();
                                            if (matRow != null)
                                            {
                                                currentMaterialData.MaterialIdEquiv = matRow["MAT_ID_EQUIV"].ToInt32(0);
                                                currentMaterialData.MaterialNameEquiv = matRow["MAT_NAM_EQUIV"].ToStringValue();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Matching uses MaterialData's == operator, so the fields it compares decide
                    // which rows group into one entry.
                    var addedMaterial = bradavanMaterialData?.Find(match => match == currentMaterialData);
                    List<string> barIdList = null;
                    if (nestDetBarIdList != null && nestDetBarIdList.Count >= 0)
                    {
                        // barIdList stays null when the dictionary is absent or has no entry for
                        // this NED_ID.
                        nestDetBarIdList.TryGetValue(nestDetRow.NED_ID.ToInt32(0), out barIdList);
                    }
                    // Merge path: the row adds to an existing material, and only the index and
                    // equivalence data of that entry may change.
                    if (addedMaterial != null)
                    {
                        if (barIdList != null)
                        {
                            // The existing entry takes the equivalence only if it has none yet, so
                            // the first equivalence found wins.
                            if (currentMaterialData.MaterialIdEquiv.HasValue && addedMaterial.MaterialIdEquiv == null)
                            {
                                addedMaterial.MaterialIdEquiv = currentMaterialData.MaterialIdEquiv;
                                addedMaterial.MaterialNameEquiv = currentMaterialData.MaterialNameEquiv;
                            }

                            // Resolves the current row's index from its bar file name before the
                            // comparison below.
                            UpdateZoneIndex(alreadyFoundIndexes, currentMaterialData, barIdList);
                        }

                        // The merged row's NED_ID is recorded so that GetPrfAndMat can later map
                        // the material back to its rows.
                        addedMaterial.NedIds.Add(nestDetRow.NED_ID.ToInt32(0));
                        // Reconciles indexes when rows of one material disagree.
                        if (addedMaterial.Index != currentMaterialData.Index)
                        {
                            // Already indexed but the new differ => reset the index
                            if (addedMaterial.Index != 0)
                            {
                                // If the new is set => reset
                                if (currentMaterialData.Index != 0)
                                {
                                    //Remove old alreadyFound
                                    if (alreadyFoundIndexes.Contains(addedMaterial.Index))
                                    {
                                        // Releasing both indexes lets the final numbering pass
                                        // reuse them.
                                        alreadyFoundIndexes.Remove(addedMaterial.Index);
                                    }
                                    //Remove new alreadyFound
                                    if (alreadyFoundIndexes.Contains(currentMaterialData.Index))
                                    {
                                        alreadyFoundIndexes.Remove(currentMaterialData.Index);
                                    }

                                    // Reset the current index
                                    addedMaterial.Index = 0;
                                    // When both indexes are nonzero and differ, the material falls
                                    // back to 0 so the final pass renumbers it. For example,
                                    // existing 2 and new 5 give 0, and 2 and 5 become free again.
                                    continue;
                                }
                            }

                            // Set the index
                            if (currentMaterialData.Index != 0)
                            {
                                // Set the new Index and IndexLocked
                                addedMaterial.Index = currentMaterialData.Index;
                                // Reached when the existing index is 0, so the first nonzero index
                                // from a later row is adopted together with its lock flag.
                                addedMaterial.IndexLocked = currentMaterialData.IndexLocked;

                                // Remove current index from index available
                                if (!alreadyFoundIndexes.Contains(currentMaterialData.Index))
                                {
                                    // Marks the adopted index as taken so that no unindexed
                                    // material is numbered with it.
                                    alreadyFoundIndexes.Add(currentMaterialData.Index);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Add current material to material list
                        if (bradavanMaterialData == null)
                        {
                            // Created lazily on the first qualifying row.
                            bradavanMaterialData = new List<MaterialData>();
                        }

                        //WORKAROUND to avoid inaccurate thickness causing by the saturation of PRF_A
                        //This could be wrong in case there are different colors of plates with same
                        //Material Code!
                        if (wspgTable != null && wspgTable.Count > 0)
                        {
                            // Finds the gap row nearest in thickness among rows for the same
                            // workstation and material code within ProfileThicknessTolerance. For
                            // example, thickness 9.98 with gap rows 10 and 12 and a tolerance of
                            // 0.1 snaps to 10. This runs only when a material is first added, so
                            // merged rows never change the thickness.
                            var wspg = wspgTable.OrderBy(t => Math.Abs(t.MCTH_THK.ToDouble(0) - currentMaterialData.Thickness)).FirstOrDefault(match => match.WS_ID.ToInt32(0) == currentMaterialData.WsId &&
                                    match.MAT_COD_ID.ToInt32(0) == currentMaterialData.MaterialCodeId &&
                                    !match.IsAllNull() &&
                                    Math.Abs(match.MCTH_THK.ToDouble(0) - currentMaterialData.Thickness) < Param.ProfileThicknessTolerance);
                            if (wspg != null)
                            {
                                currentMaterialData.Thickness = wspg.MCTH_THK.ToDouble(0);
                            }
                        }

                        // The first contributing NED_ID is recorded, and merged rows append theirs
                        // later.
                        currentMaterialData.NedIds.Add(nestDetRow.NED_ID.ToInt32(0));
                        // Sets the new material's index from its bar file name when there is one.
                        // Without one, an index already taken from BAR_IDT is kept and recorded as
                        // used.
                        UpdateZoneIndex(alreadyFoundIndexes, currentMaterialData, barIdList);
                        bradavanMaterialData.Add(currentMaterialData);
                    }
                }
            }

            if (bradavanMaterialData != null && bradavanMaterialData.Count > 0)
            {
                // Uses MaterialData's own ordering, so the numbering below follows that sort
                // order.
                bradavanMaterialData.Sort();
                //Index for materials without
                for (int i = 1, count = 0; count < bradavanMaterialData.Count; count++)
                {
                    if (bradavanMaterialData[count].Index == 0)
                    {
                        while (alreadyFoundIndexes.Contains(i))
                            i++;
                        bradavanMaterialData[count].Index = i++;
                    }
                }
            }

            return bradavanMaterialData;
        }

        private static void UpdateZoneIndex(List<int> alreadyFoundIndexes, MaterialData currentMaterialData, List<string> barIdList)
        {
            // 0 means no index was found in the file name.
            int sIndice = 0;
            if (barIdList != null)
            {
                // Only the first bar id is read. The text of its file name without extension is
                // taken from the position after the first underscore and parsed. For example,
                // "PL_12.nc" gives "PL_12", then offset 3 gives "12", which is 12.
                string fileName = barIdList.First();

                int indice = Core.Base.Tools.StringFunctions.SP_Substring(Path.GetFileNameWithoutExtension(fileName), fileName.IndexOf('_') + 1).ToInt32(-1);
                // Unparsable text gives -1 and zero gives 0; both leave sIndice at 0.
                if (indice > 0)
                {
                    sIndice = indice;
                }
            }

            // An existing nonzero index survives only when the file name gave no index. In every
            // other case the material's index is overwritten, possibly with 0.
            if (currentMaterialData.Index != 0 && sIndice == 0)
            {
                sIndice = currentMaterialData.Index;
            }
            else
            {
                currentMaterialData.Index = sIndice;

                if (barIdList != null)
                {
                    // An index taken from a bar file is locked, even when the file name gave 0.
                    currentMaterialData.IndexLocked = true;
                }
            }

            if (!alreadyFoundIndexes.Contains(sIndice))
            {
                // The index is recorded even when it is 0; the final numbering starts at 1, so a
                // recorded 0 has no effect there.
                alreadyFoundIndexes.Add(sIndice);
            }
        }

        public static void CommitGuids(this NestBar_Table nestBarTable)
        {
            // Strips colons from every non-blank bar GUID; for example, "AB:CD:EF" becomes
            // "ABCDEF". Blank GUIDs are left as they are.
            Log.WriteLog(LogEventType.Start, "Commit guid");
            if (nestBarTable != null && nestBarTable.Count > 0)
            {
                foreach (NestBar_Row nestBarRow in nestBarTable)
                {
                    if (!string.IsNullOrWhiteSpace(nestBarRow.BAR_GUID.ToStringValue()))
                    {
                        nestBarRow.BAR_GUID = nestBarRow.BAR_GUID.ToString().Replace(":", string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Extract Profile and Material id and name of the nestdet rows which materialData references
        /// </summary>
        /// <param name="nestDetTable"></param>
        /// <param name="materialData"></param>
        /// <param name="prfId"></param>
        /// <param name="matId"></param>
        /// <param name="matName"></param>
        public static void GetPrfAndMat(this Nestdet_Table nestDetTable, MaterialData materialData, out int? prfId, out int? matId, out string matName)
        {
            // All three outputs stay null when no row matches.
            prfId = null;
            matId = null;
            matName = null;

            // The branch depends on whether any row in the whole table has a category other than
            // TUBE, not only the rows that materialData references.
            if (nestDetTable != null && nestDetTable.Where(nd => nd.PRF_CAT.ToEnumType<Profile_Category>() != Profile_Category.TUBE).Count() > 0)
            {
                GetTubeProfileId(nestDetTable, materialData, out prfId, out matId, out matName);
            }
            else
            {
                GetFlatProfileId(nestDetTable, materialData, out prfId, out matId, out matName);
            }
        }

        /// <summary>
        /// Retrieve Material Id, Material Name and Profile Id of a nest of Tubes
        /// </summary>
        /// <param name="nestDetTable"></param>
        /// <param name="materialData"></param>
        /// <param name="prfId"></param>
        /// <param name="matId"></param>
        /// <param name="matName"></param>
        private static void GetTubeProfileId(this Nestdet_Table nestDetTable, MaterialData materialData, out int? prfId, out int? matId, out string matName)
        {
            //We need to transform material data into a list of nestdet
            prfId = null;
            // Walks the material's NED_IDs in order and takes profile id, material id and name
            // from the first row found by primary key whose category is not TUBE.
            matId = null;
            matName = null;
            // A null or empty NedIds list returns the null outputs set above.
            if (materialData != null && materialData.NedIds != null && materialData.NedIds.Count > 0)
            {
                foreach (int id in materialData.NedIds)
                {
                    var nestDetRow = nestDetTable.FindPrimaryKey(id);
                    if (nestDetRow != null && nestDetRow.PRF_CAT.ToEnumType<Profile_Category>() != Profile_Category.TUBE)//we search for the first row which profile isnt a tube
                    {
                        prfId = nestDetRow.PRF_ID.ToInt32(0);
                        matId = nestDetRow.MAT_ID.ToInt32(0);
                        matName = nestDetRow.MAT_NAM.ToStringValue();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve Material Id, Material Name and Profile Id of a nest of FlatProfile
        /// </summary>
        /// <param name="nestDetTable"></param>
        /// <param name="materialData"></param>
        /// <param name="prfId"></param>
        /// <param name="matId"></param>
        /// <param name="matName"></param>
        private static void GetFlatProfileId(this Nestdet_Table nestDetTable, MaterialData materialData, out int? prfId, out int? matId, out string matName)
        {
            //We need to transform material data into a list of nestdet
            prfId = null;
            // Only rows whose category is TUBE count here. The profile id comes from a
            // FLAT_PROFILE profile, while the material id and name come from the row.
            matId = null;
            matName = null;
            if (materialData != null && materialData.NedIds != null && materialData.NedIds.Count > 0)
            {
                foreach (int id in materialData.NedIds)
                {
                    var nestDetRow = nestDetTable.FindPrimaryKey(id);
                    if (nestDetRow != null && nestDetRow.PRF_CAT.ToEnumType<Profile_Category>() == Profile_Category.TUBE)//we search for the first row which profile is a tube
                    {
                        // Profiles of category FLAT_PROFILE are filtered to those whose PRF_WIDTH
                        // equals the material thickness. The format uses the invariant culture, so
                        // the decimal separator is always a dot.
                        Profile_Table profiles = NormeLin.Base.Profile.Profile_Factory.GetByCategories(Profile_Category.FLAT_PROFILE);
                        profiles.Filter = string.Format(CultureInfo.InvariantCulture, "PRF_WIDTH ={0}", materialData.Thickness);
                        if (profiles != null && profiles.Count > 0)
                        {
                            var pro = profiles.First();
                            // The first profile supplies the profile id, and the loop stops at the
                            // first tube row that yields one.
                            prfId = pro == null ? (int?)null : pro.PRF_ID.ToInt32(0);
                            matId = nestDetRow.MAT_ID.ToInt32(0);
                            matName = nestDetRow.MAT_NAM.ToStringValue();
                            break;
                        }
                    }
                }
            }
        }

        public static string GetPlateRootName(this OptimizeCuttingViewRow optimizeCutting)
        {
            int indexPath;
            if (optimizeCutting != null && !optimizeCutting.BAR_GUID.IsNullOrDbNull())
            {
                // Returns the part of the bar GUID before the first "_P_". For example, "PL12_P_3"
                // gives "PL12".
                indexPath = optimizeCutting.BAR_GUID.ToString().IndexOf("_P_");

                // If "_P_" is missing, or sits at position 0, the whole GUID is returned.
                return indexPath > 0 ? optimizeCutting.BAR_GUID.ToString().Substring(0, indexPath) : optimizeCutting.BAR_GUID.ToString();
            }
            // A null row or an empty GUID gives null.
            return null;
        }

        public static bool IsBizLength(this Neststk_Row neststkRow)
        {
            // True only when NST_IMP is 2 and the stock type is Remains or Rebut.
            return neststkRow.NST_IMP.ToInt32(0) == 2 && (neststkRow.NST_TYP.ToEnumType<StockType>() == StockType.Remains || neststkRow.NST_TYP.ToEnumType<StockType>() == StockType.Rebut);
        }

        public static bool EqualsTo(this WsHoleParamset_Row left, GenericTool right)
        {
            // Two nulls count as equal and one null as unequal; otherwise the values below are
            // compared.
            if (left == null && right == null)
                return true;
            if (left == null)
                return false;
            if (right == null)
                return false;

            // Compares type, code, drill type and diameter. Diameters must match exactly, because
            // this is a plain double equality with no tolerance.
            return
                left.WSH_TYP.ToInt32(0) == (int)right.Type.Value &&
                left.WSH_OUTIL.ToStringValue() == right.Code &&
                left.WSH_DIA.ToDouble(0) == right.Diameter &&
                left.WSH_COD.ToStringValue() == right.DrillType;
        }

        public static bool EqualsTo(this WsPlateGap_Row left, GenericTechnoParams right)
        {
            // Same null rules as the tool comparison above.
            if (left == null && right == null)
                return true;
            if (left == null)
                return false;
            if (right == null)
                return false;

            // Matches on material code name and thickness; the thickness must match exactly.
            return
                left.MAT_COD_NAM.ToString() == right.MaterialCode &&
                left.MCTH_THK.ToDouble(0) == right.Thickness;
        }

        public static GenericTool ToGenericTool(this WsHoleParamset_Row row)
        {
            // A null row gives a null tool.
            GenericTool tool = null;

            if (row != null)
            {
                // Missing numeric columns become 0 and a missing disabled flag becomes false.
                tool = new GenericTool(ToolCompareType.FromPlm)
                {
                    Code = Convert.ToString(row.WSH_OUTIL),
                    Description = Convert.ToString(row.WSH_DES),
                    Type = (ToolType)row.WSH_TYP.ToInt32(0),
                    Diameter = row.WSH_DIA.ToDouble(0),
                    DrillType = row.WSH_COD.ToStringValue(),
                    Disabled = row.WSH_DIS.ToBoolean(false),
                    Properties = row.WSH_FLG.ToEnumType<ToolProperty>(),
                    Width = row.WSH_WID.ToDouble(0),
                    Height = row.WSH_LEN.ToDouble(0),
                    DiameterMaxi = row.WSH_MAX.ToDouble(0),
                    DiameterMini = row.WSH_MIN.ToDouble(0),
                    Angle = row.WSH_ANG.ToDouble(0),
                    EMax = row.WSH_E_MAX.ToDouble(0),
                    EMin = row.WSH_E_MIN.ToDouble(0),
                    HBegin = row.WSH_DEBH.ToDouble(0),
                    HEnd = row.WSH_FINH.ToDouble(0),
                    Speed = row.WSH_VIT.ToDouble(0),
                    ToolLength = row.WSH_TOOL_LEN.ToDouble(0),
                };

                // ListeAngles is set only when the column holds a value, so DBNull leaves the
                // tool's default.
                if (row.WSH_ANG_LIST != DBNull.Value)
                {
                    tool.ListeAngles = row.WSH_ANG_LIST.ToString();
                }
                switch (tool.Type)
                {
                    case ToolType.ThreadCutter:
                        // For a thread cutter with code 71 or 72, the WSH_DEBH value also fills
                        // ScrewThread, besides HBegin.
                        if(tool.Code.ToInt32(0) == 71 || tool.Code.ToInt32(0) == 72)
                        tool.ScrewThread = row.WSH_DEBH.ToDouble(0);
                        break;
                }
            }
            return tool;
        }

        public static GenericTool ToGenericTool(this FncToolFileRow row)
        {
            // Rows that are neither drills nor punches give null.
            GenericTool tool = null;
            if (row != null)
            {
                if (row is FncToolFileRowDrill)
                {
                    FncToolFileRowDrill drill = row as FncToolFileRowDrill;
                    tool = new GenericTool(ToolCompareType.Nuance)
                    {
                           Type = drill.Type,
                           Disabled = !drill.IsValid,
                           Code = drill.Outil.ToString(),
                           EMin = drill.E_min.ToDouble(0),
                           EMax =  drill.E_max.ToDouble(0),
                           Diameter = drill.Dia.ToDouble(0),
                           DiameterMini = drill.Min.ToDouble(0),
                           DiameterMaxi = drill.Max.ToDouble(0),
                           Speed = drill.Vit.ToDouble(0),
                           Angle = drill.Ang.ToDouble(0),
                           HBegin = drill.Deb_h.ToDouble(0),
                           HEnd = drill.Fin_h.ToDouble(0),
                           Description = string.Empty,
                           ToolLength = drill.Len.ToDouble(0)
                    };
                    // An empty drill code becomes a null DrillType, so it compares like a missing
                    // value.
                    tool.DrillType = string.IsNullOrEmpty(drill.Cod.ToString()) ? null : drill.Cod.ToString();
                }
                else if (row is FncToolFileRowPunch)
                {
                    FncToolFileRowPunch punch = row as FncToolFileRowPunch;
                    // The object initializer runs after the constructor, so ToolCompareType ends
                    // as Nuance even though the constructor receives FromPlm.
                    tool = new GenericTool(ToolCompareType.FromPlm)
                    {
                            ToolCompareType = ToolCompareType.Nuance,
                            Type = punch.Type,
                            Disabled = !punch.IsValid,
                            Code = punch.Outil.ToString(),
                            EMin = punch.E_min.ToDouble(0),
                            EMax = punch.E_max.ToDouble(0),
                            Diameter = punch.Dia.ToDouble(0),
                            DiameterMini = punch.Dia.ToDouble(0),
                            DiameterMaxi = punch.Dia.ToDouble(0),
                            Description = punch.Des.IsNullOrDbNull() ? "" : punch.Des.ToString(),
                            Height = punch.Len.ToDouble(0),
                            Width = punch.Wid.ToDouble(0)
                    };
                    // An empty punch code becomes a null DrillType, as for drills.
                    tool.DrillType = string.IsNullOrEmpty(punch.Cod.ToString()) ? null : punch.Cod.ToString();
                }
            }
            return tool;
        }

        public static PlateResult ToPlateResult(this Jalvavel.Solrozo.Base.Model.PlateNesting plateNesting, OptimizeCutting optimizeCutting)
        {
            // Builds the plate result from four parts in order: placed parts, cut lines, zones
            // with clamps, and the offcut contours read from the stock file.
            PlateResult plateResult = new PlateResult();

            plateResult.RightToLeft = plateNesting.LeftSideFrontLine;
            plateResult.FileDateUTC = plateNesting.FileDateUTC;
            plateResult.Version = plateNesting.Version;
            #region [Rgion: PartPlateItem]

            if (plateNesting.Positions != null && plateNesting.Positions.Count > 0)
            {
                // index counts placed items, copies included, so Index values are consecutive from
                // 0 in the order they are added.
                int index = 0;
                foreach (PnPosition part in plateNesting.Positions)
                {
                    var currentNedId = part.PartKey.ToInt32(0);
                    // Each position is matched to a cutting item by comparing its PartKey with
                    // NED_ID. Positions without a match are skipped and use no index.
                    OptimizeCuttingItem matchOcItem = optimizeCutting.ChildRows.FirstOrDefault(match => match.NED_ID.ToInt32(0) == currentNedId);

                    if (matchOcItem != null)
                    {
                        PartPlateItem partPlateItem = new PartPlateItem();
                        // The absolute value is used, so a negative ITM_ORD gives a positive
                        // order.
                        partPlateItem.Order = Math.Abs(matchOcItem.NestItemRow.ITM_ORD.ToInt32(0));
                        partPlateItem.Index = index++;
                        // Rotation is left at its default when neither symmetry is set.
                        if (part.SymX == true && part.SymY == true)
                        {
                            partPlateItem.Rotation = PartRetState.SymXY;
                        }
                        else if (part.SymX == true)
                        {
                            partPlateItem.Rotation = PartRetState.SymX;
                        }
                        else if (part.SymY == true)
                        {
                            partPlateItem.Rotation = PartRetState.SymY;
                        }
                        partPlateItem.Position = new Point2D(part.PosX, part.PosY);
                        partPlateItem.Angle = part.Angle;

                        //a double symmetry turns the part by a half turn
                        if (part.SymX == true && part.SymY == true)
                        {
                            // Angles in [-360, 180) get +180 and others get -180. For example, 90
                            // becomes 270 and 200 becomes 20.
                            if (partPlateItem.Angle >= -360 && partPlateItem.Angle < 180)
                                partPlateItem.Angle += 180;
                            else
                                partPlateItem.Angle -= 180;
                        }

                        plateResult.Items.Add(partPlateItem);

                        //Is there several time the part durring the process
                        if (part.FlamesNb > 1)
                        {
                            // FlamesNb > 1 adds FlamesNb - 1 copies, each shifted in Y by
                            // FlamesGap times its number. For example, 3 flames with gap 500 add
                            // copies at Y+500 and Y+1000. ParentIndex links each copy to the
                            // original.
                            for (int i = 0; i < part.FlamesNb - 1; i++)
                            {
                                PartPlateItem newPart = (PartPlateItem)partPlateItem.Clone();
                                // The clone keeps the original's order; only its index, Y position
                                // and parent change.
                                newPart.Order = partPlateItem.Order;
                                newPart.Index = index++;
                                newPart.Position.Y = newPart.Position.Y + part.FlamesGap * (i + 1);
                                newPart.ParentIndex = partPlateItem.Index;
                                plateResult.Items.Add(newPart);
                            }
                        }
                    }
                }
            }
            #endregion

            #region [Region: CutLines]

            if (plateNesting.AdvFrontLines != null && plateNesting.AdvFrontLines.Count > 0)
            {
                // CutLines stays null when the nesting has no front lines.
                plateResult.CutLines = new List<CutLine>();
                foreach (var advFrontLine in plateNesting.AdvFrontLines)
                {
                    CutLine cutLine = new CutLine();
                    // The front line type is cast by numeric value to CutLineType.
                    cutLine.Type = (ValvoNia.Base.Enums.CutLineType)advFrontLine.Type;

                    plateResult.CutLines.Add(cutLine);

                    foreach (var point in advFrontLine.Points)
                    {
                        CutLinePoint cutLinePoint = new CutLinePoint();
                        // Point coordinates are copied into the cut line point's own Position one
                        // component at a time.
                        cutLinePoint.Position.X = point.X;
                        cutLinePoint.Position.Y = point.Y;
                        cutLinePoint.Cut = point.Cut;

                        cutLine.Points.Add(cutLinePoint);
                    }
                }
            }

            #endregion

            #region [Region: Clamps]

            if (plateNesting.Zones != null && plateNesting.Zones.Count > 0)
            {
                // Zones stays null when the nesting has none, and each zone's clamps are converted
                // by ToPlateClamps.
                plateResult.Zones = new List<PlateZone>();
                foreach (var zones in plateNesting.Zones)
                {
                    PlateZone plateZone = new PlateZone()
                    {
                        Length = zones.Length,
                        Position = zones.Position,
                        Width = zones.Width
                    };
                    plateZone.Clamps = ToPlateClamps(zones.Clamps);
                    plateResult.Zones.Add(plateZone);
                }
            }

            #endregion

            #region [Region: Offcut]
            // Contours are read only when the stock row has a file name and that file exists under
            // the offcut path; otherwise Contours stays null.
            if (!optimizeCutting.NestDorrevikRow.NST_FILENAME.IsNullOrDbNull())
            {
                string fileName = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath(), optimizeCutting.NestDorrevikRow.NST_FILENAME.ToString());
                if (fileName != null)
                {
                    if (File.Exists(fileName))
                    {
                        // The offcut info is requested with its contours so they can be copied
                        // into the result.
                        var offCut = Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.GetOffcutInfo(fileName, getContours: true);
                        if (offCut != null)
                        {
                            if (offCut != null && offCut.Contours.Count > 0)
                            {
                                plateResult.Contours = new List<PlateContour>();
                                for (int i = 0; i < offCut.Contours.Count; i++)
                                {
                                    PlateContour contour = new PlateContour();
                                    // Contour 0 keeps the default type and every later contour is
                                    // marked CutOut.
                                    contour.Path = offCut.Contours[i].ToPath3D();
                                    // Coordinates are rounded to 0.01.
                                    contour.Path.Round(0.01);
                                    if (i > 0)
                                    {
                                        contour.Type = PartContourType.CutOut;
                                    }

                                    plateResult.Contours.Add(contour);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            return plateResult;
        }

        public static List<PlateClamp> ToPlateClamps(this List<PnClamp> pnClamps)
        {
            // Returns null, not an empty list, for a null or empty input.
            List<PlateClamp> ret = null;
            if (pnClamps != null)
            {
                if (pnClamps.Count > 0)
                {
                    ret = new List<PlateClamp>();
                    foreach (var pnClamp in pnClamps)
                    {
                        // Only the active flag and position of each clamp are copied.
                        PlateClamp plateClamp = new PlateClamp()
                        {
                            IsActive = pnClamp.IsActive,
                            Position = pnClamp.Position
                        };

                        ret.Add(plateClamp);
                    }
                }
            }
            return ret;
        }

        public static bool IsEqualTo(this OptimizeCutting optimizeCutting, Jalvavel.Solrozo.Base.Model.PlateNesting plateNesting)
        {
            // Two nulls count as equal and one null as unequal.
            if (optimizeCutting == null && plateNesting == null)
                return true;
            if (optimizeCutting == null)
                return false;
            if (plateNesting == null)
                return false;

            // A cutting row matches a nesting when its BAR_GUID equals the nesting name and its
            // BAR_IDX equals the nesting index.
            return
            optimizeCutting.BAR_GUID.ToString() == plateNesting.Name &&
            optimizeCutting.BAR_IDX.ToInt32(0) == plateNesting.Index;
        }

        public static bool IsEqualTo(this NestBar_Row nestBarRow, Jalvavel.Solrozo.Base.Model.PlateNesting plateNesting)
        {
            // Same null rules as above, applied to a bar row.
            if (nestBarRow == null && plateNesting == null)
                return true;
            if (nestBarRow == null)
                return false;
            if (plateNesting == null)
                return false;

            // Matches on the same key: GUID against name and index against index.
            return
            nestBarRow.BAR_GUID.ToString() == plateNesting.Name &&
            nestBarRow.BAR_IDX.ToInt32(0) == plateNesting.Index;
        }
    }
}
