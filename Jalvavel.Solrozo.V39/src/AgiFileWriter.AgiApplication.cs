using System;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using AgiFormatCatalog;
using Jalvavel.Solrozo.Base.Helpers;

namespace Jalvavel.Solrozo.V39
{
    partial class AgiFileWriter : AgiApplication
    {
#if !V40 && !V41
        public override void UpdateAgiFormatCasting(MaterialData md)
        {
            if (md.StockPlates == null || md.StockPlates.Count == 0) return;
            try
            {
                string agiFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                if (!File.Exists(agiFile))
                {
                    if (md.MaterialCodeId != 0)
                        agiFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(),
                            md.MaterialCodeId.ToString(), md.GetFileName());
                }

                if (!File.Exists(agiFile))
                    return;

                LoadAgiRin(agiFile);

                if (agiContext != null)
                {
                    if (agiContext._FormatData.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Debug, agiContext._FormatData.Count + "Casting Production : For Ressource : ");
                        foreach (StockPlate match in md.StockPlates)
                        {
                            foreach (AgiFormat format in agiContext._FormatData)
                            {
                                if (format.Identifier == match.Id.ToString()
                                        || format.Key == match.FormatReference)
                                {
                                    CastingAdd(match.CastingProduction, StockPlateFormat(format.Key, agiContext.encodageAttributeFormat, match.FileName));
                                }
                            }

                        }
                        SaveAgiRin(true);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
#endif
    }


}
