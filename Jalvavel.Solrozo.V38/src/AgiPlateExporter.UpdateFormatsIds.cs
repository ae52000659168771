/*
 * Renumbers format identifiers inside per-material files under an output folder, following an
 * old-to-new id map. For each material whose file exists, LoadAgiRin is called, the formats in the
 * agiSession field are renamed, and SaveAgiRin is called. When at least one format changed, every
 * plate nesting of that material gets the date from GetAgiFileDate. Load, rename and save run per
 * file in that order, because agiSession is state shared between the calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using AgiFormats;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        public override void UpdateFormatsIds(List<MaterialData> materialDataList, string agiOutputPath, Dictionary<int, int> newFormatsIds)
        {
            // A null map returns before any file is opened or changed.
            if (newFormatsIds == null) return;
            string agiFilePath;
            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());
                    if (!File.Exists(agiFilePath))
                        continue;

                    LoadAgiRin(agiFilePath);
                    bool agiFileUpdated = false;

                    // With no session or no formats, nothing is saved and agiFileUpdated stays
                    // false, so the nesting dates stay unchanged.
                    if (agiSession != null && agiSession.Formats.Count > 0)
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, agiSession.Formats.Count + "Sobrescribiendo formatos");
                        // A format already renamed is skipped, so with chained mappings (5→7 and
                        // 7→9) a format renamed to 7 is not renamed again to 9.
                        var renamedFormats = new HashSet<AgiFormat>();
                        // For each old id, only the first matching format in session order is
                        // renamed, because of the break. With two formats both "5" and the map
                        // 5→7, only the first becomes "7".
                        foreach (var newFormatsId in newFormatsIds.Keys)
                        {
                            foreach (AgiFormat format in agiSession.Formats)
                            {
                                if (format.Identifier != newFormatsId.ToString() || renamedFormats.Contains(format)) continue;

                                Log.WriteLog(LogEventType.Debug, $"Sobrescribiendo formato; Anterior: {newFormatsId}; Nuevo: {newFormatsIds[newFormatsId]};", "", "");

                                format.Identifier = newFormatsIds[newFormatsId].ToString();
                                renamedFormats.Add(format);

                                agiFileUpdated = true;
                                break;
                            }
                        }
                        // This runs whenever the session has formats, even if nothing was renamed,
                        // and passes the flag along.
                        SaveAgiRin(agiFileUpdated, null);
                    }

                    if (!agiFileUpdated) continue;

                    if (materialData.PlateNestings == null) continue;

                    var agiFileDate = GetAgiFileDate(materialData);
                    // Every nesting of the material gets the same date, read after the save.
                    materialData.PlateNestings.ForEach(pn => pn.FileDateUTC = agiFileDate);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
