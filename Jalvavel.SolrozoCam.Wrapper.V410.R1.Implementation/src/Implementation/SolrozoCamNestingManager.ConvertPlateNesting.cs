/*
 * Builds a PlateNesting from a nesting object whose data is read by reflection, looking up
 * properties by name and parsing their string forms. ConvertPlateNesting reads the header values
 * and stage, then, when material stock plates are known, hands the result list to
 * ConvertPnNestResults and the part list to ConvertPnPositions. ConvertPnPositions builds one
 * table of remaining quantities per NestdetId and passes it to ConvertPnPosition for every
 * position in turn, so the positions share and consume it in list order. Each converted entry
 * refers back to parts by the NestdetId found by matching part names in the material.
 */
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.TradCombos;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;


namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Every property named here must exist on the object it is read from: GetProperty returns
        /// null for an unknown name and the chained GetValue then throws. Values are turned into
        /// text and parsed, so a failed parse leaves 0 rather than stopping the conversion.
        /// </summary>
        private PlateNesting ConvertPlateNesting(INesting nest, MaterialData material, StockTypeCollection stockTypes)
        {
            var nestProps = nest.GetType().GetProperty("_dbData").GetValue(nest);
            var nestPropsName = nestProps.GetType().GetProperty("Name").GetValue(nestProps).ToString();
            // The nesting name serves as both Key and Name, and is also passed as the nesting key
            // to each nest result.
            var nestPropsKey = nestPropsName;
            int.TryParse(nestProps.GetType().GetProperty("PlateQuantity").GetValue(nestProps).ToString(), out var qty);
            double.TryParse(nestProps.GetType().GetProperty("FrontWaste").GetValue(nestProps).ToString(), out var frontWaste);
            double.TryParse(nestProps.GetType().GetProperty("TotalWaste").GetValue(nestProps).ToString(), out var twaste);
            double.TryParse(nestProps.GetType().GetProperty("UtilLength").GetValue(nestProps).ToString(), out var utilLength);
            var nestInfos = nestProps.GetType().GetProperty("_nestInfos").GetValue(nestProps);
            var nestStageInfo = nestInfos.GetType().GetProperty("_nestingStage").GetValue(nestInfos);
            var nestStage = nestStageInfo.GetType().GetProperty("_Name").GetValue(nestStageInfo).ToString();
            // These lookups use null-conditional access, so a missing _versionInfo or _Version
            // leaves Version at 0.
            var nestVersionInfo = nestInfos.GetType().GetProperty("_versionInfo")?.GetValue(nestInfos);
            var nestPropsVersion = nestVersionInfo?.GetType().GetProperty("_Version")?.GetValue(nestVersionInfo);

            var res = new PlateNesting()
            {
                Key = nestPropsKey,
                Name = nestPropsName,
                Multiplicity = qty,
                FrontWaste = frontWaste * 100,
                TotalWaste = twaste * 100,
                UtilLength = utilLength,
                Index = 0,
                Version = 0,
            };

            if (nestPropsVersion != null && int.TryParse(nestPropsVersion.ToString(), out var version))
            {
                res.Version = version;
            }
            // Only these four stage names are recognised, compared case-sensitively; "Corrected"
            // and "CadCorrected" both map to ToCorrect, and any other name gives Unknown.
            switch (nestStage)
            {
                case "Validated":
                    res.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Validated;
                    break;
                case "Cutting":
                    res.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.ToCut;
                    break;
                case "Corrected":
                case "CadCorrected":
                    res.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.ToCorrect;
                    break;
                default:
                    res.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Unknown;
                    break;
            }

            // The comparison relies on the declared order of the NestingStage values, so
            // reordering that enum changes which stages get their infos converted.
            if (res.Stage >= Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.ToCut)
            {
                SolrozoCamWrapperHelper.ConvertPlateNestingInfos(nestInfos.GetType().GetProperty("_nestInfosItem").GetValue(nestInfos), res);
            }

            // Without material or its stock plates, NestResults, Positions, StockPlate and
            // FormatIdentifier keep their default values; positions also need NestParts, because
            // part matching and the quantity table are built from it.
            if (material?.StockPlates != null)
            {
                res.NestResults = ConvertPnNestResults(nestProps.GetType().GetProperty("_NResultInfos").GetValue(nestProps), nestPropsKey, material);
                if (material.NestParts != null)
                {
                    res.Positions = ConvertPnPositions(nestProps.GetType().GetProperty("_partInfos").GetValue(nestProps), material);
                }
                res.StockPlate = DeserializeStockPlate(nestProps.GetType().GetProperty("_containerInfos").GetValue(nestProps), material.StockPlates, stockTypes);
                res.FormatIdentifier = res.StockPlate.Id.ToString();
            }

            // Front lines and zones are converted whether or not material was given.
            res.AdvFrontLines = DeserializeAdvanceFrontLines(nestProps.GetType().GetProperty("_frontLinesInfos").GetValue(nestProps));

            res.Zones = DeserializeListPnZone(nestProps.GetType().GetProperty("_zoneInfosItem").GetValue(nestProps));
            
            return res;
        }

        private List<PnNestResult> ConvertPnNestResults(object resultInfos, string nestKey, MaterialData material)
        {
            var res = new List<PnNestResult>();
            // A null or non-enumerable source gives an empty list, never null, and entries
            // converted to null are dropped.
            if (resultInfos != null)
            {
                if (resultInfos is IEnumerable<object>)
                {
                    foreach (var nestRes in resultInfos as IEnumerable<object>)
                    {
                        var converted = ConvertPnNestResult(nestRes, nestKey, material);
                        if (converted != null)
                        {
                            res.Add(converted);
                        }
                    }
                }
            }
            return res;
        }

        private PnNestResult ConvertPnNestResult(object nestRes, string nestKey, MaterialData material)
        {
            object innerInfosItem;
            object nResultBaseKey;
            string nResultBaseKeyName;
            nResultBaseKey = nestRes.GetType().GetProperty("_NResultBaseKey").GetValue(nestRes);
            nResultBaseKeyName = nResultBaseKey.GetType().GetProperty("_Name").GetValue(nResultBaseKey).ToString();
            innerInfosItem = nResultBaseKey.GetType().GetProperty("_innerInfosItem").GetValue(nResultBaseKey);
            var partInfo = innerInfosItem.GetType().GetProperty("_partInfo").GetValue(innerInfosItem);
            string partKey;
            // A part reference that parses as an integer is used directly as PartKey; otherwise
            // the part is found by matching its name to the result key name, and PartKey is empty
            // when no part matches or NestParts is null.
            if (int.TryParse(partInfo.GetType().GetProperty("_partref").GetValue(partInfo).ToString(), out var intPartKey))
            {
                partKey = intPartKey.ToString();
            }
            else
            {
                var part = material.NestParts?.FirstOrDefault(nestPart => nestPart.PartName == nResultBaseKeyName);
                partKey = part?.NestdetId.ToString() ?? string.Empty;
            }
            // _actualquantity and _actualquantity2 become LeftQty and RightQty respectively.
            int.TryParse(nestRes.GetType().GetProperty("_quantity").GetValue(nestRes).ToString(), out var qty);
            int.TryParse(nestRes.GetType().GetProperty("_actualquantity").GetValue(nestRes).ToString(), out var leftqty);
            int.TryParse(nestRes.GetType().GetProperty("_actualquantity2").GetValue(nestRes).ToString(), out var RightQty);
            var flags = nResultBaseKey.GetType().GetProperty("_flags").GetValue(nResultBaseKey);
            int.TryParse(flags.GetType().GetProperty("_Multiplicity").GetValue(flags).ToString(), out var multiplicity);
            // Any multiplicity other than 1 marks a part set, including the 0 left by a failed
            // parse.
            bool setpart = multiplicity != 1;

            return new PnNestResult()
            {
                Key = nResultBaseKeyName,
                NestingKey = nestKey,
                PartKey = partKey,
                Qty = qty,
                LeftQty = leftqty,
                RightQty = RightQty,
                IsPartSet = setpart
            };
        }

        private List<PnPosition> ConvertPnPositions(object tpos, MaterialData material)
        {
            var res = new List<PnPosition>();
            if (tpos != null)
            {
                if (tpos is IEnumerable<object>)
                {
                    // Maps each NestdetId to the summed Quantity of all parts with that id; for
                    // example, two parts with id 7 and quantities 3 and 2 give 7 → 5. The same
                    // dictionary is shared by every position in the loop, so earlier positions
                    // reduce what later ones may claim.
                    var nestDetIds = material.NestParts.GroupBy(part => part.NestdetId).ToDictionary(group => group.Key, group => group.Sum(part => part.Quantity));
                    foreach (var tposInfo in tpos as IEnumerable<object>)
                    {
                        var resPos = ConvertPnPosition(tposInfo, material, nestDetIds);
                        if (resPos != null && resPos.Count > 0)
                        {
                            res.AddRange(resPos);
                        }
                    }
                }
            }
            return res;
        }

        private List<PnPosition> ConvertPnPosition(object posInfo, MaterialData material, Dictionary<int, int> nestDetIds)
        {
            var resPos = new List<PnPosition>();
            // We suppose partKeyName is uniform on SOLROZO
            var nestDetCS = posInfo.GetType().GetProperty("_nestdetCS").GetValue(posInfo);
            var key = nestDetCS.GetType().GetProperty("_pnkey").GetValue(nestDetCS).ToString();
            var partKeyName = nestDetCS.GetType().GetProperty("_Name").GetValue(nestDetCS).ToString();

            string innerPartKey;
            // The first part with the same name is chosen; when NestParts is null or nothing
            // matches, PartKey stays empty and no quantity is counted.
            var part = material.NestParts?.FirstOrDefault(nestPart => nestPart.PartName == partKeyName);
            if (part != null)
            {
                innerPartKey = part.NestdetId.ToString();
            }
            else
            {
                innerPartKey = string.Empty;
            }
            
            // _mult is the number of copies at this position and is the amount the quantity table
            // is reduced by below.
            int.TryParse(posInfo.GetType().GetProperty("_mult").GetValue(posInfo).ToString(), out var flamesNb);
            int.TryParse(nestDetCS.GetType().GetProperty("_flags").GetValue(nestDetCS).ToString(), out int multiplicity);
            // bool.TryParse accepts only "True" or "False" text, ignoring case, so any other flag
            // value reads as false.
            bool.TryParse(posInfo.GetType().GetProperty("_SymmetryFlags").GetValue(posInfo).ToString(), out var symmetryFlags);

            double.TryParse(posInfo.GetType().GetProperty("_posX").GetValue(posInfo).ToString(), out var posX);
            double.TryParse(posInfo.GetType().GetProperty("_posY").GetValue(posInfo).ToString(), out var posY);
            double.TryParse(posInfo.GetType().GetProperty("_angle").GetValue(posInfo).ToString(), out var angle);
            double.TryParse(posInfo.GetType().GetProperty("_offset").GetValue(posInfo).ToString(), out var gap);
            var res = new PnPosition()
            {
                Key = key,
                PartKey = innerPartKey,
                Angle = angle,
                FlamesGap = gap,
                FlamesNb = flamesNb,
                PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01, false),
                PosY = ValvoNia.Base.Tools.Math.Round(posY, 0.01, false),
            };
            resPos.Add(res);

            // A multiplicity other than 1 links the position to a part set keyed by the position's
            // own key.
            if (multiplicity != 1)
            {
                res.PartSetKey = key;
            }

            // Angles of magnitude 180 or more are reduced by 180 and mirrored: with the symmetry
            // flag only SymY is set, otherwise both SymX and SymY. For 270 without symmetry this
            // gives 90 with SymX and SymY; for -200 it gives -380 % 360 = -20, since the C#
            // remainder keeps the dividend's sign. Below 180, the symmetry flag sets only SymX.
            if (System.Math.Abs(angle) >= 180)
            {
                res.Angle = (res.Angle - 180) % 360;
                if (symmetryFlags)
                {
                    res.SymY = true;
                }
                else
                {
                    res.SymY = true;
                    res.SymX = true;
                }
            }
            else if (symmetryFlags)
            {
                res.SymX = true;
            }

            // Positions without a matched part skip the quantity accounting.
            if (part == null)
            {
                return resPos;
            }

            // Example: with 5 left for the part and FlamesNb 7, the count drops to -2, so overflow
            // is 2, the count is reset to 0 and this position keeps 5.
            nestDetIds[part.NestdetId] -= res.FlamesNb;
            if (nestDetIds[part.NestdetId] >= 0)
            {
                return resPos;
            }

            // The quantity exceeding this part goes to another part with the same name
            var overflow = -nestDetIds[part.NestdetId];
            nestDetIds[part.NestdetId] = 0;
            res.FlamesNb -= overflow;

            // A candidate must share the name and still have a positive remaining count, so the
            // exhausted part, now at 0, is skipped. Every NestdetId is in the table because it was
            // built from the same NestParts. If no candidate is found, the overflow copies are not
            // placed on any position.
            var otherPart = material.NestParts?.FirstOrDefault(nestPart => nestPart.PartName == partKeyName && nestDetIds[nestPart.NestdetId] > 0);
            if (otherPart != null)
            {
                // The whole overflow is taken from the other part even if it exceeds that part's
                // remaining count; the count may go negative and no further part is tried.
                nestDetIds[otherPart.NestdetId] -= overflow;
                // The split position copies every field of the first one except PartKey and
                // FlamesNb, so both entries share Key and placement.
                var otherRes = new PnPosition()
                {
                    Key = res.Key,
                    PartKey = otherPart.NestdetId.ToString(),
                    Angle = res.Angle,
                    BoxDimX = res.BoxDimX,
                    BoxDimY = res.BoxDimY,
                    BoxX = res.BoxX,
                    BoxY = res.BoxY,
                    FlamesGap = res.FlamesGap,
                    FlamesNb = overflow,
                    IsNormal = res.IsNormal,
                    PartSetKey = res.PartSetKey,
                    PivotX = res.PivotX,
                    PivotY = res.PivotY,
                    PosX = res.PosX,
                    PosY = res.PosY,
                    SymX = res.SymX,
                    SymY = res.SymY,
                };
                resPos.Add(otherRes);
            }
            return resPos;

        }
    }
}
