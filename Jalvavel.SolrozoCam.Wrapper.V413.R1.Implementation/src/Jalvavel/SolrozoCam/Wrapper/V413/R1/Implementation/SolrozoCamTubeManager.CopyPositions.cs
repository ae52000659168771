/*
 * Builds a new list of nesting positions from a source list and spreads any position that belongs
 * to a part set across a shared list of batch entries. Positions without a part-set key are copied
 * field by field. Positions with one are split into one copy per batch entry that still has
 * quantity, each taking part of the required flame count. Batch quantities are decremented in
 * place, so source positions earlier in the list use up stock before later ones.
 */
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation;

public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
{
    /// <summary>
    /// Returns a fresh list and leaves positionsSrc unchanged, but lowers the Qty of entries in
    /// partSetList.
    /// </summary>
    protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
    {
        string setKey = null!;
        var pnPositions = new List<PnPosition>();

        foreach (var position in positionsSrc)
        {
            // Resetting here means a plain copy always gets a null PartSetKey.
            setKey = null!;

            var partKey = position.PartKey;

            if (position.PartSetKey != null)
            {
                // Each split copy keeps the source PartKey as its PartSetKey and takes its own
                // PartKey from the batch entry.
                setKey = partKey;

                //le cas d'un mixtube qd on nest un meme profil avec des longueurs differentes
                var nbflammold = position.FlamesNb; //nb flamme requis par la position
                // Starting one above the remaining count makes the first pass run; later passes
                // run only while the previous pass consumed some flames.
                var nbflammenoupdate = nbflammold + 1;
                // A FlamesNb of zero or less produces no output position for this source entry.
                while (nbflammold > 0 && nbflammenoupdate > nbflammold)
                {
                    nbflammenoupdate = nbflammold;
                    foreach (var mixt in partSetList)
                    {
                        var nbmixt = mixt.Qty; // nb de tube dispo dans le batch
                        var nbflamme = 0;
                        if (nbmixt > 0)
                        {
                            // For example, 5 flames against quantities 3 and 4 give copies with
                            // FlamesNb 3 and 2, leaving the quantities at 0 and 2.
                            if (nbmixt >= nbflammold)
                            { //on nest toutes les positions
                                nbflamme = nbflammold;
                            }
                            else
                            {
                                nbflamme = nbmixt;
                            }
                            // This change persists across later source positions and is visible to
                            // the caller.
                            mixt.Qty -= nbflamme;// on retire ce qu'on a nest
                            PnPosition pos;
                            pos = new PnPosition
                            {
                                PartKey = mixt.PartKey.ToString(),
                                PartSetKey = setKey,
                                Angle = position.Angle,
                                BoxDimX = position.BoxDimX,
                                BoxDimY = position.BoxDimY,
                                BoxX = position.BoxX,
                                BoxY = position.BoxY,
                                FlamesGap = position.FlamesGap,
                                FlamesNb = nbflamme,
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
                            pnPositions.Add(pos);
                            nbflammold -= nbflamme;
                        }
                        if (nbflammold == 0)
                        {
                            break;
                        }
                    }
                }

                // Flames left after every quantity is used up get no output position.
                continue;
            }

            // Copies a position that has no part-set key unchanged.
            var pnPosition = new PnPosition
            {
                PartKey = partKey,
                PartSetKey = setKey,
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
                SymZ = position.SymZ
            };
            pnPositions.Add(pnPosition);
        }

        return pnPositions;
    }
}
