/*
 * For each material, reads the material's file from the output folder, turns every nesting in it
 * into plate nestings, drops formats that no nesting used, saves the file and merges the new
 * nestings into the material. LoadAgiRin, CreatePlateNestings, FormatToStockPlate and SaveAgiRin
 * all work through the shared connection field, so each file is loaded, edited and saved before
 * the next material's file replaces it. Nestings from every file read are gathered into the
 * returned list, and a material whose file does not exist adds nothing. A pending cancel ends the
 * loop once the current material is done.
 */
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;

namespace Jalvavel.Solrozo.V37
{
    internal partial class AgiFileGenerator : Base.Applications.AgiApplication
    {
        /// <summary>
        /// forceExplode is passed to CreatePlateNestings unchanged, raiseEvents only controls the
        /// read event, and a non-blank userName is written as "logName" into every nesting's
        /// attributes.
        /// </summary>
        public override List<PlateNesting> ReadAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false)
        {
            List<PlateNesting> plateNestings;
            string fileName;

            List<PlateNesting> plateNestingResult = new List<PlateNesting>();

            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    // Reset for each material, so only this file's nestings are merged into this
                    // material.
                    plateNestings = new List<PlateNesting>();
                    fileName = Path.Combine(agiOutputPath, materialData.GetFileName());
                    if (File.Exists(fileName))
                    {
                        List<PlateNesting> fileNestings = new List<PlateNesting>();
                        LoadAgiRin(fileName);

                        if (connection != null)
                        {
                            bool _changed = false;

                            List<string> addedPlates = new List<string>();
                            List<PlateNesting> plateNestingInterface;
                            if (connection.nesting != null && connection.nesting.Count > 0)
                            {
                                foreach (dynamic nesting in connection.nesting)
                                {
                                    // The nesting's format is looked up in listFormat by
                                    // nesting_format, and the first result's FormatKey marks that
                                    // format as used. Because index 0 is read, CreatePlateNestings
                                    // must return at least one plate nesting for each nesting.
                                    plateNestingInterface = CreatePlateNestings(nesting, FormatToStockPlate(connection.listFormat[nesting.nesting_format]), forceExplode);
                                    fileNestings.AddRange(plateNestingInterface);
                                    addedPlates.Add(plateNestingInterface[0].FormatKey);

                                    // A blank name is filled in from the first plate nesting,
                                    // which changes the file content before it is saved.
                                    if (string.IsNullOrEmpty(nesting.nesting_name))
                                        nesting.nesting_name = plateNestingInterface[0].Name;

                                    if (!string.IsNullOrWhiteSpace(userName)) nesting.attributes.SetValue("logName", userName);

                                    // Any nesting sets the flag, so SaveAgiRin gets true whenever
                                    // the file had at least one nesting or lost a format.
                                    if (!_changed) _changed = true;
                                }

                                plateNestingResult.AddRange(fileNestings);
                                foreach (PlateNesting plateNesting in fileNestings)
                                {
                                    plateNestings.Add(plateNesting);
                                }
                            }

                            if (connection.listFormat.Count > 0)
                            {
                                // Unused keys are collected first and removed in a second loop,
                                // because removing from listFormat while enumerating it would
                                // break the enumeration. Example: formats A, B and C with nestings
                                // on A and C means B is removed from listFormat and from the
                                // material's StockPlates.
                                List<string> removeFormats = new List<string>();
                                foreach (AgiModel.AgiFormat rinFormat in connection.listFormat)
                                {
                                    if (!addedPlates.Exists(pKey => pKey == rinFormat.Key))
                                        removeFormats.Add(rinFormat.Key);
                                }

                                if (removeFormats.Count > 0)
                                {
                                    foreach (string formatKey in removeFormats)
                                    {
                                        if (materialData.StockPlates != null)
                                        {
                                            // When no stock plate has this key, Find yields null
                                            // and no matching plate is removed.
                                            materialData.StockPlates.Remove(materialData.StockPlates.Find(sP => sP.FormatKey == formatKey));
                                        }
                                        connection.listFormat.Remove(formatKey);
                                    }

                                    if (!_changed) _changed = true;
                                }
                            }

                            // Called even when nothing changed; the flag passes that on.
                            SaveAgiRin(_changed, null);

                            if (plateNestings != null)
                            {
                                var agiFileDate = base.GetAgiFileDate(materialData);
                                // Only this file's nestings get this material's file date.
                                fileNestings.ForEach(resultNesting => resultNesting.FileDateUTC = agiFileDate);
                                foreach (PlateNesting newNesting in plateNestings)
                                {
                                    newNesting.FileDateUTC = agiFileDate;
                                    if (materialData.PlateNestings != null)
                                    {
                                        // If the material already holds nestings with this Key,
                                        // only their Stage is copied from the new nesting and the
                                        // new one is skipped by continue, whatever its
                                        // Multiplicity.
                                        List<PlateNesting> removePlateNesting = materialData.PlateNestings.Where(plateNesting => plateNesting.Key == newNesting.Key).ToList();

                                        if (removePlateNesting != null
                                            && removePlateNesting.Count > 0)
                                        {
                                            if (newNesting.Multiplicity > 1)
                                            {
                                                foreach (PlateNesting plateNesting in removePlateNesting)
                                                {
                                                    plateNesting.Stage = newNesting.Stage;
                                                }
                                                continue;
                                            }
                                            else
                                            {
                                                removePlateNesting = materialData.PlateNestings.Where(plateNesting => plateNesting.Key == newNesting.Key).ToList();
                                                foreach (PlateNesting plateNesting in removePlateNesting)
                                                {
                                                    plateNesting.Stage = newNesting.Stage;
                                                }
                                                continue;
                                            }
                                        }
                                    }
                                    // Reached only by keys the material does not yet hold, or by
                                    // every new nesting when PlateNestings is null.
                                    materialData.AddPlateNesting(newNesting);
                                }
                            }
                        }

                        // Fires for every file that exists, with that file's nestings, which is an
                        // empty list when connection was null.
                        if (raiseEvents)
                            base.RaiseAgiFileReadEvent(fileName, materialData, fileNestings);
                    }

                    // Checked only between materials, so a file already started is always read and
                    // saved to the end.
                    if (base.CancelPending)
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Holds the nestings of all files read, including those whose key already existed on
            // the material and so were not added to it.
            return plateNestingResult;
        }
    }
}
