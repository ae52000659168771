/*
 * Turns loosely typed nesting output objects into the wrapper's result types by reading their
 * properties through reflection. BuildNestResults walks a sequence of nested-part objects and maps
 * each one to a PnNestResult, taking the part key from a "SpecName" custom property or from the
 * material's nest parts. BuildPositions first totals the remaining quantity per NestdetId and then
 * passes that one dictionary to BuildPartPositions for every placement, which draws quantities
 * down from it and may split a placement across two nest-detail rows. FindStockPlate maps a stock
 * plate object to a StockPlate and fills in material details from a stock entry with the same Id.
 */
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, Interface.ISolrozoCamNestingManager
    {

        #region ISolrozoCamNestingManager 成员

    
        private List<PnNestResult> BuildNestResults(object pns, string nestkey, MaterialData data)
        {
            var pnNR = new List<PnNestResult>();
            // Anything that is not a sequence of reference-typed objects, including null, gives an
            // empty list rather than an error.
            if (pns != null && pns is IEnumerable<object>)
            {
                foreach (var item in pns as IEnumerable<object>)
                {
                    var nr = BuildNestResult(item, nestkey, data);
                    if (nr != null)
                    {
                        pnNR.Add(nr);
                    }
                }
            }
            return pnNR;
        }

        /// <summary>
        /// The part key is the SpecName value when it parses as an integer (for example "42" gives
        /// "42"). Otherwise it is the NestdetId of the first nest part whose PartHashedText equals
        /// the key's KeyName, or an empty string when there is no such part.
        /// </summary>
        private PnNestResult BuildNestResult(object pn,string nestkey, MaterialData data)
        {
            string partKey;
            // GetProperty returns null for a missing property, so an input object without Name,
            // KeyName or PartsymStr fails here with a NullReferenceException.
            var key = pn.GetType().GetProperty("Name").GetValue(pn);
            var firstPartKeyName = (key.GetType().GetProperty("KeyName").GetValue(key)) as string;
            var part = key.GetType().GetMethod("GetCustomPropertyValue", new Type[] { typeof(string) })
                .Invoke(key, new object[] { "SpecName" });
            if (part != null)
            {
                if (int.TryParse(part.ToString(), out int nestDetId))
                {
                    partKey = nestDetId.ToString();
                }
                else
                {
                    var value = data.NestParts?.FirstOrDefault(x => x.PartHashedText == firstPartKeyName);
                    partKey = value?.NestdetId.ToString() ?? string.Empty;
                }
            }
            else
            {
              var  value = data.NestParts?.FirstOrDefault(x => x.PartHashedText == firstPartKeyName);
                partKey = value?.NestdetId.ToString() ?? string.Empty;
            }

            // When a quantity does not parse, TryParse leaves it at 0, so bad input gives a zero
            // quantity rather than an exception.
            int.TryParse(pn.GetType().GetProperty("Qty")?.GetValue(pn).ToString(), out var ptQty);
            int.TryParse(pn.GetType().GetProperty("LeftQty")?.GetValue(pn)?.ToString(), out var leftQty);
            int.TryParse(pn.GetType().GetProperty("RightQty")?.GetValue(pn)?.ToString(), out var rightQty);
            var cmy = pn.GetType().GetProperty("PartsymStr").GetValue(pn);
            int.TryParse(cmy.GetType().GetProperty("xVal").GetValue(cmy).ToString(), out var xVal);
            // Only an xVal of exactly 1 means "not a part set". Any other value, including the 0
            // left by a failed parse, sets IsPartSet.
            var isPartSet=!(xVal == 1);

            return new PnNestResult()
            {
                Key = firstPartKeyName,
                NestingKey = nestkey,
                PartKey = partKey,
                Qty = ptQty,
                LeftQty = leftQty,
                RightQty = rightQty,
                IsPartSet= isPartSet
            };
        }
        private List<PnPosition> BuildPositions(object poss, MaterialData nestresult)
        {

            var pnPos = new List<PnPosition>();
            if (poss != null && poss is IEnumerable<object>)
            {
                var nestParts = nestresult.NestParts;
                // Remaining quantity per nest-detail id, summed over rows that share the id: rows
                // with id 7 and quantities 3 and 2 give 7→5. Every BuildPartPositions call changes
                // this dictionary, so the order of the positions decides which rows absorb the
                // flames first.
                var nestDetIds = nestParts.GroupBy(part => part.NestdetId).ToDictionary(mc => mc.Key, mc => mc.Sum(part => part.Quantity));
                foreach (var item in poss as IEnumerable<object>)
                {
                    var pos = BuildPartPositions(item, nestresult, nestDetIds);
                    if (pos != null && pos.Count > 0)
                    {
                        pnPos.AddRange(pos);
                    }
                }
            }
            return pnPos;
        }
        /// <summary>
        /// Returns one PnPosition, or two when the placement's flame count is more than the
        /// remaining quantity of its first matching nest-detail row.
        /// </summary>
        private List<PnPosition> BuildPartPositions(object pos, MaterialData nestresult, Dictionary<int, int> nestDetIds)
        {
            var key = pos.GetType().GetProperty("Part").GetValue(pos);
            var partKeyName = key.GetType().GetProperty("KeyName").GetValue(key).ToString();
            var symStr = pos.GetType().GetProperty("PartsymStr").GetValue(pos);
            string posKey = (symStr.GetType().GetProperty("pKey").GetValue(symStr) as string);
            // Only rows with a positive remaining quantity qualify, so rows that earlier
            // placements have used up are skipped. If none is left, PartKey is empty and no
            // quantity is drawn down.
            var realspec = nestresult.NestParts?.FirstOrDefault(n => n.PartHashedText == partKeyName && nestDetIds.ContainsKey(n.NestdetId) && nestDetIds[n.NestdetId] > 0);
            var partKey = realspec?.NestdetId.ToString() ?? string.Empty;
            double.TryParse(pos.GetType().GetProperty("Angle").GetValue(pos).ToString(), out var angle);
            int.TryParse(symStr.GetType().GetProperty("xVal").GetValue(symStr).ToString(), out var xVal);
            int.TryParse(pos.GetType().GetProperty("FlamesNb").GetValue(pos).ToString(), out var totalFlame);
            bool isNormal = !(xVal == 1);
            double.TryParse(pos.GetType().GetProperty("FlamesGap").GetValue(pos).ToString(), out var flamGap);
            double.TryParse(pos.GetType().GetProperty("Posx").GetValue(pos).ToString(), out var x);
            double.TryParse(pos.GetType().GetProperty("Posy").GetValue(pos).ToString(), out var y);
            bool.TryParse(pos.GetType().GetProperty("IsNormal").GetValue(pos).ToString(), out var posIsNormal);
            var res = new List<PnPosition>();
            // BoxDim, Box, Pivot and IsNormal are not set here, so the split copy below takes
            // their defaults from p.
            var p = new PnPosition()
            {
                Key = posKey,
                PartKey = partKey,
                Angle = angle,
                FlamesGap=flamGap,
                FlamesNb = totalFlame,
                PosX = ValvoNia.Base.Tools.Math.Round(x, 0.01, false),
                PosY = ValvoNia.Base.Tools.Math.Round(y, 0.01, false)
            };
            res.Add(p);
           
            
            // Uses the same xVal rule as IsPartSet: the position key becomes the part-set key
            // unless xVal is 1.
            if (isNormal)
            {
                p.PartSetKey = posKey;
            }

            // 检查角度绝对值是否大于等于180°
            if (System.Math.Abs(angle) >= 180)
            {
                // 调整角度
                p.Angle = (p.Angle - 180) % 360;
                // C# % keeps the sign of the dividend, so 270 gives 90, 180 gives 0, -180 gives 0
                // and -200 gives -20. At or above 180 a normal position mirrors in Y only and any
                // other mirrors in both axes; below 180 only a normal position mirrors, in X.
                if (posIsNormal)
                {
                    p.SymY = true;
                }
                else
                {
                    p.SymY = p.SymX = true;
                }
            }
            else
            {
                if (posIsNormal)
                {
                    p.SymX = true;
                }
                
            }


            // 减去火炬数
            if (realspec != null)
            {
                // 更新 nestDetKeys 中的数据
                int key1 = realspec.NestdetId;
                if (nestDetIds.ContainsKey(key1))
                {
                    // Each flame on this placement uses up one unit of the row's remaining
                    // quantity.
                    nestDetIds[key1] -= p.FlamesNb;

                    // 如果结果小于 0，重置为 0
                    if (nestDetIds[key1] < 0)
                    {
                        // Example: remaining 3 and FlamesNb 5 gives -2, so overflow is 2, the row
                        // is clamped to 0 and p keeps 3 flames. The 2 extra flames go to the next
                        // row with stock left, if there is one.
                        int overflow = -nestDetIds[key1];
                        nestDetIds[key1] = 0;
                        p.FlamesNb -= overflow;

                        var nextSpec = nestresult.NestParts?.FirstOrDefault(n => n.PartHashedText == partKeyName && nestDetIds.ContainsKey(n.NestdetId) && nestDetIds[n.NestdetId] > 0);
                        PnPosition newp;
                        // When no other row with the same hashed text has stock left, the overflow
                        // is removed from p and is not recorded on any position.
                        if (nextSpec != null)
                        {
                            nestDetIds[nextSpec.NestdetId] -= overflow;
                            // The copy keeps every field of p except PartKey, which points to the
                            // next row, and FlamesNb, which is the overflow count.
                            newp = new PnPosition
                            {
                                Key = p.Key,
                                PartKey = nextSpec.NestdetId.ToString(),
                                Angle = p.Angle,
                                BoxDimX = p.BoxDimX,
                                BoxDimY = p.BoxDimY,
                                BoxX = p.BoxX,
                                BoxY = p.BoxY,
                                FlamesGap = p.FlamesGap,
                                FlamesNb = overflow,
                                IsNormal = p.IsNormal,
                                PartSetKey = p.PartSetKey,
                                PivotX = p.PivotX,
                                PivotY = p.PivotY,
                                PosX = p.PosX,
                                PosY = p.PosY,
                                SymX = p.SymX,
                                SymY = p.SymY
                            };
                            res.Add(newp);
                        }

                    }
                }
            }

            return res;

        }

        /// <summary>
        /// All numeric fields are parsed from the property's ToString, and a failed parse leaves
        /// them at 0.
        /// </summary>
        private StockPlate FindStockPlate(object sp, List<StockPlate> stocks, StockTypeCollection stockTypes)
        {

            int.TryParse(sp.GetType().GetProperty("Qty").GetValue(sp).ToString(), out var qty);
            int.TryParse(sp.GetType().GetProperty("UsedQty").GetValue(sp).ToString(), out var useQty);
            double.TryParse(sp.GetType().GetProperty("Lg").GetValue(sp).ToString(), out var lg);
            double.TryParse(sp.GetType().GetProperty("Width").GetValue(sp).ToString(), out var width);
            int.TryParse(sp.GetType().GetProperty("Format").GetValue(sp).ToString(), out var format_id);
            var inf = sp.GetType().GetProperty("SpecMPProfil").GetValue(sp);
            var sk = inf != null ? inf.ToString() : "";
            // First tries the text as an enum member name, ignoring case. If that fails, it takes
            // the Index of the first stock type whose translated text matches. If neither matches,
            // stockType keeps the default that the failed Enum.TryParse left.
            if (!Enum.TryParse(sk, true, out ValvoNia.Base.Enums.StockType stockType))
            {
                foreach (var item in stockTypes)
                {
                    if (item.TradText.Equals(sk, StringComparison.OrdinalIgnoreCase))
                    {
                        stockType = (ValvoNia.Base.Enums.StockType)item.Index;
                        break;
                    }
                }
            }
            var msp = new StockPlate()
                {
                    StockType = stockType,
                    Id = format_id,
                    Length = lg,
                    Width = width,
                    UsedQuantity = useQty,
                    Quantity = qty,
                };
                // Only the first stock with the same format Id supplies the material code,
                // material and profile ids, thickness and order. Without a match those fields keep
                // their defaults.
                var real = stocks.Where(x => x.Id == format_id).FirstOrDefault();
                if (real != null)
                {
                    msp.MaterialCode = real.MaterialCode;
                    msp.MaterialId = real.MaterialId;
                    msp.ProfileId = real.ProfileId;
                    msp.Thickness = real.Thickness;
                    msp.Commande = real.Commande;
                }

            return msp;

            #endregion
        }

    }

}
