/*
 * Converts nesting output read through reflection from SolrozoCam objects into nest results, part
 * placements and stock plates, mapping each SolrozoCam part back to a NestDetId taken from the
 * material's NestParts. The list converters loop over a dynamic sequence and hand each element to
 * a per-item converter. The placement converter shares one dictionary of remaining quantities per
 * NestDetId across all placements of a material. Each placement uses up some of that quantity, and
 * any surplus is moved to another NestPart with the same hashed text, so the order of placements
 * decides which part receives which count.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jalvavel.Solrozo.Base.Enums;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;

    /// <summary>
    /// SolrozoCam Nesting Manager Implement class.
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// 当前AlmaCam版本的二维套料数据转换为二维套料数据.
        /// </summary>
        /// <param name="solrozoCadNestResult">SolrozoCAM二维套料数据</param>
        /// <param name="nestKey">二维套料Key</param>
        /// <param name="material">二维零件</param>
        /// <returns>二维套料数据</returns>
        private List<PnNestResult> ConvertFromSolrozoCadNestResult(dynamic solrozoCadNestResult, string nestKey, MaterialData material)
        {
            List<PnNestResult> results = new List<PnNestResult>();
            // A null input, or one that is not an IEnumerable<dynamic>, yields an empty list
            // rather than an exception.
            if (solrozoCadNestResult != null)
            {
                if (solrozoCadNestResult is IEnumerable<dynamic>)
                {
                    foreach (dynamic elem in solrozoCadNestResult as IEnumerable<dynamic>)
                    {
                        var nestResult = this.ConvertFromSolrozoCadNestResultItem(elem, nestKey, material);
                        if (nestResult != null)
                        {
                            results.Add(nestResult);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// 当前AlmaCam版本的单条二维套料数据转换为二维套料数据.
        /// </summary>
        /// <param name="solrozoCadNestResult">SolrozoCAM二维套料数据</param>
        /// <param name="nestKey">二维套料Key</param>
        /// <param name="material">二维零件</param>
        /// <returns>二维套料数据</returns>
        private PnNestResult ConvertFromSolrozoCadNestResultItem(dynamic solrozoCadNestResult, string nestKey, MaterialData material)
        {
            int nestDetId = 0, leftQty = 0, rightQty = 0;
            // Every field is read by reflection on the runtime type. A missing property name makes
            // GetProperty return null, and the following call then throws.
            dynamic part = solrozoCadNestResult.GetType().GetProperty("part").GetValue(solrozoCadNestResult);
            string key = part.GetType().GetProperty("key").GetValue(part).ToString();
            dynamic piece = part.GetType().GetProperty("piece").GetValue(part);
            // The piece's getKey(string) is invoked with "NestDetId". A null result, or one that
            // is not an integer, sends control to the NestParts lookup below.
            dynamic objKey = piece.GetType().GetMethod("getKey", new Type[] { typeof(string) }).Invoke(piece, new object[] { "NestDetId" });
            string partKey;

            // The piece carries the real NestDetId when it was nested by id. Otherwise the SolrozoCam
            // key is treated as the part's display key and mapped back through NestParts.
            if (objKey != null && int.TryParse(objKey.ToString(), out nestDetId))
            {
                partKey = nestDetId.ToString();
            }
            else
            {
                // 若当前零件key为DisplayOrder，则从AlmaCamNestResult.NestParts中查找匹配的记录，并获取真实的NestDetId
                NestPart matchPart;
                // This branch compares the key as a string against each NestPart's PartKey. If
                // NestParts is null or nothing matches, PartKey becomes an empty string.
                matchPart = material.NestParts?.FirstOrDefault(p => p.PartKey.ToString() == key);
                partKey = matchPart?.NestdetId.ToString() ?? string.Empty;
            }

            var objQty = solrozoCadNestResult.GetType().GetProperty("qty").GetValue(solrozoCadNestResult);
            // A quantity that fails to parse leaves qty at 0, and the same holds for the left and
            // right counts below.
            int.TryParse(objQty.ToString(), out int qty);
            int.TryParse((solrozoCadNestResult.GetType().GetProperty("flames_nL")).GetValue(solrozoCadNestResult).ToString(), out leftQty); // 左手数量
            int.TryParse((solrozoCadNestResult.GetType().GetProperty("flames_nR")).GetValue(solrozoCadNestResult).ToString(), out rightQty); // 右手数量

            dynamic parameters = part.GetType().GetProperty("parameters").GetValue(part);
            int.TryParse((parameters.GetType().GetProperty("nbPieceLeftBase")).GetValue(parameters).ToString(), out int nbPieceLeftBase);
            // Any nbPieceLeftBase other than 1 marks the result as a part set. An unparsable value
            // yields 0, so it is also treated as a set.
            bool isSetPiece = nbPieceLeftBase != 1;

            return new PnNestResult
            {
                Key = key, // 由AlmaCam生成的按时间自动递加的当前套料结果的key
                NestingKey = nestKey,
                PartKey = partKey,
                Qty = qty,
                LeftQty = leftQty,
                RightQty = rightQty,
                IsPartSet = isSetPiece
            };
        }

        /// <summary>
        /// SolrozoCAM二维零件位置信息转换为零件位置信息.
        /// </summary>
        /// <param name="solrozoCadPoses">SolrozoCam的所有二维零件位置集合</param>
        /// <param name="material">二维零件集合</param>
        /// <returns>二维零件位置集合</returns>
        private List<PnPosition> ConvertFromSolrozoCadPnPosition(dynamic solrozoCadPoses, MaterialData material)
        {
            var poses = new List<PnPosition>();
            if (solrozoCadPoses != null)
            {
                if (solrozoCadPoses is IEnumerable<dynamic>)
                {
                    // 每个板材下零件的套料类型可能为NestDetId,可能为DisplayOrder（零件的Key），现将套料结果按NestDetId分组，记录各个组别的数量.
                    Dictionary<int, int> nestDetIds = material.NestParts.GroupBy(part => part.NestdetId).ToDictionary(mc => mc.Key, mc => mc.Sum(part => part.Quantity));

                    foreach (dynamic elem in solrozoCadPoses as IEnumerable<dynamic>)
                    {
                        // The shared dictionary is passed by reference, so quantity changes made
                        // for one placement carry over to the next.
                        var posList = this.ConvertFromSolrozoCadPnPosition(elem, material, nestDetIds);
                        if (posList != null && posList.Count > 0)
                        {
                           poses.AddRange(posList);
                        }
                    }
                }
            }

            return poses;
        }

        /// <summary>
        /// 当前AlmaCAM二维零件位置转换为二维零件位置.
        /// </summary>
        /// <param name="solrozoCadPose">Alma二维零件位置</param>
        /// <param name="material">二维板材</param>
        /// <param name="nestDetIdsMcQty">零件对应的套料Id的数量</param>
        /// <returns>二维零件位置集合</returns>
        private List<PnPosition> ConvertFromSolrozoCadPnPosition(dynamic solrozoCadPose, MaterialData material, Dictionary<int, int> nestDetIdsMcQty)
        {
            // This is the same dictionary instance the caller passes for every placement, not a
            // copy. Writes through it therefore change the shared remaining counts.
            var nestDetIds = nestDetIdsMcQty;

            // -- begin 零件Key：若当前零件key为DisplayOrder(Key)，则从AlmaCamNestResult.NestParts中查找匹配的记录，并获取真实的NestDetId。
            dynamic part = solrozoCadPose.GetType().GetProperty("part").GetValue(solrozoCadPose);
            var pnKey = part.GetType().GetProperty("key").GetValue(part).ToString();
            string partKeyName = part.GetType().GetProperty("keyName").GetValue(part).ToString(); // 零件二维零件的KeyType

            // 当前二维零件关联的二维零件
            NestPart matchPart;
            // The part is matched by keyName against PartKeyType, not by key. If nothing matches,
            // matchPart is null and the placement is returned without quantity bookkeeping.
            matchPart = material.NestParts?.FirstOrDefault(p => p.PartHashedText.Equals(partKeyName, StringComparison.OrdinalIgnoreCase));
            // When no NestPart matches, PartKey is an empty string and matchPart stays null.
            // Quantity bookkeeping is then skipped further down.
            var partKey = matchPart?.NestdetId.ToString() ?? string.Empty;

            // -- end 零件Key

            dynamic angleObj = solrozoCadPose.GetType().GetProperty("angle").GetValue(solrozoCadPose);
            dynamic flamesGapObj = solrozoCadPose.GetType().GetProperty("flames_gap").GetValue(solrozoCadPose);
            dynamic flamesNbObj = solrozoCadPose.GetType().GetProperty("flames_nb").GetValue(solrozoCadPose);
            dynamic posXObj = solrozoCadPose.GetType().GetProperty("posX").GetValue(solrozoCadPose);
            dynamic posYObj = solrozoCadPose.GetType().GetProperty("posY").GetValue(solrozoCadPose);
            dynamic nbPieceObj = part.GetType().GetProperty("nbPieceLeftBase").GetValue(part);
            dynamic isNormalObj = solrozoCadPose.GetType().GetProperty("isNormal").GetValue(solrozoCadPose);

            // Each field that fails to parse falls back to 0 or false, so a bad angle becomes 0
            // and skips the rotation handling.
            double.TryParse(angleObj.ToString(), out double angle);
            double.TryParse(flamesGapObj.ToString(), out double flamesGap);
            int.TryParse(flamesNbObj.ToString(), out int flamesNb);
            double.TryParse(posXObj.ToString(), out double posX);
            double.TryParse(posYObj.ToString(), out double posY);
            int.TryParse(nbPieceObj.ToString(), out int nbPiece);
            // As with nest results, any value other than 1 marks the placement as part of a part
            // set, and PartSetKey is set from the pose key below.
            bool isSetPiece = nbPiece != 1;
            bool.TryParse(isNormalObj.ToString(), out bool isNormal);

            var orgCurPos = new PnPosition
            {
                Key = pnKey,
                PartKey = partKey,
                Angle = angle,
                FlamesGap = flamesGap,
                FlamesNb = flamesNb,
                PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01, false),
                PosY = ValvoNia.Base.Tools.Math.Round(posY, 0.01, false),
            };

            var poses = new List<PnPosition>();
            poses.Add(orgCurPos);

            if (isSetPiece)
            {
                orgCurPos.PartSetKey = pnKey;
            }

            // Angles of 180 or more in magnitude are folded back by 180 degrees, and the half turn
            // is recorded as mirroring instead. For example, 270 becomes 90 and 180 becomes 0,
            // while -180 gives -360 % 360 = 0. A normal pose then gets SymY, and a non-normal pose
            // gets both SymX and SymY.
            if (System.Math.Abs(angle) >= 180)
            {
                orgCurPos.Angle = (orgCurPos.Angle - 180) % 360;
                if (isNormal)
                {
                    orgCurPos.SymY = true;
                }
                else
                {
                    orgCurPos.SymY = orgCurPos.SymX = true;
                }
            }
            else if (isNormal)
            {
                // For angles below 180 in magnitude, only a normal pose is mirrored, on X.
                orgCurPos.SymX = true;
            }

            // Unmatched placements are returned as they are, and no remaining count is consumed
            // for them.
            if (matchPart == null)
            {
                return poses;
            }

            // builds the other combinations of the current part in current position
            nestDetIds[matchPart.NestdetId] = nestDetIds[matchPart.NestdetId] - orgCurPos.FlamesNb;
            if (nestDetIds[matchPart.NestdetId] < 0)
            {
                var times = -1 * nestDetIds[matchPart.NestdetId];

                nestDetIds[matchPart.NestdetId] = 0;
                orgCurPos.FlamesNb -= times; // calculates the left part count

                // 获取相同partKey且仍有剩余数量的其它part，如果存在，将超出的数量分配给该part.
                var otherPart = material.NestParts?.FirstOrDefault(p => p.PartHashedText.Equals(partKeyName, StringComparison.OrdinalIgnoreCase)
                                                                    && nestDetIds[p.NestdetId] > 0);
                if (otherPart != null)
                {
                    // Moves the surplus to that part. Continuing the example, if the other part
                    // has 4 remaining, it drops to 2, and a second position with FlamesNb 2 is
                    // added. If no such part exists, the surplus is dropped from the output.
                    nestDetIds[otherPart.NestdetId] = nestDetIds[otherPart.NestdetId] - times;

                    // The extra position copies the original's key, geometry, part-set key and
                    // mirroring flags, so both entries describe the same spot on the sheet. Only
                    // PartKey and FlamesNb differ.
                    PnPosition otherPos = new PnPosition
                    {
                        Key = orgCurPos.Key,
                        PartKey = otherPart.NestdetId.ToString(),
                        Angle = orgCurPos.Angle,
                        BoxDimX = orgCurPos.BoxDimX,
                        BoxDimY = orgCurPos.BoxDimY,
                        BoxX = orgCurPos.BoxX,
                        BoxY = orgCurPos.BoxY,
                        FlamesGap = orgCurPos.FlamesGap,
                        FlamesNb = times,
                        IsNormal = orgCurPos.IsNormal,
                        PartSetKey = orgCurPos.PartSetKey,
                        PivotX = orgCurPos.PivotX,
                        PivotY = orgCurPos.PivotY,
                        PosX = orgCurPos.PosX,
                        PosY = orgCurPos.PosY,
                        SymX = orgCurPos.SymX,
                        SymY = orgCurPos.SymY,
                    };

                    poses.Add(otherPos);
                }
            }

            return poses;
        }

        /// <summary>
        /// SolrozoCAM二维板材信息转换为板材信息.
        /// </summary>
        /// <param name="solrozoCadStock">SolrozoCam二维板材</param>
        /// <param name="stockPlates">原板材集合</param>
        /// <param name="stockTypeCol">库存类型主键</param>
        /// <returns>二维板材</returns>
        private StockPlate ConvertToStockPlate(dynamic solrozoCadStock, List<StockPlate> stockPlates, ValvoNia.Base.TradCombos.StockTypeCollection stockTypeCol)
        {
            StockPlate stock = null;
            // Dimensions and quantities that fail to parse become 0. quantityLeft is stored as
            // Quantity and quantityUsed as UsedQuantity.
            double.TryParse(solrozoCadStock.GetType().GetProperty("length").GetValue(solrozoCadStock).ToString(), out double length);
            double.TryParse(solrozoCadStock.GetType().GetProperty("width").GetValue(solrozoCadStock).ToString(), out double width);
            int.TryParse(solrozoCadStock.GetType().GetProperty("formatId").GetValue(solrozoCadStock).ToString(), out int formatId);
            int.TryParse(solrozoCadStock.GetType().GetProperty("quantityUsed").GetValue(solrozoCadStock).ToString(), out int quantityUsed);
            int.TryParse(solrozoCadStock.GetType().GetProperty("quantityLeft").GetValue(solrozoCadStock).ToString(), out int quantityLeft);
            dynamic format = solrozoCadStock.GetType().GetProperty("format").GetValue(solrozoCadStock);
            // getKey("formatTypeId") on the format gives the stock type text, and a null result is
            // treated as an empty string.
            dynamic objStockID = format.GetType().GetMethod("getKey", new Type[] { typeof(string) }).Invoke(format, new object[] { "formatTypeId" });
            string tradText = objStockID == null ? "" : objStockID.ToString();
            StockType stockType;

            // The text is first parsed as a StockType name or number, ignoring case. If that
            // fails, stockType holds its default value and the collection is searched for a
            // matching TradText, whose Index is cast to the enum. When neither succeeds, the
            // default value remains.
            if (!Enum.TryParse(tradText, true, out stockType))
            {
                foreach (var item in stockTypeCol)
                {
                    if (item.TradText.Equals(tradText, StringComparison.OrdinalIgnoreCase))
                    {
                        stockType = (StockType)item.Index;
                        break;
                    }
                }
            }

            // 根据ID获取最大可用数量.
            stock = new StockPlate
            {
                StockType = stockType,
                Id = formatId,
                Length = length,
                Width = width,
                UsedQuantity = quantityUsed,
                Quantity = quantityLeft,
            };

            // Finds the first original plate with the same Id as formatId and copies its material,
            // thickness, profile and Commande values. Without a match, those properties stay unset
            // on the returned plate.
            StockPlate stockPlate = stockPlates.Where(x => x.Id == formatId).FirstOrDefault();
            if (stockPlate != null)
            {
                stock.MaterialId = stockPlate.MaterialId;
                stock.MaterialCode = stockPlate.MaterialCode;
                stock.Thickness = stockPlate.Thickness;
                stock.ProfileId = stockPlate.ProfileId;
                stock.Commande = stockPlate.Commande;
            }

            return stock;
        }
    }
}
