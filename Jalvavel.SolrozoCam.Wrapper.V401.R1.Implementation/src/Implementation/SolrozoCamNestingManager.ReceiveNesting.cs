/*
 * Turns a nesting object whose type is only reached through reflection into a PlateNesting model.
 * ReceiveNesting reads the scalar fields by property name and maps the stage string to
 * NestingStage. It then hands nest results to ReceiveNestResults and positions to
 * ReceivePositions, and each of those converts items one at a time. All position items of one
 * nesting share a dictionary of remaining quantity per NestdetId, so item order decides which part
 * absorbs any overflow. Numeric and boolean fields are parsed from ToString, and a failed parse
 * yields zero or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.TradCombos;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
	public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
	{

		private PlateNesting ReceiveNesting(INesting old,MaterialData material,StockTypeCollection stockTypesCollection)
		{
			// Every later read goes through this dynamic object by property name, so a renamed
			// property on the source type only surfaces at run time.
			dynamic oldNesting = old.GetType().GetProperty("Nesting").GetValue(old);

			double frontWaste = 0;
			// TryParse sets the out value to 0 when parsing fails, so an unreadable waste becomes
			// 0 rather than an error.
			double.TryParse(oldNesting.GetType().GetProperty("AvgFrontWaste").GetValue(oldNesting).ToString(), out frontWaste);
			string name = null;
			string key = null;
			double wasteTot = 0;
			dynamic info = oldNesting.GetType().GetProperty("PlatesInfos").GetValue(oldNesting);
			name = oldNesting.GetType().GetProperty("Name").GetValue(oldNesting).ToString();
			// The nesting name doubles as its key, and the same key is stamped on every nest
			// result as NestingKey.
			key = name;
			double.TryParse(oldNesting.GetType().GetProperty("AvgTotalWaste").GetValue(oldNesting).ToString(), out wasteTot);
			double utilLength = 0;
			double.TryParse(oldNesting.GetType().GetProperty("UtilLength").GetValue(oldNesting).ToString(), out utilLength);
			int multiplicity = 0;
			int.TryParse(oldNesting.GetType().GetProperty("NbIterations").GetValue(oldNesting).ToString(), out multiplicity);
			dynamic plateinfo = info.GetType().GetProperty("PlateInfo").GetValue(info);
			// NestPath and its Path are both optional; if either is missing, nestPath is null and
			// Version keeps its default 0.
			object nestPathObject = info.GetType().GetProperty("NestPath")?.GetValue(info);
			dynamic nestPath = nestPathObject?.GetType().GetProperty("Path")?.GetValue(nestPathObject);
			PlateNesting plateNesting = new PlateNesting
			{
				Key = key,
				Name = name,
				Multiplicity = multiplicity,
				FrontWaste = frontWaste * 100,
				TotalWaste = wasteTot * 100,
				UtilLength = utilLength,
				Index = 0,
				Version = 0
			};
			if (nestPath != null)
			{
				int version = 0;
				if (int.TryParse(nestPath.ToString(), out version))
				{
					plateNesting.Version = version;
				}
			}

			// Stage strings map one way each; any string not listed, including an empty one, gives
			// NestingStage.None.
			string stage = plateinfo.GetType().GetProperty("NestStage").GetValue(plateinfo).ToString();
			if (stage == "StNestAbove")
			{
				plateNesting.Stage = NestingStage.Unvalidated;
			}
			else if (stage == "StAboveOptim")
			{
				plateNesting.Stage = NestingStage.Validated;
			}
			else if (stage == "StLayedOut" || stage == "StToDrill")
			{
				plateNesting.Stage = NestingStage.LayedOut;
			}
			else
			{
				plateNesting.Stage = NestingStage.None;
			}

			// Uses the enum's ordering, so plate infos are converted only for stages ordered at or
			// above Validated.
			if (plateNesting.Stage >= NestingStage.Validated)
			{
				SolrozoCamWrapperHelper.ConvertPlateNestingInfos(info.GetType().GetProperty("ListeInfos").GetValue(info),plateNesting);
			}

			// Results, positions and the stock plate are filled only when the material has stock
			// plates; otherwise those properties keep their defaults.
			if (material?.StockPlates != null)
			{
				// Results
				plateNesting.NestResults = ReceiveNestResults(oldNesting.GetType().GetProperty("ListPnResults").GetValue(oldNesting),key,material);
				// Positions
				if (material.NestParts != null)
				{
					plateNesting.Positions = ReceivePositions(oldNesting.GetType().GetProperty("Positions").GetValue(oldNesting),material);
				}
				// Stockplate
				plateNesting.StockPlate =GetFormat(oldNesting.GetType().GetProperty("Plate").GetValue(oldNesting), material.StockPlates, stockTypesCollection);
				plateNesting.FormatIdentifier = plateNesting.StockPlate.Id.ToString();
			}

			// Lines
			plateNesting.AdvFrontLines = GetAdvFontLines(oldNesting.GetType().GetProperty("AdvLines").GetValue(oldNesting));
			//Zones
			plateNesting.Zones = GetZones(oldNesting.GetType().GetProperty("Zones").GetValue(oldNesting));

			return plateNesting;
		}
		/// <summary>
		/// Returns an empty list when items is null or not an IEnumerable&lt;object&gt;; a list of
		/// value-type elements fails that check and also yields an empty list.
		/// </summary>
		private List<PnNestResult> ReceiveNestResults(object items,string nestingKey,MaterialData material)
		{
			List<PnNestResult> results = new List<PnNestResult>();
			if (items != null)
			{
				if (items is IEnumerable<object>)
				{
					foreach (object item in (items as IEnumerable<object>))
					{
						PnNestResult result = ReceiveNestResult(item,nestingKey,material);
						if (result != null)
						{
							results.Add(result);
						}
					}
				}
			}

			return results;
		}
		/// <summary>
		/// The part key is the integer IdNcEntities.Id when it parses. Otherwise the NestdetId of
		/// the first part whose PartName equals CarpValue is used, or an empty string if no part
		/// matches.
		/// </summary>
		private PnNestResult ReceiveNestResult(object item,string nestingKey,MaterialData material)
		{
			dynamic pnRes = item.GetType().GetProperty("PnResult").GetValue(item);
			string key = pnRes.GetType().GetProperty("CarpValue").GetValue(pnRes).ToString();
			dynamic id = pnRes.GetType().GetProperty("Id").GetValue(pnRes);
			dynamic idNcEntities = id.GetType().GetProperty("IdNcEntities").GetValue(id);
			string pnKey;
			int nbId = 0;
			if (int.TryParse(idNcEntities.GetType().GetProperty("Id").GetValue(idNcEntities).ToString(), out nbId))
			{
				pnKey = nbId.ToString();
			}
			else
			{
				// ovn must be int ... but we never know
				NestPart part = material.NestParts?.FirstOrDefault(x => x.PartName == key);
				pnKey = part?.NestdetId.ToString()??string.Empty;
			}

			int qty = 0;
			int.TryParse(item.GetType().GetProperty("NbPartsTotal").GetValue(item).ToString(), out qty);
			int leftQty = 0;
			int.TryParse(item.GetType().GetProperty("NbLeftPart").GetValue(item).ToString(), out leftQty);
			int rightQty = 0;
			int.TryParse(item.GetType().GetProperty("NbRightPart").GetValue(item).ToString(), out rightQty);
			dynamic block = pnRes.GetType().GetProperty("Block").GetValue(pnRes);
			int internalQty = 0;
			int.TryParse(block.GetType().GetProperty("InternalQty").GetValue(block).ToString(), out internalQty);
			// Any InternalQty other than 1 marks a part set, including 0 when parsing fails.
			bool isPartSet = internalQty != 1;
			return new PnNestResult
			{
				Key = key,
				NestingKey = nestingKey,
				PartKey = pnKey,
				Qty = qty,
				LeftQty = leftQty,
				RightQty = rightQty,
				IsPartSet = isPartSet
			};
		}
		/// <summary>
		/// Builds the remaining-quantity table once per nesting, for example parts with NestdetId 7
		/// and quantities 3 and 2 give {7: 5}. Each item call then draws it down.
		/// </summary>
		private List<PnPosition> ReceivePositions(object items,MaterialData material)
		{
			List<PnPosition> positions = new List<PnPosition>();
			if (items != null)
			{
				if (items is IEnumerable<object>)
				{
                    var nestDetIds =
                        material.NestParts
                            .GroupBy(part => part.NestdetId)
                            .ToDictionary(group => group.Key, group => group.Sum(part => part.Quantity));
					foreach (object item in (items as IEnumerable<object>))
					{
						List<PnPosition> piecePositions = ReceivePositions(item,material,nestDetIds);
						if (piecePositions != null && piecePositions.Count>0)
						{
							positions.AddRange(piecePositions);
						}
					}
				}
			}

			return positions;
		}

		private List<PnPosition> ReceivePositions(object item, MaterialData material, Dictionary<int, int> nestDetIds)
		{
			var bitem = item.GetType().GetProperty("BlockPartsPos").GetValue(item);
			string key = bitem.GetType().GetProperty("GroupKey").GetValue(bitem).ToString();
			string partKeyName = bitem.GetType().GetProperty("BlockKey").GetValue(bitem).ToString();

			// Takes the first part with a matching name; later parts of the same name are only
			// reached through the overflow lookup below.
			NestPart part = material.NestParts?.FirstOrDefault(x => x.PartName == partKeyName);
			string partKey;
			if (part != null)
			{
				partKey = part?.NestdetId.ToString()??string.Empty;
			}
			else
			{
				partKey = string.Empty;
			}

			double.TryParse(item.GetType().GetProperty("RotationAngle").GetValue(item).ToString(), out var angle);
			int.TryParse(bitem.GetType().GetProperty("InternalQty").GetValue(bitem).ToString(), out var internalQty);
			bool isPartSet = internalQty != 1;
			
			double.TryParse(item.GetType().GetProperty("FlamesGap").GetValue(item).ToString(), out var flamesgap);
			int.TryParse(item.GetType().GetProperty("NbPartsPlate").GetValue(item).ToString(), out int flamesnb);
			double.TryParse(item.GetType().GetProperty("XPos").GetValue(item).ToString(), out double xpos);
			double.TryParse(item.GetType().GetProperty("YPos").GetValue(item).ToString(), out double ypos);
			bool isMirrorY;
			bool.TryParse(item.GetType().GetProperty("IsMirror").GetValue(item).ToString(),out isMirrorY);
			List<PnPosition> positions = new List<PnPosition>();
			PnPosition position = new PnPosition
			{
				Key = key,
				PartKey = partKey,
				Angle = angle,
				FlamesGap = flamesgap,
				FlamesNb = flamesnb,
				PosX = ValvoNia.Base.Tools.Math.Round(xpos, 0.01, false),
				PosY = ValvoNia.Base.Tools.Math.Round(ypos, 0.01, false)
			};
			positions.Add(position);

			if (isPartSet)
			{
				position.PartSetKey = key;
			}

			// Angles of magnitude 180 or more are folded by subtracting 180 and adding a mirror
			// flag, for example 270 becomes 90. A mirrored item gets SymY only, and an unmirrored
			// one gets both SymX and SymY. Below 180, a mirrored item gets SymX.
			if(Math.Abs(angle) >= 180d)
			{
				position.Angle = (position.Angle - 180) % 360;
				if (isMirrorY)
				{
					position.SymY = true;
				}
				else
				{
					position.SymX = position.SymY = true;
				}
			}
			else
			{
				if (isMirrorY)
				{
					position.SymX = true;
				}
			}

			// Subtracts this position's count from the part's remaining quantity. For example,
			// remaining 5 with FlamesNb 7 leaves -2, so overflowNb is 2, remaining is set to 0 and
			// this position keeps 5.
			int overflowNb = 0;
			if (part != null)
			{
				int nestDetId = part.NestdetId;
				nestDetIds[nestDetId] = nestDetIds[nestDetId] - position.FlamesNb;
				if (nestDetIds[nestDetId] >= 0)
				{
					// No overflow means one position and no split.
					return positions;
				}

				overflowNb = -nestDetIds[nestDetId];
				nestDetIds[nestDetId] = 0;
				position.FlamesNb -= overflowNb;
			}

			// Looks for another part with the same name that still has quantity left. The indexer
			// cannot miss because the table holds every NestdetId of NestParts. The first part was
			// set to 0, so it is excluded here.
			NestPart layoutPart = material.NestParts?.FirstOrDefault(x => x.PartName == partKeyName && nestDetIds[x.NestdetId] > 0);
			if (layoutPart != null)
			{
				int layoutNestDetId = layoutPart.NestdetId;
				// The overflow is subtracted without a further check, so this second part can go
				// negative. No third split is made.
				nestDetIds[layoutNestDetId] = nestDetIds[layoutNestDetId] - overflowNb;
				
				// The extra position copies the first one except for PartKey and FlamesNb. Its box
				// and pivot fields carry whatever PnPosition defaults to, because this method
				// never sets them.
				PnPosition layoutPosition = new PnPosition
				{
					Key = position.Key,
					PartKey = layoutNestDetId.ToString(),
					Angle = position.Angle,
					BoxDimX = position.BoxDimX,
					BoxDimY = position.BoxDimY,
					BoxX = position.BoxX,
					BoxY = position.BoxY,
					FlamesGap = position.FlamesGap,
					FlamesNb = overflowNb,
					IsNormal = position.IsNormal,
					PartSetKey = position.PartSetKey,
					PivotX = position.PivotX,
					PivotY = position.PivotY,
					PosX = position.PosX,
					PosY = position.PosY,
					SymX = position.SymX,
					SymY = position.SymY
				};
				positions.Add(layoutPosition);
			}
			
			return positions;
		}
	}
}
