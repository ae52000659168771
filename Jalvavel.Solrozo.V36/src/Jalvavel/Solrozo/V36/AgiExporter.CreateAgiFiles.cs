/*
 * Builds one AGI file per material through the shared RIN connection. The connection is reset
 * first, then given the material parameters, contour parts, stock plates, a boundary gap and
 * nestings, in that order. Each part, plate or nesting step runs only when its list has items, and
 * each reserves rim first. Cutting data is then generated and the file saved. Afterwards zones are
 * exported, the nestings are flagged, and an event reports the created file.
 */
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.IO;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {
        private void CreateAgiFiles(MaterialData md, string agiOutputPath, int dprGenerationMethod, int mefId)
        {
            string agiFilePath = Path.Combine(agiOutputPath, md.GetFileName());

            InitializeAgiRin();

            try
            {
                // A failure is logged and rethrown, so nothing is saved for this material.
                connection.RINSetMaterialParameter(md.WsName, md.Thickness, md.MaterialCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, "An exception occurred in CreateAgiFiles AGIRIN.RINSetMaterialParameter", "", "");
                throw ex;
            }

            if (md.NestParts != null && md.NestParts.Count > 0)
            {
                RINReserveRim(connection.RINGetRimCount);
                RINCreateContourPartsV33(connection.RINContourParts, md.NestParts, mefId);
            }

            if (md.StockPlates != null && md.StockPlates.Count > 0)
            {
                RINReserveRim(connection.RINGetRimCount);
                CreateStPlates(connection.RINStockPlates, md.StockPlates);
            }

            // Runs unconditionally, after parts and plates but before nestings.
            RINCreateBoundaryGapEx(connection.RINGetRimCount);

            if (md.PlateNestings != null && md.PlateNestings.Count > 0)
            {
                RINReserveRim(connection.RINGetRimCount);
                RINCreateRemnantNestingV36(connection.RINNestings, md.PlateNestings, dprGenerationMethod, md.MaterialCodeTyp, md.ProfileCategory);
            }

            connection.RINMakeCuttingDataEx(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);

            connection.MouthsPattern = AGIRINConstant.DefaultMouthsPattern;
            SaveAgiRin(true, agiFilePath);

            if (md.PlateNestings != null && md.PlateNestings.Count > 0)
            {
                ExportZones(md.PlateNestings, agiFilePath);
            }

            // Unlike zone export, this also runs for an empty list, where it does nothing. The
            // date is read once, so every nesting gets the same timestamp.
            if (md.PlateNestings != null)
            {
                var agiFileDate = GetAgiFileDate(md);
                md.PlateNestings.ForEach(p =>
                    {
                        p.HasAgiFile = true;
                        p.FileDateUTC = agiFileDate;
                    });
            }

            // Raised last, so handlers see the saved file and updated nestings.
            RaiseAgiFileCreatedEvent(agiFilePath, md);
        }
    }
}
