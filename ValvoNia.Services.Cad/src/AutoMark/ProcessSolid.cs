/*
 * Builds, for one part, the solids needed to place its automatic mark: the part body with chosen
 * feature solids cut away, a list of solids from other toolings, and two solids for the mark
 * itself, one bare and one widened by the edge gap. Build is the only way to get an instance. It
 * first finds or creates the part's automatic PartMarking and sets its plane, point, angle and
 * height, then reads the part graphics. If those graphics are accepted, it subtracts solids and
 * collects tooling solids, choosing each group by MarkToolings flags. The marking solid whose id
 * matches the mark becomes the mark solids, and every other marking solid's bounding box is added
 * to the tooling list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalvavel.Graphics;
using devDept.Eyeshot.Control;
using ValvoNia.Cad.Cam3D;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Services.Cad.AutoMark
{
    /// <summary>
    /// Holds the result of one Build call; every field is set only inside Build, and the type
    /// exposes them through read-only getters.
    /// </summary>
    public class ProcessSolid
    {
        #region fields

        /// <summary>
        /// Part body after the removal step; stays null when the graphics error type is rejected,
        /// when the fast profile solid or toolings are missing, or when the removal returns null.
        /// </summary>
        private Solid partSolid;
        /// <summary>
        /// Solids collected from other toolings, appended in the order drilling, folding, scribing,
        /// then non-automatic marking boxes.
        /// </summary>
        private List<Solid> toolingSolids;
        /// <summary>
        /// Solid of the automatic mark without the edge gap; stays null unless a marking solid with
        /// the mark's id is found.
        /// </summary>
        private LocalizableSolid autoMarkSolid;
        /// <summary>
        /// Same as the mark solid, but grown by the edge gap: by offsetting the text path, or by
        /// widening the box by the gap on both sides in X.
        /// </summary>
        private LocalizableSolid autoMarkSolidWithEdgeGap;
        /// <summary>
        /// The mark reused from the part, or a new one that Build has already added to the part's
        /// toolings.
        /// </summary>
        private PartMarking autoMarking;
        /// <summary>
        /// Copy of the text given to Build, which may differ from the text stored on a reused mark.
        /// </summary>
        private string text = string.Empty;

        #endregion

        #region properties

        #region datas

        public string Text
        {
            get { return text; }
        }

        public bool IsMultiline
        {
            // Null or empty text gives false, so a single-line or empty text counts as one line in
            // NbLines.
            get { return !string.IsNullOrEmpty(text) && text.Contains(Environment.NewLine); }
        }

        public int NbLines
        {
            get
            {
                // Counts the pieces left after splitting on carriage returns and dropping empty
                // pieces; "A\r\nB" gives "A" and "\nB", so 2, and "A\r\n\r\nB" gives "A", "\n" and
                // "\nB", so 3, because a lone line feed is not empty.
                if (!IsMultiline) return 1;
                else return text.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries).Length;
            }
        }

        public Solid PartSolid
        {
            get { return partSolid; }
        }

        /// <summary>
        /// Returns the list itself, so anything a caller adds or removes changes this result.
        /// </summary>
        public List<Solid> ToolingSolidList
        {
            get { return toolingSolids; }
        }

        public LocalizableSolid AutoMarkSolid
        {
            get { return autoMarkSolid; }
        }

        public LocalizableSolid AutoMarkSolidWithEdgeGap
        {
            get { return autoMarkSolidWithEdgeGap; }
        }

        public PartMarking AutoMarking
        {
            get { return autoMarking; }
        }

        #endregion

        #endregion

        #region constructors

        /// <summary>
        /// Creates the tooling list at once, so ToolingSolidList is never null, even when Build
        /// collects nothing.
        /// </summary>
        private ProcessSolid()
        {
            toolingSolids = new List<Solid>();
        }

        private ProcessSolid(string markText)
            : this()
        {
            // markText must not be null here; Build only reaches this with a non-empty text.
            text = (string)markText.Clone();
        }

        #endregion

        #region static methods

        /// <summary>
        /// Builds the process solid from a part.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <param name="markText">The mark text.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="markHeight">Height of the mark.</param>
        /// <param name="markHeightUpdateLimit">The mark height update limit.</param>
        /// <param name="angle">The angle.</param>
        public static ProcessSolid Build(Part part, string markText, double edgeGap, double? markHeight = null, 
            double? markHeightUpdateLimit = null, MarkToolings toolings = MarkToolings.Marking | MarkToolings.Drilling,
            AutoMarkAngle angle = AutoMarkAngle.Horizontal, SizeF? charSize = null, bool vertical = false,
            PartPlane plane = PartPlane.Outer)
        {
            if (part == null) throw new ArgumentNullException("part");

            // When no text is given, the text of the part's existing automatic mark is used, and
            // without such a mark the call throws; an empty string does not fall back and leads to
            // the null return at the end.
            PartMarking mark = part.GetAutoMark();
            if (markText == null)
            {
                if (mark != null) markText = mark.Text;
                else throw new ArgumentNullException("markText");
            }

            if (!string.IsNullOrEmpty(markText))
            {
                ProcessSolid process = new ProcessSolid(markText);

                // This design is disposed when the block ends; it is also passed to every
                // bounding-box call below.
                using (Design design = ValvoNia.Cad.Graphics.EyeshotHelper.Build3DEnvironment())
                {
                    PartMarking currentMark = part.GetAutoMark();

                    if (currentMark == null)
                    {
                        process.autoMarking = new PartMarking();
                        process.autoMarking.Text = markText;
                        process.autoMarking.Type = PartMarkingType.AutomaticWithoutLocation; // chosen: GetAutoMark finds the new mark under this type
                        process.autoMarking.Plane = plane;
                        // Maps the angle choice to 0 or 90 degrees; any other enum value throws
                        // before the mark is added to the part.
                        switch (angle)
                        {
                            case AutoMarkAngle.Horizontal:
                                process.autoMarking.Angle = 0;
                                break;
                            case AutoMarkAngle.Vertical:
                                process.autoMarking.Angle = 90;
                                break;
                            default:
                                throw new InvalidOperationException();
                        }
                        // The mark point comes from Cam3DHelper, using the origin, the part
                        // profile and the chosen plane.
                        process.autoMarking.Point = Cam3DHelper.GetCam3DPoint(new ValvoNia.Cad.Geometry.Geometry3D.Point3D(0, 0, 0), part.GetProfile(), false, plane);
                        // Without a height, the new mark keeps the height PartMarking starts with.
                        if (markHeight != null) process.autoMarking.Height = markHeight.Value;

                        part.AddTooling(process.autoMarking, -1);
                    }
                    else
                    {
                        // An existing mark keeps its text and angle, so the angle argument only
                        // affects a newly created mark; its plane and point are always reset.
                        process.autoMarking = currentMark;
                        process.autoMarking.Plane = plane;
                        process.autoMarking.Point = Cam3DHelper.GetCam3DPoint(new ValvoNia.Cad.Geometry.Geometry3D.Point3D(0, 0, 0), part.GetProfile(), false, plane);
                        if (markHeight != null)
                        {
                            // With height 5 and limit 1, a requested 5.8 is not above 6, so Build
                            // returns null; 6.5 replaces the height. Without a limit, a given
                            // height always replaces the old one.
                            if (markHeightUpdateLimit != null && markHeight.Value <= process.autoMarking.Height + markHeightUpdateLimit.Value) return null;

                            process.autoMarking.Height = markHeight.Value;
                        }
                    }

                    CompositeCurve path;
                    PartGraphics graphics = part.GetGraphics(true).Part;
                    // Only these three error types lead on to building solids; with any other, the
                    // result carries the mark but no part solid or tooling solids.
                    if (graphics.ErrorType == EntityErrorType.None ||
                        graphics.ErrorType == EntityErrorType.EndValuesTheSame ||
                        graphics.ErrorType == EntityErrorType.WrongProfileLength)
                    {
                        SolidData fastPartSolid = graphics.FastPartProfileSolid;
                        if (fastPartSolid != null && part.GetToolings() != null)
                        {
                            List<SolidData> removeList = new List<SolidData>();

                            // Machining sections lose their outline solids; every other section
                            // loses its break and macro solids instead.
                            if (part.GetProfile().Type == SectionType.Machining)
                            {
                                SolidCollectionData outline = graphics.OutlineSolids;
                                if (outline != null && outline.Solids != null && outline.Solids.Count > 0)
                                {
                                    foreach (SolidData gs in outline.Solids)
                                    {
                                        removeList.Add(gs);
                                    }
                                }
                            }
                            else
                            {
                                SolidCollectionData blindHole = graphics.BreakSolids;
                                if (blindHole != null && blindHole.Solids != null && blindHole.Solids.Count > 0)
                                {
                                    foreach (SolidData gs in blindHole.Solids)
                                    {
                                        removeList.Add(gs);
                                    }
                                }

                                SolidCollectionData macro = graphics.MacroSolids;
                                if (macro != null && macro.Solids != null && macro.Solids.Count > 0)
                                {
                                    foreach (SolidData gs in macro.Solids)
                                    {
                                        removeList.Add(gs);
                                    }
                                }
                            }

                            // Inline solids are removed only when the Inline flag is set, whatever
                            // the section type.
                            if ((toolings & MarkToolings.Inline) != 0)
                            {
                                SolidCollectionData inline = graphics.InlineSolids;
                                if (inline != null && inline.Solids != null && inline.Solids.Count > 0)
                                {
                                    foreach (SolidData gs in inline.Solids)
                                    {
                                        removeList.Add(gs);
                                    }
                                }
                            }

                            // All collected solids are taken from the fast profile solid in one
                            // call; a null result skips every tooling and mark step below.
                            process.partSolid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(fastPartSolid, removeList, false);
                            if (process.partSolid != null)
                            {
                                // Each real hole solid is turned into 3D solids by GetSolids3D; a
                                // null or empty result adds nothing.
                                if ((toolings & MarkToolings.Drilling) != 0)
                                {
                                    if (graphics.RealHoleSolids != null)
                                    {
                                        foreach (SolidData gs in graphics.RealHoleSolids.Solids)
                                        {
                                            var list3D = gs.Solid.GetSolids3D(0.5, null);
                                            if (list3D != null && list3D.Count > 0)
                                            {
                                                foreach (var item in list3D)
                                                {
                                                    process.toolingSolids.Add(item);
                                                }
                                            }
                                        }
                                    }
                                }

                                if ((toolings & MarkToolings.Folding) != 0)
                                {
                                    if (graphics.FoldSolids != null)
                                    {
                                        foreach (SolidData gs in graphics.FoldSolids.Solids)
                                        {
                                            // Each fold path becomes a set of cylinders, one from
                                            // the start point to the end point of each of its
                                            // curves; foreach casts each curve to Line, so any
                                            // other curve type throws.
                                            path = gs.Solid.GetPath(0.5, null, 0);
                                            if (path != null)
                                            {
                                                foreach (Line line in path.CurveList)
                                                {
                                                    Solid s = Solid.CreateCylinder(1, line.StartPoint, line.EndPoint, 16);
                                                    process.toolingSolids.Add(s);
                                                }
                                            }
                                        }
                                    }
                                }

                                if ((toolings & MarkToolings.Scribing) != 0)
                                {
                                    if (graphics.RealScribingSolids != null)
                                    {
                                        foreach (SolidData gs in graphics.RealScribingSolids.Solids)
                                        {
                                            // Scribing solids are converted like hole solids and
                                            // added as they come.
                                            foreach (Solid item in gs.Solid.GetSolids3D(0.5, null))
                                            {
                                                process.toolingSolids.Add(item);
                                            }
                                        }
                                    }
                                }

                                if ((toolings & MarkToolings.Marking) != 0)
                                {
                                    if (graphics.RealMarkingSolids != null)
                                    {
                                        foreach (SolidData gs in graphics.RealMarkingSolids.Solids)
                                        {
                                            // A second design is made for each marking solid and
                                            // disposed in the finally block, including when the
                                            // loop takes the continue below; it is used only for
                                            // the text path.
                                            Design design2 = ValvoNia.Cad.Graphics.EyeshotHelper.Build3DEnvironment();
                                            try
                                            {
                                                // The bounding box is computed for every marking
                                                // solid; for marks other than the automatic one it
                                                // is the solid added to the tooling list.
                                                Solid box = gs.Solid.GetBoundingBox(0.5, design);
                                                // The id comparison picks out the automatic mark
                                                // among all the marking solids.
                                                if (gs.ElementData.Id == process.autoMarking.Id)
                                                {
                                                    Solid sol1;
                                                    Solid sol2;
                                                    Vector3D normal;
                                                    // Without a character size, the mark solid is the
                                                    // text's bounding box placed at the text position,
                                                    // and the gap solid comes from offsetting the text
                                                    // path by edgeGap along the normal, then extruding
                                                    // it along the solid's extrusion vector.
                                                    if (charSize == null)
                                                    {
                                                        TextSolid solid = (TextSolid)gs.Solid;
                                                        Point3D p = new Point3D(solid.Position.X, solid.Position.Y, solid.Position.Z);
                                                        process.autoMarkSolid = new LocalizableSolid(box, p, null, null);
                                                        CompositeCurve path2 = gs.Solid.GetPath(0.5, design2, 0);
                                                        normal = gs.Solid.GetNormal();
                                                        Vector3D extrusion = gs.Solid.GetExtrusion();
                                                        ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref path2, normal, edgeGap, true, 0.5);
                                                        process.autoMarkSolidWithEdgeGap = new LocalizableSolid(ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(new CompositeCurve(path2.CurveList), extrusion, 0.5), p, null, null);
                                                    }
                                                    else
                                                    {
                                                        // With a character size, box solids are sized from
                                                        // the mark's own stored text instead of from the
                                                        // rendered text.
                                                        PartMarking par = part.GetToolings().GetItemById(gs.ElementData.Id) as PartMarking;
                                                        normal = gs.Solid.GetNormal();
                                                        double height = charSize.Value.Height;
                                                        // Width is one character width per character: a size
                                                        // of 2 by 3 with text "AB12" gives width 8 and
                                                        // height 3.
                                                        double width = charSize.Value.Width * par.Text.Length;
                                                        // Depth and thickness are the Y and Z extents of the
                                                        // rendered mark's bounding box.
                                                        double depth = box.BoxMax.Y - box.BoxMin.Y;
                                                        double thickness = box.BoxMax.Z - box.BoxMin.Z;
                                                        // Every process except Inkjet gets a box through the
                                                        // full part extent along the axis that the text
                                                        // height lies on.
                                                        bool fullDepth = par.Process != PartMarkingProcess.Inkjet;
                                                        Vector3D offset = null;
                                                        Vector3D offsetWithEdgeGap = null;

                                                        // A normal with a Y component means the text lies in
                                                        // the X–Z plane: X holds the width (or the height
                                                        // when vertical), Y the box depth and Z the height.
                                                        if (Math.Abs(normal.Y) > 0)
                                                        {
                                                            double axeX = vertical ? height : width;
                                                            double axeY = depth;
                                                            double axeZ = vertical ? width : height;
                                                            // Surface-only boxes start at the bounding box
                                                            // minimum; the gap box is 2 × edgeGap wider and
                                                            // starts edgeGap earlier, so a width of 8 with a gap
                                                            // of 1 becomes 10, spanning from one unit before the
                                                            // mark to one unit after it.
                                                            if (!fullDepth)
                                                            {
                                                                sol1 = Solid.CreateBox(axeX, axeY, axeZ);
                                                                sol1.Translate(box.BoxMin.X, box.BoxMin.Y, box.BoxMin.Z);

                                                                sol2 = Solid.CreateBox(axeX + 2 * edgeGap, axeY, axeZ);
                                                                sol2.Translate(box.BoxMin.X - edgeGap, box.BoxMin.Y, box.BoxMin.Z);
                                                            }
                                                            else
                                                            {
                                                                // Shift centres the mark within the part's Z extent:
                                                                // a part 20 deep and a mark 3 high give 10 − 1.5 =
                                                                // 8.5, negated when the normal points along +Y.
                                                                double shift = process.partSolid.BoxSize.Z / 2 - axeZ / 2;
                                                                if (normal.Y > 0) shift *= -1;
                                                                offset = new Vector3D(0, 0, shift);
                                                                // The gap offset also carries edgeGap in X, matching
                                                                // the gap box that starts edgeGap earlier.
                                                                offsetWithEdgeGap = new Vector3D(edgeGap, 0, shift);

                                                                sol1 = Solid.CreateBox(axeX, axeY, process.partSolid.BoxSize.Z);
                                                                // Angled marks are anchored at the box's X maximum
                                                                // and the others at its X minimum; for a +Y normal,
                                                                // Z starts at the part depth below the mark point's
                                                                // Z, and otherwise at the box's Z maximum or
                                                                // minimum.
                                                                if (par.Angle != 0)
                                                                    sol1.Translate(box.BoxMax.X, box.BoxMin.Y, (normal.Y > 0) ? -process.partSolid.BoxSize.Z + par.Point.Z : box.BoxMax.Z);
                                                                else
                                                                    sol1.Translate(box.BoxMin.X, box.BoxMin.Y, (normal.Y > 0) ? -process.partSolid.BoxSize.Z + par.Point.Z : box.BoxMin.Z);

                                                                sol2 = Solid.CreateBox(axeX + 2 * edgeGap, axeY, process.partSolid.BoxSize.Z);
                                                                if (par.Angle != 0)
                                                                    sol2.Translate(box.BoxMax.X - edgeGap, box.BoxMin.Y, (normal.Y > 0) ? -process.partSolid.BoxSize.Z + par.Point.Z : box.BoxMax.Z);
                                                                else
                                                                    sol2.Translate(box.BoxMin.X - edgeGap, box.BoxMin.Y, (normal.Y > 0) ? -process.partSolid.BoxSize.Z + par.Point.Z : box.BoxMin.Z);
                                                            }
                                                        }
                                                        else if (Math.Abs(normal.Z) > 0)
                                                        {
                                                            // A normal with a Z component means the text lies in
                                                            // the X–Y plane: X holds the width, Y the height and
                                                            // Z the box thickness, with the axes swapped for
                                                            // vertical text.
                                                            double axeX = vertical ? height : width;
                                                            double axeY = vertical ? width : height;
                                                            double axeZ = thickness;
                                                            if (!fullDepth)
                                                            {
                                                                sol1 = Solid.CreateBox(axeX, axeY, axeZ);
                                                                sol1.Translate(box.BoxMin.X, box.BoxMin.Y, box.BoxMin.Z);

                                                                sol2 = Solid.CreateBox(axeX + 2 * edgeGap, axeY, axeZ);
                                                                sol2.Translate(box.BoxMin.X - edgeGap, box.BoxMin.Y, box.BoxMin.Z);
                                                            }
                                                            else
                                                            {
                                                                // In full depth the boxes span the part's whole Y
                                                                // extent, and the shift centres the text height
                                                                // within it; a part 20 high and a mark 3 high give
                                                                // 8.5.
                                                                double partHeight = process.partSolid.BoxSize.Y;
                                                                double shift = partHeight / 2 - axeY / 2;
                                                                offset = new Vector3D(0, shift, 0);
                                                                offsetWithEdgeGap = new Vector3D(edgeGap, shift, 0);

                                                                sol1 = Solid.CreateBox(axeX, partHeight, axeZ);
                                                                sol1.Translate(box.BoxMin.X, box.BoxMin.Y, box.BoxMin.Z);

                                                                sol2 = Solid.CreateBox(axeX + 2 * edgeGap, partHeight, axeZ);
                                                                sol2.Translate(box.BoxMin.X - edgeGap, box.BoxMin.Y, box.BoxMin.Z);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A normal with neither a Y nor a Z component, such
                                                            // as one along X only, cannot be boxed here and
                                                            // throws.
                                                            throw new InvalidOperationException();
                                                        }

                                                        // Both box solids share the mark's point and normal;
                                                        // the offsets stay null for surface-only marks.
                                                        Point3D location = new Point3D(par.Point.X, par.Point.Y, par.Point.Z);
                                                        process.autoMarkSolid = new LocalizableSolid(sol1, location, normal, offset);
                                                        process.autoMarkSolidWithEdgeGap = new LocalizableSolid(sol2, location, normal, offsetWithEdgeGap);
                                                    }
                                                    // Skipping the add keeps the automatic mark's own
                                                    // box out of the tooling list.
                                                    continue;
                                                }
                                                process.toolingSolids.Add(box);
                                            }
                                            finally
                                            {
                                                if (design2 != null)
                                                    design2.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Returned even when the graphics were rejected; then only the mark and the text
                // are set.
                return process;
            }

            // Reached only when the text is empty, and then the part is not changed.
            return null;
        }

        #endregion
    }
}
