/*
 * Moves nesting data between stored entities and files. The static export rewrites a remnant's
 * stored PRM text, changing its label, run id and dimension lines, and writes the result as a .dpr
 * file in the offcuts folder. Most instance methods look up nesting entities by a name, change
 * fields on the entities that match a dictionary key or a given name, and save them. Optimize runs
 * nesting and sequencing for each material, raises events around each run and returns the failures
 * instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Implement.Manager;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Exports the offcut DPR and preview.
        /// </summary>
        /// <param name="remnant">The remnant.</param>
        /// <param name="sheet">The sheet.</param>
        /// <returns>System.String.</returns>
        internal static string ExportOffcutDprAndPreview(IEntity remnant, IEntity sheet = null)
        {
            // Without PRM data the remnant is deleted and null is returned, so callers get no path
            // and must treat null as "nothing exported".
            var parameter = remnant.GetFieldValue("PRM");
            if (parameter == null)
            {
                remnant.Delete();
                return null;
            }

            // Only names containing ".dpr" are changed, and every occurrence is replaced:
            // "Sheet_Offcut3.dpr" becomes "SheetOffcut3"; a name without ".dpr" keeps any
            // "_Offcut" as it is.
            var fileName = remnant.GetFieldValue("DPR_FILENAME")?.ToString();
            if (fileName.Contains(".dpr")) fileName = fileName.Replace(".dpr", "").Replace("_Offcut","Offcut");
            remnant.SetFieldValue("DPR_FILENAME", fileName);
            // Runs before Complete and Save, so fields copied from the sheet are saved together
            // with the new file name.
            if (sheet != null) importCustomFields(sheet, remnant);
            remnant.Complete = true;
            remnant.Save();

            string remnantFile;
            string content;

            // For "SheetOffcut3" this gives "SheetOffcut3.dpr", so the preview path passed below
            // ends in "SheetOffcut3.dpr.png".
            remnantFile = string.Format("{0}{1}", fileName, ".dpr");
            var path = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), string.Format("{0}{1}", remnantFile, ".png"));
            remnant.GetFieldValueInFile("MAX_REMNANT_LENGTH", ref path);
            // The path is replaced by the .dpr path whatever the call above did with its ref
            // argument, and every later return yields this .dpr path.
            path = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), remnantFile);

            // When PRM is not a byte array, or its text is empty below, the remnant is still saved
            // and the path is returned, but no file is written.
            if (!(parameter is byte[] bytes)) return path;

            content = ConversionFunctions.ByteToString(bytes);
            if (string.IsNullOrEmpty(content)) return path;

            // prmRemnantData marks that an AGD_LBL line was rewritten; insertIndex holds the
            // latest "AGI_LBL=" line seen before that; insertRemnantData is true from an AGI_LBL
            // line until the next AGD_TYP line.
            var prmRemnantData = false;
            var insertIndex = -1;
            var insertRemnantData = false;
            var remnantSheet = remnant.GetFieldValueAsEntity("_SHEET");
            // Each step uses null propagation, so stockSheet is null if the sheet, its nesting or
            // its stock is missing.
            var stockSheet = remnantSheet?.GetFieldValueAsEntity("_NESTING")?.GetFieldValueAsEntity("_STOCK");

            // Splitting only on '\n' leaves any '\r' at the end of the lines that are not
            // rewritten.
            var prm = content.Split('\n');

            // The conditions form one else-if chain, so each line is changed by at most its first
            // matching branch, and an AGI_LBL line is never rewritten.
            for (var i = 0; i < prm.Length; i++)
            {
                var line = prm[i];
                if (!prmRemnantData && line.StartsWith("AGI_LBL="))
                {
                    insertIndex = i;
                    insertRemnantData = true;
                }
                else if(!prmRemnantData && insertRemnantData && line.StartsWith("AGD_LBL"))
                {
                    // AGD_LBL is rewritten only inside the window after an AGI_LBL line and before
                    // AGD_TYP, and only once; matching is by prefix, so any line starting with
                    // "AGD_LBL" counts.
                    prm[i] = string.Format("{0}={1}", "AGD_LBL", remnant.DefaultValue);
                    prmRemnantData = true;
                }
                else if (remnantSheet != null && line.StartsWith("RUN_ID_LBL"))
                {
                    // RUN_ID_LBL is replaced only when the remnant has a sheet; otherwise the line
                    // is left as it was.
                    prm[i] = string.Format("{0}={1}", "RUN_ID_LBL", remnantSheet.GetFieldValueAsLong("NES_PARAM_ID"));
                }
                else if (line.StartsWith("DORREVIK_WIDTH"))
                {
                    // Only the first format argument is used, so DORREVIK_WIDTH gets REMNANT_WIDTH and
                    // REMNANT_LENGTH is ignored.
                    prm[i] = string.Format("{0}={1}", "DORREVIK_WIDTH", remnant.GetFieldValueAsLong("REMNANT_WIDTH"), remnant.GetFieldValueAsLong("REMNANT_LENGTH"));
                }
                else if (line.StartsWith("DORREVIK_LENGTH"))
                {
                    // DORREVIK_LENGTH is filled from the PLY field, not from REMNANT_LENGTH.
                    prm[i] = string.Format("{0}={1}", "DORREVIK_LENGTH", remnant.GetFieldValueAsLong("PLY"));
                }
                else if (stockSheet != null && line.StartsWith("DORREVIK_LABEL"))
                {
                    // DORREVIK_LABEL is rewritten only when the sheet, its nesting and its stock all
                    // resolve.
                    prm[i] = string.Format("{0}={1}", "DORREVIK_LABEL", stockSheet.DefaultValue);
                }
                else if (insertRemnantData && line.StartsWith("AGD_TYP"))
                {
                    // Closing the window here means an AGD_LBL line after AGD_TYP is not
                    // rewritten, and the label is inserted instead.
                    insertRemnantData = false;
                }
            }

            // The label is inserted when an AGI_LBL line was found but no AGD_LBL line was
            // rewritten.
            if (!prmRemnantData && insertIndex != -1)
            {
                // With lines ["A", "AGI_LBL=x", "AGD_TYP=1"] insertIndex is 1, and the result is
                // "A\nAGI_LBL=x\nAGD_LBL=<remnant>\nAGD_TYP=1".
                content = string.Join("\n", prm.Take(insertIndex + 1));
                content += string.Format("\n{0}={1}", "AGD_LBL", remnant.DefaultValue);
                // The rest of the lines is appended after a leading '\n', so the new AGD_LBL
                // line stays on its own line.
                if (insertIndex + 1 < prm.Length)
                    content += "\n" + string.Join("\n", prm.Skip(insertIndex + 1));
            }
            else
            {
                // Joining with '\n' keeps the original order and line count, with only the
                // rewritten lines changed.
                content = string.Join("\n", prm);
            }

            // Encoding.ASCII writes '?' for every character outside ASCII, so non-ASCII names are
            // not kept in the file.
            var data = System.Text.Encoding.ASCII.GetBytes(content);

            // FileMode.Create overwrites an existing file of the same name.
            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                fs.Write(data, 0, data.Length);
                fs.Close();
            }
            return path;
        }

        /// <summary>
        /// Optimizes the specified solrozo cam cutting machine.
        /// </summary>
        /// <param name="solrozoCamCuttingMachine">The solrozo cam cutting machine.</param>
        /// <param name="materialDataList">The material data list.</param>
        /// <param name="maxTime">The maximum time.</param>
        /// <param name="doNesterOptimize">if set to <c>true</c> [do nester optimize].</param>
        /// <param name="doPathFinder">if set to <c>true</c> [do path finder].</param>
        /// <returns>The exceptions raised during the optimization.</returns>
        public List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, 
            List<MaterialData> materialDataList, int maxTime, 
            bool doNesterOptimize, bool doPathFinder)
        {
            // Failures are collected and returned, so the caller gets an empty list when every
            // material succeeded.
            var exceptions = new List<Exception>();
            try
            {
                foreach (var materialData in materialDataList)
                {
                    // Materials without nest parts raise no events at all.
                    if (materialData.NestParts == null || materialData.NestParts.Count == 0)
                        continue;

                    // The root name identifies the run for both events, for nesting, for
                    // sequencing and for the exception tag.
                    var nesting = materialData.GetRootName();
                    RaiseBeforeOptimizeEvent(nesting, materialData);

                    // A failure here is caught for this material only: the remaining materials
                    // still run and the completed event is still raised.
                    try
                    {
                        // Nesting runs before sequencing; if nesting throws, sequencing is skipped
                        // for this material.
                        if (doNesterOptimize)
                            NestMaterial(solrozoCamCuttingMachine, maxTime, materialData, nesting);

                        if (doPathFinder)
                            associateAutoSequence(nesting);
                    }
                    catch (Exception ex)
                    {
                        ex.Data.Add("RunName", nesting);
                        exceptions.Add(ex);
                    }
                    RaiseOptimizeCompletedEvent(nesting, materialData);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the events or the loop itself end the whole run and carry no
                // RunName entry.
                exceptions.Add(ex);
            }
            return exceptions;
        }

        /// <summary>
        /// Gets the nestings version.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, System.Int32&gt;.</returns>
        public Dictionary<string, int> GetNestingsVersion(string agiName)
        {
            var nestings = new Dictionary<string, int>();

            // "A,B" is split and each part is looked up on its own; parts are not trimmed, so "A,
            // B" looks up " B".
            if (agiName.Contains(","))
            {
                foreach (var name in agiName.Split(',').ToList())
                {
                    foreach (var nesting in GetNestingsVersion(name))
                    {
                        // When two names yield the same nesting, the version from the first name
                        // is kept.
                        if (!nestings.ContainsKey(nesting.Key))
                            nestings.Add(nesting.Key, nesting.Value);
                    }
                }
            }
            else
            {
                var nii = GetNestingEntities(agiName).ToEntityEnumerable();

                if (nii != null && nii.Count() > 0 )
                    foreach (var entity in nii)
                        nestings.Add(entity.DefaultValue, entity.GetFieldValueAsInt("AGI_VERSION"));
            }
            return nestings;
        }

        /// <summary>
        /// Generates the agi preview.
        /// </summary>
        /// <param name="bradavanMaterialData">The BRADAVAN material data.</param>
        public void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
            foreach (var materialData in bradavanMaterialData)
            {
                // Entities are matched by NES_FILENAME equal to the material's base file name, and
                // the preview export gets their Id32 values.
                var ni = GetNestingEntityList("NES_FILENAME", materialData.GetFileBaseName());
                if (ni != null && ni.Count > 0 )
                    ExportPreviewNestingList(ni.Select(entity => entity.Id32));
            }
        }

        /// <summary>
        /// Updates the name of the material data plate.
        /// </summary>
        /// <param name="oldAgiName">Old name of the agi.</param>
        /// <param name="newAgiName">New name of the agi.</param>
        /// <param name="renamedNestings">The renamed nestings.</param>
        public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            var nii = GetNestingEntities(oldAgiName).ToEntityEnumerable();

            if (nii != null && nii.Count() > 0)
            {
                foreach (var ni in nii)
                {
                    var nestingName = ni.GetFieldValueAsString("NES_FILENAME");
                    // Only nestings whose NES_FILENAME is a key in renamedNestings are changed;
                    // the others keep the old AGI name.
                    if (!renamedNestings.TryGetValue(nestingName, out string renamedNesting))
                        continue;

                    // Both file names are set before one Save, so an entity is stored with both
                    // names changed.
                    ni.SetFieldValue("AGI_FILENAME", newAgiName);
                    ni.SetFieldValue("NES_FILENAME", renamedNesting);
                    ni.Save();
                }
            }
        }

        /// <summary>
        /// Checks the custom fields.
        /// </summary>
        /// <param name="fixError">if set to <c>true</c> [fix error].</param>
        public bool CheckCustomFields(bool fixError)
        {
            var context = _solrozoCamContext.Context;
            // The table name and the default CSV data are fixed here; fixError is passed on
            // unchanged and the result is CreateCustomFields' result.
            return CreateCustomFields(context, "AGIS_IKS", GetDefaultCsvDataPreview(),fixError);
        }

        /// <summary>
        /// Sets the nesting infos.
        /// </summary>
        /// <param name="agiName">Name of the agi.</param>
        /// <param name="plateNesting">The plate nesting.</param>
        public bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName)
        {
            // The result is false only when a field write failed; matching no nesting is not a failure.
            var retVal = true;
            var nii = GetNestingEntities(agiName).ToEntityEnumerable();

            if (nii != null && nii.Count() > 0)
            {
                foreach (var ni in nii)
                {
                    // Only entities whose default value equals the plate nesting's name are
                    // updated.
                    if (ni.DefaultValue != plateNesting.Name) continue;
                    // Because of the &=, one failed write keeps the result false while the later
                    // entities are still processed; each entity is saved even when its write
                    // fails.
                    retVal &= SetNestingFields(ni, plateNesting, contract, project, barIdt, barCode, barPcsId, userName, plateNesting?.StockPlate?.Commande, encoder);
                    ni.Save();
                }
            }
            return retVal;
        }
        /// <summary>
        /// Sets the nesting bar idt.
        /// </summary>
        /// <param name="agiName">Name of the agi.</param>
        /// <param name="barIdts">The bar id ts.</param>
        public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts)
        {
            var retVal = true;
            var nii = GetNestingEntities(agiName).ToEntityEnumerable();

            if (nii != null && nii.Count() > 0)
            {
                foreach (var ni in nii)
                {
                    // Entities are matched by default value, and an entity without an entry in
                    // barIdts is left unchanged.
                    if (!barIdts.TryGetValue(ni.DefaultValue, out string barIdt))
                        continue;
                    ni.SetFieldValue("BAR_IDT", barIdt.ToASCII(encoder));
                    ni.Save();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sets the nesting casting infos.
        /// </summary>
        /// <param name="agiName">Name of the agi.</param>
        /// <param name="stockPlates">The stock plates.</param>
        public bool SetNestingCastingInfos(string agiName, List<StockPlate> stockPlates)
        {
            var retVal = true;
            // Unlike the methods above, this looks up entities by their AGI_FILENAME field.
            IEnumerable<IEntity> nii = GetNestingEntityList("AGI_FILENAME", agiName);

            if (nii != null && nii.Count() > 0)
            {
                foreach (var ni in nii)
                {
                    var nestingName = ni.GetFieldValue("NES_FILENAME")?.ToString();
                    // Entities without a NES_FILENAME are skipped.
                    if (!string.IsNullOrEmpty(nestingName))
                    {
                        var sps = stockPlates.Where(sp => !string.IsNullOrEmpty(sp.Nesting) && sp.Nesting == nestingName).ToList();
                        if (sps.Any())
                        {
                            // When several stock plates name this nesting, only the first plate's
                            // casting production is written; the entity is saved only when a plate
                            // matches.
                            SetSingleField(ni, sps.First().CastingProduction, encoder);
                            ni.Save();
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
