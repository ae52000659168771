/*
 * Turns a dynamic nesting object into a list of PlateNesting records. All scalar fields are copied
 * first, along with copies of its results, positions, front lines and zones. When forced, or when
 * the nesting has part-set results and repeats more than once, it is exploded into one record per
 * repetition, each with its own positions and nest results rebuilt from them.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Applications
{
	internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
	{
		protected List<PlateNesting> CreatePlateNestings(dynamic agiNesting, StockPlate stockPlate, bool forceExplode)
		{
			List<PlateNesting> result = new List<PlateNesting>();

			Log.WriteLog(LogEventType.CreateNesting, "AgiApplication: " + agiNesting.Key);

			PlateNesting plateNesting = new PlateNesting
			{
				FormatIdentifier = agiNesting.Format.Identifier,
				FormatKey = agiNesting.FormatKey,
				FrontWaste = agiNesting.FrontWaste,
				IsRotated = agiNesting.IsRotated,
				KeepLeftWaste = agiNesting.KeepLeftWaste,
				KeepRightWaste = agiNesting.KeepRightWaste,
				Key = agiNesting.Key,
				LeftSideFrontLine = agiNesting.LeftSideFrontLine,
				LengthUsed = agiNesting.LengthUsed,
				Multiplicity = agiNesting.Multiplicity,
				Name = agiNesting.Name,
				Stage = (SolrozoConstants.PlateNesting.NestingStage)this.AgiNestingStage(agiNesting),
				TotalWaste = agiNesting.TotalWaste,
				UtilLength = agiNesting.UtilLength,
				UtilWidth = agiNesting.UtilWidth,
				WidthUsed = agiNesting.WidthUsed,
				StockPlate = stockPlate,
				NestResults = this.CopyNestResults(agiNesting),
				Positions = this.CopyPositions(agiNesting),
				AdvFrontLines = this.CopyAdvFrontLines(this.GetAdvFrontLines(agiNesting)),
				Zones = this.CopyNestZones(agiNesting)
			};

			result.Add(plateNesting);

			// Stay unexploded unless forced, or unless there is a part-set result and multiplicity
			// is above one.
			if (!forceExplode && (!plateNesting.NestResults.Any(delegate (PnNestResult res)
			{
				return res.IsPartSet;
			}) || plateNesting.Multiplicity <= 1))
			{
				return result;
			}

			// Keep the original count before resetting, because each exploded record stands for a
			// single plate.
			int multiplicity = plateNesting.Multiplicity;
			plateNesting.Multiplicity = 1;
			plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(plateNesting.Positions);

			// A forced explode of a single nesting ends here with its results rebuilt from
			// positions.
			if (multiplicity <= 1)
			{
				return result;
			}

			plateNesting.StockPlate.TotalUsedQuantity = multiplicity;
			plateNesting.StockPlate.UsedQuantity = 1;

			// Starting at 1 keeps the first record as index 0: multiplicity 3 yields it plus
			// indices 1 and 2.
			for (int i = 1; i < multiplicity; i++)
			{
				List<PnPosition> list = CopyPositions(agiNesting);
				// Repetitions whose copied positions are null or empty are skipped, so the list
				// can hold fewer records than the multiplicity.
				if (list != null && list.Count > 0)
				{
					PlateNesting plateNesting2 = new PlateNesting(plateNesting);
					plateNesting2.Positions = list;
					plateNesting2.NestResults = SolrozoHelper.PositionsToNestResults(list);
					plateNesting2.Index = i;
					result.Add(plateNesting2);
				}
			}

			return result;
		}
	}
}
