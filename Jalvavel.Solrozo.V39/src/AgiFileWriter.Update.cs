/*
 * Brings the Agi data file for one material in line with the current material data, or rebuilds it
 * from scratch. The file is loaded into agiContext. Changed plate parameters, or a file left with
 * no nestings, lead to deleting the file and recreating it. Otherwise the code removes positions
 * of modified parts, then syncs parts, stock formats and nesting info fields, saves, and stamps
 * the plate nestings with the file date. Any exception is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using AgiFormatCatalog;

using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Solrozo.V39
{
	internal partial class AgiFileWriter : AgiApplication
	{
		public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
		{
			// Filled by RemovePartFromPartSet through ref and reused across loop iterations. Its
			// contents are gathered into list2.
			List<string> list3 = null;
			try
			{
				string text = Path.Combine(agiOutputPath, materialData.GetFileName());
				LoadAgiRin(text);
				// If loading leaves no context, the method returns without changing anything.
				if (agiContext == null)
				{
					return;
				}
				if (this.IsPlateParamsModified(materialData, agiContext))
				{
					// The context is disposed before the delete. A failed delete is only logged,
					// and recreation still runs.
					DisposeAgiRin();
					if (!SolrozoHelper.TryDeleteFile(text))
					{
						Log.WriteLog(LogEventType.Warning, "Echec suppression du fichier donnés Agi: " + text, "", "");
					}
					this.CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
				}
				else
				{
					// Keys of parts whose parameters differ from the file.
					List<string> list = GetListPartParamsModified(materialData, agiContext, materialData.NestParts, mefId);
					if (list != null && list.Count > 0)
					{
						List<string> list2 = new List<string>();
						// Both loops enumerate ToList copies, so removing from Positions and Beam
						// inside them does not alter the collection being iterated.
						foreach (AgiNesting agiNesting in agiContext.Beam.Cast<AgiNesting>().ToList())
						{
							foreach (AgiPosition agiPosition in agiNesting.Positions.Cast<AgiPosition>().ToList())
							{
								// A PartKey that parses to a positive number is matched against
								// the modified keys directly. A zero or unparsable key, which
								// ToInt32 turns into 0, goes through RemovePartFromPartSet.
								if (ObjectExtensions.ToInt32(agiPosition.PartKey, 0) > 0)
								{
									if (list.Contains(agiPosition.PartKey))
									{
										agiNesting.Positions.Remove(agiPosition.Key);
									}
								}
								else
								{
									if (this.RemovePartFromPartSet(agiPosition, list, ref list3))
									{
										agiNesting.Positions.Remove(agiPosition.Key);
									}
									list2.AddRange(list3);
								}
							}
							// An emptied nesting no longer consumes its format, so QtyUsed drops
							// by one (for example 3 to 2) and the nesting is removed.
							if (agiNesting.Positions.Count == 0)
							{
								AgiFormat format = agiNesting.Format;
								int num = format.QtyUsed;
								format.QtyUsed = num - 1;
								agiContext.Beam.Remove(agiNesting.Key);
							}
						}
						// Modified keys not reported into list2 have their used quantity reset and
						// their part entry removed.
						foreach (string value2 in Enumerable.Except<string>(list, list2))
						{
							NestPart nestPart = materialData.NestParts.Find((NestPart p) => p.NestdetId.ToString() == value2);
							if (nestPart != null)
							{
								nestPart.UsedQuantity = 0;
							}
							agiContext.Beam_Nest_Part.Remove(value2);
						}
						// With no nestings left, the whole file is rebuilt instead of saved.
						if (agiContext.Beam.Count == 0)
						{
							DisposeAgiRin();
							if (!SolrozoHelper.TryDeleteFile(text))
							{
								Log.WriteLog(LogEventType.Warning, "Echec suppression du fichier donnés Agi: " + text, "", "");
							}
							this.CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
							return;
						}
					}
					else
					{
						// Without modified parts, only the nest info fields are refreshed from the
						// material data.
						foreach (AgiNesting agiNesting2 in agiContext.Beam)
						{
							agiNesting2.NestInfos.SetFieldValue("Ut11", dprGenerationMethod);
							agiNesting2.NestInfos.SetFieldValue("Ut13", materialData.MaterialCodeTyp);
							agiNesting2.NestInfos.SetFieldValue("Ut12", ((char)materialData.ProfileCategory).ToString());
						}
					}
					if (materialData.NestParts != null && materialData.NestParts.Count > 0 && agiContext.Beam_Nest_Part.Count > 0)
					{
						List<NestPart> list4 = new List<NestPart>();
						List<string> list5 = new List<string>();
						List<AgiPart> list6 = new List<AgiPart>();
						// Parts are copied into list6 first, since the loop below may change
						// entries of Beam_Nest_Part.
						foreach (AgiPart agiPart in agiContext.Beam_Nest_Part)
						{
							list6.Add(agiPart);
						}
						using (List<AgiPart>.Enumerator enumerator4 = list6.GetEnumerator())
						{
							while (enumerator4.MoveNext())
							{
								AgiPart agiPart2 = enumerator4.Current;
								NestPart nestPart2 = materialData.NestParts.Find((NestPart p) => p.NestdetId.ToString() == agiPart2.Key);
								if (nestPart2 != null)
								{
									agiPart2.SetGaps(nestPart2.GapType, nestPart2.GapLeft, nestPart2.GapRight, nestPart2.GapBottom, nestPart2.GapTop);
									// Both InitialQty and InitialMaxQty track the material
									// quantity.
									if (agiPart2.InitialQty != nestPart2.Quantity)
									{
										agiPart2.InitialQty = nestPart2.Quantity;
									}
									if (agiPart2.InitialMaxQty != nestPart2.Quantity)
									{
										agiPart2.InitialMaxQty = nestPart2.Quantity;
									}
									this.UpdateAgiPartInfos(agiPart2, nestPart2);
								}
								else
								{
									// Parts missing from the material data stay in the file. They
									// are zeroed only when forceResetParts is set, and are then
									// passed to SaveChanges.
									if (forceResetParts)
									{
										agiPart2.InitialQty = 0;
									}
									list5.Add(agiPart2.Key);
								}
							}
						}
						foreach (NestPart nestPart3 in materialData.NestParts)
						{
							// A null lookup by the NestdetId string marks a part that is new to
							// the file.
							AgiPart existingPart = agiContext.Beam_Nest_Part[nestPart3.NestdetId.ToString()];
							if (existingPart == null)
							{
								list4.Add(nestPart3);
							}
						}
						if (list5.Count > 0)
						{
							foreach (string key in list5)
							{
								AgiPart agiPart3 = agiContext.Beam_Nest_Part[key];
								if (agiPart3 != null)
								{
									agiContext.SaveChanges(agiPart3);
								}
							}
						}
						if (list4.Count > 0)
						{
							this.AddParts(agiContext.AdvancedCuttingPlan, list4, mefId);
						}
					}
					if (materialData.StockPlates != null && materialData.StockPlates.Count > 0 && agiContext.OnAgiFormat.Count > 0)
					{
						List<StockPlate> list8 = new List<StockPlate>();
						List<string> list9 = new List<string>();
						foreach (StockPlate stockPlate in materialData.StockPlates)
						{
							bool flag2 = false;
							foreach (AgiFormat agiFormat in agiContext.OnAgiFormat)
							{
								// A format matches on Identifier equal to the plate Id, or on Key
								// equal to FormatReference. The first match wins.
								if (agiFormat.Identifier == stockPlate.Id.ToString() || agiFormat.Key == stockPlate.FormatReference)
								{
									flag2 = true;
									// QtyInit is the stock quantity minus the usage made outside
									// this file. For example, Quantity 10, UsedQuantity 4 and
									// QtyUsed 3 give 10 - (4 - 3) = 9.
									int num2 = stockPlate.Quantity - (stockPlate.UsedQuantity - agiFormat.QtyUsed);
									if (num2 != agiFormat.QtyInit)
									{
										agiFormat.QtyInit = num2;
									}
									this.UpdateAgiFormatInfos(agiFormat, stockPlate, this.FindNestings(agiFormat.Key, agiContext.Beam));
									break;
								}
							}
							if (!flag2)
							{
								list8.Add(stockPlate);
							}
						}
						if (list8.Count > 0)
						{
							this.AddFormats(agiContext.OnAgiFormat, list8);
						}
						// Unused formats that no stock plate references are collected first and
						// removed afterwards, so OnAgiFormat is not changed while it is being
						// enumerated.
						foreach (AgiFormat agiFormat2 in agiContext.OnAgiFormat)
						{
							if (agiFormat2.QtyUsed <= 0 && !materialData.StockPlates.Exists((StockPlate p) => p.FormatReference == agiFormat2.Key))
							{
								list9.Add(agiFormat2.Key);
							}
						}
						if (list9.Count > 0)
						{
							foreach (string value7 in list9)
							{
								agiContext.OnAgiFormat.Remove(value7);
							}
						}
					}
					// Beam?.Count > 0 is false when Beam is null, which skips this block.
					if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0 && agiContext.Beam?.Count > 0)
					{
						foreach (AgiNesting agiNesting3 in agiContext.Beam)
						{
							PlateNesting plateNesting = materialData.PlateNestings.Find((PlateNesting p) => p.Key == agiNesting3.Key);
							if (plateNesting != null)
							{
								if (plateNesting.StockPlate != null && !string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
								{
									agiNesting3.NestInfos.SetFieldValue("Ut16", plateNesting.StockPlate.Commande);
								}
								if (plateNesting.BundleId != 0)
								{
									agiNesting3.NestInfos.SetFieldValue("Ut24", plateNesting.BundleId);
								}
								// Ut23 is written only for nestings whose Name is a key in
								// barIdts.
								if (barIdts != null && barIdts.Count > 0 && barIdts.ContainsKey(agiNesting3.Name))
								{
									agiNesting3.NestInfos.SetFieldValue("Ut23", barIdts[agiNesting3.Name]);
								}
							}
						}
					}
					agiContext.SetVirtualAgiBeamParam(materialData.StandardGap, materialData.CommonCutGap, materialData.SkeletonGap, 0);
					SaveAgiRin(true, null);
					if (materialData.PlateNestings != null)
					{
						// The date is read after SaveAgiRin, so every plate nesting gets the date
						// of the file that was just written.
						var agiFileDate = this.GetAgiFileDate(materialData);
						materialData.PlateNestings.ForEach((PlateNesting pn) => pn.FileDateUTC = agiFileDate);
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and then rethrown to the caller.
				Log.WriteLog(ex, "", "", false);
				throw ex;
			}
		}
	}
}
