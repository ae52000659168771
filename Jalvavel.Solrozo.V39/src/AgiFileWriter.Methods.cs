/*
 * Collects, from every .agi file in a folder whose name starts with a given number, the parts that
 * were actually nested, keyed by part ID and tagged with the file's name. Each file is loaded with
 * LoadAgiRin, and its parts are read from the agiContext field, which is checked after each load.
 * Each context is then passed to SaveAgiRin(false) before the next file is loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agi34;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : Jalvavel.Solrozo.Base.Applications.AgiApplication
    {
        public override PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null)
        {
            PartsUsedInAgi result = new PartsUsedInAgi(agiFileName);

            try
            {
                // The pattern is a name prefix, so nesBon 12 matches both "12.agi" and "123.agi".
                var files = System.IO.Directory.GetFiles(agiOutputPath, nesBon.ToString() + "*.agi");
                for (var x = 0; x < files.Length; x++)
                {
                    string fileName = files[x];

                    if (fileName.Contains("StickersPrintSector"))
                        continue;

                    Log.WriteLog(LogEventType.Debug, "Agi: " + fileName);

                    LoadAgiRin(fileName);

                    // If there is no context after loading, the file adds nothing.
                    if (agiContext != null)
                    {
                        string itemCode = Path.GetFileNameWithoutExtension(fileName);
                        var parts = new List<AgiPart>();
                        foreach (dynamic dynPart in agiContext.Parts)
                        {
                            AgiPart part = (AgiPart)dynPart;
                            parts.Add(part);
                        }

                        // Only parts with a positive nested quantity and a key above zero are
                        // recorded.
                        foreach (var part in parts)
                        {
                            if (part.NestedQty > 0)
                            {
                                int partID = part.Key.ToInt32(-1);
                                if (partID > 0)
                                {
                                    result.AddPartUsed(partID, itemCode);
                                }
                            }
                        }

                        SaveAgiRin(false);
                    }

                }
                Log.WriteLog(LogEventType.Debug, "GetPartUsed Agi executed locally");
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
