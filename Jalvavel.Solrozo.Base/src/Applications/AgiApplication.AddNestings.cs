/*
 * Copies plate nestings from the model into a dynamically typed nesting collection, one nesting at
 * a time. For each nesting it finds the saved format with the same identifier in
 * agiNestings.Job.Formats and creates a nesting from it. It then copies the scalar fields and a
 * few parameters, adds one operation per placed position, and adds the advanced front-line
 * elements and a derived list of front-line points. Last come the zone and clamp parameters. Parts
 * are looked up in agiNestings.Job.Parts by the position's part-set key or part key. All member
 * access on agiNestings and the objects it returns is late-bound, so a missing or mistyped member
 * only fails at run time with a binder exception.
 */
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvavel.Solrozo.Base.Applications
{
    using Model;
    internal abstract partial class AgiApplication : ActcutBaseApplication,IAgiApplication
    {
        /// <summary>
        /// A null list returns at once with nothing added. The three trailing arguments are written
        /// unchanged onto every nesting created in this call.
        /// </summary>
        protected void AddNestings(dynamic agiNestings, List<PlateNesting> plateNestings, int dprGenerationMethod,MaterialCodeType materialCodTyp,Profile_Category profileCategory)
        {
            if (plateNestings == null)
            {
                return;
            }
            if (plateNestings.Count > 0)
            {
                
                foreach (var nest in plateNestings)
                {
                    dynamic agiNesting=null;
                    // Only the first format with a matching identifier is used, because of the
                    // break. If none matches, agiNesting stays null and the whole model nesting is
                    // skipped without a log entry.
                    foreach (var savedNest in agiNestings.Job.Formats)
                    {
                        if (savedNest.FormatIdentifier == nest.FormatIdentifier)
                        {
                            agiNesting =agiNestings.Add(savedNest, nest.Name, nest.Multiplicity);
                            break;
                        }
                    }
                    if (agiNesting != null)
                    {
                        agiNesting.FrontWaste = nest.FrontWaste;
                        agiNesting.IsRotated = nest.IsRotated;
                        agiNesting.KeepLeftWaste=nest.KeepLeftWaste;
                        agiNesting.KeepRightWaste=nest.KeepRightWaste;
                        agiNesting.LeftSideFrontLine = nest.LeftSideFrontLine;
                        agiNesting.LengthUsed = nest.LengthUsed;
                        agiNesting.Name=nest.Name;
                        agiNesting.TotalWaste=nest.TotalWaste;
                        agiNesting.UtilLength=nest.UtilLength;
                        agiNesting.UtilWidth=nest.UtilWidth;
                        agiNesting.WidthUsed=nest.WidthUsed;
                        agiNesting.Parameters.SetParameterValueAsString(ParameterId.NPM_PARAMETER_ID_WIDTH_LOSS_FROM_CUT_FROM_BOTTOM, dprGenerationMethod);
                        agiNesting.Parameters.SetParameterValueAsString(ParameterId.NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_1, materialCodTyp);
                        // The enum value is cast to char and stored as a one-character string, so
                        // an underlying value of 80 is written as "P".
                        agiNesting.Parameters.SetParameterValueAsString(ParameterId.NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_2, ((char)profileCategory).ToString());
                        // Null or empty MEF name and description are not written, so this call
                        // leaves those two parameters untouched.
                        if (!string.IsNullOrEmpty(nest.MefName))
                        {
                            agiNesting.Parameters.SetParameterValueAsString(ParameterId.NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_BASE_MEFNAME, nest.MefName);
                        }
                        if (!string.IsNullOrEmpty(nest.MefDescription))
                        {
                            agiNesting.Parameters.SetParameterValueAsString(ParameterId.NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_BASE_MEF_DESCRIPTION, nest.MefDescription);
                        }
                        if (nest.Positions != null && nest.Positions.Count > 0)
                        {
                            foreach (var position in nest.Positions)
                            {
                                dynamic agiPosition = null;
                                // PartSetKey takes precedence over PartKey both for the lookup
                                // here and for PartMark below, so each operation carries the key
                                // it was found by.
                                if (position.PartSetKey != null)
                                {
                                    agiPosition = agiNestings.Job.Parts[position.PartSetKey];
                                }
                                else
                                {
                                    agiPosition = agiNestings.Job.Parts[position.PartKey];
                                }
                                
                                // A position whose part is not found is logged and skipped, and
                                // the nesting keeps its other operations.
                                if (agiPosition!=null)
                                {
                                    var agiOperation = agiNesting.Operations.Add(agiPosition);
                                    agiOperation.Angle = position.Angle;
                                    agiOperation.BoxDimX = position.BoxDimX;
                                    agiOperation.BoxDimY = position.BoxDimY;
                                    agiOperation.BoxX = position.BoxX;
                                    agiOperation.BoxY = position.BoxY;
                                    agiOperation.FlamesGap = position.FlamesGap;
                                    agiOperation.FlamesNb = position.FlamesNb;
                                    agiOperation.PartMark = position.PartSetKey != null ? position.PartSetKey : position.PartKey;
                                    agiOperation.PivotX = position.PivotX;
                                    agiOperation.PivotY = position.PivotY;
                                    agiOperation.PosX = position.PosX;
                                    agiOperation.PosY = position.PosY;
                                    agiOperation.SymX = position.SymX;
                                    agiOperation.SymY = position.SymY;
                                }
                                else
                                {
                                    Log.WriteLog(LogEventType.TRACE_ERROR, "Cannot find PN for position " + position.PartKey, "", "");
                                }
                            }
                        }

                        if (nest.AdvFrontLines != null && nest.AdvFrontLines.Count > 0)
                        {
                            // frontLinesToAdd, lastPoint and pointToMove live across all
                            // front-line elements of this nesting. A candidate point is cleared
                            // once it is flushed at the end of a run.
                            List<AdvFrontLinePoint> frontLinesToAdd = new List<AdvFrontLinePoint>();
                            AdvFrontLinePoint lastPoint = null;
                            AdvFrontLinePoint pointToMove = null;
                            var agiAdvFrontLine = agiNesting.AdvFrontLines;

                            foreach (var advFrontLine in nest.AdvFrontLines)
                            {
                                // One element is created per model front line and gets that line's
                                // Type. Its points are added either in the left-side branch below
                                // or in the run loop further down, never in both.
                                var agiAdvFrontLineElement = agiAdvFrontLine.Add();
                                agiAdvFrontLineElement.Type = advFrontLine.Type;
                                List<List<AdvFrontLinePoint>> frontLineParts = new List<List<AdvFrontLinePoint>>();
                                // In left-side mode every point goes to the element in its
                                // original order. The points are then split into runs that each
                                // start at a cut point, and each run is reversed so its cut point
                                // comes last. For example, A(cut), B, C, D(cut), E gives the runs
                                // [C, B, A] and [E, D].
                                if (nest.LeftSideFrontLine==true)
                                {
                                    List<AdvFrontLinePoint> partList = null;
                                    foreach (var point in advFrontLine.Points)
                                    {
                                        agiAdvFrontLineElement.Add( point.X, point.Y, point.Cut);
                                        if (point.Cut)
                                        {
                                            if (partList != null)
                                            {
                                                partList.Reverse();
                                                frontLineParts.Add(partList);
                                            }
                                            partList = new List<AdvFrontLinePoint>();
                                        }
                                        
                                        partList.Add(point);
                                    }
                                    if (partList != null)
                                    {
                                        partList.Reverse();
                                        frontLineParts.Add(partList);
                                    }
                                }
                                else
                                {
                                    // Otherwise the whole point list is a single run in its
                                    // original order, and the element is filled point by point in
                                    // the run loop below.
                                    frontLineParts.Add(advFrontLine.Points);
                                }
                                foreach (var part in frontLineParts)
                                {
                                    foreach (var point in part)
                                    {
                                        if (nest.LeftSideFrontLine == false)
                                        {
                                            agiAdvFrontLineElement.Add(point.X, point.Y, point.Cut);
                                            // The closing point sits at plate width with the X of
                                            // the run's final point, and it is made only when that
                                            // point lies below plate width. A later front line
                                            // that qualifies overwrites it, so only the last one
                                            // survives, and it is written after all collected
                                            // points.
                                            if (point ==part.Last() && point.Y < agiNesting.Plate.Width)
                                            {
                                                lastPoint = new AdvFrontLinePoint() { X = part.Last().X, Y = (double)agiNesting.Plate.Width, Cut=false };
                                            }

                                        }
                                        // Only FrontLineCut elements contribute to
                                        // frontLinesToAdd, and their cut points are always
                                        // collected. In left-side mode the pending candidate is
                                        // flushed before the cut point. In right-side mode it is
                                        // dropped by the reset below without being added.
                                        if (advFrontLine.Type == AdvFrontLineType.FrontLineCut && point.Cut == true)
                                        {
                                            if (nest.LeftSideFrontLine == true)
                                            {
                                                if (pointToMove != null)
                                                {
                                                    frontLinesToAdd.Add(pointToMove);
                                                }
                                            }
                                            pointToMove = null;
                                            frontLinesToAdd.Add(point);
                                        }
                                        else if (advFrontLine.Type == AdvFrontLineType.FrontLineCut)
                                        {
                                            // Among consecutive non-cut points with the same X,
                                            // only the one with the greatest Y is kept, and the
                                            // earlier point wins ties. A change of X flushes the
                                            // candidate. For example, (10,0), (10,5), (10,3),
                                            // (20,2) adds (10,5) when X changes, and (20,2) stays
                                            // pending until the end of the run.
                                            if (pointToMove == null)
                                            {
                                                pointToMove = point;
                                            }
                                            else if (pointToMove.X != point.X)
                                            {
                                                frontLinesToAdd.Add(pointToMove);
                                                pointToMove = point;
                                            }
                                            else if (pointToMove.Y < point.Y)
                                            {
                                                pointToMove = point;
                                            }
                                        }
                                    }
                                    // After each run the pending point is added and then
                                    // cleared, so it is added only once.
                                    if (pointToMove != null && advFrontLine.Type == AdvFrontLineType.FrontLineCut)
                                    {
                                        frontLinesToAdd.Add(pointToMove);
                                        pointToMove = null;
                                    }
                                }
                            }
                            // The collected points are written to the nesting's front lines in
                            // collection order, and then the closing point from the last
                            // qualifying run, if one was found. When nothing was collected,
                            // neither is written, even if a closing point exists.
                            if (frontLinesToAdd.Count > 0)
                            {
                                // When there are at least two points and the line rises from first
                                // to last, a closing point at plate width is appended. It is kept
                                // only if some collected point already has that X. Note that its X
                                // is taken from the first point's X.
                                if (frontLinesToAdd.Count > 1 && frontLinesToAdd.First().Y < frontLinesToAdd.Last().Y)
                                {
                                    AdvFrontLinePoint finalPoint = new AdvFrontLinePoint() { X = frontLinesToAdd.First().X, Y = (double)agiNesting.Plate.Width, Cut = false };
                                    if (frontLinesToAdd.Any(point => point.X == finalPoint.X))
                                    {
                                        frontLinesToAdd.Add(finalPoint);
                                    }
                                }
                                foreach (var frontLine in frontLinesToAdd)
                                {
                                    agiNesting.FrontLines.Add(frontLine.X, frontLine.Y);
                                }
                                if (lastPoint != null)
                                {
                                    agiNesting.FrontLines.Add(lastPoint.X, lastPoint.Y);
                                }
                            }
                        }
                        if(nest.Zones != null && nest.Zones.Count > 0)
                        {
                            // An exception anywhere in the zone loop stops the remaining zones of
                            // this nesting, but it is logged, and the nesting and any later
                            // nestings are still processed.
                            try
                            {
                                foreach(var zone in nest.Zones)
                                {
                                    // The same parameter ids are written for every zone, in zone
                                    // order.
                                    agiNesting.SetParameterValueAsDouble(ParameterId.NPM_PARAMETER_ID_ZONE_POS, zone.Position);
                                    agiNesting.SetParameterValueAsDouble(ParameterId.NPM_PARAMETER_ID_ZONE_LENGTH, zone.Length);
                                    // The plate width is written only when the nesting has a stock
                                    // plate.
                                    if (nest.StockPlate!= null)
                                    {
                                        agiNesting.SetParameterValueAsDouble(ParameterId.NPM_PARAMETER_ID_BOX_DIM_X, nest.StockPlate.Width);
                                    }
                                    if (zone.Clamps != null)
                                    {
                                        // The clamp count is written first, then one position per
                                        // clamp. A zone with a null clamp list writes neither.
                                        agiNesting.SetParameterValueAsDouble(ParameterId.NPM_PARAMETER_ID_CLAMP_NUMBER, zone.Clamps.Count);
                                        int nbClamp = 1;
                                        foreach (var clamp in zone.Clamps)
                                        {
                                            string parameterId = ParameterId.NPM_PARAMETER_ID_CLAMP_POSITION;
                                            // The "(0)" marker in the id is replaced by a 1-based
                                            // clamp index, so three clamps write three ids
                                            // carrying 1, 2 and 3 in its place.
                                            parameterId = parameterId.Replace("(0)", nbClamp.ToString());
                                            agiNesting.SetParameterValueAsDouble(parameterId, clamp.Position);
                                            nbClamp++;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex, "Exception adding zone to nesting", "", false);
                            }
                        }
                    }
                }
            }
        }
    }
}
