/*
 * Reads the nesting stages of one material's AGI output file into PlateNesting objects. LoadAgiRin
 * fills the shared context, each stage in context.RinStages is converted with its tooling and part
 * infos, and the list is stored on the material before SaveAgiRin runs.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Applications;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V310
{
	internal partial class AgiExporter : AgiApplication
	{
		public override List<PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath)
		{
			List<PlateNesting> plateNestingList = new List<PlateNesting>();

			try
			{
				var ffullpath = System.IO.Path.Combine(agiOutputPath, materialData.GetFileName());
				// A missing file yields an empty list and leaves materialData unchanged.
				if (!System.IO.File.Exists(ffullpath))
				{
					return plateNestingList;
				}

				LoadAgiRin(ffullpath);

				// With no loaded stages, materialData.PlateNestings is not assigned and SaveAgiRin
				// is not called, so an empty list is returned.
				if (context != null && context.RinStages != null && context.RinStages.Count > 0)
				{
					foreach (var stage in context.RinStages)
					{
						var plateNesting = new PlateNesting();

						plateNesting.Key = stage.Key;
						plateNesting.Name = stage.DisplayName;
						plateNesting.Stage = (Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage)this.AgiNestingStage(stage);
						if (stage.LeadCutNumber != null)
							plateNesting.LeadCutNumber = stage.LeadCutNumber ?? 0;

						List<GenericTool> turretToolList = ReadAgiNestingToolings(stage);

						// A null or empty tool list leaves TurretToolList unset instead of
						// assigning an empty collection.
						if (turretToolList != null && turretToolList.Count > 0)
						{
							plateNesting.TurretToolList = new GenericToolList();

							plateNesting.TurretToolList.AddRange(turretToolList);
						}
						List<PlateNestingInfos> StagePartInfos = GetPlateNestingInfos(stage);

						// Part infos are likewise assigned only when at least one exists.
						if (StagePartInfos != null && StagePartInfos.Count > 0)
						{
							plateNesting.PlateNestingInfos = StagePartInfos;
						}

						plateNestingList.Add(plateNesting);
					}
					materialData.PlateNestings = plateNestingList;

					SaveAgiRin(false, null);
				}
			}
			catch (Exception err)
			{
				throw err;
			}

			return plateNestingList;

		}
	}
}
