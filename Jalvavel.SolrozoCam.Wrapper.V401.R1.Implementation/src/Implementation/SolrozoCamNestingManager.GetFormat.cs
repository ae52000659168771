/*
 * Converts loosely typed objects, read through reflection by property name, into this wrapper's
 * stock plate, front line, zone and clamp models, and splits nesting positions across part sets.
 * Each reader fetches a named property, turns its value into a string and parses it with TryParse,
 * so a value that does not parse becomes the type's default rather than raising an error. The
 * readers nest: GetZones calls GetZone, which calls GetClamps and GetClamp, and GetAdvFontLines
 * calls GetAdvFontPoint for each point. GetFormat also fills in material data from a list of known
 * formats. CopyPositions lowers the Qty of the part sets it is given, so calls that share that
 * list depend on the order they run in.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using Actcut.ActcutModelManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using StockType = ValvoNia.Base.Enums.StockType;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Builds a StockPlate from an untyped format object. The object must expose Id, Length,
        /// Width, UsedQty, Qty and StockType with non-null values; a missing property or a null
        /// value throws a NullReferenceException.
        /// </summary>
        private StockPlate GetFormat(object format, List<StockPlate> availableFormats, StockTypeCollection stockTypes)
        {
            var formatId = 0;
            double formatLength=0, formatWidth=0;
            int formatUsedQty=0, formatQuantity=0;
            object stockType = null;
            string stockTypeName = null;
            StockType formatStockType= StockType.SA;
          
            // A value that does not parse, such as an empty string, leaves the field at 0 and does
            // not stop the conversion.
            int.TryParse(format.GetType().GetProperty("Id").GetValue(format).ToString(), out formatId);
            double.TryParse(format.GetType().GetProperty("Length").GetValue(format).ToString(), out formatLength);
            double.TryParse(format.GetType().GetProperty("Width").GetValue(format).ToString(), out formatWidth);
            int.TryParse(format.GetType().GetProperty("UsedQty").GetValue(format).ToString(), out formatUsedQty);
            int.TryParse(format.GetType().GetProperty("Qty").GetValue(format).ToString(), out formatQuantity);
            stockType = format.GetType().GetProperty("StockType").GetValue(format);
            // The stock type is resolved by its "EN" name, which is then matched against the
            // StockType enum.
            stockTypeName = SolrozoCamWrapperHelper.GetStringValue(stockType.GetType().GetProperty("Name").GetValue(stockType), "EN");
            
            // attention : le nom de stock type dans Solrozo peut diverger de ceux utilisés dans SolrozoCam
            // exemple : SAC pour SolrozoCam = SAC2 en solrozo
            if(!Enum.TryParse<StockType>(stockTypeName, true, out formatStockType))
            {
                // This fallback runs only when the name is not a StockType member. It takes the
                // Index of the first entry whose TradText matches the name, ignoring case, and
                // casts it to StockType. If no entry matches, the value stays whatever
                // Enum.TryParse wrote when it failed.
                foreach (var localStockType in stockTypes)
                {
                    if (localStockType.TradText.Equals(stockTypeName, StringComparison.OrdinalIgnoreCase))
                    {
                        formatStockType = (StockType)localStockType.Index;
                        break;
                    }
                }
            }
            var result = new StockPlate()
            {
                StockType = formatStockType,
                Id = formatId,
                Length = formatLength,
                Width = formatWidth,
                UsedQuantity = formatUsedQty,
                Quantity = formatQuantity
            };
            
            // Only the first known format with the same Id is used, and any later duplicates are
            // ignored.
            var formatFromDb = availableFormats
                .Where(x=>x.Id == result.Id)
                .FirstOrDefault();
            
            // With no matching Id, MaterialCode, MaterialId, ProfileId, Thickness and Commande
            // keep the values the StockPlate constructor gives them.
            if (formatFromDb != null)
            {
                result.MaterialCode = formatFromDb.MaterialCode;
                result.MaterialId = formatFromDb.MaterialId;
                result.ProfileId = formatFromDb.ProfileId;
                result.Thickness = formatFromDb.Thickness;
                result.Commande = formatFromDb.Commande;
            }
            return result;
        }

        /// <summary>
        /// Reads one front line object and returns it as a list with exactly one line. A null input
        /// gives null, not an empty list.
        /// </summary>
        private List<AdvFrontLine> GetAdvFontLines(object advFrontLines)
        {
            if (advFrontLines == null)
            {
                return null;
            }
            var result = new List<AdvFrontLine>();

            // read fields
            var type = AdvFrontLineType.FrontLineCut;
            // When Type does not parse, TryParse overwrites the FrontLineCut start value with the
            // enum's default.
            Enum.TryParse<AdvFrontLineType>(
                advFrontLines.GetType().GetProperty("Type")
                .GetValue(advFrontLines).ToString(), out type);

            // create line
            var lineObj = new AdvFrontLine()
            {
                Type = type,
            };
            // get points
            foreach (var point in advFrontLines.GetType()
                .GetProperty("Points").GetValue(advFrontLines) as IEnumerable<object>)
            {
                // Points must be an IEnumerable<object>; otherwise the cast gives null and the
                // foreach throws. Null points are skipped, so the line can end up with fewer
                // points than the source.
                var pointObj = GetAdvFontPoint(point);
                if (pointObj != null)
                {
                    lineObj.Points.Add(pointObj);
                }
            }
            result.Add(lineObj);

            return result;
        }
        
        private AdvFrontLinePoint GetAdvFontPoint(object advFrontPoint)
        {
            if (advFrontPoint == null)
            {
                return null;
            }
            double pointX = 0, pointY = 0;
            bool pointCut = true;
            // If Cut does not parse as "True" or "False", TryParse sets pointCut to false and
            // replaces its starting value of true.
            bool.TryParse(advFrontPoint.GetType().GetProperty("Cut").GetValue(advFrontPoint).ToString(), out pointCut);
            double.TryParse(advFrontPoint.GetType().GetProperty("X").GetValue(advFrontPoint).ToString(), out pointX);
            double.TryParse(advFrontPoint.GetType().GetProperty("Y").GetValue(advFrontPoint).ToString(), out pointY);
            return new AdvFrontLinePoint()
            {
                Cut = pointCut,
                X = pointX,
                Y = pointY
            };
        }

        /// <summary>
        /// Maps each source zone through GetZone, keeping the source order. A null input gives
        /// null, not an empty list.
        /// </summary>
        private List<PnZone> GetZones(object zones)
        {
            if (zones == null)
            {
                return null;
            }
            
            List<PnZone> result = new List<PnZone>();
            foreach (var zone in zones as IEnumerable<Object>)
            {
                var pnZone = GetZone(zone);
                if (zone != null)
                {
                    result.Add(pnZone);
                }
            }
            return result;
        }
        /// <summary>
        /// Copies Length, Width and Position, then converts the zone's Clamps collection. The zone
        /// must not be null.
        /// </summary>
        private PnZone GetZone(Object zone)
        {
            double length = 0, width = 0, position = 0;
            double.TryParse(zone.GetType().GetProperty("Length").GetValue(zone).ToString(), out length);
            double.TryParse(zone.GetType().GetProperty("Width").GetValue(zone).ToString(), out width);
            double.TryParse(zone.GetType().GetProperty("Position").GetValue(zone).ToString(), out position);
            
            var result = new PnZone()
            {
                Length = length,
                Width = width,
                Position = position
            };
            
            var clampsObj = zone.GetType().GetProperty("Clamps").GetValue(zone);
            // A null Clamps value gives a null Clamps list on the zone, not an empty one.
            result.Clamps = GetClamps(clampsObj);
            
            return result;
        }        
        
        /// <summary>
        /// Same pattern as GetZones: null gives null, and every non-null converted clamp is kept in
        /// order.
        /// </summary>
        private List<PnClamp> GetClamps(object clamps)
        {
            if (clamps == null)
            {
                return null;
            }
            
            List<PnClamp> result = new List<PnClamp>();
            foreach (var clamp in clamps as IEnumerable<object>)
            {
                var pnclamp = GetClamp(clamp);
                if (pnclamp != null)
                {
                    result.Add(pnclamp);
                }
            }
            return result;
        }
        /// <summary>
        /// An IsActive value that does not parse gives false, and a Position that does not parse
        /// gives 0.
        /// </summary>
        private PnClamp GetClamp(Object clamp)
        {
            var isActive = false;
            double position = 0;
            bool.TryParse(clamp.GetType().GetProperty("IsActive").GetValue(clamp).ToString(), out isActive);
            double.TryParse(clamp.GetType().GetProperty("Position").GetValue(clamp).ToString(), out position);
            return new PnClamp()
            {
                IsActive = isActive,
                Position = position
            };
        }
        
        /// <summary>
        /// Copies nesting positions. A position tied to a part set is split into one position per
        /// part set that still has quantity, and the quantity it takes is subtracted from each
        /// PnNestResult.Qty in partSetList. This mutates the caller's list, so each later source
        /// position, and each later call with the same list, sees only the quantity left over.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            var positions = new List<PnPosition>();           

            foreach(var srcPos in positionsSrc)
            {

                var psk = String.Empty;
                var pnk = srcPos.PartKey;

                // For part-set positions, the copies carry the source PartKey as their PartSetKey,
                // and PartKey comes from each part set. Other positions get a null PartSetKey.
                if(srcPos.PartSetKey != null)
                {
                    psk = pnk;
                }
                else
                {
                    psk = null;
                }

                // Si la position porte sur un ensemble de pièces : on crée plusieurs découpes élémentaires
                if (srcPos.PartSetKey != null)
                {
                    // Starting localFlames one above flamesCount makes the first pass run. Another
                    // pass runs only if the previous one used up some cuts. For example, FlamesNb
                    // 5 with part set quantities 2 and 1 gives positions of 2 and 1, then a pass
                    // with no progress, so the 2 remaining cuts are dropped.
                    int partSetFlames = 0, flamesCount = srcPos.FlamesNb;
                    int localFlames = flamesCount + 1;
                    // A FlamesNb of zero or less creates no positions at all for this source.
                    while (flamesCount > 0 && localFlames > flamesCount)
                    {
                        // on mémorise les découpes restant à répartir avant ce passage
                        localFlames = flamesCount;
                        foreach (var partSet in partSetList)
                        {
                            partSetFlames = partSet.Qty;
                            if (partSetFlames > 0)
                            {
                                // Each part set gives min(Qty, remaining). For example, FlamesNb 5
                                // against quantities 3 and 4 gives FlamesNb 3, then 2, and leaves
                                // the second part set with 2.
                                if (partSetFlames > flamesCount)
                                {
                                    // on a besoin que d'une partie des découpes
                                    partSetFlames = flamesCount;
                                }
                                // on décrémente les découpes réellement prises en compte
                                partSet.Qty -= partSetFlames;
                                // on créé une position pour la jobsheet avec le nombre de découpes indiqué
                                positions.Add(new PnPosition()
                                {
                                    PartKey = partSet.PartKey.ToString(),
                                    PartSetKey = psk,
                                    Angle = srcPos.Angle,
                                    BoxDimX = srcPos.BoxDimX,
                                    BoxDimY = srcPos.BoxDimY,
                                    BoxX = srcPos.BoxX,
                                    BoxY = srcPos.BoxY,
                                    FlamesGap = srcPos.FlamesGap,
                                    FlamesNb = partSetFlames,
                                    IsNormal = srcPos.IsNormal,
                                    Key = srcPos.Key,
                                    PivotX = srcPos.PivotX,
                                    PivotY = srcPos.PivotY,
                                    PosX = srcPos.PosX,
                                    PosY = srcPos.PosY,
                                    SymX = srcPos.SymX,
                                    SymY = srcPos.SymY
                                });
                                // The split positions share the source's Key, box, pivot, symmetry
                                // and placement, and differ only in PartKey and FlamesNb.
                                flamesCount -= partSetFlames;
                            }
                            // Stopping here leaves the part sets after this one untouched for
                            // later source positions.
                            if (flamesCount == 0)
                            {
                                // on a fini de répartir les découpes
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // sinon on copie directement la position
                    var position = new PnPosition()
                    {
                        PartKey = pnk,
                        PartSetKey = psk,
                        Angle = srcPos.Angle,
                        BoxDimX = srcPos.BoxDimX,
                        BoxDimY = srcPos.BoxDimY,
                        BoxX = srcPos.BoxX,
                        BoxY = srcPos.BoxY,
                        FlamesGap = srcPos.FlamesGap,
                        FlamesNb = srcPos.FlamesNb,
                        IsNormal = srcPos.IsNormal,
                        Key = srcPos.Key,
                        PivotX = srcPos.PivotX,
                        PivotY = srcPos.PivotY,
                        PosX = srcPos.PosX,
                        PosY = srcPos.PosY,
                        SymX = srcPos.SymX,
                        SymY = srcPos.SymY
                    };
                    // A position without a part set is copied field by field, so the list returned
                    // never holds the same PnPosition object as positionsSrc.
                    positions.Add(position);
                }
            }
            return positions;
        }
    }
}
