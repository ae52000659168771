/*
 * Reads the AGI file of each material in turn, builds plate nestings from the parent AGIs held in
 * the loaded connection, and merges them into that material's own nesting list. Formats that no
 * parent nesting refers to are removed from both the connection and the material's stock plates.
 * The connection is then saved, flagged as changed when any parent was read or any format removed.
 * Every parent nesting read from any file is collected into the returned list, and a cancel
 * request stops the loop after the current material.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// Read all Agi files.
        /// </summary>
        /// <param name="forceExplode">Force rin explode</param>
        public override List<PlateNesting> ReadAgiFiles(List<MaterialData> materialDataList, string agiOutputPath,
            string userName, bool raiseEvents = true, bool forceExplode = false)
        {
            // Recreated for each material, so it only ever holds the nestings of the current file.
            List<PlateNesting> plateNestings = null;
            string agiFilePath;

            // Gathers the parent nestings of all materials and is what the method returns, even
            // when the loop stops early on cancel.
            var list = new List<PlateNesting>();

            try
            {
                foreach (var materialData in materialDataList)
                {
                    plateNestings = new List<PlateNesting>();
                    agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());
                    // A material without a file is skipped without loading, saving or raising an
                    // event, but a pending cancel still ends the whole loop here.
                    if (!File.Exists(agiFilePath))
                    {
                        if (CancelPending)
                        {
                            break;
                        }

                        continue;
                    }

                    var tempPlateNesting = new List<PlateNesting>();

                    // The code below works on the connection field after this load; when it is
                    // null, nothing is merged or saved and only the event and the cancel check
                    // run.
                    LoadAgiRin(agiFilePath);

                    if (connection != null)
                    {
                        // Holds the format keys that parent nestings use, so that every other
                        // format can be treated as unused below.
                        var formatKeys = new List<string>();
                        var parentAgiInfoChanged = false;

                        if (connection.ParentAGIs != null && connection.ParentAGIs.Count > 0)
                        {
                            //Load parents at first
                            foreach (var agi34Format in connection.ParentAGIs)
                            {
                                List<PlateNesting> parentPlateNestings = CreatePlateNestings(agi34Format,
                                    FormatToStockPlate(connection.Formats[agi34Format.Key]), forceExplode);

                                // Only the first nesting's FormatKey is recorded, so a format
                                // counts as used only when it is the key on the first nesting a
                                // parent yields.
                                formatKeys.Add(parentPlateNestings[0].FormatKey);

                                tempPlateNesting.AddRange(parentPlateNestings);

                                if (string.IsNullOrEmpty(agi34Format.Name))
                                {
                                    // A parent without a name takes the name of its first nesting,
                                    // which is one of the changes the save below writes back.
                                    agi34Format.Name = parentPlateNestings[0].Name;
                                }

                                if (!string.IsNullOrWhiteSpace(userName))
                                {
                                    agi34Format.Attributes.SetValue("LastEditor", userName);
                                }

                                parentAgiInfoChanged = true;
                            }

                            list.AddRange(tempPlateNesting);
                            foreach (var plateNesting in tempPlateNesting)
                            {
                                plateNestings.Add(plateNesting);
                            }
                        }

                        if (connection.Formats.Count > 0)
                        {
                            // Keys are collected first so that connection.Formats is not changed
                            // while it is being enumerated.
                            var unusedFormatKeys = new List<string>();
                            foreach (AgiModels.AgiFormat format in connection.Formats)
                            {
                                if (!formatKeys.Exists(o => o == format.Key))
                                {
                                    // For example, with formats A, B and C and parents whose first
                                    // nestings use A and B, only C is removed, along with any
                                    // stock plate whose FormatReference is C.
                                    unusedFormatKeys.Add(format.Key);
                                }
                            }

                            if (unusedFormatKeys.Count > 0)
                            {
                                foreach (var formatKey in unusedFormatKeys)
                                {
                                    if (materialData.StockPlates != null)
                                    {
                                        materialData.StockPlates.Remove(materialData.StockPlates.Find(x => x.FormatReference == formatKey));
                                    }

                                    connection.Formats.Remove(formatKey);
                                }

                                parentAgiInfoChanged = true;
                            }
                        }

                        // The flag tells SaveAgiRin whether parent names, editor attributes or the
                        // format list were changed.
                        SaveAgiRin(parentAgiInfoChanged, null);

                        if (plateNestings != null)
                        {
                            // Each nesting of this material gets the same date, taken from its AGI
                            // file.
                            var agiFileDate = GetAgiFileDate(materialData);
                            // Stamps the date on the nestings read from this material's file.
                            tempPlateNesting.ForEach(o => o.FileDateUTC = agiFileDate);

                            foreach (var plateNesting in plateNestings)
                            {
                                plateNesting.FileDateUTC = agiFileDate;

                                if (materialData.PlateNestings == null)
                                {
                                    materialData.AddPlateNesting(plateNesting);
                                    continue;
                                }

                                // Nestings are matched to the material's existing ones by name;
                                // only unmatched ones are added, and a match only has its Stage
                                // copied.
                                var sameNestings = materialData.PlateNestings
                                    .Where(x => x.Name == plateNesting.Name).ToList();
                                if (sameNestings.Count > 0)
                                {
                                    // With Multiplicity above 1, every existing nesting of that
                                    // name takes the new Stage, whatever its own multiplicity.
                                    if (plateNesting.Multiplicity > 1)
                                    {
                                        foreach (var sameNesting in sameNestings)
                                        {
                                            sameNesting.Stage = plateNesting.Stage;
                                        }

                                        continue;
                                    }

                                    // With Multiplicity 1 or less, only existing entries of equal
                                    // name and multiplicity are updated. If the name exists only
                                    // with another multiplicity, for example 3 against 1, the
                                    // nesting is neither updated nor added.
                                    sameNestings = materialData.PlateNestings
                                        .Where(x => x.Name == plateNesting.Name && x.Multiplicity == plateNesting.Multiplicity).ToList();
                                    foreach (var sameNesting in sameNestings)
                                    {
                                        sameNesting.Stage = plateNesting.Stage;
                                    }

                                    continue;
                                }

                                materialData.AddPlateNesting(plateNesting);
                            }
                        }
                    }

                    if (raiseEvents)
                    {
                        // The event gets tempPlateNesting, which is empty when the connection is
                        // null or has no parent AGIs.
                        RaiseAgiFileReadEvent(agiFilePath, materialData, tempPlateNesting);
                    }

                    // Checked after each material that has a file, so cancelling keeps the
                    // nestings already read and merged.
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

            return list;
        }
    }
}
