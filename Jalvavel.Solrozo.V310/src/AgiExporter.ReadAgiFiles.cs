/*
 * Reads the nesting output file for each material and turns it into plate nesting records. For
 * each material whose file exists, LoadAgiRin fills the shared context. Each nesting in it is
 * converted through its format into plate nestings. Formats that no nesting used are dropped from
 * both the context and the material's stock plates, and SaveAgiRin writes the context back. The
 * new records are then stamped with the file date and merged into the material's own list, and a
 * read event can be raised for each file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgiModels;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V310

{

    internal partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// forceExplode is passed unchanged to CreatePlateNestings, while raiseEvents only decides
        /// whether RaiseAgiFileReadEvent is called for each file read.
        /// </summary>
        public override List<PlateNesting> ReadAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false)
        {
            // Collects records across all materials and is the return value, whereas ret and
            // currentPlateNestings are rebuilt for each material.
            List<PlateNesting> agiPlateNestings = new List<PlateNesting>();
            List<PlateNesting> ret = null;

            try
            {

                foreach (MaterialData p in materialDataList)
                {
                    ret = new List<PlateNesting>();
                    // A material whose file is missing is skipped without error, but the cancel
                    // check at the end of the loop still runs for it.
                    string fullPath = Path.Combine(agiOutputPath, p.GetFileName());
                    if (File.Exists(fullPath))
                    {
                        List<PlateNesting> currentPlateNestings = new List<PlateNesting>();

                        // The steps below read context, which this call is expected to fill from
                        // the file. If context is null, nothing is converted or saved, but the
                        // read event still gets an empty list.
                        LoadAgiRin(fullPath);

                        if (context != null)
                        {
                            List<string> addedFormats = new List<string>();
                            bool addFormats = false;

                            if (context.nestings != null && context.nestings.Count > 0)
                            {
                                foreach (dynamic agiPlateNesting in context.nestings)
                                {
                                    // The nesting's FormatKey selects its entry in
                                    // context.formats, and that format becomes the stock plate
                                    // passed in. One nesting from the file can yield several
                                    // records.
                                    List<PlateNesting> newPlateNestings = CreatePlateNestings(agiPlateNesting, FormatToStockPlate(context.formats[agiPlateNesting.FormatKey]), forceExplode);
                                    currentPlateNestings.AddRange(newPlateNestings);
                                    // Only the first record's FormatKey is counted as used, and
                                    // this list decides which formats survive the cleanup below.
                                    addedFormats.Add(newPlateNestings[0].FormatKey);

                                    // A nesting with no name takes the first generated record's
                                    // name, so the context written back by SaveAgiRin carries that
                                    // name.
                                    if (string.IsNullOrEmpty(agiPlateNesting.Name))
                                    {
                                        agiPlateNesting.Name = newPlateNestings[0].Name;
                                    }
                                    if (!string.IsNullOrWhiteSpace(userName))
                                    {
                                        agiPlateNesting.ListPlatesPageSettings.Add("userName", userName);
                                    }
                                    // Any nesting, or any unused format found below, sets the flag
                                    // that is passed to SaveAgiRin.
                                    if (!addFormats)
                                    {
                                        addFormats = true;
                                    }
                                }

                                agiPlateNestings.AddRange(currentPlateNestings);
                                foreach (PlateNesting pn in currentPlateNestings)
                                {
                                    ret.Add(pn);
                                }
                            }

                            if (context.formats.Count > 0)
                            {
                                List<string> unusedFormats = new List<string>();
                                foreach (AgiFormat format in context.formats)
                                {
                                    // Unused keys are gathered first and removed afterwards,
                                    // because context.formats is being enumerated here.
                                    if (!addedFormats.Exists(f => f == format.Key))
                                    {
                                        unusedFormats.Add(format.Key);
                                    }
                                }

                                if (unusedFormats.Count > 0)
                                {
                                    foreach (string formatKey in unusedFormats)
                                    {
                                        if (p.StockPlates != null)
                                        {
                                            // The material's stock plate that refers to the unused
                                            // format is removed as well, so the material and the
                                            // context list the same formats.
                                            p.StockPlates.Remove(p.StockPlates.Find(s => s.FormatReference == formatKey));
                                        }
                                        context.formats.Remove(formatKey);
                                    }
                                    if (!addFormats)
                                    {
                                        addFormats = true;
                                    }
                                }
                            }

                            SaveAgiRin(addFormats, null);

                            if (ret != null)
                            {
                                // Every record from this file gets the file date, so merged and
                                // newly added entries carry the same timestamp.
                                DateTime agiFileDate = base.GetAgiFileDate(p);
                                currentPlateNestings.ForEach(nesting => nesting.FileDateUTC = agiFileDate);

                                foreach (PlateNesting pn in ret)
                                {
                                    pn.FileDateUTC = agiFileDate;

                                    if (p.PlateNestings == null)
                                    {
                                        p.AddPlateNesting(pn);
                                    }
                                    else
                                    {
                                        // Existing records are matched to the new one by exact,
                                        // case-sensitive name.
                                        List<PlateNesting> list = ((IEnumerable<PlateNesting>)p.PlateNestings).Where(s => s.Name.Equals(pn.Name)).ToList();
                                        if (list != null && list.Count > 0)
                                        {

                                            // If multiplicity is above 1, the stage is copied to
                                            // the same-named records. Otherwise the match list is
                                            // replaced by the records that HasPart reports as
                                            // holding a part named pn.Name. For example, pn named
                                            // X with multiplicity 1 updates the records containing
                                            // part X.
                                            if (pn.Multiplicity > 1)
                                            {
                                                foreach (PlateNesting plateNesting in list)
                                                {
                                                    plateNesting.Stage = pn.Stage;
                                                }
                                            }
                                            else
                                            {
                                                list = ((IEnumerable<PlateNesting>)p.PlateNestings).Where(s => s.HasPart(pn.Name)).ToList();

                                                foreach (PlateNesting plateNesting in list)
                                                {
                                                    plateNesting.Stage = pn.Stage;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Only names not yet present are added, so reading the
                                            // same file again does not duplicate records.
                                            p.AddPlateNesting(pn);
                                        }
                                    }

                                }
                            }
                        }

                        if (raiseEvents)
                        {
                            // The event receives only this file's records, not the running total.
                            base.RaiseAgiFileReadEvent(fullPath, p, currentPlateNestings);
                        }
                    }

                    // Cancellation is checked only after a material is finished, so its file is
                    // saved and merged first, and the records gathered so far are still returned.
                    if (base.CancelPending)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return agiPlateNestings;
        }
    }
}
