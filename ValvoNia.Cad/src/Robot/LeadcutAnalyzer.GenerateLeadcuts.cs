/*
 * Splits a leadcut into new leadcuts by clipping its 2D path against a part contour and, when
 * holes are given, against each hole contour, then adds each piece to the leadcut's part as a
 * tooling. The leadcut path is first refined against the contour. Without holes, each piece takes
 * its machining status from its own intersection result. With holes, each piece is refined again
 * against every hole through a worklist before copies are built. Every copy inherits the leadcut's
 * settings, the original leadcut's Status can be changed along the way, and any failure inside the
 * main block returns a list holding only the original leadcut.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
        /// <summary>
        /// Returns one of four results: the new leadcuts; an empty list when either path has no 2D
        /// geometry or the contour test is NotApplicable; null when refinement yields no pieces and
        /// no intersections; or a one-element list with the original leadcut when anything inside
        /// the try block throws. An empty leadcut or contour raises an ArgumentException that
        /// reaches the caller.
        /// </summary>
        private List<PartLeadcut> GenerateLeadcuts(PartLeadcut leadcut, PartContour contour,
            List<PartContour> holes = null)
        {
            if (leadcut == null || leadcut.Path == null || leadcut.Path.Curves == null ||
                leadcut.Path.Curves.Count == 0)
                throw new ArgumentException("Leadcut curves are empty");

            if (contour == null || contour.Contour == null || contour.Contour.Curves == null ||
                contour.Contour.Curves.Count == 0)
                throw new ArgumentException("Contour curves are empty");

            // Only the first hole is validated here; a null entry later in the list is first hit
            // inside the try block, where the resulting exception makes the method return the
            // original leadcut.
            if (holes != null && holes.Count > 0 &&
                (holes[0] == null || holes[0].Contour == null || holes[0].Contour.Curves == null ||
                 holes[0].Contour.Curves.Count == 0))
                throw new ArgumentException("Hole curves are empty");

            // Exceptions from here on, including the ArgumentExceptions raised below, are caught
            // and turned into the single-leadcut fallback; nothing here removes toolings already
            // added to the part by then.
            try
            {
                // Set only from the overall leadcut-versus-contour result, so hole tests never
                // change it and every leadcut produced in one call gets the same IsInner value.
                bool inner = false;
                List<PartLeadcut> leadcuts = new List<PartLeadcut>();
                Path2D leadcutPath = leadcut.GetGeometryPlane2D();
                if (leadcutPath != null)
                {
                    Path2D contourPath = contour.GetGeometryPlane2D();
                    if (contourPath != null)
                    {
                        // Stays null when no holes are given, which selects the hole-free branch
                        // below.
                        List<Path2D> holePaths = null;
                        if (holes != null && holes.Count > 0)
                        {
                            holePaths = new List<Path2D>();
                            foreach (PartContour c in holes)
                            {
                                Path2D holePath = c.GetGeometryPlane2D();
                                holePaths.Add(holePath);
                            }
                        }

                        List<Path2D> refinements = null;

                        List<PathIntersectionType> intersections = new List<PathIntersectionType>();
                        // Refines fills refinements with the pieces of the leadcut path and
                        // intersections with a result per piece, and returns the overall result
                        // used by both branches.
                        PathIntersectionType type = Path2D.Refines(out refinements, out intersections, leadcutPath,
                            contourPath, Param.LeadcutPrecision);
                        // A NotApplicable result skips all processing, so the still-empty list is
                        // returned.
                        if (type != PathIntersectionType.NotApplicable)
                        {
                            if (type == PathIntersectionType.Inside)
                                inner = true;

                            if (refinements != null && refinements.Count > 0)
                            {
                                if (holePaths == null || holes.Count == 0)
                                {
                                    // index advances for every refinement, including skipped null
                                    // or empty ones, so it stays aligned with intersections; for
                                    // refinements [A, null, B], B reads intersections[2].
                                    int index = -1;
                                    foreach (Path2D refinement in refinements)
                                    {
                                        index++;
                                        if (refinement != null && refinement.Curves != null &&
                                            refinement.Curves.Count > 0)
                                        {
                                            PartLeadcut newLeadcut = new PartLeadcut();
                                            newLeadcut.Compensation = leadcut.Compensation;
                                            newLeadcut.LeadInDimension = leadcut.LeadInDimension;
                                            newLeadcut.Plane = leadcut.Plane;
                                            newLeadcut.Process = leadcut.Process;
                                            newLeadcut.Sequence = leadcut.Sequence;
                                            newLeadcut.LeadInType = leadcut.LeadInType;
                                            newLeadcut.LeadOutType = leadcut.LeadOutType;
                                            newLeadcut.LeadOutDimension = leadcut.LeadOutDimension;
                                            newLeadcut.Group = leadcut.Group;
                                            newLeadcut.Status = leadcut.Status;
                                            newLeadcut.Origin = leadcut.Origin;
                                            newLeadcut.AutomaticLeadIn = leadcut.AutomaticLeadIn;

                                            // Only a Normal status is reconsidered: a piece
                                            // reported Outside or PartiallyOutside becomes
                                            // DoNotMachine, while any other copied status is kept.
                                            if (newLeadcut.Status == ToolingStatus.Normal)
                                                newLeadcut.Status =
                                                    intersections[index] == PathIntersectionType.PartiallyOutside ||
                                                    intersections[index] == PathIntersectionType.Outside
                                                        ? ToolingStatus.DoNotMachine
                                                        : ToolingStatus.Normal;

                                            // The copy is added to the part before its geometry is
                                            // set.
                                            leadcut.GetPart().AddTooling(newLeadcut);
                                            // A piece without arcs is passed to Unpolygonize with
                                            // Param.UnpolygonizeArcChordal and then to SplitArcs,
                                            // but only when Param.Unpolygonize is on; pieces that
                                            // already contain arcs are used as they are.
                                            if (!refinement.ContainArcs())
                                                if (Param.Unpolygonize)
                                                {
                                                    refinement.Unpolygonize(Param.UnpolygonizeArcChordal);
                                                    refinement.SplitArcs();
                                                }

                                            newLeadcut.SetGeometryPlane2D(refinement);
                                            newLeadcut.IsInner = inner;
                                            leadcuts.Add(newLeadcut);
                                        }
                                    }
                                }
                                else
                                {
                                    //Only first intersection is interested in regards to inner determination
                                    PathIntersectionType firstIntersection = type;

                                    // Each contour piece is processed on its own, but a
                                    // leadcut.Status change made while testing one piece carries
                                    // over to the pieces that follow.
                                    foreach (Path2D refinement in refinements)
                                    {
                                        if (refinement != null && refinement.Curves != null &&
                                            refinement.Curves.Count > 0)
                                        {
                                            // Worklist for this piece: it starts with the whole
                                            // piece, and an entry is either replaced by the pieces
                                            // a hole splits it into or dropped when the hole test
                                            // is NotApplicable.
                                            List<Path2D> removedRefinements = new List<Path2D>();
                                            removedRefinements.Add(refinement);

                                            // Starts from the overall contour result rather than
                                            // this piece's own entry, and stays true only if every
                                            // hole test returns Outside; for example, a
                                            // PartiallyOutside contour result with all hole tests
                                            // Outside makes Normal copies DoNotMachine.
                                            bool out_of_contour = firstIntersection == PathIntersectionType.PartiallyOutside ||
                                                                  firstIntersection == PathIntersectionType.Outside;
                                            // After a hole splits entry i, later holes are tested
                                            // against the first new piece at i; the other new
                                            // pieces are reached as i advances and are then tested
                                            // against every hole from the first.
                                            for (int i = 0; i < removedRefinements.Count; i++)
                                            {
                                                for (int h = 0; h < holePaths.Count; h++)
                                                {
                                                    // Skips the hole test whenever i no longer addresses
                                                    // an entry of the worklist.
                                                    if (i < 0 || i >= removedRefinements.Count)
                                                        continue;

                                                    Path2D currentRefinement = removedRefinements[i];
                                                    Path2D currentHole = holePaths[h];
                                                    List<Path2D> innerRefinements = null;
                                                    intersections = new List<PathIntersectionType>();
                                                    // Same refinement call as above, now clipping the
                                                    // current piece against a single hole.
                                                    type = Path2D.Refines(out innerRefinements, out intersections,
                                                        currentRefinement, currentHole, Param.LeadcutPrecision);

                                                    // Any result besides Outside and NotApplicable
                                                    // clears out_of_contour and may split the entry.
                                                    if (type != PathIntersectionType.Outside &&
                                                        type != PathIntersectionType.NotApplicable)
                                                    {
                                                        out_of_contour = false;
                                                        if (innerRefinements != null && innerRefinements.Count > 0)
                                                        {
                                                            // Replaces entry i in place, so for [P] split into
                                                            // [P1, P2] the list becomes [P1, P2] and i still
                                                            // addresses P1.
                                                            removedRefinements.RemoveAt(i);
                                                            removedRefinements.InsertRange(i, innerRefinements);
                                                        }

                                                        if (type == PathIntersectionType.Inside ||
                                                            type == PathIntersectionType.PartiallyInside)
                                                        {
                                                            // A null toolings object or a null Macros collection
                                                            // both give false, because the lifted comparison of
                                                            // null with 0 is false.
                                                            bool HasmacroGroup = false;
                                                            PartToolings toolings = this.part.GetToolings();
                                                            HasmacroGroup = toolings != null
                                                                ? toolings.Macros?.Where(m => m.GetGroup() == PartMacroGroup.Group4)?.Count() > 0
                                                                : false;
                                                            if (!HasmacroGroup || leadcut.Plane != PartPlane.FrontWeb)
                                                            {
                                                                // This sets the status on the original leadcut, not
                                                                // on a copy, so every refinement created after this
                                                                // point starts as DoNotMachine. The exception
                                                                // applies only to a FrontWeb leadcut when the
                                                                // toolings of this.part hold a Group4 macro.
                                                                leadcut.Status = ToolingStatus.DoNotMachine;
                                                            }
                                                        }
                                                    }
                                                    else if (type == PathIntersectionType.NotApplicable)
                                                    {
                                                        out_of_contour = false;
                                                        // This throw is caught by the outer catch, so the
                                                        // call ends by returning the original leadcut.
                                                        if (innerRefinements != null && innerRefinements.Count > 0)
                                                            throw new ArgumentException(
                                                                "AnalyzeInnerPath: innerRefinements for outer refinements");
                                                        // A refinement that cannot be tested against a hole
                                                        // is dropped, and the index is stepped back so the next
                                                        // pass tests the entry that followed it.
                                                        removedRefinements.RemoveAt(i);
                                                        i--;
                                                        break;
                                                    }
                                                }
                                            }

                                            //Inside Contour Refinements
                                            foreach (Path2D innerRefinement in removedRefinements)
                                            {
                                                // Every surviving worklist entry becomes its own
                                                // leadcut, so one contour piece can yield several
                                                // leadcuts or none.
                                                if (innerRefinement != null && innerRefinement.Curves != null &&
                                                    innerRefinement.Curves.Count > 0)
                                                {
                                                    PartLeadcut newLeadcut = new PartLeadcut();
                                                    newLeadcut.Compensation = leadcut.Compensation;
                                                    newLeadcut.LeadInDimension = leadcut.LeadInDimension;
                                                    newLeadcut.Plane = leadcut.Plane;
                                                    newLeadcut.Process = leadcut.Process;
                                                    newLeadcut.Sequence = leadcut.Sequence;
                                                    newLeadcut.LeadInType = leadcut.LeadInType;
                                                    newLeadcut.LeadOutType = leadcut.LeadOutType;
                                                    newLeadcut.LeadOutDimension = leadcut.LeadOutDimension;
                                                    newLeadcut.Group = leadcut.Group;
                                                    // Takes the original's current status, which a hole
                                                    // test on this or an earlier piece may already have
                                                    // set to DoNotMachine.
                                                    newLeadcut.Status = leadcut.Status;
                                                    newLeadcut.Origin = leadcut.Origin;
                                                    newLeadcut.AutomaticLeadIn = leadcut.AutomaticLeadIn;

                                                    // Unlike the hole-free branch, the same
                                                    // out_of_contour value decides the status for every
                                                    // entry of this piece.
                                                    if (newLeadcut.Status == ToolingStatus.Normal && out_of_contour)
                                                        newLeadcut.Status = ToolingStatus.DoNotMachine;

                                                    leadcut.GetPart().AddTooling(newLeadcut);
                                                    if (!innerRefinement.ContainArcs())
                                                        if (Param.Unpolygonize)
                                                        {
                                                            innerRefinement.Unpolygonize(Param.UnpolygonizeArcChordal);
                                                            innerRefinement.SplitArcs();
                                                        }

                                                    newLeadcut.SetGeometryPlane2D(innerRefinement);
                                                    newLeadcut.IsInner = inner;
                                                    leadcuts.Add(newLeadcut);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no pieces, any intersection results are treated as
                                // inconsistent; the throw is caught below and yields the original
                                // leadcut.
                                if (intersections != null && intersections.Count > 0)
                                    throw new ArgumentException(
                                        "AnalyzeInnerPath: intersections do not correspond to empty refinements");
                                // Null lets the caller tell this case apart from the empty list
                                // returned when refinement is NotApplicable.
                                leadcuts = null;
                            }
                        }
                    }
                }

                return leadcuts;
            }
            catch
            {
                // The returned leadcut may already have had its Status set to DoNotMachine by a
                // hole test before the failure.
                return new List<PartLeadcut> { leadcut };
            }
        }
    }
}
