/*
 * Rewrites format identifiers in each material's file using the given old-to-new id map, then
 * stamps the material's plate nestings with a file date when anything changed. For each material
 * the file path is built from the output folder and the material's file name, and materials
 * without an existing file are skipped. Each file goes through LoadAgiRin, then renaming over the
 * shared connection's formats, then SaveAgiRin, so the load must come before the formats are read.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using AgiModels;
using Jalvavel.Solrozo.Base.Applications;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : AgiApplication
    {
        #region Methods (1) 
        override public void UpdateFormatsIds(List<MaterialData> materialDataList, string agiOutputPath, Dictionary<int, int> newFormatsIds)
        {
            string agiFilePath = null;
            // A null map returns before any file is touched. An empty map still loads and saves
            // every existing file, with result left false.
            if (newFormatsIds == null)
                return;

         try
         {
            foreach (MaterialData md in materialDataList)
            {
                agiFilePath = Path.Combine(agiOutputPath, md.GetFileName());
                if (!File.Exists(agiFilePath))
                    continue;

                LoadAgiRin(agiFilePath);

                // When there is no connection after loading, the file is skipped without a save.
                if (connection != null)
                {
                    var result = false;
                    if (connection.Formats.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Info, connection.Formats.Count + " formats found");

                        // Each old id renames at most one format, the first whose identifier
                        // matches; later duplicates keep the old id. A format already renamed is
                        // skipped, so with chained mappings (5→7 and 7→9) it is not renamed twice.
                        var renamedFormats = new HashSet<AgiFormat>();
                        // Identifiers are compared as strings, so key 5 matches "5" but not "05".
                        foreach (int key in newFormatsIds.Keys)
                        {
                            foreach (AgiFormat format in connection.Formats)
                            {
                                if (format.Identifier != key.ToString() || renamedFormats.Contains(format))
                                {

                                    continue;
                                }
                                format.Identifier = newFormatsIds[key].ToString();
                                renamedFormats.Add(format);
                                Log.WriteLog(LogEventType.Info, String.Format("Connot find format with id: {0}  replace it with: {1}", key, newFormatsIds[key]), "", "");
                                result = true;
                                break;
                            }
                        }

                        // The save is called whether or not any format was renamed, and the result
                        // flag is passed along to it.
                        SaveAgiRin(result, null);
                        if (result)
                        {
                            if (md.PlateNestings != null)
                            {
                                // The date is taken after the save, and that one value is assigned
                                // to every plate nesting of this material.
                                var agiFileDate = GetAgiFileDate(md);
                                md.PlateNestings.ForEach(pn => pn.FileDateUTC = agiFileDate);
                            }
                        }//if result
                    }//if formats found
                }//if connection != null
            }//foreach (MaterialData md in materialDataList)
         }
         catch (Exception ex)
         {
             throw ex;
         }
            
        }//public override void UpdateFormatsIds(List<MaterialData> materialDataList, string agiOutputPath, Dictionary<int, int> newFormatsIds)

        #endregion Methods 
    }



}
