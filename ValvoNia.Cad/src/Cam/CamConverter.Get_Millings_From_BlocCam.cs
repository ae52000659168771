/*
 * Turns a list of CAM contour blocs into per-contour dictionaries of chamfer-based millings for
 * one part level. Get_Millings_From_BlocCam can first prepare the blocs in place. It walks them
 * backwards to move End markers and chamfer values one position along and to lift negative arc
 * angles into positive range. It then walks the prepared list and groups blocs of the requested
 * level until a closing bloc is reached. Each line segment or arc sub-interval longer than a
 * tolerance gets a milling index, and where the preceding bloc has a chamfer,
 * GetMillingFromChamferCam builds the PartMilling stored under that index.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        #region BLOC

        /// <summary>
        /// Returns one dictionary per completed group. Keys count geometric pieces, not blocs, and
        /// only chamfered pieces get an entry, so keys can have gaps. With preparerBlocs true, the
        /// input bloc objects themselves are modified.
        /// </summary>
        private static List<Dictionary<int, PartMilling>> Get_Millings_From_BlocCam(List<CamContour> blocs, Niveau niveau, bool preparerBlocs = true)
        {
            var result = new List<Dictionary<int, PartMilling>>();
            var previousPoint = null as Point3D;
            var currentPoint = null as Point3D;
            var firstBloc = null as CamContour;
            var lastBloc = null as CamContour;
            var lastBlocChamfer = null as CamContour;
            // firstBlocIndex is a position in preparedBlocs, while blockIndex counts only the
            // blocs whose level matches niveau.
            var firstBlocIndex = -1;
            var millingIndex = -1;
            var blockIndex = -1;
            var preparedBlocs = null as List<CamContour>;
            if (preparerBlocs)
            {
                preparedBlocs = new List<CamContour>();
                // Because the loop runs backwards, blocs[i - 1] is not yet processed when it is
                // read, so its End and chamfer fields still hold their original values.
                // preparedBlocs is filled in reverse order of blocs.
                for (int i = blocs.Count - 1; i >= 0; i--)
                {
                    var bloc = blocs[i];
                    // The copy is taken before this bloc is changed and holds the original values
                    // of the last bloc of the current run. It is cleared once the run's End bloc
                    // consumes it, so the next bloc visited starts a new run.
                    if (lastBlocChamfer == null)
                    {
                        lastBlocChamfer = new CamContour(bloc);
                    }
                    if (bloc.End)
                    {
                        bloc.End = false;
                    }

                    // End moves to the bloc after each originally ended one, and bloc 0 is always
                    // End: with five blocs and only index 2 ended, indices 3 and 0 end up marked.
                    if (i > 0 && blocs[i - 1].End)
                    {
                        bloc.End = true;
                    }
                    if (i == 0)
                    {
                        bloc.End = true;
                    }
                    if (!bloc.End)
                    {
                        // A non-End bloc takes its predecessor's chamfer and V0 to V3, and the
                        // run's End bloc takes the run's last values, so each run rotates by one.
                        // With End originally at index 2 of five, bloc 3 gets bloc 4's values,
                        // bloc 4 gets bloc 3's, bloc 0 gets bloc 2's, bloc 1 gets bloc 0's and
                        // bloc 2 gets bloc 1's.
                        if (i > 0)
                        {
                            bloc.Chamfer = blocs[i - 1].Chamfer;
                            bloc.V0 = Math.Round(blocs[i - 1].V0, 2);
                            bloc.V1 = Math.Round(blocs[i - 1].V1, 2);
                            bloc.V2 = Math.Round(blocs[i - 1].V2, 2);
                            bloc.V3 = Math.Round(blocs[i - 1].V3, 2);
                        }
                    }
                    else if (lastBlocChamfer != null)
                    {
                        bloc.Chamfer = lastBlocChamfer.Chamfer;
                        bloc.V0 = Math.Round(lastBlocChamfer.V0, 2);
                        bloc.V1 = Math.Round(lastBlocChamfer.V1, 2);
                        bloc.V2 = Math.Round(lastBlocChamfer.V2, 2);
                        bloc.V3 = Math.Round(lastBlocChamfer.V3, 2);
                        lastBlocChamfer = null;
                    }

                    // A radius of zero or less after rounding to six places marks a line, which is
                    // kept unchanged.
                    if (Math.Round(bloc.Radius, 6) <= 0)
                    {
                        preparedBlocs.Add(bloc);
                    }
                    else
                    {
                        //Pour éviter le décalage
                        if (Math.Round(bloc.StartAngle, 8) < 0)
                        {
                            // Negative angles get a full turn added, so -90 becomes 270.
                            bloc.StartAngle = Math.Round(bloc.StartAngle, 8) + 360;
                        }

                        if (Math.Round(bloc.EndAngle, 8) < 0)
                        {
                            bloc.EndAngle = Math.Round(bloc.EndAngle, 8) + 360;
                        }
                        preparedBlocs.Add(bloc);
                    }
                }
            }
            else
            {
                // Without preparation the original order and values are kept.
                preparedBlocs = new List<CamContour>(blocs);
            }

            //Toutes les vérifications sur les blocs sont effectués et correspondant au niveau (AME, AILE_SUP, AILE_INF, AME_ARRIERE) sont compressés ou non (Arc & Line)
            Dictionary<int, PartMilling> dicIndMill_IndBloc = null;
            foreach (var bloc in preparedBlocs)
            {
                // Blocs of other levels add nothing, although the search below can still pick a
                // NONE bloc as the group's closing bloc.
                if (bloc.niv == niveau) //AME || AILE_SUP ||AILE_INF || AME_ARRIERE
                {
                    blockIndex++;
                    if (firstBloc == null)
                    {
                        // A new group starts, so milling keys restart at 0.
                        millingIndex = -1;

                        //Récupérer le bloc de fin à partir du bloc courant
                        for (int i = blockIndex; i < preparedBlocs.Count; i++)
                        {
                            if (preparedBlocs[i].niv == Niveau.NONE)
                            {
                                if (preparedBlocs[i].End)
                                {
                                    firstBloc = preparedBlocs[i];
                                    firstBlocIndex = i;
                                    break;
                                }
                            }
                        }
                        //Si on ne trouve pas de bloc de fin on prend le dernier bloc
                        if (firstBloc == null)
                        {
                            firstBloc = preparedBlocs[preparedBlocs.Count - 1];
                            firstBlocIndex = preparedBlocs.Count - 1;
                        }

                        dicIndMill_IndBloc = new Dictionary<int, PartMilling>();
                    }

                    if (lastBloc == null)
                    {
                        // The group's first piece runs from the closing bloc's point to the first
                        // matching bloc. The closing bloc's own Chamfer is overwritten on the
                        // shared object.
                        lastBloc = firstBloc;
                        lastBloc.Chamfer = bloc.Chamfer; //On prend le premier Chamfre du prochain bloc
                    }

                    // Pieces are emitted only when the previous bloc is a line. After an arc bloc
                    // nothing is added and millingIndex does not advance.
                    if (Math.Round(lastBloc.Radius, 6) <= 0)
                    {
                        if (Math.Round(bloc.Radius, 6) > 0)
                        {
                            // On force X&Y Pour le cas de l'AME-ARRIERE
                            var arcCenter = new Point3D(Math.Round(bloc.X, 6), Math.Round(bloc.Y, 6));
                            var angleInDegreesInterval = new AngleInDegreesInterval(Math.Round(bloc.StartAngle, 8), Math.Round(bloc.EndAngle, 8));
                            // A zero-length interval is treated as a full circle, so 0 to 0
                            // becomes 0 to 360.
                            if (angleInDegreesInterval.Length == 0)//Le cas d’un cercle entier ! Pas d’Arc
                            {
                                //avec bloc.StartAngle=bloc.EndAngle=0 
                                angleInDegreesInterval = new AngleInDegreesInterval(Math.Round(bloc.StartAngle, 8), Math.Round(bloc.EndAngle, 8) + 360);
                            }
                            // Each sub-interval from Split gets its own milling index.
                            Utility.DegreesToRadians(angleInDegreesInterval).Split(out List<AngleInRadiansInterval> intervals);
                            foreach (var interval in intervals)//Optimiser pour le cas UNIQUEMENT de l’ame arrière ! Sinon on aura un creux tous les 90 ° de la circonférence
                            {
                                // Sub-arcs shorter than 0.0001 are skipped without using an index.
                                if (((ICurve3D)new Arc3D((Point3D)arcCenter.Clone(), bloc.Radius, interval.T0, interval.T1)).Length >= 0.0001)
                                {
                                    millingIndex++;
                                    // The chamfer comes from the bloc before the arc, not from the
                                    // arc bloc.
                                    if (lastBloc.Chamfer > 0)
                                    {
                                        if (dicIndMill_IndBloc != null)
                                        {
                                            var arcBlockChamfer = GetMillingFromChamferCam(lastBloc.Chamfer, lastBloc.niv, Math.Round(lastBloc.V0, 2), Math.Round(lastBloc.V1, 2), Math.Round(lastBloc.V2, 2), Math.Round(lastBloc.V3, 2));
                                            if (arcBlockChamfer != null)
                                            {
                                                arcBlockChamfer.Status = (ToolingStatus)lastBloc.Status;
                                                arcBlockChamfer.ToolDescription = lastBloc.ToolDescription;

                                                dicIndMill_IndBloc[(millingIndex)] = arcBlockChamfer;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            currentPoint = new Point3D(Math.Round(lastBloc.X, 6), Math.Round(lastBloc.Y, 6));
                            previousPoint = new Point3D(Math.Round(bloc.X, 6), Math.Round(bloc.Y, 6));
                            // Segments have a tighter threshold than arcs, 0.00001, and shorter
                            // ones take no index.
                            if (((ICurve3D)new Segment3D(currentPoint, previousPoint)).Length >= 0.00001)
                            {
                                millingIndex++;
                                if (lastBloc.Chamfer > 0 && dicIndMill_IndBloc != null)
                                {
                                    var milling = GetMillingFromChamferCam(lastBloc.Chamfer, lastBloc.niv, Math.Round(lastBloc.V0, 2), Math.Round(lastBloc.V1, 2), Math.Round(lastBloc.V2, 2), Math.Round(lastBloc.V3, 2));
                                    if (milling != null)
                                    {
                                        milling.Status = (ToolingStatus)lastBloc.Status;
                                        milling.ToolDescription = lastBloc.ToolDescription;

                                        dicIndMill_IndBloc[(millingIndex)] = milling;
                                    }
                                }
                            }
                        }
                    }

                    // The current bloc becomes the start point for the next piece.
                    lastBloc = bloc;
                    // The group closes when the matching-bloc count reaches the closing bloc's
                    // position. A group that never reaches it is not added to the result.
                    if (blockIndex == firstBlocIndex)
                    {
                        result.Add(dicIndMill_IndBloc);
                        firstBloc = null;
                        lastBloc = null;
                    }

                }

            }

            return result;
        }

        /// <summary>
        /// Convert an Bloc Contour , Chamfer.Type 8 to Milling or Chamfer.Type 9 to Pocket
        /// </summary>
        private static PartMilling GetMillingFromChamferCam(ContourChamfer camBLCChamfer, Niveau niv, double cam_bLC_Heigth, double cam_bLC_Offset, double cam_bLC_Angle, double cam_bLC_InnerRadius)
        {
            if (camBLCChamfer > 0)
            {
                var pocket = new PartMilling();
                switch (camBLCChamfer)
                {
                    case ContourChamfer.Type8: //Milling
                        pocket.Type = PartMillingType.Milling;
                        // Depth and offset are stored as absolute values rounded to two places, so
                        // a height of -3.456 gives a depth of 3.46.
                        pocket.Depth = System.Math.Abs(Math.Round(cam_bLC_Heigth, 2));
                        pocket.Offset = System.Math.Abs(Math.Round(cam_bLC_Offset, 2));
                        break;

                    case ContourChamfer.Type9: //Pocketing
                        pocket.Type = PartMillingType.Pocketing;
                        pocket.Depth = System.Math.Abs(Math.Round(cam_bLC_Heigth, 2));
                        break;
                    default:
                        return null;
                }

                // FrontWeb is the fallback, so NONE or any unlisted level maps to the front web.
                var plane = PartPlane.FrontWeb;
                switch (niv)
                {
                    case Niveau.AME:
                        plane = PartPlane.FrontWeb;
                        break;
                    case Niveau.AILE_SUP:
                        plane = PartPlane.TopFlange;
                        break;
                    case Niveau.AILE_INF:
                        plane = PartPlane.BottomFlange;
                        break;
                    case Niveau.AME_ARRIERE:
                        plane = PartPlane.BackWeb;
                        break;
                }
                pocket.Plane = plane;

                return pocket;
            }

            return null;
        }
    }
    #endregion
}
