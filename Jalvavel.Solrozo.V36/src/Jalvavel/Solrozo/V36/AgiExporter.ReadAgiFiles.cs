/*
 * Reads each material's binary agi file into plate nestings, merges them into that material's own
 * nestings and drops stock formats that no plan set referenced. For each material, LoadAgiRin
 * fills the shared connection field, each plan set is turned into nestings by CreatePlateNestings
 * against its stock format, and SaveAgiRin is then called with a flag before the nestings are
 * stamped with the file date and merged. Cancellation is checked after each material, and a
 * per-file event can be raised.
 */
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {
        #region Public Methods
        /// <summary>
        /// Reads the agi files.
        /// </summary>
        /// <param name="materialDataList">The material data list.</param>
        /// <param name="agiOutputPath">The agi output path.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="raiseEvents">if set to <c>true</c> [raise events].</param>
        /// <param name="forceExplode">if set to <c>true</c> [force explode].</param>
        public override List<PlateNesting> ReadAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false)
        {
            List<PlateNesting> plateNestings = null;
            // Accumulates the nestings of every file read and is the return value, including
            // nestings later not added to a material because an equal one already existed.
            List<PlateNesting> plateNestingList = new List<PlateNesting>();
            try
            {
                foreach (var p in materialDataList)
                {
                    string agibinaryFilePath = Path.Combine(agiOutputPath, p.GetFileName());
                    if (!File.Exists(agibinaryFilePath))
                    {
                        // A missing file is skipped with no event raised, but a pending cancel
                        // still stops the whole loop here.
                        if (base.CancelPending) { break; }
                        continue;
                    }
                    plateNestings = new List<PlateNesting>();
                    List<PlateNesting> nifItemUsages = new List<PlateNesting>();
                    // LoadAgiRin sets connection; when it stays null the file yields no nestings,
                    // yet the event below is still raised with an empty list.
                    LoadAgiRin(agibinaryFilePath);
                    if (connection != null)
                    {
                        //Get Agi's formatKeys
                        List<string> usedStockFormatKeys = new List<string>();
                        bool usedFormat = false;

                        if (connection.planSet != null && connection.planSet.Count > 0)
                        {
                            foreach (dynamic planSet in connection.planSet)
                            {
                                // planSet is dynamic, so formatKey, Name and properties are
                                // resolved at run time; the stock plate comes from the source
                                // format keyed by the plan set's formatKey.
                                List<PlateNesting> itemUsages = CreatePlateNestings(planSet, FormatToStockPlate(connection.sourceFormat[planSet.formatKey]), forceExplode);

                                nifItemUsages.AddRange(itemUsages);
                                // Takes the first nesting's FormatKey as the format the plan set
                                // used, so an empty result from CreatePlateNestings throws here.
                                usedStockFormatKeys.Add(itemUsages[0].FormatKey);

                                if (string.IsNullOrEmpty(planSet.Name)) { planSet.Name = itemUsages[0].Name; }

                                if (!string.IsNullOrWhiteSpace(userName))
                                {
                                    // The user name is stored on the plan set under a key taken
                                    // from the string table.
                                    planSet.properties.Add(StringTable.GetString(39210), userName);
                                }

                                if (!usedFormat) { usedFormat = true; }
                            }

                            plateNestingList.AddRange(nifItemUsages);

                            foreach (PlateNesting plateNesting in nifItemUsages)
                            {
                                plateNestings.Add(plateNesting);
                            }
                        }

                        if (connection.sourceFormat.Count > 0)
                        {
                            List<string> unusedFormatKeys = new List<string>();
                            foreach (AgiFormatCatalog.AgiFormat format in connection.sourceFormat)
                            {
                                // A format counts as unused when no plan set of this file produced
                                // a nesting with its key.
                                if (!usedStockFormatKeys.Exists(k => k == format.Key))
                                {
                                    unusedFormatKeys.Add(format.Key);
                                }
                            }

                            if (unusedFormatKeys.Count > 0)
                            {
                                foreach (string s in unusedFormatKeys)
                                {
                                    //Removing the StockPlates for the novel (not used) Stock Format
                                    if (p.StockPlates != null)
                                    {
                                        // Find returns null when no stock plate has the key,
                                        // making Remove a no-op; only the first matching stock
                                        // plate is removed.
                                        StockPlate sp = p.StockPlates.Find(f => f.FormatKey == s);
                                        p.StockPlates.Remove(sp);
                                    }

                                    // Keys were collected first so sourceFormat is not changed
                                    // while it is being enumerated.
                                    connection.sourceFormat.Remove(s);
                                }

                                if (!usedFormat) { usedFormat = true; }
                            }
                        }

                        // usedFormat is true when at least one plan set was read or at least one
                        // format was removed; a file with neither passes false.
                        SaveAgiRin(usedFormat, null);

                        if (plateNestings != null)
                        {
                            //Adding the agi file date to the PlateNesting item. We will need this to check FileDateUTC later...
                            DateTime agiFileDate = base.GetAgiFileDate(p);
                            // The agi file date is kept on each nesting so FileDateUTC can be
                            // compared against the file later.
                            nifItemUsages.ForEach(f => { f.FileDateUTC = agiFileDate; });

                            foreach (PlateNesting plateNesting in plateNestings)
                            {
                                plateNesting.FileDateUTC = agiFileDate;

                                //Grid
                                if (p.PlateNestings != null)
                                {
                                    //We dont want any duplicates PlateNesting.
                                    List<PlateNesting> plateNestingsEquals = p.PlateNestings.Where(f => f.StockPlate == plateNesting.StockPlate && f.IsEqualTo(plateNesting)).ToList();

                                    // An existing nesting matches when it has the same stock plate
                                    // and IsEqualTo holds; a match only updates Stage instead of
                                    // adding a duplicate.
                                    if (plateNestingsEquals != null && plateNestingsEquals.Count > 0)
                                    {
                                        if (plateNesting.Multiplicity > 1)
                                        {
                                            foreach (PlateNesting pnd2 in plateNestingsEquals) { pnd2.Stage = plateNesting.Stage; }
                                        }
                                        else
                                        {
                                            // For a single nesting the Stage goes to every
                                            // existing single nesting of that stock plate, e.g.
                                            // one match among three Multiplicity 1 nestings still
                                            // updates all three.
                                            plateNestingsEquals = p.PlateNestings.Where(f => f.StockPlate == plateNesting.StockPlate && f.Multiplicity == 1).ToList();
                                            foreach (PlateNesting pnd2 in plateNestingsEquals) { pnd2.Stage = plateNesting.Stage; }
                                        }
                                    }
                                    else { p.AddPlateNesting(plateNesting); }
                                }
                                else { p.AddPlateNesting(plateNesting); }
                            }
                        }
                    }

                    //Se lanza al final ya que nos interesa todo el tiempo que transcurre desde que se inicia la lectura del fichero agi.
                    if (raiseEvents) { base.RaiseAgiFileReadEvent(agibinaryFilePath, p, nifItemUsages); }
                    // Checked after the event, so the current file is always fully processed
                    // before cancelling.
                    if (base.CancelPending) { break; }
                }
            }
            catch (Exception ex) { throw ex; }

            // Returns the combined nestings of all files read before a cancel, empty when no file
            // existed.
            return plateNestingList;
        }
        #endregion
    }
}
