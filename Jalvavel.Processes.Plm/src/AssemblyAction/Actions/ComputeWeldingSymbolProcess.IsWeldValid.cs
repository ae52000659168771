/*
 * Checks a weld symbol by index against the process's lookup tables, picks the longest curve of
 * the weld's above path, and chooses the face outline edge where the welding channel segment is
 * drawn. All three methods open with the same guards on assemblyWelds and throw
 * ArgumentNullException for an index of -1, a null or empty list, an index past the end or a null
 * entry. IsWeldValid then returns false, without throwing, when a part or item id cannot be
 * resolved through partIndexMap or the resolved key is absent from partMatrices, parts, partItems
 * or partSolids. ComputeHighlightSegment reads partFaces, faceIntersections and weldPaths through
 * the same partIndexMap key, so those tables must already hold entries for the weld's parts. It
 * intersects a face outline with a weld path segment and asks ComputeScribingProcess.CanScribe
 * whether the adjacent face can carry the drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Scribing;
using devDept.Eyeshot.Entities;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    /// <summary>
    /// Calcolo delle coordinate del centro e dell'orientamento delle canaline per simboli di saldatura
    /// </summary>
    public partial class ComputeWeldingSymbolProcess : Processes.ApplicationProcess<ComputeWeldingSymbolProcessRunArgs, ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        #region funzioni private

        /// <summary>
        /// Funzione che determina se il simbolo di saldatura è valido
        /// </summary>
        /// <param name="weldIndex">indice del simbolo di saldatura</param>
        /// <returns>true se il simbolo di saldatura è valido</returns>
        private Boolean IsWeldValid(Int32 weldIndex)
        {
            // Only the value -1 is rejected by this check; any other index goes on to the list
            // checks below.
            if (weldIndex == -1)
            {
                throw new ArgumentNullException("weldIndex");
            }

            #region Controllo se l'assemblyWeld è stato inizializzato

            // A null list and an empty list both throw here, so on an empty list every index fails
            // before the range check.
            if (this.assemblyWelds == null ||
                this.assemblyWelds.Count == 0)
            {
                throw new ArgumentNullException("assemblyWelds");
            }

            // The range test comes first, so the indexer is never read past the end; with Count 3,
            // index 3 throws here.
            if (weldIndex >= this.assemblyWelds.Count ||
                this.assemblyWelds[weldIndex] == null)
            {
                throw new ArgumentNullException("weldIndex");
            }

            #endregion

            //assegna l'oggetto simbolo di saldatura
            AssemblyWeld currWeld = this.assemblyWelds[weldIndex];

            #region Controllo se il simbolo è valido

            // The weld's own validity check runs before any lookup in this process's tables.
            if (currWeld.IsValid() == false)
            {
                return false;
            }

            // A weld must join two distinct parts; equal main and secondary ids, such as 5 and 5,
            // are refused.
            if (currWeld.IsWeldBetweenParts() == false ||
                currWeld.MainPartId == currWeld.SecondaryPartId)
            {
                return false;
            }

            // Negative ids are refused before the dictionary lookup, so partIndexMap is only queried with
            // ids that can be keys.
            if (currWeld.MainPartId < 0 ||
                this.partIndexMap.ContainsKey(currWeld.MainPartId) == false)
            {
                return false;
            }
            // Same rule as for the main part, applied to the secondary part id.
            if (currWeld.SecondaryPartId < 0 ||
                this.partIndexMap.ContainsKey(currWeld.SecondaryPartId) == false)
            {
                return false;
            }

            // The part id key was confirmed above, so the outer indexer finds an entry and only
            // the item id can be missing from the inner map.
            if (currWeld.MainPartItemId < 0 ||
                this.partIndexMap[currWeld.MainPartId].ContainsKey(currWeld.MainPartItemId) == false)
            {
                return false;
            }
            // Same rule as for the main item, applied to the secondary item.
            if (currWeld.SecondaryPartItemId < 0 ||
                this.partIndexMap[currWeld.SecondaryPartId].ContainsKey(currWeld.SecondaryPartItemId) == false)
            {
                return false;
            }

            // Later steps read the main item's key from all four of partMatrices, parts, partItems and partSolids, so the
            // weld is rejected if any one of them lacks it.
            if (this.partMatrices.ContainsKey(this.partIndexMap[currWeld.MainPartId][currWeld.MainPartItemId]) == false ||
                this.parts.ContainsKey(this.partIndexMap[currWeld.MainPartId][currWeld.MainPartItemId]) == false ||
                this.partItems.ContainsKey(this.partIndexMap[currWeld.MainPartId][currWeld.MainPartItemId]) == false ||
                this.partSolids.ContainsKey(this.partIndexMap[currWeld.MainPartId][currWeld.MainPartItemId]) == false)
            {
                return false;
            }
            // Same four-table rule as above, applied to the key of the secondary item.
            if (this.partMatrices.ContainsKey(this.partIndexMap[currWeld.SecondaryPartId][currWeld.SecondaryPartItemId]) == false ||
                this.parts.ContainsKey(this.partIndexMap[currWeld.SecondaryPartId][currWeld.SecondaryPartItemId]) == false ||
                this.partItems.ContainsKey(this.partIndexMap[currWeld.SecondaryPartId][currWeld.SecondaryPartItemId]) == false ||
                this.partSolids.ContainsKey(this.partIndexMap[currWeld.SecondaryPartId][currWeld.SecondaryPartItemId]) == false)
            {
                return false;
            }

            #endregion

            // Reached only when every check above has passed.
            return true;
        }

        /// <summary>
        /// Funzione che trova il segmento più lungo del path superiore
        /// </summary>
        /// <param name="weldIndex">indice del simbolo di saldatura</param>
        /// <returns>il segmento da restituire</returns>
        private Segment3D GetLongestAbovePathSegment(Int32 weldIndex)
        {
            // Same guard sequence as in IsWeldValid, with the same exceptions.
            if (weldIndex == -1)
            {
                throw new ArgumentNullException("weldIndex");
            }

            #region Controllo se l'assemblyWeld è stato inizializzato

            if (this.assemblyWelds == null ||
                this.assemblyWelds.Count == 0)
            {
                throw new ArgumentNullException("assemblyWelds");
            }

            if (weldIndex >= this.assemblyWelds.Count ||
                this.assemblyWelds[weldIndex] == null)
            {
                throw new ArgumentNullException("weldIndex");
            }

            #endregion

            //assegna l'oggetto simbolo di saldatura
            AssemblyWeld currWeld = this.assemblyWelds[weldIndex];

            //se ho il path dall'alto
            if (currWeld.AbovePath != null &&
                currWeld.AbovePath.Curves != null &&
                currWeld.AbovePath.Curves.Count > 0)
            {
                //lunghezza maggiore
                Double maxLength = 0;
                //segmento più superiore
                Int32 topmostSegment = -1;

                //CORPO
                for (Int32 j = 0; j < currWeld.AbovePath.Curves.Count; j++)
                {
                    //se il segmento è più lungo di quello precedente
                    if (currWeld.AbovePath.Curves[j].Length > maxLength)
                    {
                        // The strict comparison keeps the first of several equal lengths; lengths
                        // 4, 7, 7 select index 1. Because maxLength starts at 0, a curve of zero
                        // length is never chosen.
                        maxLength = currWeld.AbovePath.Curves[j].Length;
                        topmostSegment = j;
                    }
                }

                //se ho il segmento superiore
                if (topmostSegment > -1)
                {
                    // Only the curve's end points are used, so a curved entry is returned as its
                    // chord.
                    return new Segment3D(currWeld.AbovePath.Curves[topmostSegment].StartPoint, currWeld.AbovePath.Curves[topmostSegment].EndPoint);
                }
            }

            // Null when there is no above path, it has no curves, or every curve has zero length.
            return null;
        }

        /// <summary>
        /// Funzione che determina su che parte disegnare il segmento di saldatura 
        /// </summary>
        /// <param name="weldIndex">posizione del simbolo di saldatura corrente</param>
        /// <param name="segmentToIntersect">segmento sul piano YZ che interseca con il piano di giunzione di un assieme</param>
        /// <param name="partId">id del pezzo</param>
        /// <param name="piId">id del pezzo</param>
        /// <param name="faceListIndex">posizione della faccia nella lista di facce del pezzo</param>
        /// <param name="faceId">id della faccia</param>
        /// <param name="faceSide">la parte su cui stare</param>
        /// <param name="ebPath">il path evidenziato</param>
        /// <param name="ebSide">il lato su cui disegnare</param>
        /// <param name="ebSegment">il segmento evidenziato</param>
        /// <returns>true se l'operazione è andata a buon fine</returns>
        private Boolean ComputeHighlightSegment(Int32 weldIndex, Segment3D segmentToIntersect, Int32 partId, Int32 piId, Int32 faceListIndex, Int32 faceId, Int32 faceSide, out Int32 ebPath, out PartPlane ebSide, out Segment3D ebSegment)
        {
            // These are the values a caller receives when the method returns false: no path, Top
            // side and a copy of the input segment.
            ebPath = -1;
            ebSide = PartPlane.Top;
            ebSegment = (Segment3D)segmentToIntersect.Clone();

            #region Controllo esistenza weldIndex

            // Same weld index and list guards as in the other methods.
            if (weldIndex == -1)
            {
                throw new ArgumentNullException("weldIndex");
            }

            #region Controllo se l'assemblyWeld è stato inizializzato

            if (this.assemblyWelds == null ||
                this.assemblyWelds.Count == 0)
            {
                throw new ArgumentNullException("assemblyWelds");
            }

            if (weldIndex >= this.assemblyWelds.Count ||
                this.assemblyWelds[weldIndex] == null)
            {
                throw new ArgumentNullException("weldIndex");
            }

            #endregion

            //assegna l'oggetto simbolo di saldatura
            AssemblyWeld currWeld = this.assemblyWelds[weldIndex];

            #endregion

            #region Controllo esistenza parametri

            // partId is used here as a position in the assembly's part list, and below it is also
            // used as a key of partIndexMap and weldPaths.
            Part part = this.assembly.GetParts()[partId];

            // The weld path entry at faceId must belong to face faceListIndex, lie on the Top
            // plane, have its fourth item false, and have a curve at position faceSide; any
            // failure skips to the final false.
            if (segmentToIntersect != null &&
                this.partFaces.ContainsKey(this.partIndexMap[partId][piId]) &&
                this.faceIntersections.ContainsKey(this.partIndexMap[partId][piId]) &&
                this.weldPaths.ContainsKey(weldIndex) &&
                this.weldPaths[weldIndex].ContainsKey(partId) &&
                this.weldPaths[weldIndex][partId].ContainsKey(piId) &&
                this.weldPaths[weldIndex][partId][piId].Count > 0 &&
                this.weldPaths[weldIndex][partId][piId][faceId] != null &&
                this.weldPaths[weldIndex][partId][piId][faceId].Item1 == faceListIndex &&
                this.weldPaths[weldIndex][partId][piId][faceId].Item2 == PartPlane.Top &&
                this.weldPaths[weldIndex][partId][piId][faceId].Item4 == false &&
                this.weldPaths[weldIndex][partId][piId][faceId].Item3 != null &&
                this.weldPaths[weldIndex][partId][piId][faceId].Item3.Curves != null &&
                this.weldPaths[weldIndex][partId][piId][faceId].Item3.Curves[faceSide] != null)
            {

                // The chord of the chosen path curve is what gets intersected with the face
                // outline.
                Segment3D faceSegment = new Segment3D(this.weldPaths[weldIndex][partId][piId][faceId].Item3.Curves[faceSide].StartPoint,
                    this.weldPaths[weldIndex][partId][piId][faceId].Item3.Curves[faceSide].EndPoint);

                #endregion

                #region Calcolo intersezioni fra il contorno della faccia corrente e il segmento della canalina

                // The face is taken at faceListIndex, the same index the weld path entry was
                // required to match.
                Face3D currFace = this.partFaces[this.partIndexMap[partId][piId]][faceListIndex];
                //indice del segmento del contorno e punto di intersezione
                List<Tuple<int, Point3D>> intersections = new List<Tuple<int, Point3D>>();
                Point3D intersection = null;
                SegmentIntersectionType intersType = SegmentIntersectionType.Disjoint;

                // Each outline curve is reduced to the segment between its end points and
                // intersected with faceSegment. For each edge that touches it, one entry is
                // recorded with the edge index.
                for (Int32 j = 0; j < currFace.Outline.Curves.Count; j++)
                {
                    intersection = null;
                    intersType = Segment3D.Intersection(new Segment3D(currFace.Outline.Curves[j].StartPoint,
                        currFace.Outline.Curves[j].EndPoint),
                        faceSegment, out intersection);

                    //se i segmenti si sovrappongono prendo l'estremo più vicino al segmento da intersecare
                    if (intersType == SegmentIntersectionType.Coincide)
                    {
                        // Four end point distances between segmentToIntersect and faceSegment
                        // decide which end of faceSegment stands for an overlapping edge.
                        Double startStartDistance = Point3D.Distance(segmentToIntersect.StartPoint, faceSegment.StartPoint, 8);
                        Double startEndDistance = Point3D.Distance(segmentToIntersect.StartPoint, faceSegment.EndPoint, 8);
                        Double endStartDistance = Point3D.Distance(segmentToIntersect.EndPoint, faceSegment.StartPoint, 8);
                        Double endEndDistance = Point3D.Distance(segmentToIntersect.EndPoint, faceSegment.EndPoint, 8);

                        //distanze ordinate con il caso corrispondente
                        SortedDictionary<Double, Int32> distances = new SortedDictionary<Double, Int32>();
                        if (distances.ContainsKey(startStartDistance) == false && startStartDistance > 0)
                        {
                            distances.Add(startStartDistance, 1);
                        }
                        if (distances.ContainsKey(startEndDistance) == false && startEndDistance > 0)
                        {
                            distances.Add(startEndDistance, 2);
                        }
                        if (distances.ContainsKey(endStartDistance) == false && endStartDistance > 0)
                        {
                            distances.Add(endStartDistance, 3);
                        }
                        if (distances.ContainsKey(endEndDistance) == false && endEndDistance > 0)
                        {
                            distances.Add(endEndDistance, 4);
                        }

                        // When all four distances are zero the dictionary stays empty and this
                        // overlapping edge adds no intersection.
                        if (distances.Count > 0)
                        {
                            Int32 nearest = distances.Values.First();
                            if (nearest == 1 || nearest == 3)
                            {
                                intersections.Add(new Tuple<int, Point3D>(j, faceSegment.StartPoint));
                            }
                            else if (nearest == 2 || nearest == 4)
                            {
                                intersections.Add(new Tuple<int, Point3D>(j, faceSegment.EndPoint));
                            }
                        }
                    }
                    //se è un'intersezione
                    else if (intersType == SegmentIntersectionType.UniquePoint)
                    {
                        // A single crossing point is stored together with the index of the outline
                        // edge it lies on.
                        intersections.Add(new Tuple<int, Point3D>(j, intersection));
                    }
                }

                #endregion

                #region Scelta segmento su cui disegnare la canalina

                // Intersections are tried in outline order, and the first one whose adjacent face
                // passes CanScribe decides the result.
                for (Int32 intersIndex = 0; intersIndex < intersections.Count; intersIndex++)
                {
                    Int32 curveIndex = intersections[intersIndex].Item1;

                    // Each faceIntersections entry links a face (Item1) and one of its outline
                    // curves (Item2) to the adjacent face index (Item3).
                    for (Int32 linkIndex = 0; linkIndex < this.faceIntersections[this.partIndexMap[partId][piId]].Count; linkIndex++)
                    {
                        //faccia adiacente sul segmento del contorno intersecato
                        if (this.faceIntersections[this.partIndexMap[partId][piId]][linkIndex].Item1 == faceListIndex &&
                            this.faceIntersections[this.partIndexMap[partId][piId]][linkIndex].Item2 == curveIndex)
                        {
                            Face3D adjacentFace = this.partFaces[this.partIndexMap[partId][piId]][this.faceIntersections[this.partIndexMap[partId][piId]][linkIndex].Item3];
                            Profile profile = part.GetProfile();
                            // Counts as deformed only when a deformed state exists and its State
                            // is Deformed.
                            Boolean isDeformed = part.GetDeformedState() != null &&
                                part.GetDeformedState().State == PartDeformationState.Deformed;

                            // CanScribe writes ebSide. When it returns false the search moves on
                            // to the next link, then the next intersection.
                            if (ComputeScribingProcess.CanScribe(out ebSide, adjacentFace, profile, isDeformed, part.GetDeformedState()))
                            {
                                //assegno faccia
                                ebPath = this.faceIntersections[this.partIndexMap[partId][piId]][linkIndex].Item3;

                                // The edge direction is cloned, so normalizing changes only the
                                // copy and not the outline segment.
                                Vector3D vectorDirection = (Vector3D)((Point2D)new Segment3D(currFace.Outline.Curves[curveIndex].StartPoint,
                                    currFace.Outline.Curves[curveIndex].EndPoint).Direction).Clone();

                                //normalizzo il vettore
                                vectorDirection.Normalize();

                                Point3D intersPoint = intersections[intersIndex].Item2;

                                // The default segment is centred on the intersection and has
                                // length 2 × tolerance along the edge. With tolerance 0.5, point
                                // (10,0,0) and direction (1,0,0) it runs from (10.5,0,0) to
                                // (9.5,0,0).
                                ebSegment = new Segment3D(intersPoint + (Point3D)(vectorDirection * this.tolerance),
                                                            intersPoint - (Point3D)(vectorDirection * this.tolerance));

                                //se l'intersezione è sullo StartPoint del segmento scelto
                                if (intersPoint == currFace.Outline.Curves[curveIndex].StartPoint)
                                {
                                    // At the edge's start point the segment is moved to run from
                                    // the point, 2 × tolerance along the edge direction, so it
                                    // stays on the edge instead of reaching past its start.
                                    ebSegment = new Segment3D(intersPoint,
                                    intersPoint + (Point3D)(vectorDirection * 2 * this.tolerance));
                                }

                                //se l'intersezione è sull'endPoint del segmento scelto
                                if (intersPoint == currFace.Outline.Curves[curveIndex].EndPoint)
                                {
                                    // At the edge's end point the segment is moved to run from 2 ×
                                    // tolerance back up to the point, for the same reason.
                                    ebSegment = new Segment3D(intersPoint - (Point3D)(vectorDirection * 2 * this.tolerance),
                                                                intersPoint);
                                }

                                // The first adjacent face accepted by CanScribe ends the search
                                // with ebPath, ebSide and ebSegment set.
                                return true;
                            }
                        }
                    }
                }

                #endregion
            }

            // Reached when a precondition fails, no outline edge meets the path segment, or no
            // adjacent face can be scribed.
            return false;
        }
        #endregion
    }
}
