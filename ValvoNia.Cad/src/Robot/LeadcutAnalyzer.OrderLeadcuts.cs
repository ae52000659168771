/*
 * Orders a part's leadcuts for cutting, and checks and adjusts a single leadcut's cutting options.
 * OrderLeadcuts makes three passes over the cuts. The first classifies each cut as Left, Right or
 * Intermediate by whether its flattened 2D geometry reaches X = 0 or the profile length. The
 * second moves open intermediate cuts that overlap an end cut onto that end. The third buckets the
 * cuts by position, rounded X, face and rounded Y, and reads them back in a face order set by the
 * configured priority. AdjustCuttingOptions applies face-specific checks and, under automatic
 * optimization, passes the cut to ConfigureOptimizedLeadcut, which dispatches on the section type;
 * all three read the shared oPtions and part fields.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Single;
using System;
using System.Collections.Generic;
using System.IO;

namespace ValvoNia.Cad.Robot
{
    /// <summary>
    /// Class LeadcutAnalyzer.
    /// </summary>
    public partial class LeadcutAnalyzer
    {
        /// <summary>
        /// Orders the leadcut list.
        /// </summary>
        /// <param name="leadcuts">The leadcuts.</param>
        /// <returns>List&lt;PartLeadcut&gt;.</returns>
        /// <exception cref="System.ArgumentNullException">leadcuts</exception>
        private List<PartLeadcut> OrderLeadcuts(List<PartLeadcut> leadcuts)
        {
            List<PartLeadcut> ordered;
            // Nesting, outer to inner: position, rounded X of the cut's left edge, face, rounded Y
            // of its bottom edge, then the cuts in input order. Because the sorted levels are
            // sorted, reading back walks positions in enum value order and X and Y in ascending
            // order.
            SortedDictionary<PartLeadcutPosition, SortedDictionary<double, Dictionary<PartPlane, SortedDictionary<double, List<PartLeadcut>>>>> groups;
            double length;
            Path2D geometry, leadcutGeometry;
            // An empty list is rejected with the same ArgumentNullException as a null one.
            if (leadcuts == null || leadcuts.Count == 0)
                throw new ArgumentNullException("leadcuts");

            // When the configuration equals the enum's default value, the input list is returned
            // as is and no cut gets a position assigned.
            if (this.oPtions.Configuration != default(Optimization))
            {
                Priority priority = this.oPtions.Priority;

                this.part.GetProfile();

                // The profile length serves as the X of the right end: positions come from
                // comparing cut vertices with X = 0 and X = length.
                length = this.part.GetPartProfileItem().Length;

                groups = new SortedDictionary<PartLeadcutPosition, SortedDictionary<double, Dictionary<PartPlane, SortedDictionary<double, List<PartLeadcut>>>>>();

                ordered = new List<PartLeadcut>();


                // First pass: each cut is classified from its own geometry only.
                foreach (PartLeadcut item2 in leadcuts)
                {
                    // Each pass rebuilds the flattened geometry, polygonizes arcs with the chordal
                    // tolerance and flips the geometry when its winding differs from the path's
                    // winding in its plane. Every pass therefore works on the same vertex set and
                    // orientation.
                    geometry = item2.GetGeometryPlane2D(false, false, null);
                    geometry.Polygonize(Param.UnpolygonizeArcChordal);

                    if (item2.Path.IsTrigo(Cam3DHelper.GetPlane(item2.Plane)) != geometry.IsTrigo())
                        geometry.SwitchOrientation();

                    // The start of the first curve plus the end of every curve covers all vertices
                    // of the polygonized path. The loop stops at the first vertex within
                    // LeadcutPrecision of X = 0.
                    bool left = Math.Abs(geometry.Curves[0].StartPoint.X) < Param.LeadcutPrecision;
                    for (int leftIndex = 0; leftIndex < geometry.Curves.Count && !left; leftIndex++)
                    {
                        left = Math.Abs(geometry.Curves[leftIndex].EndPoint.X) < Param.LeadcutPrecision;
                    }

                    // Same vertex scan, this time against X = length for the right end.
                    bool right = Math.Abs(geometry.Curves[0].StartPoint.X - length) < Param.LeadcutPrecision;
                    for (int rightIndex = 0; rightIndex < geometry.Curves.Count && !right; rightIndex++)
                    {
                        right = Math.Abs(geometry.Curves[rightIndex].EndPoint.X - length) < Param.LeadcutPrecision;
                    }

                    // Left is tested first, so a cut that reaches both ends, such as one spanning
                    // the full length, is Left.
                    if (left)
                        item2.Position = PartLeadcutPosition.Left;
                    else if (right)
                        item2.Position = PartLeadcutPosition.Right;
                    else
                        item2.Position = PartLeadcutPosition.Intermediate;
                }

                // Second pass: an open Intermediate cut whose X range overlaps, within
                // LeadcutPrecision, the X range of an end cut joins that end. Example: with length
                // 6000, a Left cut spanning X 0 to 150 and an open cut with xMin 120 give 120 <=
                // 150 + precision, so the open cut becomes Left.
                foreach (PartLeadcut item2 in leadcuts)
                {
                    if (item2.Position == PartLeadcutPosition.Intermediate && item2.Path.IsOpened)
                    {
                        leadcutGeometry = item2.GetGeometryPlane2D(false, false, null);
                        leadcutGeometry.Polygonize(Param.UnpolygonizeArcChordal);
                        if (item2.Path.IsTrigo(Cam3DHelper.GetPlane(item2.Plane)) != leadcutGeometry.IsTrigo())
                            leadcutGeometry.SwitchOrientation();

                        // Only the X extent of the open cut is compared, so its Y position plays
                        // no part in joining an end.
                        double xMin = leadcutGeometry.BoundingBox.Xmin;
                        double xMax = leadcutGeometry.BoundingBox.Xmax;

                        // Candidates are scanned in list order and the first overlapping end cut
                        // decides, whichever end it belongs to. Positions changed earlier in this
                        // same pass are read here, so an open cut already moved to Left or Right
                        // can itself pull in a later one.
                        foreach (PartLeadcut item3 in leadcuts)
                        {
                            if (item3.Position == PartLeadcutPosition.Left || item3.Position == PartLeadcutPosition.Right)
                            {
                                if (item2.Path.IsOpened)
                                {
                                    geometry = item3.GetGeometryPlane2D(false, false, null);
                                    geometry.Polygonize(Param.UnpolygonizeArcChordal);
                                    if (item3.Path.IsTrigo(Cam3DHelper.GetPlane(item3.Plane)) != geometry.IsTrigo())
                                        geometry.SwitchOrientation();

                                    if (item3.Position == PartLeadcutPosition.Left && xMin <= (geometry.BoundingBox.Xmax + Param.LeadcutPrecision))
                                    {
                                        item2.Position = PartLeadcutPosition.Left;
                                        break;
                                    }
                                    else if (item3.Position == PartLeadcutPosition.Right && xMax >= (geometry.BoundingBox.Xmin - Param.LeadcutPrecision))
                                    {
                                        item2.Position = PartLeadcutPosition.Right;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Third pass: each cut is filed into the nested buckets.
                foreach (PartLeadcut item2 in leadcuts)
                {
                    leadcutGeometry = item2.GetGeometryPlane2D(false, false, null);
                    leadcutGeometry.Polygonize(Param.UnpolygonizeArcChordal);

                    if (item2.Path.IsTrigo(Cam3DHelper.GetPlane(item2.Plane)) != leadcutGeometry.IsTrigo())
                        leadcutGeometry.SwitchOrientation();

                    // Bounding-box minima are rounded with a 0.0001 step, so cuts that differ only
                    // below that step share an X or Y key.
                    double posAxisX = ValvoNia.Base.Tools.Math.Round(leadcutGeometry.BoundingBox.Xmin, 0.0001, false);
                    double posAxisY = ValvoNia.Base.Tools.Math.Round(leadcutGeometry.BoundingBox.Ymin, 0.0001, false);
                    // End cuts are keyed at the end's X rather than at their own X. All Left cuts
                    // therefore fall into one X group at 0 and all Right cuts into one group at
                    // the rounded length, and within an end only face and Y set the order.
                    if (item2.Position == PartLeadcutPosition.Left)
                        posAxisX = 0;
                    else if (item2.Position == PartLeadcutPosition.Right)
                        posAxisX = ValvoNia.Base.Tools.Math.Round(length, 0.0001, false);

                    // Each level is created on first use. A cut is only ever appended to the
                    // innermost list, so cuts that share every key keep their input order.
                    if (groups.ContainsKey(item2.Position) == false)
                        groups.Add(item2.Position, new SortedDictionary<double, Dictionary<PartPlane, SortedDictionary<double, List<PartLeadcut>>>>());

                    if (groups[item2.Position].ContainsKey(posAxisX) == false)
                        groups[item2.Position].Add(posAxisX, new Dictionary<PartPlane, SortedDictionary<double, List<PartLeadcut>>>());

                    if (groups[item2.Position][posAxisX].ContainsKey(item2.Plane) == false)
                        groups[item2.Position][posAxisX].Add(item2.Plane, new SortedDictionary<double, List<PartLeadcut>>());

                    if (groups[item2.Position][posAxisX][item2.Plane].ContainsKey(posAxisY) == false)
                        groups[item2.Position][posAxisX][item2.Plane].Add(posAxisY, new List<PartLeadcut>());

                    groups[item2.Position][posAxisX][item2.Plane][posAxisY].Add(item2);
                }

                // Reading back: for each position and each X in ascending order, the faces of that
                // X group are emitted in the order the priority sets.
                foreach (var position in groups.Keys)
                {
                    foreach (double posX in groups[position].Keys)
                    {
                        // Webs before flanges: front web, back web, bottom flange, then top
                        // flange, each by ascending Y and then in input order. Faces outside these
                        // four follow after them.
                        if (priority == Priority.WebBeforeFlanges)
                        {
                            // A face is read only when it holds cuts at this X, so an empty face
                            // adds nothing to the result.
                            if (groups[position][posX].ContainsKey(PartPlane.FrontWeb))
                            {
                                PartPlane plane = PartPlane.FrontWeb;

                                foreach (var posY in groups[position][posX][plane].Keys)
                                {
                                    foreach (var leadcut in groups[position][posX][plane][posY])
                                    {
                                        ordered.Add(leadcut);
                                    }
                                }
                            }

                            if (groups[position][posX].ContainsKey(PartPlane.BackWeb))
                            {
                                PartPlane plane = PartPlane.BackWeb;

                                foreach (var posY in groups[position][posX][plane].Keys)
                                {
                                    foreach (var leadcut in groups[position][posX][plane][posY])
                                    {
                                        ordered.Add(leadcut);
                                    }
                                }
                            }

                            if (groups[position][posX].ContainsKey(PartPlane.BottomFlange))
                            {
                                PartPlane plane = PartPlane.BottomFlange;

                                foreach (var posY in groups[position][posX][plane].Keys)
                                {
                                    foreach (var leadcut in groups[position][posX][plane][posY])
                                    {
                                        ordered.Add(leadcut);
                                    }
                                }
                            }

                            if (groups[position][posX].ContainsKey(PartPlane.TopFlange))
                            {
                                PartPlane plane = PartPlane.TopFlange;

                                foreach (var posY in groups[position][posX][plane].Keys)
                                {
                                    foreach (var leadcut in groups[position][posX][plane][posY])
                                    {
                                        ordered.Add(leadcut);
                                    }
                                }
                            }
                        }
                        else if (priority == Priority.FlangesBeforeWeb)
                        {
                            // Flanges before webs: bottom flange, top flange, front web, then back
                            // web, each by ascending Y and then in input order.
                            if (groups[position][posX].ContainsKey(PartPlane.BottomFlange))
                            {
                                PartPlane plane = PartPlane.BottomFlange;

                                foreach (var posY in groups[position][posX][plane].Keys)
                                {
                                    foreach (var leadcut in groups[position][posX][plane][posY])
                                    {
                                        ordered.Add(leadcut);
                                    }
                                }
                            }

                            if (groups[position][posX].ContainsKey(PartPlane.TopFlange))
                            {
                                PartPlane plane = PartPlane.TopFlange;

                                foreach (var posY in groups[position][posX][plane].Keys)
                                {
                                    foreach (var leadcut in groups[position][posX][plane][posY])
                                    {
                                        ordered.Add(leadcut);
                                    }
                                }
                            }

                            if (groups[position][posX].ContainsKey(PartPlane.FrontWeb))
                            {
                                PartPlane plane = PartPlane.FrontWeb;

                                foreach (var posY in groups[position][posX][plane].Keys)
                                {
                                    foreach (var leadcut in groups[position][posX][plane][posY])
                                    {
                                        ordered.Add(leadcut);
                                    }
                                }
                            }

                            if (groups[position][posX].ContainsKey(PartPlane.BackWeb))
                            {
                                PartPlane plane = PartPlane.BackWeb;

                                foreach (var posY in groups[position][posX][plane].Keys)
                                {
                                    foreach (var leadcut in groups[position][posX][plane][posY])
                                    {
                                        ordered.Add(leadcut);
                                    }
                                }
                            }
                        }

                        // Faces outside the handled four, or every face for any other priority,
                        // follow by ascending Y and then in input order.
                        foreach (var face in groups[position][posX])
                        {
                            // Skipping the four faces already handled under either of the two
                            // priorities keeps each cut from being added twice. With any other
                            // priority nothing is skipped, and faces follow the dictionary's
                            // enumeration order.
                            if ((priority == Priority.WebBeforeFlanges || priority == Priority.FlangesBeforeWeb) && (face.Key == PartPlane.FrontWeb || face.Key == PartPlane.BackWeb || face.Key == PartPlane.BottomFlange || face.Key == PartPlane.TopFlange))
                                continue;

                            foreach (var posY in face.Value.Keys)
                            {
                                ordered.AddRange(face.Value[posY]);
                            }
                        }
                    }
                }

                // The result holds every input cut, whatever its face or the priority.
                return ordered;
            }
            else
                return leadcuts;
        }

        /// <summary>
        /// Adjusts the cutting options.
        /// </summary>
        /// <param name="leadcut">The leadcut.</param>
        /// <exception cref="System.ArgumentNullException">leadcut</exception>
        /// <exception cref="System.ArgumentException">leadcut</exception>
        private void AdjustCuttingOptions(PartLeadcut leadcut)
        {
            if (leadcut == null)
                throw new ArgumentNullException("leadcut");
            
            if (leadcut.ItemCam3D == null || leadcut.GetPart() == null)
                throw new ArgumentException("leadcut");

            // Only faces other than Unknown and the two sections get past here. The switch below
            // acts on flanges and webs; any other face goes straight to the automatic step.
            if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection)
                throw new ArgumentException("leadcut");

            // A cut whose path has no curves is rejected before any option is applied.
            if (leadcut.Path == null || leadcut.Path.Curves == null || leadcut.Path.Curves.Count == 0)
                throw new ArgumentException("leadcut");

            // This is the same default-configuration gate as in OrderLeadcuts: with the default
            // value, no check or adjustment runs.
            if (this.oPtions.Configuration != default(Optimization))
            {
                PartPlane plane = leadcut.Plane;

                switch (plane)
                {
                    case PartPlane.BottomFlange:
                    case PartPlane.TopFlange:
                        // Inner cuts always use the inline compensation, whatever
                        // FlangeOrientation says; only outer cuts follow the orientation mode.
                        if (leadcut.IsInner)
                            this.CheckLeadcut(leadcut, this.oPtions.FlangeInlineCompensation);
                        else
                        {
                            // ByCompensation checks the cut against the compensation setting, and
                            // ByPath checks it against the required direction through
                            // CheckAndThrow. Any other orientation value leaves the cut unchecked.
                            switch (this.oPtions.FlangeOrientation)
                            {
                                case PathOrientation.ByCompensation:
                                    this.CheckLeadcut(leadcut, this.oPtions.FlangeCompensation);
                                    break;
                                case PathOrientation.ByPath:
                                    this.CheckAndThrow(leadcut, this.oPtions.FlangeDirection);
                                    break;
                            }
                        }
                        break;
                    case PartPlane.BackWeb:
                    case PartPlane.FrontWeb:
                        // Webs follow the same rules as flanges, using the web inline
                        // compensation, orientation, compensation and direction settings.
                        if (leadcut.IsInner)
                            this.CheckLeadcut(leadcut, this.oPtions.WebInlineCompensation);
                        else
                        {
                            switch (this.oPtions.WebOrientation)
                            {
                                case PathOrientation.ByCompensation:
                                    this.CheckLeadcut(leadcut, this.oPtions.WebCompensation);
                                    break;
                                case PathOrientation.ByPath:
                                    this.CheckAndThrow(leadcut, this.oPtions.WebDirection);
                                    break;
                            }
                        }
                        break;
                }

                // Only the Automatic configuration goes on to section-type analysis, and only once
                // the face checks above have returned without throwing.
                if (this.oPtions.Configuration == Optimization.Automatic)
                    this.ConfigureOptimizedLeadcut(leadcut);
            }
        }

        /// <summary>
        /// Configures an optimized leadcut and handles geometry collisions.
        /// </summary>
        /// <param name="leadcut">The leadcut.</param>
        /// <exception cref="System.ArgumentNullException">leadcut</exception>
        /// <exception cref="InvalidOperationException">Invalid data or parameters.</exception>
        private void ConfigureOptimizedLeadcut(PartLeadcut leadcut)
        {
            if (leadcut == null)
                throw new ArgumentNullException("leadcut");

            Profile profile = this.part.GetProfile();

            // A missing profile or an Unknown section type is rejected with
            // InvalidOperationException before any dispatch.
            if (profile == null || profile.Type == SectionType.Unknown)
                throw new InvalidOperationException("Invalid data or parameters.");

            SectionType sectionType = profile.Type;

            // L goes to the L analysis, U and C share one analysis, and M has its own. Any other
            // section type leaves the cut untouched by this method.
            switch (sectionType)
            {
                case SectionType.L:
                    this.AnalyzeLProfileLeadcut(leadcut);
                    break;
                case SectionType.U:
                case SectionType.C:
                    this.AnalyzeUOrCProfileLeadcut(leadcut);
                    break;
                case SectionType.M:
                    this.AnalyzeMProfileLeadcut(leadcut);
                    break;
            }
        }
    }
}
