/*
 * Builds the text labels that show bends and macros on the 2D part preview, placing each one
 * against the per-plane bounding boxes held in bboxByPlane. AddBreakLabels and AddMacroLabels
 * follow the same pattern: skip when the part's tooling list is null or empty, set and refresh the
 * progress bar, then walk the list and hand each finished TextOnly to AddLabel together with the
 * tooling id, tooling type and target plane. Both need bboxByPlane filled beforehand, since a
 * plane without a box gets no label. After each item they advance the shared progress bar, and a
 * false result from UpdateProgressBar stops the loop early.
 */
using System;
using LocalSettings = ValvoNia.Cad.LocalSettings;
using System.Collections.Generic;
using System.Drawing;

using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;

using devDept.Geometry;
using devDept.Eyeshot.Control.Labels;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewEyeshotCam2DWorkUnit2D
        : ElnoRa.Graphics.WorkUnits.PreviewWorkUnit2D
    {
        #region Private methods

        /// <summary>
        /// Adds one angle label per view for every bend: a nonzero web angle labels the top and
        /// rear views, and a nonzero flange angle labels the left and right views, so one break can
        /// give up to four labels.
        /// </summary>
        private void AddBreakLabels()
        {
            PartBreak partBreak;
            List<PartBreak>.Enumerator enumerator;
            TextOnly label;
            Point3D point3DLabel;
            ValvoNia.Cad.Geometry.Geometry2D.Point2D point2DLabel;
            double webAngle;
            // Null and empty lists are both skipped before any progress-bar text is set.
            if (this.part.GetToolings().Breaks != null)
            {
                if (this.part.GetToolings().Breaks.Count > 0)
                {
                    this.SetProgressBarText(Traduction.TradWord(eu.bst(4287)));
                    // When RefreshProgressBar returns false, no labels are built and
                    // scribingsLabels keeps its previous value.
                    if (this.RefreshProgressBar())
                    {
                        // The list is replaced with a fresh one on each call that gets this far,
                        // so labels from an earlier call are not kept here.
                        this.scribingsLabels = new List<TextOnly>();
                        Font font = new Font(eu.bst(4266), 10f, FontStyle.Bold);
                        using (enumerator = this.part.GetToolings().Breaks.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                partBreak = enumerator.Current;
                                // Null entries and a missing bboxByPlane produce no label, but
                                // they still reach the progress update at the bottom of the loop,
                                // so the bar advances once per list entry.
                                if (partBreak != null)
                                {
                                    if (this.bboxByPlane != null)
                                    {
                                        // Zero means the break does not bend in this direction. A
                                        // NaN angle also fails the comparison and is skipped.
                                        if (Math.Abs(partBreak.WebAngle) > 0)
                                        {
                                            if (this.bboxByPlane.ContainsKey(PartPlane.TopView))
                                            {
                                                // Only the Y of the box midpoint carries through,
                                                // because the anchor X is overwritten just below.
                                                point2DLabel = this.bboxByPlane[PartPlane.TopView].MidPoint;
                                                point3DLabel = new Point3D(point2DLabel.X, point2DLabel.Y);
                                                // The sign of the angle is dropped for display, so
                                                // -45 and 45 both show as 45 followed by the same
                                                // suffix.
                                                webAngle = Math.Abs(partBreak.WebAngle);
                                                label = new TextOnly(point3DLabel, webAngle.ToString() + eu.bst(4241), font, System.Drawing.Color.Black);
                                                // A left-side break anchors at X = 0 with
                                                // MiddleRight alignment, so the text ends at the
                                                // part's start and runs outward to the left. Any
                                                // other side value anchors at the profile length
                                                // with MiddleLeft alignment, so the text starts at
                                                // the far end and runs to the right.
                                                label.AnchorPoint.X = 0;
                                                if (partBreak.Side != PartBreakSide.Left)
                                                {
                                                    label.AnchorPoint.X = this.part.GetProfileItem().Length;
                                                    label.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                                                }
                                                else
                                                {
                                                    label.Alignment = System.Drawing.ContentAlignment.MiddleRight;
                                                }
                                                this.AddLabel(label, partBreak.Id, ToolingType.Break, eu.bst(4246), PartPlane.TopView, false);
                                            }
                                            // Rear view repeats the top-view steps on its own box,
                                            // so the same web angle appears in both views.
                                            if (this.bboxByPlane.ContainsKey(PartPlane.RearView))
                                            {
                                                point2DLabel = this.bboxByPlane[PartPlane.RearView].MidPoint;
                                                point3DLabel = new Point3D(point2DLabel.X, point2DLabel.Y);
                                                webAngle = Math.Abs(partBreak.WebAngle);
                                                label = new TextOnly(point3DLabel, webAngle.ToString() + eu.bst(4241), font, System.Drawing.Color.Black);
                                                label.AnchorPoint.X = 0;
                                                if (partBreak.Side != PartBreakSide.Left)
                                                {
                                                    label.AnchorPoint.X = this.part.GetProfileItem().Length;
                                                    label.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                                                }
                                                else
                                                {
                                                    label.Alignment = System.Drawing.ContentAlignment.MiddleRight;
                                                }
                                                this.AddLabel(label, partBreak.Id, ToolingType.Break, eu.bst(4246), PartPlane.RearView, false);
                                            }
                                        }
                                        // Flange angles use the left and right views. The variable
                                        // named webAngle is reused here to hold the flange value.
                                        if (Math.Abs(partBreak.FlangeAngle) > 0)
                                        {
                                            if (this.bboxByPlane.ContainsKey(PartPlane.LeftView))
                                            {
                                                point2DLabel = this.bboxByPlane[PartPlane.LeftView].MidPoint;
                                                point3DLabel = new Point3D(point2DLabel.X, point2DLabel.Y);
                                                webAngle = Math.Abs(partBreak.FlangeAngle);
                                                label = new TextOnly(point3DLabel, webAngle.ToString() + eu.bst(4241), font, System.Drawing.Color.Black);
                                                label.AnchorPoint.X = 0;
                                                if (partBreak.Side != PartBreakSide.Left)
                                                {
                                                    label.AnchorPoint.X = this.part.GetProfileItem().Length;
                                                    label.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                                                }
                                                else
                                                {
                                                    label.Alignment = System.Drawing.ContentAlignment.MiddleRight;
                                                }
                                                this.AddLabel(label, partBreak.Id, ToolingType.Break, eu.bst(4246), PartPlane.LeftView, false);
                                            }
                                            if (this.bboxByPlane.ContainsKey(PartPlane.RightView))
                                            {
                                                point2DLabel = this.bboxByPlane[PartPlane.RightView].MidPoint;
                                                point3DLabel = new Point3D(point2DLabel.X, point2DLabel.Y);
                                                webAngle = Math.Abs(partBreak.FlangeAngle);
                                                label = new TextOnly(point3DLabel, webAngle.ToString() + eu.bst(4241), font, System.Drawing.Color.Black);
                                                label.AnchorPoint.X = 0;
                                                if (partBreak.Side != PartBreakSide.Left)
                                                {
                                                    label.AnchorPoint.X = this.part.GetProfileItem().Length;
                                                    label.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                                                }
                                                else
                                                {
                                                    label.Alignment = System.Drawing.ContentAlignment.MiddleRight;
                                                }
                                                this.AddLabel(label, partBreak.Id, ToolingType.Break, eu.bst(4246), PartPlane.RightView, false);
                                            }
                                        }
                                    }
                                }
                                // Runs once per entry, including skipped ones. A false result ends
                                // the method without labelling the remaining breaks.
                                if (!base.UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a name label for each macro outside the Connection group, placed at the start or
        /// end edge of its plane's bounding box, with marking signs moved to the top or bottom
        /// edge.
        /// </summary>
        private void AddMacroLabels()
        {
            PartMacro partMacro;
            List<PartMacro>.Enumerator enumerator;
            TextOnly label;
            PartPlane plane = PartPlane.Undefined;
            Point3D point3D;
            // Same guard as for breaks: a null or empty macro list leaves this.macros untouched.
            if (this.part.GetToolings().Macros != null)
            {
                if (this.part.GetToolings().Macros.Count > 0)
                {
                    this.SetProgressBarText(Traduction.TradWord(eu.bst(4320)));
                    if (this.RefreshProgressBar())
                    {
                        // Starts a fresh list on every call that passes the progress-bar refresh.
                        this.macros = new List<TextOnly>();
                        Font font = new Font(eu.bst(4307), 10f, FontStyle.Bold);
                        using (enumerator = this.part.GetToolings().Macros.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                partMacro = enumerator.Current;
                                // GetGroup is called on every entry without a null check, so the
                                // list must hold no null macros. Connection macros get no label
                                // but still advance the progress bar.
                                if (partMacro.GetGroup() != PartMacroGroup.Connection)
                                {
                                    // Green is the default, and cyan is used when the 2D style is
                                    // wireframe.
                                    System.Drawing.Color color = System.Drawing.Color.Green;
                                    if (LocalSettings.GraphicOptions.Style2D == GraphicStyle.Wireframe)
                                        color = System.Drawing.Color.Cyan;
                                    string name = partMacro.Name;
                                    // For codificated macros, every occurrence of the fixed text
                                    // is removed first. The first character of what is left is
                                    // then kept, the next three are dropped and the rest is
                                    // appended. For example, "AB12XYZ" becomes "A" + "XYZ" =
                                    // "AXYZ". The remainder must be at least four characters long,
                                    // or Substring throws.
                                    if (partMacro.Type == PartMacroType.Codificated)
                                    {
                                        string str = partMacro.Name.Replace(eu.bst(4314), "");
                                        name = string.Concat(Convert.ToChar(str.Substring(0, 1)).ToString(), str.Substring(4, str.Length - 4));
                                    }

                                    // The origin position is a placeholder until the anchor is set
                                    // below. The fill uses the active viewport's top background
                                    // colour so the text box blends with the view.
                                    label = new TextOnly(new Point3D(0, 0, 0), name, font, color);
                                    label.FillColor = Viewport.ActiveViewport.Background.TopColor;
                                    plane = partMacro.Plane;
                                    // Macros without a plane are shown on the top view. The value
                                    // is reassigned on every pass, so nothing carries over from
                                    // the previous macro.
                                    if (plane == PartPlane.Undefined)
                                    {
                                        plane = PartPlane.TopView;
                                    }
                                    if (this.bboxByPlane != null)
                                    {
                                        if (this.bboxByPlane.ContainsKey(plane))
                                        {
                                            // Y starts at the vertical centre of the box, and X is
                                            // chosen from the macro position next.
                                            point3D = new Point3D(0, this.bboxByPlane[plane].MidPoint.Y, 0);
                                            // Start anchors at Xmin with MiddleLeft alignment, so
                                            // the text runs right into the box. Every other
                                            // position anchors at Xmax with MiddleRight alignment,
                                            // so the text runs left into the box.
                                            if (partMacro.GetPosition() == PartMacroPosition.Start)
                                            {
                                                point3D.X = this.bboxByPlane[plane].Xmin;
                                                label.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                                            }
                                            else
                                            {
                                                point3D.X = this.bboxByPlane[plane].Xmax;
                                                label.Alignment = System.Drawing.ContentAlignment.MiddleRight;
                                            }
                                            // Marking signs move to a corner row: north corners
                                            // use Ymax and south corners use Ymin. Any other
                                            // corner value keeps the centre Y.
                                            if (partMacro.GetGroup() == PartMacroGroup.MarkingSign)
                                            {
                                                switch (partMacro.GetCornerPosition())
                                                {
                                                    case PartMacroCornerPosition.North_West:
                                                    case PartMacroCornerPosition.North_Est:
                                                        {
                                                            point3D.Y = this.bboxByPlane[plane].Ymax;
                                                            break;
                                                        }
                                                    case PartMacroCornerPosition.South_Est:
                                                    case PartMacroCornerPosition.South_West:
                                                        {
                                                            point3D.Y = this.bboxByPlane[plane].Ymin;
                                                            break;
                                                        }
                                                }
                                            }
                                            // The label gets its own copy of the computed point
                                            // instead of holding point3D itself.
                                            label.AnchorPoint = point3D.Clone() as Point3D;
                                            // Only codificated and started macros are labelled,
                                            // and macros with any other status are dropped. The
                                            // two statuses pass different values as the last
                                            // argument of AddLabel.
                                            if (partMacro.Status == ToolingStatus.Codificated)
                                            {
                                                this.AddLabel(label, partMacro.Id, ToolingType.Macro, eu.bst(4317), plane, false);
                                            }
                                            else if (partMacro.Status == ToolingStatus.Started)
                                            {
                                                // Started macros are labelled only while the 2D
                                                // modelling options hide machined solids.
                                                if (!base.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids)
                                                {
                                                    this.AddLabel(label, partMacro.Id, ToolingType.Macro, eu.bst(4317), plane, true);
                                                }
                                            }
                                        }
                                    }
                                }
                                // A false result stops the loop, leaving the remaining macros
                                // unlabelled.
                                if (!base.UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }

        #endregion End Private methods
    }
}
