/*
 * Reads the nesting stages from a material's output file and turns each NESTING entry of the
 * loaded connection into a PlateNesting with key, name, stage, lead cut number, turret tools and
 * nesting infos. The list is stored on the material data and the file is saved only when at least
 * one nesting was read.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Solrozo.V35
{
	internal partial class AgiExporter : AgiApplication
	{
		public override List<PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath)
		{
			List<PlateNesting> list = new List<PlateNesting>();

			try
			{
				string path = Path.Combine(agiOutputPath, materialData.GetFileName());
				// A missing file returns an empty list without loading or saving anything.
				if (!File.Exists(path))
				{
					return list;
				}
				LoadAgiRin(path);
				if (connection != null && connection.NESTING != null && connection.NESTING.Count > 0)
				{
					foreach (dynamic item in (IEnumerable)connection.NESTING)
					{
						PlateNesting plateNesting = new PlateNesting
						{
							Key = item.KEY,
							Name = item.NAME,
							Stage = (SolrozoConstants.PlateNesting.NestingStage)this.AgiNestingStage(item)
						};
						if (item.LEAD_CUT_NUMBER != null)
						{
							// A null result from GetValue falls back to 0.
							plateNesting.LeadCutNumber = item.LEAD_CUT_NUMBER.GetValue("VALUE") ?? 0;
						}
						List<GenericTool> list2 = ReadAgiNestingToolings(item);
						// A null result leaves TurretToolList unset, while an empty list still
						// creates an empty GenericToolList.
						if (list2 != null)
						{
							plateNesting.TurretToolList = new GenericToolList();
							if (list2.Count > 0)
							{
								((List<GenericTool>)plateNesting.TurretToolList).AddRange(list2);
							}
						}
						List<PlateNestingInfos> list3 = GetPlateNestingInfos(item);
						if (list3 != null && list3.Count > 0)
						{
							plateNesting.PlateNestingInfos = list3;
						}
						list.Add(plateNesting);
					}
					// When NESTING is null or empty, this is skipped, so PlateNestings keeps its
					// previous value and nothing is saved.
					materialData.PlateNestings = list;
					SaveAgiRin(false, null);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return list;
		}
	}
}
