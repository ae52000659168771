/*
 * Holds a Brep face together with one chamfer list per loop, and post-processes the current part's
 * toolings according to Param settings. Pair keeps its chamfer lists in step with face.Loops by
 * index as loops are added, replaced or removed. CopePartMacros walks the coping macros of the
 * part and either rewrites each macro's name and cut radius (UpdateMacroName) or turns it into a
 * circular hole (AddMacroTooling), then rebuilds the part contours once if anything changed.
 * UpdatePart and UpdateChevrons fill in default processes and pass the part to referenceUpdater
 * and copingMacroUpdater when those are set.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Macro;


#endregion

namespace ValvoNia.Cad.Analyzer3D
{
    public partial class ToolingsAnalyzer : IDisposable
    {
        partial class Pair
        {
            private devDept.Eyeshot.Entities.Brep brep;
            private devDept.Eyeshot.Entities.Brep.Face face;
            /// <summary>
            /// Meant to line up by index with face.Loops; the contour methods below only change it
            /// when the counts still match, and the Chamfers setter can replace it with a list of
            /// any length.
            /// </summary>
            private List<List<PartChamfer>> chamfers;

            public devDept.Eyeshot.Entities.Brep Brep
            {
                get
                {
                    return brep;
                }
            }

            public devDept.Eyeshot.Entities.Brep.Face Face
            {
                get
                {
                    return face;
                }
            }

            public List<List<PartChamfer>> Chamfers
            {
                get
                {
                    return chamfers;
                }
                set
                {
                    chamfers = value;
                }
            }

            public Pair(devDept.Eyeshot.Entities.Brep brep, devDept.Eyeshot.Entities.Brep.Face face)
            {
                this.brep = brep;
                this.face = face;
                // Starts empty, so it matches the face's loops only if the face has no loops yet
                // or entries are added through the Chamfers property.
                this.chamfers = new List<List<PartChamfer>>();
            }

            /// <summary>
            /// Appends the loop to the face; the chamfer list is appended only if chamfers already
            /// had one entry per old loop. For example, with two loops and two lists, the third
            /// loop gets the third list; if chamfers had fallen behind, the new list is dropped and
            /// the gap stays.
            /// </summary>
            public void AddInternalContour(devDept.Eyeshot.Entities.Brep.Loop newLoop, List<PartChamfer> chamfers)
            {
                // Loops is an array, so the new loop is added by copying to a list and assigning a
                // new array back to the face.
                List<devDept.Eyeshot.Entities.Brep.Loop> loops = this.face.Loops.ToList();
                loops.Add(newLoop);
                this.face.Loops = loops.ToArray();
                if (this.chamfers?.Count == this.face.Loops.Length - 1)
                    this.chamfers.Add(chamfers);
            }

            public void UpdateContour(int index, devDept.Eyeshot.Entities.Brep.Loop newLoop, List<PartChamfer> chamfers)
            {
                // An index at or past the loop count raises ArgumentException before the face or
                // the chamfers change.
                if (index >= this.face.Loops.Length)
                    throw new ArgumentException("Index invalid");

                this.face.Loops[index] = newLoop;
                // The chamfer entry is replaced only when there is exactly one entry per loop;
                // otherwise the loop changes and the chamfers stay as they were.
                if (this.chamfers?.Count == this.face.Loops.Length)
                    this.chamfers[index] = chamfers;
            }

            public void RemoveContour(int index)
            {
                if (index >= this.face.Loops.Length)
                    throw new ArgumentException("Index invalid");

                List<devDept.Eyeshot.Entities.Brep.Loop> loops = this.face.Loops.ToList();
                loops.RemoveAt(index);
                this.face.Loops = loops.ToArray();

                // The chamfer at the same index is removed whenever it exists, so after removing
                // loop 1 of three, entry 2 shifts down to 1 just like the loops.
                if (this.chamfers?.Count > index)
                    this.chamfers.RemoveAt(index);
            }

        }

        /// <summary>
        /// Copes the part's macros according to Param.MacroCoping, Param.MacroCopingRadius and
        /// Param.MacroCopingType; a part with no toolings or no macros is left unchanged.
        /// </summary>
        private void CopePartMacros()
        {
            MacroCopingType copingType;

            if (this.currentPart.GetToolings()?.Macros?.Count > 0)
            {
                // A negative radius disables coping entirely, while zero is still accepted here;
                // UpdateMacroName requires a radius above zero, so the Macro variant does nothing
                // at zero.
                if (Param.MacroCoping == MacroCopingRadius.Straight || Param.MacroCopingRadius < 0)
                    return;

                bool updated = false;
                foreach (PartMacro macro in this.currentPart.GetToolings().Macros)
                {
                    #region Coping

                    // Only Group2 macros numbered 1 or 2 are coped; every other macro is skipped.
                    if (macro.GetGroup() == PartMacroGroup.Group2 && (macro.GetNumber() == 1 || macro.GetNumber() == 2))
                    {
                        copingType = Param.MacroCopingType;

                        // Any coping type other than Macro or Drilling leaves the macro unchanged
                        // and does not mark the part as updated.
                        if (copingType == MacroCopingType.Macro)
                        {
                            this.UpdateMacroName(macro);
                            updated = true;
                        }
                        else if (copingType == MacroCopingType.Drilling)
                        {
                            this.AddMacroTooling(macro);
                            updated = true;
                        }
                    }

                    #endregion
                }

                // Contours are rebuilt once after the loop, and only when at least one macro was
                // passed on, because both branches can change the part's macros or holes.
                if (updated)
                {
                    this.currentPart.CreateContours();
                }
            }
        }

        /// <summary>
        /// Sets the sixth character of the macro name to '1' for Tangent or '2' for Center and
        /// stores Param.MacroCopingRadius as CutRadius; any other MacroCoping value changes
        /// nothing. The guard repeats the checks in CopePartMacros and also rejects a null macro or
        /// one without a part. A name shorter than six characters makes the StringBuilder indexer
        /// throw.
        /// </summary>
        private void UpdateMacroName(PartMacro macro)
        {
            if (macro != null &&
                macro.GetPart() != null &&
                Param.MacroCoping != MacroCopingRadius.Straight &&
                Param.MacroCopingRadius > 0 && Param.MacroCopingType == MacroCopingType.Macro)
            {
                StringBuilder macroName;
                switch (Param.MacroCoping)
                {
                    case MacroCopingRadius.Tangent:
                        macroName = new StringBuilder(macro.Name);
                        macroName[5] = '1';
                        macro.Name = macroName.ToString();
                        macro.Parameters[MacroParameters.CutRadius] = Param.MacroCopingRadius;
                        break;

                    case MacroCopingRadius.Center:
                        macroName = new StringBuilder(macro.Name);
                        macroName[5] = '2';
                        macro.Name = macroName.ToString();
                        macro.Parameters[MacroParameters.CutRadius] = Param.MacroCopingRadius;
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces the macro's tap with a circular hole of type Macro on the macro's plane, placed
        /// from the cut position and depth, and adds it to the part unless a matching hole already
        /// exists.
        /// </summary>
        private void AddMacroTooling(PartMacro macro)
        {
            double length, height;
            StringBuilder macroName;
            PartHoleReference reference;
            Point3D origin;
            bool add;
            int i;
            PartHole partHole;

            if (macro != null &&
                macro.GetPart() != null &&
                Param.MacroCoping != MacroCopingRadius.Straight &&
                Param.MacroCopingRadius >= 0 && Param.MacroCopingType == MacroCopingType.Drilling)
            {
                // The hole radius starts as the macro's CutTap value and is replaced by
                // Param.MacroCopingRadius when that is above zero. For example, CutTap 6 with
                // coping radius 0 gives radius 6 and diameter 12; coping radius 10 gives diameter
                // 20.
                double radius = macro.Parameters[MacroParameters.CutTap];

                length = macro.GetPart().GetPartProfileItem().Length;
                height = macro.GetPart().GetProfile().GetHeight();

                // The name and CutTap are changed before the radius check, so with CutTap 0 and
                // coping radius 0 the macro is still renamed and cleared but no hole is made.
                macroName = new StringBuilder(macro.Name);
                macroName[5] = '1';
                macro.Name = macroName.ToString();
                macro.Parameters[MacroParameters.CutTap] = 0;

                if (Param.MacroCopingRadius > 0)
                    radius = Param.MacroCopingRadius;

                if (radius > 0)
                {
                    PartHole hole = new PartHole();
                    hole.Type = PartHoleType.Macro;
                    hole.Geometry = PartHoleGeometry.Circle;
                    hole.Process = PartHoleProcess.Undefined;

                    // The reference comes from the macro's plane, and origin starts at zero, so a
                    // coordinate that no branch below sets stays 0.
                    reference = PartHole.GetDefaultReference(macro.GetPlane(SectionType.Unknown));
                    origin = new Point3D();

                    // With Tangent coping the hole centre is moved one radius away from the cut
                    // edge into the part; for example a cut at position 50 with radius 8 puts the
                    // hole at X 42 from the start, or at length - 50 + 8 from the end.
                    if (macro.GetPosition() == PartMacroPosition.Initial)
                    {
                        origin.X = macro.Parameters[MacroParameters.CutPosition];
                        if (Param.MacroCoping == MacroCopingRadius.Tangent)
                            origin.X -= radius;
                    }
                    else if (macro.GetPosition() == PartMacroPosition.Final)
                    {
                        // At the final end X is measured back from the profile length; for
                        // example, length 1000 and cut position 50 give X 950, or 958 with Tangent
                        // and radius 8.
                        origin.X = length - macro.Parameters[MacroParameters.CutPosition];
                        if (Param.MacroCoping == MacroCopingRadius.Tangent)
                            origin.X += radius;
                    }

                    // On the front web the hole sits across the height in Y; on every other plane
                    // the third name character 'B' or 'A' picks the Z placement. For L sections
                    // the second name character 'C' flips the Y side.
                    if (macro.GetPlane(SectionType.Unknown) == PartPlane.FrontWeb)
                    {
                        if (macro.GetFlange(SectionType.Unknown) == PartMacroFlange.Initial)
                        {
                            if (macro.GetPart().GetProfile().Type != SectionType.L)
                            {
                                // For example, height 200 and cut depth 30 give Y 70, and Tangent
                                // with radius 8 moves it to 78.
                                origin.Y = height / 2 - macro.Parameters[MacroParameters.CutDepth];
                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                    origin.Y += radius;
                            }
                            else
                            {
                                if (macro.Name[1] == 'C')
                                {
                                    origin.Y = -height / 2 + macro.Parameters[MacroParameters.CutDepth];
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        origin.Y -= radius;
                                }
                                else
                                {
                                    origin.Y = height / 2 - macro.Parameters[MacroParameters.CutDepth];
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        origin.Y -= radius;
                                }
                            }
                        }
                        else if (macro.GetFlange(SectionType.Unknown) == PartMacroFlange.Final)
                        {
                            if (macro.GetPart().GetProfile().Type != SectionType.L)
                            {
                                origin.Y = -height / 2 + macro.Parameters[MacroParameters.CutDepth];
                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                    origin.Y -= radius;
                            }
                            else
                            {
                                if (macro.Name[1] == 'C')
                                {
                                    origin.Y = height / 2 - macro.Parameters[MacroParameters.CutDepth];
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        origin.Y += radius;
                                }
                                else
                                {
                                    origin.Y = -height / 2 + macro.Parameters[MacroParameters.CutDepth];
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        origin.Y += radius;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (macro.Name[2] == 'B')
                        {
                            if (macro.GetPart().GetProfile().Type != SectionType.L)
                            {
                                origin.Z = macro.Parameters[MacroParameters.CutDepth];
                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                    origin.Z += radius;
                            }
                            else
                            {
                                origin.Z = -macro.Parameters[MacroParameters.CutDepth];
                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                    origin.Z -= radius;
                            }
                        }
                        else if (macro.Name[2] == 'A')
                        {
                            if (macro.GetPart().GetProfile().Type != SectionType.L)
                            {
                                origin.Z = -macro.Parameters[MacroParameters.CutDepth];
                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                    origin.Z -= radius;
                            }
                            else
                            {
                                // For example, width 100 and cut depth 20 give Z 30, and Tangent
                                // with radius 5 moves it to 25.
                                origin.Z = macro.GetPart().GetProfile().GetWidth() / 2 - macro.Parameters[MacroParameters.CutDepth];
                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                    origin.Z -= radius;
                            }
                        }
                    }


                    // The reference points are built from the finished origin on the macro's
                    // plane, and the diameter is twice the radius.
                    hole.RefPoints = new PartHoleRefPoints(hole, macro.GetPlane(SectionType.Unknown), reference, origin, 0);
                    hole.Diameter = 2 * radius;

                    // add becomes true when an existing hole matches: its first point lies within
                    // 0.1 of the new hole's first point on every axis, its diameter is within 0.1,
                    // and it is on the same plane. The new hole is then skipped, so running the
                    // coping twice does not add the hole twice.
                    add = false;
                    for (i = 0; i < macro.GetPart().GetToolings()?.Holes?.Count; i++)
                    {
                        partHole = macro.GetPart().GetToolings().Holes[i];

                        if (Math.Abs(partHole.GetPoints()[0].X - hole.GetPoints()[0].X) < 0.1 &&
                            Math.Abs(partHole.GetPoints()[0].Y - hole.GetPoints()[0].Y) < 0.1 &&
                            Math.Abs(partHole.GetPoints()[0].Z - hole.GetPoints()[0].Z) < 0.1 &&
                            Math.Abs(partHole.Diameter - hole.Diameter) < 0.1 &&
                            partHole.Plane == hole.Plane)
                        {
                            add = true;
                            break;
                        }
                    }


                    if (!add)
                        macro.GetPart().AddTooling(hole, -1);
                }
            }
        }

        /// <summary>
        /// Runs referenceUpdater only when Param.SetProbingDrill is on and the part's profile item
        /// exists and is a beam; otherwise the part is left unchanged.
        /// </summary>
        private void UpdatePart()
        {
            if (!Param.SetProbingDrill)
                return;

            PartProfileItem ppi = this.currentPart.GetPartProfileItem();
            if (ppi == null ||
                ppi.ProfileType != ProfileType.Beam)
                return;

            if (this.referenceUpdater != null)
                this.referenceUpdater.UpdatePart();
        }

        /// <summary>
        /// Gives every marking and scribing whose process is Undefined the technology from Param,
        /// cast to the process enum by its numeric value; processes that are already set are kept.
        /// copingMacroUpdater then runs on the part if it is set.
        /// </summary>
        private void UpdateChevrons()
        {
            if (this.currentPart.GetToolings().Markings != null &&
                this.currentPart.GetToolings().Markings.Count > 0)
            {
                foreach (var marking in this.currentPart.GetToolings().Markings)
                {
                    if (marking.Process == PartMarkingProcess.Undefined)
                        marking.Process = (PartMarkingProcess)Param.MarkingTechnology;
                }
            }

            if (this.currentPart.GetToolings().Scribings != null &&
                this.currentPart.GetToolings().Scribings.Count > 0)
            {
                foreach (var scribing in this.currentPart.GetToolings().Scribings)
                {
                    if (scribing.Process == PartScribingProcess.Undefined)
                        scribing.Process = (PartScribingProcess)Param.ScribingTechnology;
                }
            }

            if (this.copingMacroUpdater != null)
                this.copingMacroUpdater.UpdatePart();
        }
    }
}
