/*
 * Merges the nestings of another exporter's RIN document into this exporter's connection, saves
 * the result, and tears down that COM connection. Part sets are copied first, and any keys the
 * connection changed are recorded. Then each source nesting becomes plate nestings: each plate
 * gets a fresh name, its remapped part set keys are rewritten, and new stock formats and nestings
 * are added. DisposeAgiRin closes, releases and nulls the shared connection field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V35 {
	partial class AgiExporter : AgiApplication {

#region Merge

		private void MergeFromAgi(MaterialData materialData, AgiExporter agiSrc, int dprGenerationMethod, bool forceExplode) {
			// Maps a source part set key to the key the connection assigned; Add throws if two
			// remapped source part sets share a key.
			var partSetKeys = new Dictionary<string, string>();

			AgiModels.RinDocument agiRin = agiSrc.RinSource;
			if (agiRin.Nestings.Count > 0) {
				foreach (AgiModels.AgiPartSet partSet in agiRin.PartSets) {
					string key = AddPartSet(connection, partSet);
					// Only pairs where both keys exist and differ are stored, so positions whose
					// key was kept are left as they are.
					if (key != null && partSet.RinPart.Key != null && key != partSet.RinPart.Key)
						partSetKeys.Add(partSet.RinPart.Key, key);
				}

				var index = materialData.PlateNestings == null || materialData.PlateNestings.Count == 0 ? 0 : materialData.PlateNestings.Max(plate => plate.Index);
				// Numbering starts past both the highest index and the plate count, e.g. 3 plates
				// with highest index 5 give 1 + max(3, 6) = 7.
				index = 1 + Math.Max(materialData.PlateNestings?.Count ?? 0, index + 1);

				foreach (AgiModels.AgiNesting md in agiRin.Nestings) {
					var materialPlates = new List<StockPlate>();
					List<PlateNesting> nestingPlates;
					nestingPlates = CreatePlateNestings(md, FormatToStockPlate(agiRin.FullFormats[md.FormatKey]), forceExplode);

					foreach (PlateNesting plate in nestingPlates) {
						string name = materialData.GetBarPrefix() + index++.ToString(Res.Platte);
						// Skips names already taken in the material, giving up only before the
						// index would overflow.
						while (materialData.PlateNestings?.Exists(pn => pn.Name == name) == true) {
							name = materialData.GetBarPrefix() + index++.ToString(Res.Platte);
							if (index == int.MaxValue)
								break;
						}

						plate.Name = name;
						plate.Stage = SolrozoConstants.PlateNesting.NestingStage.CutOnly;

						if (partSetKeys.Count > 0) {
							foreach (PnPosition position in plate.Positions) {
								if (position.PartSetKey != null) {
									string value;
									if (partSetKeys.TryGetValue(position.PartSetKey, out value))
										position.PartSetKey = value;
								}
							}
						}

						materialPlates.Add(plate.StockPlate);
					}

					var stockPlates = new List<StockPlate>();
					foreach (var stockPlate in materialPlates) {
						var isConfiguredStockPlate = false;
						foreach (AgiModels.AgiFormat agiTafel in connection.Formats) {
							// A stock plate counts as configured when its Id, as text, equals a
							// format identifier already on the connection; only unconfigured
							// plates are passed to AddFormats.
							if (agiTafel.Identifier != null && agiTafel.Identifier == stockPlate.Id.ToString()) {
								isConfiguredStockPlate = true;
								break;
							}
						}

						if (!isConfiguredStockPlate)
							stockPlates.Add(stockPlate);
					}

					AddFormats(connection.Formats, stockPlates);
					AddNestings(connection.Nestings, nestingPlates, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory);
				}

				var formatKeys = new List<string>();
				foreach (AgiModels.AgiNesting agiNesting in agiRin.Nestings) {
					if (!formatKeys.Contains(agiNesting.FormatKey)) {
						var nestings = CreatePlateNestings(agiNesting, FormatToStockPlate(agiRin.FullFormats[agiNesting.FormatKey]), forceExplode);
						AddNestings(connection.Nestings, nestings, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory);
						formatKeys.Add(agiNesting.FormatKey);
					}
				}
			}

			SaveAgiRin(true, null);

			if (materialData.PlateNestings != null) {
				var tuple = new {
					agiFileDate = GetAgiFileDate(materialData)
				};

				materialData.PlateNestings.ForEach(plateNesting => {
				});
			}
		}

#endregion

		protected override void DisposeAgiRin() {
			try {
				if (connection != null) {
					connection.Close();
					// Releases the runtime callable wrapper so the COM object can be freed; any
					// failure here is only logged.
					Marshal.ReleaseComObject(connection);
				}
			} catch (Exception exception) {
				Log.WriteLog(exception, Res.AGIRIN_DISPOSE, "", false);
			} finally {
				connection = null;
				// Forcing a collection and waiting for finalizers lets the released COM references
				// be cleaned up at once.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}

		protected override IEnumerable GetAdvFrontLines(object agiNesting) {
			// This version offers no front lines, so it logs that and returns null rather than a
			// sequence.
			Log.WriteLog(LogEventType.Info, string.Format(Res.VERSION_NOT_SUPPORTED, Version), "", "");
			return null;
		}
	}
}
