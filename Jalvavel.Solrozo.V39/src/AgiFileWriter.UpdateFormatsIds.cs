/*
 * For each material, opens its file under the output folder, rewrites format identifiers using an
 * old-to-new id map, and passes whether anything changed to SaveAgiRin. When a rename happened, it
 * also stamps the material's plate nestings with the file's date. The formats are read from the
 * agiContext field, which is checked after each LoadAgiRin call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V39
{
    partial class AgiFileWriter : AgiApplication
    {
          public override void UpdateFormatsIds(List<MaterialData> materialDataList, string agiOutputPath, Dictionary<int, int> newFormatsIds)
        {
            string agiFilePath;

            // A null map ends the call before any file is read; an empty map still loads each file
            // but renames nothing.
            if (newFormatsIds == null)
            {
                return;
            }

            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());
                    // Materials whose file is absent are skipped without logging.
                    if (!File.Exists(agiFilePath))
                        continue;

                    LoadAgiRin(agiFilePath);

                    // A null context skips the file without calling SaveAgiRin.
                    if (agiContext == null)
                    {
                        continue;
                    }

                    bool found = false;

                    if (agiContext.Formats.Count > 0)
                    {
                        Log.WriteLog(LogEventType.MessageGUI, agiContext.Formats.Count + ResourceStrings.Lookup(12693));

                        // Keys are visited in dictionary order; formats already renamed are skipped,
                        // so with chained mappings (5→7 and 7→9) a format renamed to 7 is not
                        // renamed again to 9.
                        var renamedFormats = new HashSet<AgiFormatCatalog.AgiFormat>();
                        foreach (int oldFormatId in newFormatsIds.Keys)
                        {
                            foreach (AgiFormatCatalog.AgiFormat format in agiContext.Formats)
                            {
                                // Identifiers are compared as strings, so id 5 matches "5" but not
                                // "05".
                                if (format.Identifier != oldFormatId.ToString() || renamedFormats.Contains(format))
                                {
                                    continue;
                                }

                                format.Identifier = newFormatsIds[oldFormatId].ToString();
                                renamedFormats.Add(format);

                                Log.WriteLog(LogEventType.MessageGUI, string.Format("Change format Id:{0} by {1}", oldFormatId, newFormatsIds[oldFormatId]), "", "");

                                found = true;

                                // Each old id renames at most one format: the first unrenamed
                                // match in list order.
                                break;
                            }
                        }

                        SaveAgiRin(found, null);

                        // Update Plate Nesting with file writing date
                        if (found && materialData.PlateNestings != null)
                        {
                            // All nestings of the material receive the same date from
                            // GetAgiFileDate.
                            var agiFileDate = GetAgiFileDate(materialData);
                            materialData.PlateNestings.ForEach(pn => pn.FileDateUTC = agiFileDate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
