/*
 * Updates the casting of a material's stock plates inside a saved result file. The file is looked
 * for in the result path and then in a subfolder named after the material code. It is loaded, and
 * the shared context field is then read. Every pairing of a plate with a matching format is passed
 * to ChangeCast before a single save.
 */
using System;
using System.IO;
using AgiModels;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
    partial class AgiExporter : AgiApplication
    {
        public override void UpdateAgiFormatCasting(MaterialData md)
        {

            // With no plates there is nothing to update, so the file is not even looked for.
            if (md.StockPlates == null || md.StockPlates.Count == 0)
                return;
            try
            {
                string agiFileName = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                if (!File.Exists(agiFileName))
                {
                    // A zero code skips this fallback; code 42 would give result path, then 42,
                    // then the file name.
                    if (md.MaterialCodeId != 0)
                        agiFileName = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.MaterialCodeId.ToString(), md.GetFileName());
                }

                // If the file is in neither place, the method returns and changes nothing.
                if (!File.Exists(agiFileName))
                    return;

                LoadAgiRin(agiFileName);
                if (context != null)
                {
                    if (context.Format.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Info, context.Format.Count + " NewFormat");
                        foreach (StockPlate sp in md.StockPlates)
                        {
                            foreach (AgiFormat format in context.Format)
                            {
                                // A plate matches a format by its Id text or by its
                                // FormatReference. One plate can match several formats, and each
                                // match calls ChangeCast.
                                if (format.Identifier == sp.Id.ToString() || format.Key == sp.FormatReference)
                                    ChangeCast(sp.CastingProduction, GetFormatKey(format.Key, context.MaterialRef, sp.FileName));
                            }
                        }

                        // The file is saved once, after all plates are done, and only when the
                        // context has formats.
                        SaveAgiRin(true, null);
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception and keeps its original stack trace.
                throw;
            }
        }

    }
}
