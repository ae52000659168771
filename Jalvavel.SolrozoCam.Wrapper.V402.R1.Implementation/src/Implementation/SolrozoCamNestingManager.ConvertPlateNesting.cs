/*
 * Builds a base-model PlateNesting from a CAM nesting object whose members are all read by name
 * through reflection. ConvertPlateNesting reads the header values, maps the part set's stage name
 * to a NestingStage, and then hands the sub-objects to the other converters. Nest results,
 * positions and the stock plate are converted only when the material carries stock plates; front
 * lines and zones are always converted. ConvertPositions builds one remaining-quantity table per
 * NestdetId and shares it across every ConvertPosition call, so positions earlier in the
 * enumeration use up quantity first and later overflow moves to another nest part with the same
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Tools;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter;
using ValvoNia.Base.Exceptions;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Only StockType and Version are probed before being read. Every other property named here
        /// is read unconditionally, so the source objects must expose all of them with non-null
        /// values.
        /// </summary>
        private Jalvavel.Solrozo.Base.Model.PlateNesting ConvertPlateNesting(INesting nest, Jalvavel.Solrozo.Base.Model.MaterialData material, StockTypeCollection stockTypes)
        {
            // The PlateNesting value of the nest is the object that all header fields, results,
            // positions, fronts and zones below are read from.
            object nestData = nest.GetType().GetProperty("PlateNesting").GetValue(nest, null);
            string nestKey = "";
            string nestName = "";
            int nestQuantity;
            double nestEfficiency = 0;
            double nestWaste2 = 0;
            int nestIndex = 0;
            double nestLength;
            object partSet = null;
            object stockType = null;
            object version = null;
            int test = 0;

            // The nesting name is used as both Key and Name, and nestIndex is never changed from
            // 0.
            nestName = nestData.GetType().GetProperty("Name").GetValue(nestData, null).ToString();
            nestKey = nestName;
            // Each value goes through ToString and TryParse, so text that does not parse leaves
            // the target at 0 instead of throwing. Both the formatting and the parsing use the
            // current culture.
            int.TryParse(nestData.GetType().GetProperty("Multiplicity").GetValue(nestData, null).ToString(), out nestQuantity);
            // StockPickWaste is held in nestEfficiency and ends up as FrontWaste; StockWaste ends
            // up as TotalWaste.
            double.TryParse(nestData.GetType().GetProperty("StockPickWaste").GetValue(nestData, null).ToString(), out nestEfficiency);
            double.TryParse(nestData.GetType().GetProperty("StockWaste").GetValue(nestData, null).ToString(), out nestWaste2);
            double.TryParse(nestData.GetType().GetProperty("PlateOutputLength").GetValue(nestData, null).ToString(), out nestLength);

            partSet = nestData.GetType().GetProperty("PartSet").GetValue(nestData, null);
            object stage = partSet.GetType().GetProperty("Stage").GetValue(partSet, null);
            string sid = stage.GetType().GetProperty("Name").GetValue(stage, null).ToString();

            // StockType is optional: when the part set's type lacks it, or its value is null,
            // version stays null and the nesting keeps Version 0.
            var stockTypeProperty = partSet.GetType().GetProperty("StockType");

            if (stockTypeProperty != null)
            {
                stockType = stockTypeProperty.GetValue(partSet, null);
            }

            if (stockType != null)
            {
                var versionProperty = stockType.GetType().GetProperty("Version");

                if (versionProperty != null)
                {
                    version = versionProperty.GetValue(stockType, null);
                }
            }

            // Both waste fractions are scaled to percentages, for example a StockWaste of 0.08
            // gives a TotalWaste of 8. Version starts at 0 and is overwritten only below.
            Jalvavel.Solrozo.Base.Model.PlateNesting platenesting = new Jalvavel.Solrozo.Base.Model.PlateNesting
            {
                Key = nestKey,
                Name = nestName,
                Multiplicity = nestQuantity,
                FrontWaste = nestEfficiency * 100,
                TotalWaste = nestWaste2 * 100,
                UtilLength = nestLength,
                Index = nestIndex,
                Version = 0
            };

            if (version != null)
            {
                // Only integer text replaces the default version, so "3" gives 3, while "3.1" or
                // an empty string leaves 0.
                if (int.TryParse(version.ToString(), out test))
                {
                    platenesting.Version = test;
                }
            }

            // Stage names not listed here, including a missing stage name, fall to Unknown. Both
            // processing-finished names map to the same stage.
            if (sid == "stcIdentification")
            {
                platenesting.Stage = NestingStage.Initial;
            }
            else if (sid == "stcNestingFinished")
            {
                platenesting.Stage = NestingStage.Nested;
            }
            else if (sid == "stcProcessingFinished" || sid == "stcFlamCutFinished")
            {
                platenesting.Stage = NestingStage.Processed;
            }
            else
            {
                platenesting.Stage = NestingStage.Unknown;
            }

            // This relies on the numeric order of NestingStage. Only stages declared after
            // Initial read the orientation infos, and Unknown is also compared by its number.
            if (platenesting.Stage > NestingStage.Initial)
            {
                // The part set's PlateOrientationInfo and the model under construction are passed
                // together so the helper can fill the model from it.
                SolrozoCamWrapperHelper.ConvertPlateNestingInfos(partSet.GetType().GetProperty("PlateOrientationInfo").GetValue(partSet, null), platenesting);
            }

            // Without material or its StockPlates, NestResults, Positions, StockPlate and
            // FormatIdentifier are left as the model's own defaults.
            if (material?.StockPlates != null)
            {
                platenesting.NestResults = this.ConvertNestResults(nestData.GetType().GetProperty("NestResult").GetValue(nestData, null), nestKey, material);

                // NestParts must be non-null before ConvertPositions runs, because that method
                // groups them without its own null check.
                if (material.NestParts != null)
                {
                    platenesting.Positions = this.ConvertPositions(nestData.GetType().GetProperty("Position").GetValue(nestData, null), material);
                }

                platenesting.StockPlate = this.GetPlate(nestData.GetType().GetProperty("StockPlate").GetValue(nestData, null), material.StockPlates, stockTypes);
                // This dereferences the plate returned by GetPlate, so a stock plate must always
                // be resolved at this point.
                platenesting.FormatIdentifier = platenesting.StockPlate.Id.ToString();
            }

            platenesting.AdvFrontLines = this.GetAdvFrontLine(nestData.GetType().GetProperty("Front").GetValue(nestData, null));
            platenesting.Zones = this.GetPnZones(nestData.GetType().GetProperty("NestingAreas").GetValue(nestData, null));
            return platenesting;
        }

        /// <summary>
        /// Returns an empty list when the source is null or is not an IEnumerable&lt;object&gt;.
        /// Because of covariance, that check matches only sequences of reference-type elements. A
        /// null item result is skipped instead of being added.
        /// </summary>
        private List<Jalvavel.Solrozo.Base.Model.PnNestResult> ConvertNestResults(object nestResults, string nestingKey, Jalvavel.Solrozo.Base.Model.MaterialData material)
        {
            List<Jalvavel.Solrozo.Base.Model.PnNestResult> results = new List<Jalvavel.Solrozo.Base.Model.PnNestResult>();
            if (nestResults != null)
            {
                if (nestResults is IEnumerable<object>)
                {
                    foreach (object nestResult in (nestResults as IEnumerable<object>))
                    {
                        Jalvavel.Solrozo.Base.Model.PnNestResult result = this.ConvertNestResult(nestResult, nestingKey, material);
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
        /// Follows the chain PartToNest, then PartFamily, then Part; each link must be non-null.
        /// </summary>
        private Jalvavel.Solrozo.Base.Model.PnNestResult ConvertNestResult(object nestResult, string nestingKey, Jalvavel.Solrozo.Base.Model.MaterialData material)
        {
            object partToNest = nestResult.GetType().GetProperty("PartToNest").GetValue(nestResult, null);
            string key = partToNest.GetType().GetProperty("Key").GetValue(partToNest, null).ToString();
            object partFamily = partToNest.GetType().GetProperty("PartFamily").GetValue(partToNest, null);
            object part = partFamily.GetType().GetProperty("Part").GetValue(partFamily, null);
            string partKey;
            int partToNestNo;
            // A parsable PartToNestNo takes priority as the part key. Otherwise the first nest
            // part whose PartName equals the part-to-nest Key supplies its NestdetId. For example,
            // "17" gives "17", while an unparsable number with a matching NestdetId of 42 gives
            // "42". With no match or no NestParts, the key is empty.
            if (int.TryParse(part.GetType().GetProperty("PartToNestNo").GetValue(part, null).ToString(), out partToNestNo))
            {
                partKey = partToNestNo.ToString();
            }
            else
            {
                partKey = material.NestParts?.FirstOrDefault(nestPart => nestPart.PartName == key)?.NestdetId.ToString() ?? string.Empty;
            }

            int quantity = 0;
            int.TryParse(nestResult.GetType().GetProperty("MultCount").GetValue(nestResult, null).ToString(), out quantity);
            object orientationInfo = partToNest.GetType().GetProperty("PlateOrientationInfo").GetValue(partToNest, null);
            int orientationFlag = 0;
            int.TryParse(orientationInfo.GetType().GetProperty("OrientationFlag").GetValue(orientationInfo, null).ToString(), out orientationFlag);
            int leftQuantity = 0;
            int.TryParse(nestResult.GetType().GetProperty("LeftIndex").GetValue(nestResult, null).ToString(), out leftQuantity);
            int rightQuantity = 0;
            int.TryParse(nestResult.GetType().GetProperty("RightIndex").GetValue(nestResult, null).ToString(), out rightQuantity);
            // Every OrientationFlag except 1 counts as a part set, including an unparsable flag,
            // which reads as 0. LeftIndex and RightIndex are stored as the left and right
            // quantities.
            bool isPartSet = orientationFlag != 1;
            return new Jalvavel.Solrozo.Base.Model.PnNestResult
            {
                Key = key,
                NestingKey = nestingKey,
                PartKey = partKey,
                Qty = quantity,
                LeftQty = leftQuantity,
                RightQty = rightQuantity,
                IsPartSet = isPartSet
            };
        }

        private List<Jalvavel.Solrozo.Base.Model.PnPosition> ConvertPositions(object positions, Jalvavel.Solrozo.Base.Model.MaterialData material)
        {
            List<Jalvavel.Solrozo.Base.Model.PnPosition> results = new List<Jalvavel.Solrozo.Base.Model.PnPosition>();
            if (positions != null)
            {
                if (positions is IEnumerable<object>)
                {
                    // The remaining quantities are summed per NestdetId. For example, two nest
                    // parts with id 5 and quantities 3 and 2 give an entry of 5 for id 5.
                    // ConvertPosition mutates this table, so the order of positions decides which
                    // one is trimmed.
                    Dictionary<int, int> remainingQuantities = material.NestParts.GroupBy(part => part.NestdetId).ToDictionary(group => group.Key, group => group.Sum(part => part.Quantity));
                    foreach (object position in (positions as IEnumerable<object>))
                    {
                        List<Jalvavel.Solrozo.Base.Model.PnPosition> converted = this.ConvertPosition(position, material, remainingQuantities);
                        if (converted != null && converted.Count > 0)
                        {
                            results.AddRange(converted);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the main position, plus at most one extra position that carries the flames
        /// exceeding the matched nest part's remaining quantity.
        /// </summary>
        private List<Jalvavel.Solrozo.Base.Model.PnPosition> ConvertPosition(object position, Jalvavel.Solrozo.Base.Model.MaterialData material, Dictionary<int, int> nestDetIds)
        {
            object positionName = position.GetType().GetProperty("Name").GetValue(position, null);
            string name = positionName.GetType().GetProperty("Name").GetValue(positionName, null).ToString();
            string partKeyName = positionName.GetType().GetProperty("PartKeyName").GetValue(positionName, null).ToString();
            // The first nest part whose PartName equals PartKeyName supplies the part key. With no
            // match, the key is empty and the quantity bookkeeping below is skipped.
            Jalvavel.Solrozo.Base.Model.NestPart nestPart = material.NestParts?.FirstOrDefault(candidate => candidate.PartName == partKeyName);
            string partKey = nestPart?.NestdetId.ToString() ?? string.Empty;
            int isNormalFlag = 0;
            int.TryParse(positionName.GetType().GetProperty("IsNormal").GetValue(positionName, null).ToString(), out isNormalFlag);
            double angle = 0;
            double.TryParse(position.GetType().GetProperty("Angle").GetValue(position, null).ToString(), out angle);
            double flamesGap = 0;
            double.TryParse(position.GetType().GetProperty("FlamesGap").GetValue(position, null).ToString(), out flamesGap);
            int flamesNb;
            int.TryParse(position.GetType().GetProperty("FlamesNb").GetValue(position, null).ToString(), out flamesNb);
            double posX;
            double.TryParse(position.GetType().GetProperty("PosX").GetValue(position, null).ToString(), out posX);
            double posY;
            double.TryParse(position.GetType().GetProperty("PosY").GetValue(position, null).ToString(), out posY);
            // An IsNormal value other than 1, including one that does not parse, marks the
            // position as a part set, which then takes its own name as PartSetKey.
            bool isPartSet = isNormalFlag != 1;
            bool isSymmed;
            bool.TryParse(position.GetType().GetProperty("IsSymmed").GetValue(position, null).ToString(), out isSymmed);
            List<Jalvavel.Solrozo.Base.Model.PnPosition> results = new List<Jalvavel.Solrozo.Base.Model.PnPosition>();
            var mainPosition = new Jalvavel.Solrozo.Base.Model.PnPosition
            {
                Key = name,
                PartKey = partKey,
                Angle = angle,
                FlamesGap = flamesGap,
                FlamesNb = flamesNb,
                PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01),
                PosY = ValvoNia.Base.Tools.Math.Round(posY, 0.01)
            };
            results.Add(mainPosition);
            if (isPartSet)
            {
                mainPosition.PartSetKey = name;
            }

            // Angles of magnitude 180 or more are folded back by 180 degrees. The C# remainder
            // keeps the sign of the dividend, so 270 gives 90 and -200 gives -20. A fold sets
            // SymY; without a symmetry flag it also sets SymX. An unfolded angle gets SymX only
            // when the position is symmetric.
            if (System.Math.Abs(angle) >= 180)
            {
                mainPosition.Angle = ((mainPosition.Angle - 180) % 360);
                if (isSymmed)
                {
                    mainPosition.SymY = true;
                }
                else
                {
                    mainPosition.SymY = mainPosition.SymX = true;
                }
            }
            else
            {
                if (isSymmed)
                {
                    mainPosition.SymX = true;
                }
            }

            if (nestPart == null)
            {
                return results;
            }

            // The key is always present here, because the table was built from the same NestParts
            // that produced nestPart.
            int nestDetId = nestPart.NestdetId;
            // Subtracts the flames placed by this position from what remains for its NestdetId.
            // While the result is not negative, the single main position is enough.
            nestDetIds[nestDetId] = nestDetIds[nestDetId] - mainPosition.FlamesNb;
            if (nestDetIds[nestPart.NestdetId] >= 0)
            {
                return results;
            }

            // Worked case: a remaining quantity of 5 and FlamesNb of 7 give -2. The surplus is 2,
            // the remaining quantity becomes 0, and the main position keeps 5 flames.
            int surplus = -nestDetIds[nestPart.NestdetId];
            nestDetIds[nestPart.NestdetId] = 0;
            mainPosition.FlamesNb -= surplus;

            // Looks for the first nest part with the same name that still has quantity. The
            // current id was just set to 0, so it cannot be chosen again. If none is found, the
            // surplus is carried by no position.
            var otherPart = material.NestParts?.FirstOrDefault(candidate => candidate.PartName == partKeyName && nestDetIds.ContainsKey(candidate.NestdetId) && nestDetIds[candidate.NestdetId] > 0);
            if (otherPart != null)
            {
                int otherDetId = otherPart.NestdetId;
                // The whole surplus is taken from the other part, with no further split even when
                // it exceeds what remains there.
                nestDetIds[otherDetId] = nestDetIds[otherDetId] - surplus;
                // The extra position copies the main position except for PartKey and FlamesNb.
                // BoxDim, Box, Pivot and IsNormal are never set on the main position in this
                // method, so they are copied at their defaults.
                results.Add(new Jalvavel.Solrozo.Base.Model.PnPosition
                {
                    Key = mainPosition.Key,
                    PartKey = otherPart.NestdetId.ToString(),
                    Angle = mainPosition.Angle,
                    BoxDimX = mainPosition.BoxDimX,
                    BoxDimY = mainPosition.BoxDimY,
                    BoxX = mainPosition.BoxX,
                    BoxY = mainPosition.BoxY,
                    FlamesGap = mainPosition.FlamesGap,
                    FlamesNb = surplus,
                    IsNormal = mainPosition.IsNormal,
                    PartSetKey = mainPosition.PartSetKey,
                    PivotX = mainPosition.PivotX,
                    PivotY = mainPosition.PivotY,
                    PosX = mainPosition.PosX,
                    PosY = mainPosition.PosY,
                    SymX = mainPosition.SymX,
                    SymY = mainPosition.SymY,
                });
            }

            return results;
        }
    }
}
