/*
 * Finalises a remnant entity, rewrites its stored text into a file with selected lines patched
 * from entity fields, and runs batch nesting work per material: optimisation with events, version
 * lookup, previews, renaming and field updates. ExportOffcutDprAndPreview saves the remnant before
 * writing either file, so the copy made by CreateStencilCopy and the patched text both follow the
 * save. The nesting methods all start by querying entities for an agi name, then change and save
 * only the entities that match a name or key from the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

using Wpm.Schema.Kernel;
using Wpm.Implement.Manager;

using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;

using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Model;
using SolrozoCam = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Returns the path of the written text file, or null when the remnant has no stored
        /// content; in that case the remnant is deleted instead of saved. The sheet is optional and
        /// only supplies custom field values.
        /// </summary>
        internal static string ExportOffcutDprAndPreview(IEntity remnant, IEntity sheet = null)
        {
            string dprPath = null;
            string dprText = null;

            #region secu

            object val = remnant.GetFieldValue(ca.zn(32096));
            if (val == null)
            {
                remnant.Delete();
                return null;
            }

            // A null field value gives a null aaa, which is written back as null and later formats
            // as an empty string in the file names.
            object num = remnant.GetFieldValue(ca.zn(32150));
            string aaa = num == null ? null : num.ToString();
            if (aaa != null && aaa.Contains(ca.zn(32155)))
            {
                aaa = aaa.Replace(ca.zn(32155), "").Replace(ca.zn(32128), ca.zn(32142));
            }
            remnant.SetFieldValue(ca.zn(32150), aaa);

            if (sheet != null)
                AssingCustomFieldValues(sheet, remnant);

            remnant.Complete = true;
            #endregion

            remnant.Save();

            // aaa is reassigned only after Save, so the entity keeps the unsuffixed value while
            // both file names are built from it with different suffixes.
            aaa = string.Format(ca.zn(32140), aaa, ca.zn(32183));
            dprPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), string.Format(ca.zn(32140), aaa, ca.zn(32176)));
            CreateStencilCopy(remnant, dprPath);
            // The text file path is set whether or not a file is written below, so a non-byte or
            // empty value still returns a path to a file this method did not create.
            dprPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), aaa);

            if (val is byte[])
            {
                byte[] bytes = val as byte[];
                dprText = ConversionFunctions.ByteToString(bytes);

                if (!string.IsNullOrEmpty(dprText))
                {
                    // dprPlateLoc records the index of the last header line seen before treatment;
                    // inPlate marks lines inside that block; isTreated stops both header tracking
                    // and the in-block replacement once one replacement is made.
                    int dprPlateLoc = -1;
                    bool isTreated = false;
                    bool inPlate = false;
                    IEntity dprTreatment = remnant.GetFieldValueAsEntity(ca.zn(32189));
                    // The null-conditional chain leaves dprProcess and rootProcess null if any
                    // earlier link is missing, which disables their replacements in the loop.
                    IEntity dprProcess = dprTreatment?.GetFieldValueAsEntity(ca.zn(32163));
                    IEntity rootProcess = dprProcess?.GetFieldValueAsEntity(ca.zn(32168));

                    var lines = dprText.Split('\n');
                    for (int ii = 0; ii < lines.Count(); ii++)
                    {
                        var line = lines[ii];

                        #region secu
                        // Checks in this loop run in priority order, and each replacement that
                        // hits continue skips the later checks for that line, so a line is changed
                        // by at most one rule.
                        if (!isTreated && line.StartsWith(ca.zn(32221)))
                        {
                            dprPlateLoc = ii;
                            inPlate = true;
                            continue;
                        }

                        // Only the first matching line inside the block is replaced with the
                        // remnant's DefaultValue; later matching lines stay as they are.
                        if (!isTreated && inPlate)
                            if (line.StartsWith(ca.zn(32197)))
                            {
                                lines[ii] = string.Format(ca.zn(32193), ca.zn(32197), remnant.DefaultValue);
                                isTreated = true;
                                continue;
                            }

                        // Unlike the block rule, this replacement applies to every matching line
                        // in the text while a treatment entity exists.
                        if (dprTreatment != null)
                            if (line.StartsWith(ca.zn(32246)))
                            {
                                lines[ii] = string.Format(ca.zn(32193), ca.zn(32246), dprTreatment.GetFieldValueAsLong(ca.zn(32241)));
                                continue;
                            }
                        #endregion

                        // This last chain runs only for lines not consumed above; the block closes
                        // on its end marker, so a replacement line found after it is not treated
                        // as inside the block.
                        if (line.StartsWith(ca.zn(31235)))                                                        
                            lines[ii] = string.Format(ca.zn(31243), ca.zn(31235), remnant.GetFieldValueAsLong(ca.zn(31292)), remnant.GetFieldValueAsLong(ca.zn(31268)));                        
                        else if (line.StartsWith(ca.zn(31279)))                                                                                
                            lines[ii] = string.Format(ca.zn(32193), ca.zn(31279), remnant.GetFieldValueAsLong(ca.zn(31316)));                        
                        else if (rootProcess != null && line.StartsWith(ca.zn(31325)))                        
                            lines[ii] = string.Format(ca.zn(32193), ca.zn(31325), rootProcess.DefaultValue);                                                                        
                        else if (inPlate && line.StartsWith(ca.zn(31357)))
                            inPlate = false;                            
                    }

                    if (!isTreated && dprPlateLoc != -1)
                    {
                        dprText = string.Join(ca.zn(31333), lines.Take(dprPlateLoc + 1));
                        dprText += string.Format(ca.zn(31331), ca.zn(32197), remnant.DefaultValue);
                        dprText += string.Join(ca.zn(31333), lines.Skip(dprPlateLoc + 1));
                    }
                    else
                        dprText = string.Join(ca.zn(31333), lines);

                    // ASCII encoding turns any non-ASCII character into a question mark in the
                    // written file.
                    bytes = System.Text.Encoding.ASCII.GetBytes(dprText);

                    // FileMode.Create truncates an existing file at this path, so an earlier
                    // export is overwritten.
                    using (FileStream textStream = new FileStream(dprPath, FileMode.Create, FileAccess.Write))
                    {
                        try
                        {
                            textStream.Write(bytes, 0, bytes.Length);
                        }
                        finally
                        {
                            textStream.Close();
                        }
                    }
                }
            }

            return dprPath;
        }

        /// <summary>
        /// Runs per material and collects failures rather than throwing; an exception from one
        /// material's nesting or export is tagged with its agi name and the loop goes on. An
        /// exception outside that inner try, such as from the before event, ends the whole loop and
        /// is added untagged.
        /// </summary>
        public List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<Jalvavel.Solrozo.Base.Model.MaterialData> materialDataList, int maxTime, bool doNesterOptimize, bool doPathFinder)
        {
            List<Exception> ll = new List<Exception>();
            try
            {
                foreach (var materialData in materialDataList)
                {
                    // Materials with null or empty NestParts are skipped with no events raised.
                    if (materialData.NestParts != null)
                        if (materialData.NestParts.Count != 0)
                        {
                            string currentAgi = materialData.GetRootName();
                            RaiseBeforeOptimizeEvent(currentAgi, materialData); try
                            {
                                if (doNesterOptimize)
                                    BulkCuttingLaunchNestOnCenterline(solrozoCamCuttingMachine, maxTime, materialData, currentAgi);
                                if (doPathFinder)
                                    ExportDocumentList(currentAgi);
                            }
                            catch (Exception e)
                            {
                                e.Data.Add(ca.zn(30767), currentAgi);
                                ll.Add(e);
                            }
                            // The completed event is raised even when the inner steps failed, so
                            // listeners see it for every material that got a before event.
                            RaiseOptimizeCompletedEvent(currentAgi, materialData);
                        }
                }
            }
            catch (Exception ex)
            {
                ll.Add(ex);
            }
            return ll;
        }

        /// <summary>
        /// Maps nesting DefaultValue to the version read from each entity. For a comma-separated
        /// name each part is resolved recursively and the first part that reports a nesting wins:
        /// with "A,B" where both have N, A's version is kept. Parts are not trimmed, so "A, B"
        /// looks up " B".
        /// </summary>
        public Dictionary<string, int> GetNestingsVersion(string agiName)
        {
            Dictionary<string, int> dicNestingVersion = new Dictionary<string, int>();


            //Si il s'agit d'une agi multiple
            if (agiName.Contains(','))
            {
                foreach (var sp in agiName.Split(',').ToList())
                {
                    foreach (var item in GetNestingsVersion(sp))
                    {
                        if (!dicNestingVersion.ContainsKey(item.Key))
                            dicNestingVersion.Add(item.Key, item.Value);
                    }
                }
            }
            else
            {
                IEnumerable<IEntity> querryResult = GetNestingEntities(agiName).ToEntityEnumerable();

                if (querryResult != null && querryResult.Count() > 0)
                    foreach (IEntity nestingEntity in querryResult)
                    {
                        // Dictionary.Add throws ArgumentException if two entities in one agi share
                        // a DefaultValue.
                        dicNestingVersion.Add(nestingEntity.DefaultValue, nestingEntity.GetFieldValueAsInt(ca.zn(30810)));
                    }
            }
            return dicNestingVersion;
        }

        public void GenerateAgiPreview(List<Jalvavel.Solrozo.Base.Model.MaterialData> bradavanMaterialData)
        {
            foreach (var materialData in bradavanMaterialData)
            {
                // Entities are looked up by the material's file base name, and only their Id32
                // values are passed to the preview export.
                var nestingList = GetEntityList(ca.zn(30891), materialData.GetFileBaseName()); if (nestingList != null)
                if (nestingList.Count > 0)
                {
                    ExportPreviewNestingList(nestingList.Select((entity) => entity.Id32));
                }
            }
        }

        /// <summary>
        /// Only entities whose name field is a key in renamedNestings are changed; they get both
        /// the new agi name and their mapped new name, while the rest keep the old agi name.
        /// </summary>
        public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            IEnumerable<IEntity> querryResult = GetNestingEntities(oldAgiName).ToEntityEnumerable();

            if (querryResult != null && querryResult.Count() > 0)
                foreach (IEntity nestingEntity in querryResult)
                {
                    var nestingName = nestingEntity.GetFieldValueAsString(ca.zn(30917));
                    if (renamedNestings.TryGetValue(nestingName, out var newNestingName))
                    {
                        nestingEntity.SetFieldValue(ca.zn(30967), newAgiName);
                        nestingEntity.SetFieldValue(ca.zn(30917), newNestingName);
                        nestingEntity.Save();
                    }
                }
        }

        public bool CheckCustomFields(bool fixError)
        {
            var ctx = solrozoCamContext.Context;
            // Passing fixError through lets the same call either only report or also create the
            // missing custom fields.
            return CreateCustomFields(ctx, ca.zn(31026), GetCustomFields(), fixError);
        }



        /// <summary>
        /// Always returns true; the result does not reflect whether any entity matched
        /// plateNesting.Name.
        /// </summary>
        public bool SetNestingInfos(string agiName, Jalvavel.Solrozo.Base.Model.PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName)
        {
            bool retVal = true;

            IEnumerable<IEntity> querryResult = GetNestingEntities(agiName).ToEntityEnumerable();

            if (querryResult != null && querryResult.Count() > 0)
                foreach (IEntity nestingEntity in querryResult)
                {
                    if (nestingEntity.DefaultValue == plateNesting.Name)
                    {
                        // The order value is taken from the stock plate and is null when the plate
                        // nesting has no stock plate.
                        SetPartFields(nestingEntity, plateNesting, contract, project, barIdt, barCode, barPcsId, userName, plateNesting?.StockPlate?.Commande, encoder);

                        nestingEntity.Save();
                    }
                }

            return retVal;
        }

        /// <summary>
        /// Always returns true; entities whose DefaultValue is not a key in barIdts are left
        /// unchanged and unsaved.
        /// </summary>
        public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts)
        {
            bool retVal = true;

            IEnumerable<IEntity> querryResult = GetNestingEntities(agiName).ToEntityEnumerable();

            if (querryResult != null && querryResult.Count() > 0)
                foreach (IEntity nestingEntity in querryResult)
                {
                    if (barIdts.TryGetValue(nestingEntity.DefaultValue, out var baridt))
                    {
                        nestingEntity.SetFieldValue(ca.zn(31035), baridt.ToASCII(encoder));
                        nestingEntity.Save();
                    }
                }

            return retVal;
        }

        /// <summary>
        /// Always returns true. Matching uses a name field read from each entity rather than
        /// DefaultValue, and entities with a null or empty name are skipped.
        /// </summary>
        public bool SetNestingCastingInfos(string agiName, List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlates)
        {
            bool retVal = true;

            IEnumerable<IEntity> querryResult = GetEntityList(ca.zn(31011), agiName); if (querryResult != null)
            if (querryResult.Count() > 0)
                foreach (IEntity nestingEntity in querryResult)
                {
                    var nestingName = (nestingEntity.GetFieldValue(ca.zn(31059)))?.ToString();
                    if (!string.IsNullOrEmpty(nestingName))
                    {
                        var sps = stockPlates.Where(x => x.Name == nestingName).ToList();
                        if (sps.Any())
                        {
                            // When several stock plates share the name, only the first in list
                            // order supplies the casting production.
                            SetProcessField(nestingEntity, sps.First().CastingProduction, encoder);
                            nestingEntity.Save();
                        }
                    }
                }

            return retVal;
        }

    }
}
