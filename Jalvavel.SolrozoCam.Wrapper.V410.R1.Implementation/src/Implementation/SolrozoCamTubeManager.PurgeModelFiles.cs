/*
 * Clears a model's working folder and its stored nested-part records, and turns nesting objects
 * read through reflection into PlateNesting entries. ParseSubNestings drives the conversion:
 * TubeFormatSubNesting reads each nesting's header from its Data object and, when allowed, fills
 * nest results through ParseNestedParts and TubeFormatOnePart, positions through ParsePositions
 * and FormatPosition, and the stock plate. ParseSubNestings then splits a repeated nesting into
 * one entry per repetition. Every property is looked up by name, so a source object lacking one of
 * these names makes the lookup return null and the following GetValue throw.
 */
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using static Jalvavel.Solrozo.Base.Helpers.SolrozoHelper;
using IContext = Wpm.Implement.Manager.IContext;
using PlateNesting = Jalvavel.Solrozo.Base.Model.PlateNesting;
using Directory = System.IO.Directory;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
	public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
	{
		/// <summary>
		/// Deletes the files matching filter in modelPath, or creates the folder when it is absent,
		/// then deletes every TNestedPart entity whose ModelId equals modelId. A file that cannot
		/// be deleted is skipped so the loop continues; an exception while deleting entities is
		/// logged and passed to RaiseSolrozoCAMError.
		/// </summary>
		private void PurgeModelFiles(IContext context, int modelId, string modelPath, string filter)
		{
			int num = (Directory.Exists(modelPath) ? 1 : 0);
			if (num != 0)
			{
				using (IEnumerator<string> enumerator = Directory.EnumerateFiles(modelPath, filter).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						string current = enumerator.Current;
						try
						{
							File.Delete(current);
						}
						catch { }
					}
				}
			}
			else
			{
				Directory.CreateDirectory(modelPath);
			}
			IEntityList entityList = context.EntityManager.GetEntityList("TNestedPart", "ModelId", ConditionOperator.Equal, modelId);
			entityList.Fill(false);
			try
			{
				using (IEnumerator<IEntity> enumerator2 = entityList.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						enumerator2.Current.Delete();
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "PurgeModelFiles", "", false);
				RaiseSolrozoCAMError("Failed to purge model files. Reason: " + ex.Message);
			}
		}

		/// <summary>
		/// Returns an empty list when nestingPlates is null, and skips nestings for which
		/// TubeFormatSubNesting returns null. When KeepSolrozoProgramName is set and mefNameMapping
		/// holds a non-empty value for the nesting's name, that value becomes its MefName.
		/// </summary>
		private List<PlateNesting> ParseSubNestings(MaterialData prefix, List<INestingTube> nestingPlates, bool isScrapUsedPossible, Dictionary<string, string> mefNameMapping)
		{
			List<PnNestResult> list = null;
			int num = 0;
			List<PnPosition> list2 = null;
			List<PlateNesting> list3 = new List<PlateNesting>();
			if (nestingPlates != null)
			{
				if (nestingPlates != null)
				{
					foreach (object item2 in nestingPlates)
					{
						PlateNesting obj = TubeFormatSubNesting(item2, prefix, isScrapUsedPossible);
						if (obj != null)
						{
							if (prefix.KeepSolrozoProgramName && mefNameMapping != null && mefNameMapping.TryGetValue(obj.Name, out var value) && !string.IsNullOrEmpty(value))
							{
								obj.MefName = value;
							}
							list3.Add(obj);
							// Only a nesting repeated more than once, with results and at least
							// one result of quantity above one, is split; any other nesting is
							// kept as one entry.
							if (obj.Multiplicity <= 1 || obj.NestResults == null || !obj.NestResults.Any((PnNestResult res) => res.Qty > 1))
							{
								continue;
							}
							// The original entry becomes the first repetition: multiplicity drops
							// to 1 and the stock plate records the old multiplicity as total use
							// and 1 as current use.
							int multiplicity = obj.Multiplicity;
							obj.Multiplicity = 1;
							// Snapshot of the original results, taken before NestResults is
							// replaced; every CopyPositions call below receives this same list.
							list = obj.NestResults.ToList();
							obj.NestResults = PositionsToNestResults(obj.Positions);
							obj.Positions = CopyPositions(obj.Positions, list);
							obj.StockPlate.TotalUsedQuantity = multiplicity;
							obj.StockPlate.UsedQuantity = 1;
							// For multiplicity 3 this adds entries with Index 1 and 2 beside the
							// original, whose Index is 0. A copy that comes back null or empty
							// adds nothing, so fewer entries than the multiplicity can result.
							for (num = 1; num < multiplicity; num++)
							{
								list2 = CopyPositions(obj.Positions, list);
								if (list2 != null && list2.Count > 0)
								{
									// Built from obj, but with its own copied positions, results
									// rebuilt from those positions, and the repetition number as
									// Index.
									PlateNesting item = new PlateNesting(obj)
									{
										Positions = list2,
										NestResults = PositionsToNestResults(list2),
										Index = num
									};
									list3.Add(item);
								}
							}
						}
					}
					return list3;
				}
				return list3;
			}
			return list3;
		}

		/// <summary>
		/// The Data name serves as both Key and Name, Identifier becomes Multiplicity, Length
		/// FrontWaste and Scrap TotalWaste. A value that does not parse leaves 0, because TryParse
		/// writes the default on failure.
		/// </summary>
		private PlateNesting TubeFormatSubNesting(object trNest, MaterialData prefix, bool isScrapUsedPossible)
		{
			string text = null;
			string text2 = null;
			int num = 0;
			double totalWaste = 0.0;
			double frontWaste = 0.0;
			double utilLength = 0.0;
			double lengthUsed = 0.0;
			int index = 0;
			PlateNesting result = null;
			object obj = trNest.GetType().GetProperty("Data").GetValue(trNest);
			text = obj.GetType().GetProperty("Name").GetValue(obj).ToString();
			text2 = text;
			int.TryParse(obj.GetType().GetProperty("Identifier").GetValue(obj).ToString(), out num);
			double.TryParse(obj.GetType().GetProperty("Length").GetValue(obj).ToString(), out frontWaste);
			double.TryParse(obj.GetType().GetProperty("Scrap").GetValue(obj).ToString(), out totalWaste);
			double.TryParse(obj.GetType().GetProperty("UtilLength").GetValue(obj).ToString(), out utilLength);
			double.TryParse(obj.GetType().GetProperty("LengthUsed").GetValue(obj).ToString(), out lengthUsed);
			result = new PlateNesting
			{
				Key = text2,
				Name = text,
				Multiplicity = num,
				FrontWaste = frontWaste,
				TotalWaste = totalWaste,
				UtilLength = utilLength,
				LengthUsed = lengthUsed,
				Index = index
			};
			// Amperage is read from the outer nesting object, not from Data, and is set only when
			// non-null.
			object value = trNest.GetType().GetProperty("Amperage").GetValue(trNest);
			if (value != null)
			{
				result.Amperage = value.ToString();
			}
			object value2 = obj.GetType().GetProperty("Stock").GetValue(obj);
			object obj3 = value2.GetType().GetProperty("Standard").GetValue(value2);
			string text3 = obj3.GetType().GetProperty("Name").GetValue(obj3).ToString();
			// The stock standard name sets the stage: STANDARD gives a final solution, SCRAP or
			// USEDSCRAP a single scrap solution, and anything else Unknown.
			if (text3 == "STANDARD")
			{
				result.Stage = NestingStage.FinalSolution;
			}
			else if (text3 == "SCRAP" || text3 == "USEDSCRAP")
			{
				result.Stage = NestingStage.SingleScrapSolution;
			}
			else
			{
				result.Stage = NestingStage.Unknown;
			}
			object value3 = value2.GetType().GetProperty("Quote").GetValue(value2);
			// index is reused as the parse target for the version; result.Index was already set to
			// 0 in the initializer, so it stays 0.
			int.TryParse(value3.GetType().GetProperty("Id").GetValue(value3).ToString(), out index);
			result.Version = index;
			// Without stock plates and with scrap use impossible, results, positions and stock
			// plate stay unset, so ParseSubNestings sees null NestResults and keeps the nesting
			// whole.
			if (prefix.StockPlates != null || isScrapUsedPossible)
			{
				result.NestResults = ParseNestedParts(obj.GetType().GetProperty("Nested").GetValue(obj), text2, prefix);
				result.Positions = ParsePositions(obj.GetType().GetProperty("Drafter").GetValue(obj), prefix);
				result.StockPlate = ParseStockPlate(obj.GetType().GetProperty("Material").GetValue(obj), prefix.StockPlates);
				result.FormatIdentifier = result.StockPlate.Id.ToString();
			}
			return result;
		}

		/// <summary>
		/// Returns an empty list when cutters is null or not an enumerable of objects; parts that
		/// format to null are dropped.
		/// </summary>
		private List<PnNestResult> ParseNestedParts(object cutters, string nestingKey, MaterialData prefix)
		{
			List<PnNestResult> list = new List<PnNestResult>();
			if (cutters != null && cutters is IEnumerable<object>)
			{
				foreach (object cutter in cutters as IEnumerable<object>)
				{
					PnNestResult pnNestResult = TubeFormatOnePart(cutter, nestingKey, prefix);
					if (pnNestResult != null)
					{
						list.Add(pnNestResult);
					}
				}
				return list;
			}
			return list;
		}

		/// <summary>
		/// The part's name becomes Key, and Nb becomes Qty, which is 0 when it does not parse.
		/// </summary>
		private PnNestResult TubeFormatOnePart(object cutter, string nestingKey, MaterialData prefix)
		{
			string key = null;
			string partKey = null;
			int num = 0;
			bool isPartSet = false;
			object value = cutter.GetType().GetProperty("Part").GetValue(cutter);
			key = value.GetType().GetProperty("Name").GetValue(value).ToString();
			object value2 = value.GetType().GetProperty("Piece").GetValue(value);
			object value3 = value2.GetType().GetProperty("Identifier").GetValue(value2);
			// When the identifier object has no Identifier property, null goes to TryParse, which
			// fails and leads to the name lookup.
			PropertyInfo identifierProperty = value3.GetType().GetProperty("Identifier");
			int result;
			// Use the piece identifier when it parses as an integer; otherwise look the part up by
			// hashed name (as the engine names it), falling back to an empty key.
			if (int.TryParse((identifierProperty != null) ? identifierProperty.GetValue(value3).ToString() : null, out result))
			{
				partKey = result.ToString();
			}
			else
			{
				// Takes the NestdetId of the first NestPart whose PartHashedText equals the part
				// name; the result is empty when NestParts is null or nothing matches.
				partKey = prefix.NestParts?.FirstOrDefault((NestPart p) => p.PartHashedText == key)?.NestdetId.ToString() ?? string.Empty;
			}
			int.TryParse(cutter.GetType().GetProperty("Nb").GetValue(cutter).ToString(), out num);
			object obj = value.GetType().GetProperty("Extremities").GetValue(value);
			// An extremity type of 1 marks a single part; any other value, including an unparsable
			// one read as 0, marks a part set.
			int.TryParse(obj.GetType().GetProperty("Type").GetValue(obj).ToString(), out int result2);
			isPartSet = result2 != 1;
			return new PnNestResult
			{
				Key = key,
				NestingKey = nestingKey,
				PartKey = partKey,
				Qty = num,
				IsPartSet = isPartSet
			};
		}

		/// <summary>
		/// Returns an empty list when drafter is null or not an enumerable of objects; positions
		/// that format to null are dropped.
		/// </summary>
		private List<PnPosition> ParsePositions(object drafter, MaterialData prefix)
		{
			List<PnPosition> list = new List<PnPosition>();
			if (drafter != null && drafter is IEnumerable<object>)
			{
				foreach (object position in drafter as IEnumerable<object>)
				{
					PnPosition pnPosition = FormatPosition(position, prefix);
					if (pnPosition != null)
					{
						list.Add(pnPosition);
					}
				}
				return list;
			}
			return list;
		}

		/// <summary>
		/// Only a position whose parent's type declares no Parent property is parsed by
		/// ParseBasePosition; other positions return null and are left out by ParsePositions.
		/// </summary>
		private PnPosition FormatPosition(object drafter, MaterialData prefix)
		{
			if (drafter.GetType().GetProperty("Parent").GetValue(drafter).GetType().GetProperty("Parent") == null)
			{
				return ParseBasePosition(drafter, prefix);
			}
			return null;
		}
	}
}
