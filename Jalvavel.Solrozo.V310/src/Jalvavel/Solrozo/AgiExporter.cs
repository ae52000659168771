/*
 * Builds one Agi file from a single material record. It resets the shared context, loads the
 * material values and then the contour, stock, plate and hole arrays from the record's lists, sets
 * the kerf gaps and saves the file. After saving it writes clamp templates, gives every plate
 * nesting a date from GetAgiFileDate and raises a file-created event. Each Init call runs before
 * its matching Set call.
 */
using System;
using Jalvavel.Solrozo.Base.Model;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

using System.Data.SqlClient;
using System.Xml.XPath;

namespace Jalvavel.Solrozo
{
    namespace V310
    {
        partial class AgiExporter : Base.Applications.AgiApplication
        {
            void CreateAgiFiles(MaterialData md, string agiOutputPath, int dprGenerationMethod, int mefId)
            {   
                string agiFilePath=System.IO.Path.Combine(agiOutputPath, md.GetFileName());

                // The shared context is reset before anything is written into it, so values from
                // an earlier record do not remain.
                this.InitializeAgiRin();
                try
                {
                    context.SetMateralArray(md.WsName, md.Thickness, md.MaterialCode);
                }catch(Exception ex)
                {
                    // The failure is logged and rethrown, so no arrays are filled and no file is
                    // saved for this record.
                    Log.WriteLog(LogEventType.Error, "AgiBase.SetMateralArray() 호출중 익셉션이 발생했습니다.", "", "");
                    throw ex;
                }

                if (md.NestParts != null && md.NestParts.Count > 0)
                {
                    this.InitContourArrays(context.ContourArrays);
                    this.SetContourArrays(context.ContourData, md.NestParts, mefId);
                }

                if (md.StockPlates != null && md.StockPlates.Count > 0)
                {
                    this.InitStockArrays(context.StockArrays);
                    this.SetStockArrays(context.StockData, md.StockPlates);
                }

                // Plate arrays are reset even when the record has no plate nestings, unlike the
                // contour and stock arrays.
                this.InitPlateArrays(context.PlateArrays);

                if (md.PlateNestings != null && md.PlateNestings.Count > 0)
                {
                    this.InitHoleArrays(context.HoleArrays);
                    this.SetPlateArrays(context.PlateData, md.PlateNestings, dprGenerationMethod, md.MaterialCodeTyp, md.ProfileCategory);
                }

                // The fourth kerf value is always passed as zero.
                context.SetKerf(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);
                // OutputPath is cleared, and the target path is passed to SaveAgiRin as an
                // argument.
                context.OutputPath = string.Empty;

                SaveAgiRin(true,  agiFilePath);

                {
                    if (md.PlateNestings != null && md.PlateNestings.Count > 0)
                    {
                        this.WriteClampTemplates(md.PlateNestings, md.WsName, agiFilePath);
                    }

                    // This runs for an empty list too, where ForEach does nothing.
                    if (md.PlateNestings != null)
                    {
                        var agiFileDate = GetAgiFileDate(md);

                        md.PlateNestings.ForEach(pl => pl.FileDateUTC = agiFileDate);
                    }
                }

                this.RaiseAgiFileCreatedEvent(agiFilePath, md);


            }
        }
    }
}
