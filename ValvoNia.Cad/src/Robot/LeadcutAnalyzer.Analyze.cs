/*
 * Prepares robot leadcuts for a set of parts in one pass. It drops cuts whose parent part is not
 * robot-allowed, and removes perimeter and inline contour toolings that lie on the plane of a
 * remaining cut. It then prunes short segments of multi-area cuts, links neighbouring multi-area
 * cuts with shared end-point segments, and assigns recoil group ids taken from chamfer and notch
 * toolings. The steps run in this order on the same list, so later steps only see cuts that
 * survived earlier removals and segments that survived pruning.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
        /// <summary>
        /// Changes the passed list in place and also edits the tooling lists of the cuts' parent
        /// parts. Cuts with a null Parent are kept but skip every step that needs a parent.
        /// </summary>
        public void Analyze(List<PartLeadcut> cuts)
        {
            // The query is turned into a list with ToList before removing, because removing from
            // cuts while the Where query is still being enumerated would throw. A cut with a null
            // Parent does not match and stays in the list.
            var longLeadcuts = cuts.Where(lc => lc.Parent != null && !lc.Parent.RobotAllowed).ToList();
            foreach (var lonLeadcut in longLeadcuts)
            {
                cuts.Remove(lonLeadcut);
            }

            foreach (var cut in cuts)
            {
                if (cut.Parent != null && cut.Parent.RobotAllowed)
                {
                    // The cast to PartContour is reached only after the ToolingType check, since
                    // && short-circuits. Contours on other planes stay.
                    cut.Parent.Tooling.RemoveAll(t => t.ToolingType == ToolingType.Contour
                        && ((PartContour)t).Type == PartContourType.Perimeter
                        && ((PartContour)t).Plane == cut.Plane);
                    cut.Parent.Tooling.RemoveAll(t => t.ToolingType == ToolingType.Contour
                        && ((PartContour)t).Type == PartContourType.Inline
                        && ((PartContour)t).Plane == cut.Plane);
                }
            }
            //Remove all micro segments in multi-cut leadcuts
            foreach (var cut in cuts)
            {
                if (cut.Area == PartLeadcutArea.Multiple)
                {
                    var toRemove = new List<PartLeadcut>();
                    foreach (var segment in cut.Segments)
                    {
                        // Segments with four or fewer points are collected first and removed after
                        // the loop, because removing from Segments inside its own foreach would
                        // throw.
                        if (segment.LeadcutPoints.Count <= 4)
                        {
                            toRemove.Add(segment);
                        }
                    }

                    foreach (var item in toRemove)
                    {
                        cut.Segments.Remove(item);
                    }
                }
            }

            //Create multi-leadcut group and assign leadcuts
            int group = 0;
            foreach (var leadcut in cuts)
            {
                if (leadcut.Area == PartLeadcutArea.Multiple)
                {

                    // The count is taken after pruning, so a cut left with one segment or none
                    // gets no group.
                    if (leadcut.Segments.Count > 1)
                    {
                        leadcut.Group = group;

                        // Collects every cut in the list whose Group equals the value just
                        // assigned, in list order. That order decides which cuts count as
                        // neighbours below.
                        var scrapLeadcuts = cuts.Where(lc => lc.Group == leadcut.Group).ToList();
                        if (scrapLeadcuts.Count <= 1)
                        {
                            // Continuing here also skips group++, so the next qualifying cut
                            // receives the same group number.
                            continue;
                        }

                        for (int i = 0; i < scrapLeadcuts.Count - 1; i++)
                        {
                            // A cut that ends at a corner gets no bridge to its successor, but the
                            // successor can still be linked to the cut after it.
                            if (scrapLeadcuts[i].EndsCorner)
                            {
                                continue;
                            }
                            // First throws if no Web cut exists on the plane of cut i. For
                            // example, a Web start of 100 and a length of 40 for cut i give both
                            // new segments an UnfoldedStartDistance of 140.
                            var unfoldedStart = cuts.First(lc => lc.Plane == scrapLeadcuts[i].Plane && lc.Area == PartLeadcutArea.Web).UnfoldedStartDistance;
                            scrapLeadcuts[i].Segments.Add(new PartLeadcut
                            {
                                Location = scrapLeadcuts[i].Location,
                                End = new kMidpoint(scrapLeadcuts[i].Location.Pos, scrapLeadcuts[i + 1].Location.Pos),
                                Perimeter = scrapLeadcuts[i].Perimeter,
                                RotationMethod = scrapLeadcuts[i].RotationMethod,
                                UnfoldedStartDistance = unfoldedStart + scrapLeadcuts[i].GetLength()
                            });
                            // The successor's segment ends at the same kMidpoint of the two
                            // positions and copies Perimeter and RotationMethod from cut i rather
                            // than from itself, so both sides of the pair share one end point and
                            // one setting.
                            scrapLeadcuts[i + 1].Segments.Add(new PartLeadcut
                            {

                                Location = scrapLeadcuts[i + 1].Location,
                                End = new kMidpoint(scrapLeadcuts[i].Location.Pos, scrapLeadcuts[i + 1].Location.Pos),
                                Perimeter = scrapLeadcuts[i].Perimeter,
                                RotationMethod = scrapLeadcuts[i].RotationMethod,
                                UnfoldedStartDistance = unfoldedStart + scrapLeadcuts[i].GetLength()
                            });
                        }

                        group++;
                    }
                }
            }

            //Create recoil group and assign leadcuts
            foreach (var leadcut in cuts)
            {


                // Only a cut for which LastOfGroup reports true builds a recoil group. LastOfGroup
                // is called before the Parent null check.
                if (!leadcut.LastOfGroup(cuts) || leadcut.Parent == null)
                    continue;

                // Searches the other parts under leadcut.Parent.Parent for toolings that are
                // either a notch starting or ending on this part's perimeter, or a chamfer whose
                // BooleanOperationName ends with "_Web". The ternary picks the test by tooling
                // type, so any other tooling never matches. All cuts belonging to the matching
                // parts are then collected.
                var sameChamferWebs = leadcut.Parent.Parent.Parts.Where(p => p != leadcut.Parent && ((p.Tooling.Any(t => t.ToolingType == ToolingType.Notch
                    ? ((PartNotch)t).EndPerimeter.Equals(leadcut.Parent.Perimeter) || ((PartNotch)t).StartPerimeter.Equals(leadcut.Parent.Perimeter)
                    : t.ToolingType == ToolingType.Chamfer && ((PartChamfer)t).BooleanOperationName.EndsWith("_Web"))
                )))
                    .SelectMany(p => cuts.Where(c => c.Parent == p)).ToList();

                // The lookup inside Select does not use t, so each chamfer tooling on the parent
                // yields the same cut, or null, which is filtered out. That cut can therefore
                // appear several times and is simply given the same value again below. Sibling
                // chamfer cuts come before sibling notch cuts.
                var recoilGroupCuts = leadcut.Parent.Tooling
                    .Where(t => t.ToolingType == ToolingType.Chamfer)
                    .Select(t => cuts.FirstOrDefault(
                        lc =>
                            lc.Type == ToolingType.Chamfer
                            && lc.Parent == leadcut.Parent &&
                            lc.Perimeter == leadcut.Perimeter))
                    .Where(c => c != null)
                    .Concat(sameChamferWebs.Where(lc => lc.Type == ToolingType.Chamfer))
                    .Concat(sameChamferWebs.Where(lc => lc.Type == ToolingType.Notch))
                    .ToList();


                if (recoilGroupCuts.Any())
                {
                    int currentChamferId = 0;

                    if (recoilGroupCuts.Exists(c => c.Type == ToolingType.Chamfer))
                    {
                        // The SystemGeneratedId of the first chamfer in the list is kept and written
                        // to the Web cut below. Each member cut gets its chamfer's SystemGeneratedId.
                        var chamfer = (PartChamfer)recoilGroupCuts.First(c => c.Type == ToolingType.Chamfer).Parent.Tooling.First(c => {
                            return c.ToolingType == ToolingType.Chamfer &&
                                ((PartChamfer)c).Perimeter == recoilGroupCuts.First(ch => ch.Type == ToolingType.Chamfer).Perimeter;
                        });
                        currentChamferId = chamfer.SystemGeneratedId;

                        foreach (var recoilGroupCut in recoilGroupCuts)
                        {
                            if (recoilGroupCut.Type == ToolingType.Chamfer)
                            {
                                // Each chamfer cut takes the id of the chamfer tooling on its own
                                // parent that has the same perimeter. First throws if there is
                                // none.
                                chamfer = (PartChamfer)recoilGroupCut.Parent.Tooling.First(c => {
                                    return c.ToolingType == ToolingType.Chamfer &&
                                        ((PartChamfer)c).Perimeter == recoilGroupCut.Perimeter;
                                });
                                recoilGroupCut.RecoilGroup = chamfer.SystemGeneratedId;
                            }
                            else if (recoilGroupCut.Type == ToolingType.Notch)
                            {
                                // A notch cut with no matching notch tooling keeps its previous
                                // RecoilGroup.
                                var notch = (PartNotch)recoilGroupCut.Parent.Tooling.FirstOrDefault(c => {
                                    return c.ToolingType == ToolingType.Notch &&
                                        (((PartNotch)c).EndPerimeter == recoilGroupCut.Perimeter
                                            || ((PartNotch)c).StartPerimeter == recoilGroupCut.Perimeter);
                                });
                                if (notch != null)
                                {
                                    recoilGroupCut.RecoilGroup = notch.SystemGeneratedId;
                                }
                            }
                        }
                    }
                    else
                    {
                        // chamferID is null here if this part has no chamfer cut on the perimeter of
                        // the leadcut.
                        var chamferID = cuts.FirstOrDefault(c => c.Type == ToolingType.Chamfer && c.Parent == leadcut.Parent && c.Perimeter == leadcut.Perimeter)?.Parent
                            .Tooling.FirstOrDefault(c => c.ToolingType == ToolingType.Chamfer && ((PartChamfer)c).Perimeter == leadcut.Perimeter);

                        // This branch holds only notch cuts. On every pass, chamferID is replaced
                        // by the chamfer tooling on that notch cut's own parent with the same
                        // perimeter, and First throws if that part has none. The value set before
                        // the loop is never read.
                        foreach (var recoilGroupCut in recoilGroupCuts)
                        {
                            chamferID = recoilGroupCut.Parent.Tooling
                                .Where(t => t.ToolingType == ToolingType.Chamfer && ((PartChamfer)t).Perimeter == recoilGroupCut.Perimeter).First();
                            recoilGroupCut.RecoilGroup = chamferID.SystemGeneratedId;
                        }
                    }

                    // In the branch without chamfer cuts, currentChamferId is still 0, so the Web
                    // cut gets 0. First throws if no Web cut shares the leadcut's perimeter.
                    cuts.First(c => c.Perimeter == leadcut.Perimeter && c.Area == PartLeadcutArea.Web).RecoilGroup = currentChamferId;
                }
            }
        }
    }

}
