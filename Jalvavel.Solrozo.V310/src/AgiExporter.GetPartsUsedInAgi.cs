/*
 * Collects which plate orders are used by the exported .btl files of one nesting number. Each
 * matching file in the output folder is loaded through LoadAgiRin, skipping any path containing
 * "_stall_". When context is then set, the file's part list is read, and each part with a positive
 * numeric key and a positive nested quantity is recorded against the file name without extension.
 * SaveAgiRin(false) runs after each such file, before the next one loads.
 */
using AgiModels;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvavel.Solrozo.V310
{
    partial class AgiExporter : AgiApplication
    {
        public override PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null)
        {
            PartsUsedInAgi partsUsedInAgi = new PartsUsedInAgi(agiFileName);
            try
            {

                // With nesBon 12, the pattern "12_*.btl" matches files such as "12_A.btl" but not
                // "120_A.btl".
                var agiFile = System.IO.Directory.GetFiles(agiOutputPath, string.Format("{0}_*.btl", nesBon));

                for (var idx = 0; idx < agiFile.Length; idx++)
                {
                    var f = agiFile[idx];
                    if (f.Contains("_stall_"))
                        continue;


                    Log.WriteLog(LogEventType.Debug, "Loading Agi " + f);


                    LoadAgiRin(f);

                    if (context != null)
                    {
                        // Ottengo le parti con le relative ordinazioni
                        var KeyPlateNameNest = Path.GetFileNameWithoutExtension(f);

                        dynamic AgiPartDataManger = context.PartList;

                        List<AgiPart> AgiPartList = new List<AgiPart>();

                        foreach (AgiPart item in AgiPartDataManger)
                        {
                            AgiPartList.Add(item);
                        }

                        foreach (AgiPart item in AgiPartList)
                        {
                            // A key that cannot be converted yields -1, which the next check
                            // rejects.
                            int plateOrderId = item.Key.ToInt32(-1);

                            // A part that was not nested, or whose key is zero or negative, adds
                            // no entry.
                            if (!(plateOrderId > 0 && item.NestedQty > 0))
                                continue;

                            partsUsedInAgi.AddPartUsed(plateOrderId, KeyPlateNameNest);
                        }
                        SaveAgiRin(false);
                    }
                }

                Log.WriteLog(LogEventType.Debug, "Agi loading success");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns an empty result when no file matches.
            return partsUsedInAgi;
        }

    }
}
