/*
 * Reads the nesting file of each material from an output folder, turns its nestings into
 * PlateNesting objects and merges them into that material's plate list. LoadAgiRin fills the
 * shared agiContext field, which the loop then reads and changes before SaveAgiRin is called, so
 * these calls must stay in that order for each file. Formats that no created plate refers to are
 * removed from both the context and the material's stock plates. The method returns every plate
 * created across all materials, and it can stop early between materials when cancellation is
 * pending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;


namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {

        public override List<PlateNesting> ReadAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false)
        {
            // Holds only the current material's plates; it is replaced at the start of each
            // material.
            List<PlateNesting> retList = null;


            // Collects plates from every material and is the method's return value.
            var tmpList = new List<PlateNesting>();
            try
            {
                foreach (var materialData in materialDataList)
                {
                    retList = new List<PlateNesting>();
                    // Materials whose file is not in the output folder are skipped, but the
                    // cancellation check below still runs for them.
                    var agiFile = Path.Combine(agiOutputPath, materialData.GetFileName());

                    if (File.Exists(agiFile))
                    {
                        var toAdd = new List<PlateNesting>();

                        // Sets this.agiContext, which every step below reads and changes for this
                        // file only.
                        LoadAgiRin(agiFile);

                        if (this.agiContext != null)
                        {
                            var agiFormatKeys = new List<string>();
                            var containsErroneous = false;
                            if (this.agiContext.Nestings != null && this.agiContext.Nestings.Count > 0)
                            {
                                foreach (var nesting in this.agiContext.Nestings)
                                {
                                    // The nesting's format is looked up by its FormatKey and
                                    // converted to a stock plate, so one nesting can yield several
                                    // PlateNestings depending on forceExplode.
                                    List<PlateNesting> created = this.CreatePlateNestings(nesting, this.FormatToStockPlate(this.agiContext.AgiFormats[nesting.FormatKey]), forceExplode);
                                    toAdd.AddRange(created);
                                    // Records the first created plate's FormatKey; these keys
                                    // decide which formats are kept below.
                                    agiFormatKeys.Add(created[0].FormatKey);

                                    // Blank nesting names take the first created plate's name, so
                                    // the context saved below carries it.
                                    if (string.IsNullOrEmpty(nesting.Name))
                                    {
                                        nesting.Name = created[0].Name;
                                    }

                                    if (!string.IsNullOrWhiteSpace(userName))
                                    {
                                        nesting.Attributes.SetValue("User", userName);
                                    }

                                    if (!containsErroneous)
                                    {
                                        containsErroneous = true;
                                    }
                                }

                                tmpList.AddRange(toAdd);
                                foreach (var plateNesting in toAdd)
                                {
                                    retList.Add(plateNesting);
                                }
                            }

                            if (this.agiContext.AgiFormats.Count > 0)
                            {
                                var formatKeysToRemove = new List<string>();
                                // Any format whose key no created plate recorded is marked for
                                // removal from the context and the material.
                                foreach (Agi34.AgiFormat anAgiFormat in this.agiContext.AgiFormats)
                                {
                                    if (!agiFormatKeys.Exists(p => p == anAgiFormat.Key))
                                    {
                                        formatKeysToRemove.Add(anAgiFormat.Key);
                                    }
                                }

                                if (formatKeysToRemove.Count > 0)
                                {
                                    foreach (var formatKey in formatKeysToRemove)
                                    {
                                        if (materialData.StockPlates != null)
                                        {
                                            // Find returns null when no stock plate has this key;
                                            // List.Remove(null) then just returns false, so the
                                            // format is still removed from the context.
                                            materialData.StockPlates.Remove(materialData.StockPlates.Find(p => p.FormatKey == formatKey));
                                        }
                                        this.agiContext.AgiFormats.Remove(formatKey);
                                        
                                    }

                                    if (!containsErroneous)
                                    {
                                        containsErroneous = true;
                                    }
                                }
                            }

                            // Runs once per existing file, after names, User attributes and format
                            // removals have been applied to agiContext.
                            SaveAgiRin(containsErroneous, null);

                            if (retList != null)
                            {
                                // The file date is read once per file and applied to each plate
                                // from it.
                                var agiFileDate = GetAgiFileDate(materialData);

                                // Only the plates read from this file get its date.
                                toAdd.ForEach(p => p.FileDateUTC = agiFileDate);
                                foreach (var plateNesting in retList)
                                {
                                    plateNesting.FileDateUTC = agiFileDate;

                                    //If agi already exists in material data update plate nesting instead to add new one
                                    if (materialData.PlateNestings == null)
                                    {
                                        materialData.AddPlateNesting(plateNesting);
                                    }
                                    else
                                    {
                                        // Plates are linked when their FormatKeys match up to the
                                        // last hyphen, for example "A-12-3" and "A-12-7" both
                                        // compare as "A-12". Each key must contain a hyphen, since
                                        // Substring with a length of -1 throws.
                                        var plateNestingsSameLink = materialData.PlateNestings.Where(p => p.FormatKey.Substring(0, p.FormatKey.LastIndexOf("-")) == plateNesting.FormatKey.Substring(0, plateNesting.FormatKey.LastIndexOf("-"))).ToList();

                                        if (plateNestingsSameLink != null && plateNestingsSameLink.Count > 0)
                                        {
                                            // With Multiplicity above 1, every nesting on the link
                                            // takes the new stage. Otherwise only nestings with
                                            // the same Name are updated, and if none match,
                                            // the plate is added.
                                            if (plateNesting.Multiplicity > 1)
                                            {
                                                foreach (var p in plateNestingsSameLink)
                                                {
                                                    p.Stage = plateNesting.Stage;
                                                }
                                            }
                                            else
                                            {
                                                // This second search matches by Name across all of
                                                // the material's plate nestings, not only those on
                                                // the same link.
                                                plateNestingsSameLink = materialData.PlateNestings.Where(p => p.Name == plateNesting.Name).ToList();

                                                if (plateNestingsSameLink.Count == 0)
                                                {
                                                    materialData.AddPlateNesting(plateNesting);
                                                }

                                                foreach (var p in plateNestingsSameLink)
                                                {
                                                    p.Stage = plateNesting.Stage;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // No existing plate shares the link, so the new plate
                                            // is added as its own entry.
                                            materialData.AddPlateNesting(plateNesting);
                                        }
                                    }
                                }
                            }
                        }

                        if (raiseEvents)
                        {
                            // The event carries only this file's plates; when agiContext is null
                            // it is still raised, with an empty list.
                            RaiseAgiFileReadEvent(agiFile, materialData, toAdd);
                        }
                    }
                    // Cancellation is checked only between materials, so the current file is
                    // always finished and saved first, and the plates collected so far are still
                    // returned.
                    if (CancelPending)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Plates from every processed material are returned, including those that updated
            // existing entries rather than being added.
            return tmpList;
        }
    }
}
