/*
 * Rewrites format identifiers in saved AGI material files using an old-to-new id map. For each
 * material whose file exists in the output folder, the file is loaded with LoadAgiRin, and the
 * shared connection field is read afterwards. Matching format identifiers are then replaced and
 * the file is saved. When any format changed, every plate nesting of that material gets the file
 * date as its FileDateUTC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Model;
using AgiFormatCatalog;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {
        public override void UpdateFormatsIds(List<MaterialData> materialDataList, string agiOutputPath,
            Dictionary<int, int> newFormatsIds)
        {
            // A null map means there is nothing to rename, so no file is loaded or saved.
            if (newFormatsIds == null)
                return;

            try
            {
                foreach (var materialData in materialDataList)
                {
                    string filePath = Path.Combine(agiOutputPath, materialData.GetFileName());
                    // A material without a file in the output folder is skipped without logging.
                    if (!File.Exists(filePath))
                        continue;
                    LoadAgiRin(filePath);

                    if (connection != null)
                    {
                        bool RinFileUpdated = false;

                        // A file with no formats is neither saved nor has its nestings' dates
                        // changed.
                        if (connection.Formats.Count > 0)
                        {
                            Log.WriteLog(LogEventType.Information, connection.Formats.Count + " formats found.");

                            // Each old id renames only the first format carrying it, because of
                            // the break below. A format already renamed is skipped, so with
                            // chained maps such as 1→2 and 2→3 it is not renamed twice.
                            var renamedFormats = new HashSet<AgiFormat>();
                            foreach (var currentFormatId in newFormatsIds.Keys)
                            {
                                foreach (AgiFormat agiFormat in connection.Formats)
                                {
                                    // Identifiers are compared as text, so key 7 matches only the
                                    // identifier "7", not "07".
                                    if (agiFormat.Identifier == currentFormatId.ToString() && !renamedFormats.Contains(agiFormat))
                                    {
                                        agiFormat.Identifier = newFormatsIds[currentFormatId].ToString();
                                        renamedFormats.Add(agiFormat);
                                        Log.WriteLog(LogEventType.Information,
                                            $"Format id for format: {currentFormatId} was updated to: {newFormatsIds[currentFormatId]}. ", "", "");
                                        RinFileUpdated = true;
                                        break;
                                    }
                                }
                            }

                            // SaveAgiRin is called even when nothing was renamed, and is passed
                            // whether any format changed.
                            SaveAgiRin(RinFileUpdated, null);

                            if (RinFileUpdated)
                            {
                                if (materialData.PlateNestings != null)
                                {
                                    // The date is fetched only after saving, and all nestings of
                                    // this material receive that same value.
                                    DateTime agiFileDate = GetAgiFileDate(materialData);
                                    materialData.PlateNestings.ForEach(plateNesting => { plateNesting.FileDateUTC = agiFileDate; });
                                }
                            }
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
