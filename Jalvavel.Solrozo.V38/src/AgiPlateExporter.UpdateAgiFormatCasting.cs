/*
 * Copies each stock plate's casting production into the matching nestings of the material's AGI
 * file, then saves the file. The file is looked for in the result path first, then in a subfolder
 * named by the material code. After LoadAgiRin, the agiSession field supplies the identity formats
 * to match against.
 */
using System;
using System.IO;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using System.ComponentModel.Design;
using AgiFormats;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        #region Public Methods

        public override void UpdateAgiFormatCasting(MaterialData md)
        {
            // With no plates the file is never opened.
            if (md.StockPlates == null || md.StockPlates.Count == 0)
                return;
            try
            {
                string agiFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                if (!File.Exists(agiFile))
                {
                    // A zero code gives no fallback folder.
                    if (md.MaterialCodeId != 0)
                        agiFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.MaterialCodeId.ToString(), md.GetFileName());
                }
                if (!File.Exists(agiFile))
                    return;

                LoadAgiRin(agiFile);
                if (agiSession != null)
                    if (agiSession.Identity.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Info, agiSession.Identity.Count + "Identity remove:");
                        foreach (StockPlate item in md.StockPlates)
                        {
                            foreach (var format in agiSession.Identity)
                            {
                                AgiFormat af = (AgiFormat)format;
                                // A format matches if its identifier equals the plate id or its
                                // key equals the plate's format reference; it is skipped only when
                                // both differ.
                                if (af.Identifier != item.Id.ToString() && af.Key != item.FormatReference)
                                    continue;
                                UpdateAgiNestingFormatCasting(item.CastingProduction, this.FindNestings(af.Key, agiSession.Document, item.FileName));
                            }
                        }
                        // Saved once for all plates, and only when identities exist.
                        SaveAgiRin(true, null);

                    }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        #endregion Public Methods
    }
}
