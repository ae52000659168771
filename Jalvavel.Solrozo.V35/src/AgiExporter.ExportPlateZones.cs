/*
 * Two helpers that write plate data into files. ExportPlateZones opens file n once for each plate
 * that has zones, adds a sized zone template and a placed zone for every zone, then saves and
 * closes it. UpdageAgiWs loads the given file, updates its Ws name, thickness, material and gaps,
 * resets every plate to Standby, saves, and then stamps one file date onto each plate.
 */
using Nester;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// Add ZoneTemplates and Zones to a Document
        /// </summary>
        private void ExportPlateZones(List<PlateNesting> pnList, string n = null)
        {
            // A null or empty list does nothing.
            if (pnList != null && pnList.Count > 0)
            {
                Document docNest;
                // The same Document object is reused for every plate.
                docNest = new Document() as Document; //先に作っておく
                {
                    foreach (var item in pnList)
                    {
                        // A null Zones gives null here, which compares false, so plates without
                        // zones are skipped.
                        if (item.Zones?.Count > 0)
                        {
                            // Path n is reopened for each plate with zones, so three such plates
                            // give three open/save/close cycles on the same path.
                            docNest.FileOpen(n);
                            foreach (var z in item.Zones)
                            {
                                Ani.ZoneTemplate zoneTem = docNest.AddZoneTemplate(z.Length, z.Width, false);
                                docNest.CurrentNesting.AddZone(zoneTem, z.Position, false);
                            }
                            docNest.FileSave();
                            docNest.FileClose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wsパラメータを更新して、Optimization用にネストを準備する
        /// </summary>
        private void UpdageAgiWs(MaterialData md, string agiFilePath)
        {
            LoadAgiRin(agiFilePath);
            connection.UpdateWs(md.WsName, md.Thickness, md.MaterialCode);
            // The fourth gap is always set to 0.
            connection.SetGaps(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);
            SetOptimizeTrials(connection.OptimizeTrials);
            // Reset plates stages, so recalc all
            md.PlateNestings?.ForEach(plate => plate.Stage = SolrozoConstants.PlateNesting.NestingStage.Standby);
            SaveAgiRin(true, agiFilePath);

            if (md.PlateNestings != null)
            {
                var fileInfo = new AgiFileInfo();
                // The date is read once from md and then applied to each plate.
                fileInfo.agiFileDate = GetAgiFileDate(md);
                md.PlateNestings.ForEach(fileInfo.ApplyFileDate);
            }
        }
    }
}
