/*
 * Expands nest positions into a new list without changing the source positions. A position without
 * a part-set key is copied field by field. A position with a part-set key is split across the
 * partSetList entries. Each entry that still has quantity takes as many of the position's flames
 * as it can, in list order, and its Qty is reduced in place. Later positions in the same call, and
 * the caller, therefore see the consumed quantities.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;

using System.Collections.Generic;

using Jalvavel.SolrozoCam.Wrapper.Model;

using Wpm.Implement.Manager;


using Wpm.Schema.Kernel;
using ValvoNia.Base;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region Methods

        protected List<Jalvavel.Solrozo.Base.Model.PnPosition> CopyPositions(List<Jalvavel.Solrozo.Base.Model.PnPosition> positionsSrc, List<Solrozo.Base.Model.PnNestResult> partSetList)
        {
            var positions = new List<Jalvavel.Solrozo.Base.Model.PnPosition>();
            foreach (var position in positionsSrc)
            {
                // Stays null for positions copied as they are, so each such copy has a null
                // PartSetKey.
                string refPartSet = null;

                string refPart = position.PartKey;

                if (position.PartSetKey == null)
                {
                    var pos = new Solrozo.Base.Model.PnPosition()
                    {
                        PartKey = refPart,
                        PartSetKey = refPartSet,
                        Angle = position.Angle,
                        BoxDimX = position.BoxDimX,
                        BoxDimY = position.BoxDimY,
                        BoxX = position.BoxX,
                        BoxY = position.BoxY,
                        FlamesGap = position.FlamesGap,
                        FlamesNb = position.FlamesNb,
                        IsNormal = position.IsNormal,
                        Key = position.Key,
                        PivotX = position.PivotX,
                        PivotY = position.PivotY,
                        PosX = position.PosX,
                        PosY = position.PosY,
                        SymX = position.SymX,
                        SymY = position.SymY,
                        SymZ = position.SymZ,
                    };

                    positions.Add(pos);
                }
                else
                {
                    // The source PartKey becomes the part-set key of every split piece, while each
                    // piece's own PartKey comes from the partSet entry.
                    refPartSet = refPart;

                    int nbFlamesBis = position.FlamesNb;

                    // Starting one above the count lets the first pass run. A pass that places
                    // nothing leaves nbFlamesBis equal to nbFlamesPrev and ends the loop, so
                    // flames left once every quantity is zero get no position. A FlamesNb of zero
                    // or less produces no output for this position.
                    var nbFlamesPrev = nbFlamesBis + 1;

                    while (nbFlamesBis > 0 && nbFlamesPrev > nbFlamesBis)
                    {
                        nbFlamesPrev = nbFlamesBis;

                        foreach (var partSet in partSetList)
                        {
                            if (partSet.Qty <= 0) continue;

                            // Takes the smaller of the remaining flames and the available
                            // quantity. For example, FlamesNb 5 with quantities 2 and 4 yields
                            // pieces of 2 and 3 and leaves those quantities at 0 and 1.
                            var nbFlames = nbFlamesBis > partSet.Qty ? partSet.Qty : nbFlamesBis;

                            // This changes the caller's entry, so the remaining quantity carries
                            // over to the following positions in positionsSrc.
                            partSet.Qty -= nbFlames;

                            var pos = new Solrozo.Base.Model.PnPosition()
                            {
                                PartKey = partSet.PartKey.ToString(),
                                PartSetKey = refPartSet,
                                Angle = position.Angle,
                                BoxDimX = position.BoxDimX,
                                BoxDimY = position.BoxDimY,
                                BoxX = position.BoxX,
                                BoxY = position.BoxY,
                                FlamesGap = position.FlamesGap,
                                FlamesNb = nbFlames,
                                IsNormal = position.IsNormal,
                                Key = position.Key,
                                PivotX = position.PivotX,
                                PivotY = position.PivotY,
                                PosX = position.PosX,
                                PosY = position.PosY,
                                SymX = position.SymX,
                                SymY = position.SymY,
                                SymZ = position.SymZ,
                            };

                            positions.Add(pos);

                            nbFlamesBis -= nbFlames;

                            // Stopping here leaves the quantity of later entries untouched for the
                            // next positions.
                            if (nbFlamesBis == 0) break;
                        }
                    }
                }
            }

            // The result can hold more entries than positionsSrc because of splits, or fewer when
            // flames are not placed.
            return positions;
        }

        #endregion Methods
    }
}
