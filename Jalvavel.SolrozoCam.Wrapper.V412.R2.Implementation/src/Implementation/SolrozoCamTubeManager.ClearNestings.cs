/*
 * Clears old tube nesting output and turns SolrozoCAM tube nesting objects into PlateNesting
 * models. ClearNestings empties a folder of files with a given prefix and deletes the stored
 * nesting entities for one ID. GetNestings drives the parsing: GetNesting reads each nesting's
 * details by reflection, looking properties up by name. When details are wanted, GetNestResults
 * and GetPositions walk the nested collections item by item. GetNestings then splits a nesting
 * with a multiplicity into one PlateNesting per repeat, each with its own Index.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation;
using ValvoNia.Cad;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	/// <summary>
	/// Implementation provider for tubes.
	/// </summary>
	public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
	{
		#region Cleanup

		/// <summary>
		/// Deletes the files starting with the given prefix in a folder (or creates
		/// the folder when it is missing) and removes all nesting entities that
		/// match the given identifier.
		/// </summary>
		private void ClearNestings(Wpm.Implement.Manager.IContext context, int id, string folder, string prefix)
		{
			if (Directory.Exists(folder))
			{
				foreach (string file in Directory.EnumerateFiles(folder, prefix + "*"))
				{
					// A file that cannot be deleted is skipped without notice, so later files are
					// still tried and stale files may remain.
					try { File.Delete(file); } catch { }
				}
			}
			else
			{
				Directory.CreateDirectory(folder);
			}

			// Loads every nesting entity whose ID column equals id; Fill(false) populates the list
			// before it is enumerated for deletion.
			var result = context.EntityManager.GetEntityList(SolrozoCamConstants.Tubes.NestingList, "ID", Wpm.Schema.Kernel.ConditionOperator.Equal, id);
			result.Fill(false);

			try
			{
				// Deletion stops at the first entity that throws; that error is logged and raised,
				// and any later entities stay in place.
				foreach (var entity in result)
				{
					entity.Delete();
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "UpdateNesting", "", false);
				this.RaiseSolrozoCAMError("Nesting processing failed: " + ex.Message);
				return;
			}
		}

		#endregion

		#region Parsers

		/// <summary>
		/// Converts a collection of SolrozoCAM tube nestings into a
		/// collection of <see cref="PlateNesting"/> models. Optionally sets MEF
		/// names from a name map and splits nestings with a multiplicity into
		/// single nestings.
		/// </summary>
		private List<PlateNesting> GetNestings(MaterialData materialData, List<INestingTube> tubeNestings, bool withDetails, Dictionary<string, string> mefNames)
		{
			var nestings = new List<PlateNesting>();

			// A null input list yields an empty result rather than null.
			if (tubeNestings != null)
			{
				foreach (var nest in tubeNestings)
				{
					var baseNesting = GetNesting(nest, materialData, withDetails);

					if (baseNesting == null) continue;

					// Apply MEF part name whenever the user did not opt out of keeping
					// the SOLROZO program name.
					if (materialData.KeepSolrozoProgramName
					    && mefNames != null
					    && mefNames.TryGetValue(baseNesting.Name, out var mefName)
					    && !string.IsNullOrEmpty(mefName))
					{
						// Set only when KeepSolrozoProgramName is true, a map is given and it
						// holds a non-empty name under the nesting's Name.
						baseNesting.MefName = mefName;
					}

					nestings.Add(baseNesting);

					// Handle multiplicity splitting
					if (baseNesting.Multiplicity > 1 && baseNesting.NestResults != null && baseNesting.NestResults.Any(res => res.Qty > 1))
					{
						// Reached only when Multiplicity is above 1 and at least one result has
						// Qty above 1. With Multiplicity 3, the base nesting becomes a single use
						// with TotalUsedQuantity 3, and the loop adds copies with Index 1 and 2.
						var qty = baseNesting.Multiplicity;
						// The original results are snapshotted before the base's NestResults is
						// replaced, so every copy is built from the same source results.
						var nestResults = baseNesting.NestResults.ToList();

						baseNesting.Positions = CopyPositions(baseNesting.Positions, nestResults);
						baseNesting.NestResults = SolrozoHelper.PositionsToNestResults(baseNesting.Positions);
						baseNesting.Multiplicity = 1;
						baseNesting.StockPlate.UsedQuantity = 1;     // Reset
						baseNesting.StockPlate.TotalUsedQuantity = qty;

						// A copy whose CopyPositions result is null or empty is not added, so
						// fewer than qty nestings may come out.
						for (var index = 1; index < qty; index++)
						{
							var positions = CopyPositions(baseNesting.Positions, nestResults);

							if (positions != null && positions.Count > 0)
							{
								var newPlateNesting = new PlateNesting(baseNesting)
								{
									Positions = positions,
									NestResults = SolrozoHelper.PositionsToNestResults(positions),
									Index = index
								};

								nestings.Add(newPlateNesting);
							}
						}
					}
				}
			}

			return nestings;
		}

		/// <summary>
		/// Converts a single tube nesting object into a
		/// <see cref="PlateNesting"/> domain model.
		/// </summary>
		private PlateNesting GetNesting(object nesting, MaterialData materialData, bool withDetails)
		{
			// Every lookup reads a property by name, so a missing property on the SolrozoCAM
			// object throws here.
			var nestDetails = nesting.GetType().GetProperty("NestDetails").GetValue(nesting);

			var name = nestDetails.GetType().GetProperty("Name").GetValue(nestDetails).ToString();
			var jobName = name;

			// A value that fails to parse leaves the field at 0 rather than failing the whole
			// nesting.
			double.TryParse(nestDetails.GetType().GetProperty("FrontWaste").GetValue(nestDetails).ToString(), out var frontWaste);

			double.TryParse(nestDetails.GetType().GetProperty("Trim").GetValue(nestDetails).ToString(), out var trim);

			double.TryParse(nestDetails.GetType().GetProperty("ToolLength").GetValue(nestDetails).ToString(), out var toolLength);

			double.TryParse(nestDetails.GetType().GetProperty("LengthUsed").GetValue(nestDetails).ToString(), out var lengthUsed);

			int.TryParse(nestDetails.GetType().GetProperty("Qty").GetValue(nestDetails).ToString(), out var qty);

			var result = new PlateNesting()
			{
				Key = jobName,
				Name = name,
				Multiplicity = qty,
				FrontWaste = frontWaste,
				TotalWaste = trim,
				UtilLength = toolLength,
				LengthUsed = lengthUsed
			};

			var ottsize = nesting.GetType().GetProperty("OuterToolTube").GetValue(nesting);

			if (ottsize != null) result.Amperage = ottsize.ToString();

			result.Index = 0;

			var plate = nestDetails.GetType().GetProperty("StockTube").GetValue(nestDetails);
			var stateObject = plate.GetType().GetProperty("State").GetValue(plate);
			var state = stateObject.GetType().GetProperty("Name").GetValue(stateObject).ToString();

			// The comparison is exact and case-sensitive: "Cut" maps to CutOff, "Planned" or
			// "Initial" to Planned, and any other state to Unknown.
			if (state == "Cut")
			{
				result.Stage = SolrozoConstants.PlateNesting.NestingStage.CutOff;
			}
			else if (state == "Planned" || state == "Initial")
			{
				result.Stage = SolrozoConstants.PlateNesting.NestingStage.Planned;
			}
			else
			{
				result.Stage = SolrozoConstants.PlateNesting.NestingStage.Unknown;
			}

			// Parse Nesting Version
			var nestingType = plate.GetType().GetProperty("NestingType");
			// Unlike the other reads, NestingType is optional: each step is null-checked, and
			// Version stays unset unless the final value parses as an integer.
			var nestValues = nestingType == null ? null : nestingType.GetValue(plate);
			var nestValue = nestValues == null ? null : nestValues.GetType().GetProperty("Value");
			var valValue = nestValue == null ? null : nestValue.GetValue(nestValues);

			if (valValue != null)
			{
				if (int.TryParse(valValue.ToString(), out var version))
				{
					result.Version = version;
				}
			}

			// Results, positions and the stock plate are read only when stock plates are supplied
			// or details are requested; otherwise those members keep their defaults.
			if (materialData.StockPlates != null || withDetails)
			{
				result.NestResults = GetNestResults(nestDetails.GetType().GetProperty("TubeNestings").GetValue(nestDetails), jobName, materialData);
				result.Positions = GetPositions(nestDetails.GetType().GetProperty("NestedTube").GetValue(nestDetails), materialData);
				result.StockPlate = GetFormatTube(nestDetails.GetType().GetProperty("StockTube").GetValue(nestDetails), materialData.StockPlates);
				// The format identifier is the stock plate id as text, so GetFormatTube must
				// return a plate here.
				result.FormatIdentifier = result.StockPlate.Id.ToString();
			}

			return result;
		}

		private List<PnNestResult> GetNestResults(object tubeNestings, string nestingKey, MaterialData materialData)
		{
			var result = new List<PnNestResult>();

			// The is-check accepts only collections that cast to IEnumerable<object>, such as
			// reference-type lists; any other value yields an empty list.
			if (tubeNestings != null && tubeNestings is IEnumerable<object> nestings)
			{
				foreach (var nesting in nestings)
				{
					var nestResult = GetNestResult(nesting, nestingKey, materialData);
					if (nestResult != null) result.Add(nestResult);
				}
			}

			return result;
		}

		private PnNestResult GetNestResult(object tubeNesting, string nestingKey, MaterialData materialData)
		{
			var ta = tubeNesting.GetType().GetProperty("TubeNestingm").GetValue(tubeNesting);
			var key = ta.GetType().GetProperty("Key").GetValue(ta).ToString();
			var fields = ta.GetType().GetProperty("Fields").GetValue(ta);
			// The part ID is read through the Fields object's GetValue(string) method, found by
			// reflection, with the key "TUBEID".
			var partId = fields.GetType().GetMethod("GetValue", new Type[] { typeof(string) }).Invoke(fields, new object[] { "TUBEID" });

			string nest1;
			// A TUBEID of "17" gives PartKey "17". If the ID is missing or not an integer, the
			// part is matched in NestParts by its hashed text. The key is empty when nothing
			// matches.
			if (partId != null && int.TryParse(partId.ToString(), out var nest))
			{
				nest1 = nest.ToString();
			}
			else
			{
				nest1 = materialData.NestParts?.FirstOrDefault(n => n.PartHashedText == key)?.NestdetId.ToString();
				nest1 = nest1 ?? string.Empty;
			}

			int.TryParse(tubeNesting.GetType().GetProperty("Qty").GetValue(tubeNesting).ToString(), out var qty);

			var sparset = ta.GetType().GetProperty("SPTUBESET").GetValue(ta);
			int spt = 0;
			// If SPTUBESET's value does not parse, spt stays 0, which makes IsPartSet true; only a
			// value of exactly 1 marks the result as not a part set.
			int.TryParse(sparset.GetType().GetProperty("Value").GetValue(sparset).ToString(), out spt);

			var result = new PnNestResult();

			result.Key = key;
			result.NestingKey = nestingKey;
			result.PartKey = nest1;
			result.Qty = qty;
			result.IsPartSet = spt != 1;
			return result;
		}

		private List<PnPosition> GetPositions(object nestedTubes, MaterialData materialData)
		{
			var result = new List<PnPosition>();

			// Each position element is converted by GetLastChildPosition, and elements it returns
			// null for are left out.
			if (nestedTubes != null && nestedTubes is IEnumerable<object> positions)
			{
				foreach (var position in positions)
				{
					var pnPosition = GetLastChildPosition(position, materialData);
					if (pnPosition != null) result.Add(pnPosition);
				}
			}

			return result;
		}
		#endregion
	}
}
