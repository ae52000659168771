/*
 * Loads the AGI file for a material, finds each AGI format whose Identifier equals an old format
 * id key that also matches a stock plate Id, converts it with ChangeAgiFormatToNewAgiFormat, then
 * saves the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
    partial class AgiExporter : AgiApplication
    {
        public override void ChangeAgiFormats(MaterialData md , System.Collections.Generic.Dictionary<int, int> newFormatsIds)
        {
            // A null map returns before any file is loaded or saved.
            if (newFormatsIds == null) return;
            try
            {
                string fileName = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                // The file path joins the result folder with the material's file name; context is
                // checked only after this load.
                LoadAgiRin(fileName);

                // Update formatsId in Agi  and in StockPlate objects
                if (context != null)
                {
                    // With no formats, nothing is changed or saved.
                    if (context.Formats.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Information, context.Formats.Count + " AGI formats");
                        foreach (int currentOldFormatId in newFormatsIds.Keys)
                        {
                            // megkeressuk a formatId-nak megfelelo formatId-t RiN-ben
                            foreach (var item in context.Formats)
                            {
                                AgiModels.AgiFormat format = (AgiModels.AgiFormat)item;
                                // Matching compares text, so key 12 matches an Identifier of "12"
                                // but not "012".
                                if (format.Identifier == currentOldFormatId.ToString())
                                {
                                    // The matching stock plate is taken from the material by the
                                    // same old id, and formats without one are left unchanged.
                                    StockPlate stockPlateSearch = md.StockPlates.FirstOrDefault(p => p.Id == currentOldFormatId);
                                    if (stockPlateSearch != null)
                                    {
                                        ChangeAgiFormatToNewAgiFormat(format, stockPlateSearch, GetFormatKey(format.Key, context.FormatKeys));
                                    }
                                }
                            }
                        };
                        // rin mentése
                        SaveAgiRin(true, null);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while loading, matching or saving reaches the caller.
                throw ex;
            }
        }

      
    }
}
