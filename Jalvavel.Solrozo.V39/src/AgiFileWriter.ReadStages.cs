/*
 * Reads the stages of a material's AGI file into plate nestings. The file path is built from the
 * output folder and the material's file name. LoadAgiRin is called on that path before agiContext
 * is read. Each entry of agiContext.stages becomes one PlateNesting with a key, name, stage,
 * lead-cut count, tools and nesting infos. The list is stored on materialData, and
 * SaveAgiRin(false, null) runs, only when at least one stage is present.
 */
using Jalvavel.Solrozo.V39;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.V39
{
    partial class AgiFileWriter : AgiApplication
    {
        public override List<PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath)
        {
            var plateNestings = new List<PlateNesting>();
            try
            {

                var agiFileName = System.IO.Path.Combine(agiOutputPath, materialData.GetFileName());
                if (!System.IO.File.Exists(agiFileName))
                {
                    // A missing file returns an empty list and leaves materialData.PlateNestings
                    // as it was.
                    return plateNestings;
                }
                LoadAgiRin(agiFileName);

                // With no context or no stages, nothing is saved and the empty list is returned.
                if (agiContext != null && agiContext.stages != null && agiContext.stages.Count > 0)
                {
                    foreach (dynamic stageAgi in agiContext.stages)
                    {
                        var plateNesting = new PlateNesting()
                        {
                            Key = (string)stageAgi.nummer,
                            Name = (string)stageAgi.beschreibung,
                            Stage = (Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage)this.ConvertToNestingStage(stageAgi),
                        };

                        if (stageAgi.anzMessKerben != null)
                        {
                            // When FindNodes("def_wz") returns null, the lead-cut count falls back
                            // to 0.
                            plateNesting.LeadCutNumber = (int)(stageAgi.anzMessKerben.FindNodes("def_wz") ?? 0);
                        }

                        List<GenericTool> tools = ConvertToTool(stageAgi);
                        // A null or empty tool result leaves TurretToolList unassigned rather than
                        // set to an empty list; nesting infos below follow the same rule.
                        if (tools != null && tools.Count > 0)
                        {
                            plateNesting.TurretToolList = new GenericToolList();
                            plateNesting.TurretToolList.AddRange(tools);
                        }


                        List<PlateNestingInfos> plateNestingInfos = GetPlateNestingInfos(stageAgi);
                        if (plateNestingInfos != null && plateNestingInfos.Count > 0)
                        {
                            plateNesting.PlateNestingInfos = plateNestingInfos;
                        }
                        plateNestings.Add(plateNesting);
                    }

                    // This is assigned only after the loop, so an exception from any stage
                    // conversion leaves materialData unchanged and skips the save.
                    materialData.PlateNestings = plateNestings;
                    SaveAgiRin(false, null);
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return plateNestings;
        }
    }
}
