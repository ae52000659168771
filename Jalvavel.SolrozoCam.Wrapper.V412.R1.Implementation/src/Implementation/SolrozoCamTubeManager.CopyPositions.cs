/*
 * Expands nesting positions into a fresh list and builds stock plate records from loosely typed
 * format objects. CopyPositions copies each source position unchanged unless it belongs to a part
 * set. For part-set positions, it shares the position's flames among the part-set entries
 * according to their remaining quantities and lowers those quantities in the caller's list.
 * Because of this, later positions only see what earlier ones left. GetFormat reads format fields
 * by reflection and then takes material data from a matching plate in the given stock list.
 */
using System.Collections.Generic;
using System.Linq;

using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;

using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base.Extensions;

using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Returns a new list and leaves positionsSrc alone, but it does change the Qty of items in
        /// partSetList.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            var positions = new List<PnPosition>();

            foreach (var positionSrc in positionsSrc)
            {
                string keyPartSet = null;
                string keyPart = positionSrc.PartKey;
                if (positionSrc.PartSetKey != null)
                {
                    // The split positions carry the source PartKey as their PartSetKey, and each
                    // one takes its PartKey from the part-set item that supplies the tubes.
                    keyPartSet = keyPart;

                    //When a position got 4 flames at 20. We need to draw 4 flames for one tube at 20
                    int nbFlamesToDivide = positionSrc.FlamesNb;
                    // This starts one above the flame count so that the first pass always runs;
                    // after that, a pass runs only if the previous pass reduced the count.
                    int nbToDraw = nbFlamesToDivide + 1;

                    //if there is nothing to divide or nothing was divided, go out of loop
                    while (nbFlamesToDivide > 0 && nbToDraw > nbFlamesToDivide)
                    {
                        // This records the count before the pass, so a pass that takes nothing
                        // ends the loop and any flames still left get no position. For example,
                        // with 4 flames and items at Qty 3 and 5, one pass gives positions of 3
                        // and 1 flames and leaves Qty at 0 and 4.
                        nbToDraw = nbFlamesToDivide;
                        foreach (var item in partSetList)
                        {
                            // Items whose Qty is already zero, perhaps used up by an earlier
                            // source position, are skipped.
                            int remainingTubes = item.Qty;
                            if (remainingTubes > 0)
                            {
                                int importFlames = nbFlamesToDivide;

                                //Reduce if less tubes remain
                                if (remainingTubes < nbFlamesToDivide)
                                {
                                    // The position takes only what this item can still supply, and
                                    // the rest moves on to the next items.
                                    importFlames = remainingTubes;
                                }
                                //Remove
                                item.Qty -= importFlames;

                                //Create Position
                                var positionToAppend = new PnPosition
                                {
                                    PartKey = item.PartKey.ToString(),
                                    PartSetKey = keyPartSet,
                                    Angle = positionSrc.Angle,
                                    BoxDimX = positionSrc.BoxDimX,
                                    BoxDimY = positionSrc.BoxDimY,
                                    BoxX = positionSrc.BoxX,
                                    BoxY = positionSrc.BoxY,
                                    FlamesGap = positionSrc.FlamesGap,
                                    FlamesNb = importFlames,
                                    IsNormal = positionSrc.IsNormal,
                                    Key = positionSrc.Key,
                                    PivotX = positionSrc.PivotX,
                                    PivotY = positionSrc.PivotY,
                                    PosX = positionSrc.PosX,
                                    PosY = positionSrc.PosY,
                                    SymX = positionSrc.SymX,
                                    SymY = positionSrc.SymY,
                                    SymZ = positionSrc.SymZ
                                };

                                // A FlamesNb of zero on the source adds no position for it at all.
                                positions.Add(positionToAppend);

                                //Remove the number of flames duplicated
                                nbFlamesToDivide -= importFlames;
                            }

                            //If no flame remains go out of the loop
                            if (nbFlamesToDivide == 0)
                                break;
                        }
                    }
                }
                else
                {
                    // A position outside any part set is copied field by field, with its
                    // PartSetKey left null.
                    positions.Add(new PnPosition
                    {
                        PartKey = keyPart,
                        PartSetKey = keyPartSet,
                        Angle = positionSrc.Angle,
                        BoxDimX = positionSrc.BoxDimX,
                        BoxDimY = positionSrc.BoxDimY,
                        BoxX = positionSrc.BoxX,
                        BoxY = positionSrc.BoxY,
                        FlamesGap = positionSrc.FlamesGap,
                        FlamesNb = positionSrc.FlamesNb,
                        IsNormal = positionSrc.IsNormal,
                        Key = positionSrc.Key,
                        PivotX = positionSrc.PivotX,
                        PivotY = positionSrc.PivotY,
                        PosX = positionSrc.PosX,
                        PosY = positionSrc.PosY,
                        SymX = positionSrc.SymX,
                        SymY = positionSrc.SymY,
                        SymZ = positionSrc.SymZ
                    });
                }
            }
            return positions;
        }

        private StockPlate GetFormat(object format, List<StockPlate> stockPlateList)
        {
            double formatLength = 0;
            int formatQuantity = 0;
            //Código do formato
            int formatId = 0;
            int formatUsed = 0;

            object plateFormat;
            StockPlate res = null;

            // A failed parse leaves the value at 0. The ID, Length, Used_Quantity, Quantity and
            // TubeFormat properties are read without null checks, unlike the profile lookup below.
            int.TryParse(format.GetType().GetProperty("ID").GetValue(format).ToString(), out formatId);
            double.TryParse(format.GetType().GetProperty("Length").GetValue(format).ToString(), out formatLength);
            int.TryParse(format.GetType().GetProperty("Used_Quantity").GetValue(format).ToString(), out formatUsed);
            int.TryParse(format.GetType().GetProperty("Quantity").GetValue(format).ToString(), out formatQuantity);

            plateFormat = format.GetType().GetProperty("TubeFormat").GetValue(format);

            int profileId;
            var profileItem = plateFormat.GetType().GetProperty("ProfileItem")?.GetValue(plateFormat);
            var profileIdValue = profileItem?.GetType().GetProperty("ProfileID")?.GetValue(profileItem);
            // If ProfileItem or ProfileID is missing, or holds null, profileId stays 0.
            int.TryParse(profileIdValue?.ToString(), out profileId);

            res = new StockPlate
            {
                Id = formatId,
                Length = formatLength,
                UsedQuantity = formatUsed,
                Quantity = formatQuantity,
                ProfileId = profileId
            };

            // The first stock plate with the same Id is used; a null list behaves the same as a
            // list with no match.
            var alreadyStock = stockPlateList == null ? null : stockPlateList.Where(plate => plate.Id == formatId).FirstOrDefault();
            if (alreadyStock != null)
            {
                res.MaterialCode = alreadyStock.MaterialCode;
                res.Thickness = alreadyStock.Thickness;
                res.MaterialId = alreadyStock.MaterialId;
                // A match replaces the ProfileId read from the format object with the stock
                // plate's own value.
                res.ProfileId = alreadyStock.ProfileId;
                res.Commande = alreadyStock.Commande;
            }
            return res;
        }
    }
}
