/*
 * Turns one CAM item of a part (a hole, a macro, a text marking or a bar-end break) into an export
 * feature: a labelled reference made of a point and orientation axes, plus a set of named numeric
 * notes. The constructor seeds the notes with the profile dimensions. A public Load method then
 * sets the type and, for macros, routes by group and number to a private loader. Each loader
 * builds its reference label from the current name before replacing that name with its own. Points
 * start in part axes, with X along the bar, Y over the height and Z over the width, and an
 * optional Transformation3D moves them. ToString renders the result.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Linq;
using t = ValvoNia.Cad.Geometry.Utility;

namespace ValvoNia.Cad.DDX.Entity
{
    /// <summary>
    /// Represents a Feature entity. Holds current Feature structure information
    /// </summary>
    internal class EwxFeature
    {
        /// <summary>
        /// Starts as Undefined and is changed only by the Load methods. ToString reads it to choose
        /// the type line, and a Flare value prints no type line at all.
        /// </summary>
        private FeatureType fea_type;
        /// <summary>
        /// Stays null until a loader builds a reference, and while it is null ToString returns an
        /// empty string. Break loaders store an EwxCutReference here, and the other loaders store a
        /// plain EwxReference.
        /// </summary>
        private EwxReference fea_ref;
        /// <summary>
        /// Holds the name given at construction until a loader runs. Loaders read it into the
        /// reference label first and overwrite it afterwards, so the label and the final name
        /// usually differ.
        /// </summary>
        private string fea_name;
        /// <summary>
        /// Created in the constructor and appended to by the loaders. The notes therefore hold the
        /// profile dimensions followed by the loader's own entries.
        /// </summary>
        private EwxNotes fea_notes;
        /// <summary>
        /// The owning part. The constructor reads its profile item, and ToString prints its name.
        /// </summary>
        private EwxPart fea_part;

        #region Public Properties

        /// <summary>
        /// Has no setter, so the type changes only through the Load methods.
        /// </summary>
        public FeatureType Type { get { return fea_type; } }

        /// <summary>
        /// A reference set here replaces what a loader built, and ToString then prints it with the
        /// current type and notes.
        /// </summary>
        public EwxReference Reference { get { return fea_ref; } set { fea_ref = value; } }

        /// <summary>
        /// Before a loader runs, a name set here becomes the label text of the next reference
        /// built. After a loader has run, it only changes the name that ToString prints as the
        /// third placeholder of the type line.
        /// </summary>
        public string Name { get { return fea_name; } set { fea_name = value; } }

        /// <summary>
        /// Replacing the notes drops the profile dimensions added by the constructor. ToString
        /// skips a null value.
        /// </summary>
        public EwxNotes Notes { get { return fea_notes; } set { fea_notes = value; } }

        /// <summary>
        /// Changing the part after construction does not redo the profile notes, which were taken
        /// from the part passed to the constructor.
        /// </summary>
        public EwxPart Part { get { return fea_part; } set { fea_part = value; } }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// The part must not be null, since its profile item is read at once. The name given here
        /// is what the loaders put into the reference label, except LoadNormalHole, which renames
        /// first.
        /// </summary>
        public EwxFeature(EwxPart part, string name)
        {
            // Stays Undefined if no Load method is called, or if a macro falls outside the three
            // known groups.
            fea_type = FeatureType.Undefined;
            fea_part = part;
            fea_name = name;
            fea_notes = new EwxNotes();
            // The part must carry a profile item, because the notes always start with the profile
            // dimensions before any loader adds to them.
            fea_notes.AddProfileDims(part.ProfileItem.GetProfile());
        }

        #endregion Constructor

        #region Interface Functions

        /// <summary>
        /// Builds the text in up to four parts: the reference, a type line, the notes and a closing
        /// newline. Nothing is printed for a feature whose loader did not set a reference, such as
        /// a macro number that has no loader.
        /// </summary>
        public override string ToString()
        {
            // An empty string is returned when no loader has set a reference. Flare features print
            // only the reference and notes.
            string ret = string.Empty;

            if (fea_ref != null)
            {
                // The reference's own text comes first, on its own line, and every later part is
                // appended below it.
                ret += fea_ref.ToString() + Environment.NewLine;

                if (fea_type == FeatureType.Hole)
                {
                    // The first placeholder receives the part name, the second the reference name
                    // and the third the feature name, in that order in the text.
                    ret += string.Format("Feature \"{0}\" Of Part \"{1}\" Of Type \"Hole\" Is \"{2}\"" + Environment.NewLine, fea_part.Name, fea_ref.Name, fea_name);
                }
                else if (fea_type == FeatureType.Flare)
                {
                }
                else if (fea_type == FeatureType.Macro || fea_type == FeatureType.Marking || fea_type == FeatureType.Break)
                {
                    // Marking and Break features share this branch, so their type line also reads
                    // Macro. Only the Hole branch prints a different word.
                    ret += string.Format("Feature \"{0}\" Of Part \"{1}\" Of Type \"Macro\" Is \"{2}\"" + Environment.NewLine, fea_part.Name, fea_ref.Name, fea_name);
                }

                // The notes are printed only when present and not empty. Otherwise the text ends
                // after the type line.
                if (fea_notes != null && fea_notes.Count > 0)
                {
                    ret += "Notes:" + fea_notes.ToString();
                }

                // The final newline leaves a blank line, so the texts of several features can be
                // joined one after another.
                ret += Environment.NewLine;
            }

            return ret;
        }

        /// <summary>
        /// Chooses between the countersink loader and the normal-hole loader. A null hole changes
        /// nothing, so the feature stays Undefined and prints as an empty string.
        /// </summary>
        public void LoadFromHole(PartHole hole, Transformation3D tr = null)
        {
            if (hole != null)
            {
                // Only the first option decides the kind of hole. A countersink listed in a later
                // position is treated as a normal hole.
                PartHoleOptionType? type = hole.Options?.FirstOrDefault()?.Type;

                // When Options is null or empty, type is null, which never equals Countersink, so
                // such holes take the normal path.
                if (type == PartHoleOptionType.Countersink)
                {
                    LoadCounterSink(hole, tr);
                    return;
                }

                // Every hole that is not a first-position countersink ends here, including holes
                // with no options.
                LoadNormalHole(hole, tr);
            }
        }

        /// <summary>
        /// Routes a macro to the loader for its group and number. A null macro changes nothing,
        /// leaving the type as it was.
        /// </summary>
        public void LoadFromPartMacro(PartMacro macro, Transformation3D tr = null)
        {
            int macro_number = 0;
            if (macro != null)
            {
                // The type is set to Macro before dispatch, so known groups with unhandled numbers
                // still report Macro with no reference.
                fea_type = FeatureType.Macro;

                // Each group is tested in turn, and every group branch returns. The Undefined
                // reset at the end is therefore reached only for an unknown group.
                if (macro.GetGroup() == PartMacroGroup.Group1)
                {
                    // The number is read only after the group matches, because the same number
                    // means a different loader in each group, for example 8 here and 8 in Group2.
                    macro_number = macro.GetNumber();

                    switch (macro_number)
                    {
                        case 161: LoadMacro1_161(macro, tr); break;
                        case 506: LoadMacro1_506(macro, tr); break;
                        default:
                            {
                                // Numbers 8 and 40 are handled in the default branch. Any other
                                // Group1 number leaves the feature without a reference.
                                if (macro_number == 8)
                                {
                                    // This loader reads the plane from the macro, while number 40
                                    // below reads it from the CAM metadata.
                                    LoadMacro1_8(macro, tr);
                                }
                                else if (macro_number == 40)
                                {
                                    LoadMacro1_40(macro, tr);
                                }

                                break;
                            }
                    }

                    // Returning here keeps the Macro type even when no loader ran for the number.
                    return;
                }
                if (macro.GetGroup() == PartMacroGroup.Group2)
                {
                    macro_number = macro.GetNumber();

                    switch (macro_number)
                    {
                        // Numbers 1 and 2 share the same corner layout and differ only in the
                        // notes they write: l, c and h for 1, and U, R and V for 2.
                        case 1: LoadMacro2_1(macro, tr); break;
                        case 2: LoadMacro2_2(macro, tr); break;
                        // Numbers 3 and 7 are accepted but produce no geometry. The feature keeps
                        // type Macro and a null reference, so ToString prints nothing for it.
                        case 3: break;
                        // Numbers 4, 6 and 8 place corner notches on the web with different
                        // offsets. Numbers not listed in this switch leave the feature with no
                        // reference.
                        case 4: LoadMacro2_4(macro, tr); break;
                        case 5:
                            {
                                // For number 5 the front web goes to its own loader. Every other
                                // plane goes to LoadMacro2_5, which only acts on M sections'
                                // bottom flange.
                                if (macro.GetPlane(SectionType.Unknown) == PartPlane.FrontWeb)
                                {
                                    LoadMacro2_5_FrontWeb(macro, tr);
                                }
                                else
                                {
                                    LoadMacro2_5(macro, tr);
                                }

                                break;
                            }
                        case 6: LoadMacro2_6(macro, tr); break;
                        case 7: break;
                        case 8: LoadMacro2_8(macro, tr); break;
                    }
                    return;
                }

                if (macro.GetGroup() == PartMacroGroup.Group3)
                {
                    macro_number = macro.GetNumber();

                    // Group3 numbers 1, 2 and 3 build holes, 23 builds a chamfer and 41 builds a
                    // slot, each on the macro's plane.
                    switch (macro_number)
                    {
                        case 1: LoadMacro3_1(macro, tr); break;
                        case 2: LoadMacro3_2(macro, tr); break;
                        case 3: LoadMacro3_3(macro, tr); break;
                        case 23: LoadMacro3_23(macro, tr); break;
                        case 41: LoadMacro3_41(macro, tr); break;
                    }

                    return;
                }

                // Only a macro outside the three groups falls back to Undefined.
                fea_type = FeatureType.Undefined;
            }
        }

        /// <summary>
        /// Copies the marking into a reference point with two axes and adds its text and height.
        /// The marking must not be null, since its plane is read before any check.
        /// </summary>
        public void LoadFromPartMarking(PartMarking mark, Transformation3D tr = null)
        {
            fea_type = FeatureType.Marking;

            // Cam3DHelper.GetPlane is expected to return a fresh surface each call, since its
            // coordinate system is transformed in place below.
            PlanarSurface plane = Cam3DHelper.GetPlane(mark.Plane);

            // The clone is transformed so the caller's marking keeps its part-space point.
            PartMarking transformed_mark = mark.Clone() as PartMarking;

            // Without a transform, the clone keeps the part-space point and the plane axes stay as
            // GetPlane returned them, with no text rotation.
            if (tr != null)
            {
                transformed_mark.TransformBy(tr);
                // The plane axes are moved into world space before the text rotation below,
                // because that rotation turns about the transformed normal.
                plane.CS.TransformBy(tr);

                // The text angle is applied as a rotation about the plane normal, and only when a
                // world transform is given. Without tr the axes stay unrotated.
                plane.CS.TransformBy(new Transformation3D(new Rotation3D(plane.CS.AxisZ, t.DegreesToRadians(transformed_mark.Angle)).Matrix));
            }

            // The reference label uses the name passed at construction. fea_name becomes "Marking"
            // only afterwards.
            fea_ref = new EwxReference("Mark: " + fea_name, new EwxPoint("point", transformed_mark.Point), new EwxPoint("orientation_z", plane.CS.AxisZ), new EwxPoint("orientation_x", plane.CS.AxisX));

            // Every marking gets the same name, whatever name was passed at construction.
            fea_name = "Marking";

            // The Font note receives the marking's text, not a font name.
            fea_notes.Add("Font", transformed_mark.Text);
            // Height is taken from the untransformed marking, while text and point come from the
            // transformed clone.
            fea_notes.Add("height", mark.Height);
            // The reference-point note is fixed at Bottom for markings. It is not read from the
            // marking.
            fea_notes.Add("marking_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));
        }

        /// <summary>
        /// Builds a cut reference at one end of the bar from the break's web and flange angles. The
        /// profile argument only decides the L-section sign flip, while the dimensions come from
        /// ppi's profile and length.
        /// </summary>
        public void LoadFromPartBreak(PartBreak partBreak, Profile profile, PartProfileItem ppi, Transformation3D tr = null)
        {
            fea_type = FeatureType.Break;

            // The flange edge runs at FlangeAngle across the width, so its length is the
            // hypotenuse of width and width·tan(angle). For width 200 and 45°, tan is 1 and the
            // result is √(200² + 200²) ≈ 282.84.
            double width_partial_lenght = Math.Sqrt(Math.Pow(ppi.GetProfile().GetWidth(), 2) + Math.Pow(ppi.GetProfile().GetWidth() * Math.Tan(t.DegreesToRadians(Math.Abs(partBreak.FlangeAngle))), 2));

            // This is the same hypotenuse for the web edge, built from height and WebAngle. For
            // height 300 and 10°, it is √(300² + 52.9²) ≈ 304.6.
            double height_partial_lenght = Math.Sqrt(Math.Pow(ppi.GetProfile().GetHeight(), 2) + Math.Pow(ppi.GetProfile().GetHeight() * Math.Tan(t.DegreesToRadians(Math.Abs(partBreak.WebAngle))), 2));

            // The location starts at the origin and is then moved to the chosen end. Its key is
            // location rather than the coord used by the macro loaders.
            EwxPoint pt = new EwxPoint("location", 0, 0, 0);

            // Pitch, roll and yaw are set on this object below, once the side is known.
            EwxCutReference cutRef = new EwxCutReference(fea_name, pt);

            if (profile.Type == SectionType.L)
            {
                // On L sections the web angle sign is inverted before roll and offsets use it. The
                // change is written into the passed PartBreak, so the caller sees the negated
                // value afterwards.
                partBreak.WebAngle *= -1;
            }

            // A front break sits at the start of the bar (X = 0) at the top of the section. Roll
            // and yaw are measured from 90° so that zero angles give a square cut.
            if (partBreak.Side == PartBreakSide.Front)
            {
                // For a front break the angles become Roll = WebAngle − 90 and Yaw = 90 −
                // FlangeAngle. With web 10 and flange 0 that gives roll −80 and yaw 90.
                cutRef.Pitch = 0;
                cutRef.Roll = partBreak.WebAngle - 90;
                cutRef.Yaw = 90 - partBreak.FlangeAngle;

                // The front point is raised by the full height, so it sits at Y = height. For
                // height 300 it is 300.
                pt.Y += ppi.GetProfile().GetHeight();

                // A negative web angle leans the cut into the bar, so the point moves along X by
                // height·tan|angle|. For height 300 and −10° that is 300 · 0.1763 ≈ 52.9.
                if (partBreak.WebAngle < 0)
                {
                    pt.X += ppi.GetProfile().GetHeight() * Math.Tan(t.DegreesToRadians(Math.Abs(partBreak.WebAngle)));
                }

                // The flange offset adds on top of the web offset, so both angles can push the
                // point further along the bar.
                if (partBreak.FlangeAngle < 0)
                {
                    pt.X += ppi.GetProfile().GetWidth() * Math.Tan(t.DegreesToRadians(Math.Abs(partBreak.FlangeAngle)));
                }
            }
            else
            {
                // For a back break Roll = 90 + WebAngle and Yaw = 90 + FlangeAngle. Zero angles
                // give roll 90 and yaw 90, the mirror of the front's −90 and 90.
                cutRef.Pitch = 0;
                cutRef.Roll = 90 + partBreak.WebAngle;
                cutRef.Yaw = 90 + partBreak.FlangeAngle;

                // The back point starts at the bar length and keeps Y at 0, unlike the front
                // point, which is raised to the top.
                pt.X += ppi.Length;

                if (partBreak.WebAngle < 0)
                {
                    // A negative web angle pulls the point back toward the bar by
                    // height·tan|angle|. For length 6000, height 300 and −10°, X is about 6000 −
                    // 52.9 = 5947.1.
                    pt.X -= ppi.GetProfile().GetHeight() * Math.Tan(t.DegreesToRadians(Math.Abs(partBreak.WebAngle)));
                }

                // On the back side a positive flange angle, not a negative one, pulls the point
                // inward. This mirrors the front case.
                if (partBreak.FlangeAngle > 0)
                {
                    pt.X -= ppi.GetProfile().GetWidth() * Math.Tan(t.DegreesToRadians(Math.Abs(partBreak.FlangeAngle)));
                }
            }

            // Back breaks are named ShortEdge1 and front breaks ShortEdge0. The name is set only
            // after cutRef was built, so the reference label keeps the name given at construction.
            fea_name = "ShortEdge1";

            if (partBreak.Side == PartBreakSide.Front)
            {
                fea_name = "ShortEdge0";
            }

            // Both partial lengths are computed from the absolute angles before the L-section sign
            // flip, so they never depend on that flip.
            fea_notes.Add("width_partial_length", width_partial_lenght);
            fea_notes.Add("height_partial_length", height_partial_lenght);
            // The web angle note is read after the L-section flip, so for L sections it holds the
            // negated input.
            fea_notes.Add("web_angle", partBreak.WebAngle);
            fea_notes.Add("flange_angle", partBreak.FlangeAngle);

            // The reference is stored only at the end, after its angles and location are final.
            fea_ref = cutRef;
        }

        #endregion Interface Functions

        #region Macro Loaders

        #region Macro 1

        /// <summary>
        /// Builds a hole-style reference for Group1 number 8 on the macro's own plane. The guard
        /// repeats the dispatcher's checks, so a call with any other macro does nothing.
        /// </summary>
        private void LoadMacro1_8(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group1 && macro.GetNumber() == 8)
            {
                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = macro.GetPlane(SectionType.Unknown);

                // Y starts at the bottom of the section. Z is the face plane's offset, so the
                // point lies on the machined face.
                Point3D pt = new Point3D(0, -profile.GetHeight() / 2, profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                // At the final end the point moves to the bar length and up by the full height,
                // which places it at the top edge.
                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    // For height 300 the final point moves from Y = −150 to Y = 150, and X moves
                    // from 0 to the bar length.
                    pt.X += macro.GetPart().GetPartProfileItem().Length;
                    pt.Y += macro.GetPart().GetProfile().GetHeight();
                }

                // GetPlane supplies the plane's axes. X becomes the tool direction and Z becomes
                // the orientation.
                PlanarSurface tmpPlane = Cam3DHelper.GetPlane(plane);

                if (tr != null)
                {
                    // The point is moved with the matrix and the plane's axes with the
                    // transformation itself, so both end up in the same space.
                    pt.TransformBy(tr.Matrix);
                    tmpPlane.CS.TransformBy(tr);
                }

                Vector3D orientation = tmpPlane.CS.AxisX;
                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    // At the final end the tool direction points back along the bar, so the tool
                    // enters from that end.
                    orientation.Reverse();
                }

                // The label starts with Hole. Tool holds the X axis, reversed at the final end,
                // and orientation holds the plane normal.
                fea_ref = new EwxReference("Hole: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", tmpPlane.CS.AxisZ), new EwxPoint("tool", orientation));

                // The new name is built from the plane's enum name, for example Macro-FrontWeb.
                fea_name = "Macro-" + plane.ToString();

                // l and f are copied unchanged from the macro parameters.
                fea_notes.Add("l", macro.Parameters["l"]);
                fea_notes.Add("f", macro.Parameters["f"]);

                // The parallelepiped is sized from the whole section: its length is the profile
                // height and its width is the profile width.
                fea_notes.Add("parallelepiped_length", macro.GetPart().GetProfile().GetHeight());
                fea_notes.Add("parallelepiped_width", macro.GetPart().GetProfile().GetWidth());
                fea_notes.Add("thickness", macro.GetPart().GetProfile().GetWebThickness(false));
                fea_notes.Add("flange_thickness", macro.GetPart().GetProfile().GetTopFlangeThickness(false));

                // The reference point of the parallelepiped is always Middle for this macro.
                fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Middle));
            }
        }

        /// <summary>
        /// Builds a trench reference for Group1 number 40. The guard repeats the dispatcher's
        /// checks, and the plane is read from the CAM metadata rather than from the macro.
        /// </summary>
        private void LoadMacro1_40(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group1 && macro.GetNumber() == 40)
            {
                Profile profile = macro.GetPart().GetProfile();

                Point3D pt = null;

                // The plane comes from the CAM metadata, not GetPlane, and must be stored as a
                // PartPlane under the key "Plane".
                PartPlane plane = (PartPlane)macro.Cam3DMetadata["Plane"];

                // The bottom flange starts at the top of the section (+height/2) and moves down at
                // the final end. Every other plane starts at −height/2 and moves up.
                if (plane == PartPlane.BottomFlange)
                {
                    pt = new Point3D(0, profile.GetHeight() / 2, profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                    // On the bottom flange, depth c is measured from the opposite side: Z is moved
                    // by height − c. For height 300 and c 50, that is 250.
                    pt.Z += profile.GetHeight() - macro.Parameters["c"];

                    if (macro.GetPosition() == PartMacroPosition.Final)
                    {
                        pt.X += macro.GetPart().GetPartProfileItem().Length;
                        // For height 300 the final point goes from Y = 150 to Y = −150.
                        pt.Y -= macro.GetPart().GetProfile().GetHeight();
                    }
                }
                else
                {
                    pt = new Point3D(0, -profile.GetHeight() / 2, profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                    // On every other plane, c is subtracted straight from the face offset.
                    pt.Z -= macro.Parameters["c"];

                    if (macro.GetPosition() == PartMacroPosition.Final)
                    {
                        pt.X += macro.GetPart().GetPartProfileItem().Length;
                        pt.Y += macro.GetPart().GetProfile().GetHeight();
                    }
                }

                PlanarSurface tmpPlane = Cam3DHelper.GetPlane(plane);

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                    tmpPlane.CS.TransformBy(tr);
                }

                Vector3D orientation = tmpPlane.CS.AxisX;
                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    // As for number 8, the tool points back along the bar at the final end.
                    orientation.Reverse();
                }

                // Only the label prefix Trench differs from number 8. The point and axis keys are
                // the same.
                fea_ref = new EwxReference("Trench: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", tmpPlane.CS.AxisZ), new EwxPoint("tool", orientation));

                fea_name = "Macro-" + plane.ToString();

                // w and O are copied as given. c was already used to place the point and is not
                // written.
                fea_notes.Add("w", macro.Parameters["w"]);

                fea_notes.Add("O", macro.Parameters["O"]);

                // The thickness is looked up for the plane at a default Point3D.
                fea_notes.Add("thickness", profile.GetThickness(new Point3D(), plane, false));

                fea_notes.Add("trench_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Middle));
            }
        }

        /// <summary>
        /// Builds a border reference for Group1 number 161. The guard repeats the dispatcher's
        /// checks, so other macros leave the feature unchanged.
        /// </summary>
        private void LoadMacro1_161(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group1 && macro.GetNumber() == 161)
            {
                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = PartPlane.FrontWeb;

                // The border always lies on the front web at the top of the section, whatever
                // plane the macro names.
                Point3D pt = new Point3D(0, profile.GetHeight() / 2, profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    // Only X moves at the final end. The point stays at the top of the section.
                    pt.X += macro.GetPart().GetPartProfileItem().Length;
                }

                PlanarSurface tmpPlane = Cam3DHelper.GetPlane(plane);

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                    tmpPlane.CS.TransformBy(tr);
                }

                // Unlike numbers 8 and 40, the tool direction is not reversed at the final end.
                Vector3D orientation = tmpPlane.CS.AxisX;

                fea_ref = new EwxReference("Border: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", tmpPlane.CS.AxisZ), new EwxPoint("tool", orientation));

                // The name becomes the macro's own name rather than a plane-based name.
                fea_name = macro.Name;

                fea_notes.Add("w", macro.Parameters["w"]);

                fea_notes.Add("thickness", profile.GetThickness(new Point3D(), plane, false));

                // border_point is fixed at Top, matching the point placed at +height/2.
                fea_notes.Add("border_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));
            }
        }

        private void LoadMacro1_506(PartMacro macro, Transformation3D tr = null)
        {
            PartProfileItem ppi = macro.GetPart().GetPartProfileItem();

            Profile profile = ppi.GetProfile();

            if (profile.Type == SectionType.I || profile.Type == SectionType.U)
            {
                // Type becomes Break here, replacing the Macro type the dispatcher set. ToString
                // still prints Break with the Macro type line.
                fea_type = FeatureType.Break;

                // The location starts at the origin and is moved to the chosen end after the cut
                // reference is created.
                EwxPoint pt = new EwxPoint("location", 0, 0, 0);

                // The four working values start as the raw H1, DRS, H2 and DS. Only one side is
                // changed below, depending on the sign of H.
                double width_partial_lenght = macro.Parameters["H1"];

                double angle_1 = macro.Parameters["DRS"];

                double height_1 = macro.Parameters["H2"];

                double angle_2 = macro.Parameters["DS"];

                double break_heigth = macro.Parameters["H"];

                // Stays 0 for a square break. It is only an intermediate and is not written to the
                // notes.
                double height_partial_lenght = 0d;

                // When H is zero the break is square and the partial height stays 0. Only then are
                // the raw parameters passed through unchanged.
                if (Math.Abs(break_heigth) > 0)
                {
                    // This is the part of the web left between the two inner offsets DRS and DS.
                    // For height 300 with DRS 20 and DS 30, it is 250.
                    double height = profile.GetHeight() - macro.Parameters["DRS"] - macro.Parameters["DS"];

                    // Since tan(atan2(h, H)) = h / H, dividing h by it gives back H for any
                    // nonzero h. For h 250 and H 40, the result is 40.
                    double alfa = Math.Atan2(height, macro.Parameters["H"]);
                    height_partial_lenght = height / Math.Tan(alfa);

                    // A negative H adds its length to the H2 side and recomputes that side's
                    // value. A positive H adds it to the H1 side instead.
                    if (break_heigth < 0)
                    {
                        // With H = −40, H2 = 100 and DS = 30, the H2 side grows to 140. Since
                        // tan(atan2(H2, DS)) is H2/DS, DS becomes 140 · 30 / 100 = 42, which keeps
                        // the DS-to-H2 ratio.
                        height_1 += Math.Abs(height_partial_lenght);

                        double alfa1 = Math.Atan2(macro.Parameters["H2"], macro.Parameters["DS"]);
                        angle_2 = height_1 / Math.Tan(alfa1);
                    }
                    else
                    {
                        // With H = 40, H1 = 100 and DRS = 20, H1 grows to 140 and DRS becomes 140
                        // · 20 / 100 = 28, which keeps the DRS-to-H1 ratio.
                        width_partial_lenght += Math.Abs(height_partial_lenght);

                        double alfa2 = Math.Atan2(macro.Parameters["H1"], macro.Parameters["DRS"]);
                        angle_1 = width_partial_lenght / Math.Tan(alfa2);
                    }
                }

                EwxCutReference cutRef = new EwxCutReference(fea_name, pt);

                // An initial cut sits at X = 0 on the top of the section. A final cut sits at the
                // bar length on the section axis.
                if (macro.GetPosition() == PartMacroPosition.Initial)
                {
                    fea_name = "ShortEdge1";

                    // Initial cuts get roll −90 and yaw 90, the same as a square front cut in
                    // LoadFromPartBreak.
                    cutRef.Roll = -90;
                    cutRef.Pitch = 0;
                    cutRef.Yaw = 90;

                    // For height 300 the initial point sits at X = 0, Y = 300.
                    pt.Y += ppi.GetProfile().GetHeight();
                }
                else
                {
                    fea_name = "ShortEdge0";

                    // The final point is set to the bar length and keeps Y at 0.
                    pt.X = ppi.Length;

                    // Final cuts get roll 90 and yaw 90, the same as a square back cut in
                    // LoadFromPartBreak.
                    cutRef.Roll = 90;
                    cutRef.Pitch = 0;
                    cutRef.Yaw = 90;
                }

                fea_ref = cutRef;

                // fea_name is overwritten with the macro name. The ShortEdge names set above only
                // survive as far as cutRef's label, which was already fixed from the constructor
                // name.
                fea_name = macro.Name;

                // On U sections the two sides are written in crossed order: H1 receives the
                // H2-side value and H2 the H1-side value, and likewise for DRS and DS.
                if (profile.Type == SectionType.U)
                {
                    fea_notes.Add("H1", height_1);
                    fea_notes.Add("DRS", angle_2);
                    fea_notes.Add("H2", width_partial_lenght);
                    fea_notes.Add("DS", angle_1);
                }
                else
                {
                    fea_notes.Add("H1", width_partial_lenght);
                    fea_notes.Add("DRS", angle_1);
                    fea_notes.Add("H2", height_1);
                    fea_notes.Add("DS", angle_2);
                }
            }
        }

        #endregion Macro 1

        #region Macro 2

        /// <summary>
        /// Builds a corner-notch reference for Group2 number 1 on the web or either flange. Only
        /// the point is placed. The two axes are fixed unit vectors chosen per plane and corner.
        /// </summary>
        private void LoadMacro2_1(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group2 && macro.GetNumber() == 1)
            {
                // These defaults remain, and no notch_point note is added, when the plane is not a
                // web or a flange or the corner is not one of the four cases.
                Point3D pt = new Point3D(0, 0, 0);

                Vector3D vect = Vector3D.AxisX;

                Vector3D orig_vect = Vector3D.AxisY;

                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = macro.GetPlane(SectionType.Unknown);

                // For web notches, top corners sit at +height/2 facing +Y, and bottom corners at
                // −height/2 facing −Y. Left and right give the same point, and the end is chosen
                // later by position.
                if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb)
                {
                    // Left and right corners give the same point here. Only the name chosen later
                    // tells them apart.
                    switch (macro.GetCornerPosition())
                    {
                        case PartMacroCornerPosition.TopLeft:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2, 0);

                                // Top corners point the x axis along −X and bottom corners along
                                // +X, on every plane.
                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.AxisY;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.TopRight:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2, 0);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.AxisY;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.BottomLeft:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2, 0);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.NegativeAxisY;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                        case PartMacroCornerPosition.BottomRight:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2, 0);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.NegativeAxisY;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                    }
                }
                else if (plane == PartPlane.TopFlange)
                {
                    switch (macro.GetCornerPosition())
                    {
                        case PartMacroCornerPosition.TopLeft:
                            {
                                // On the top flange the point sits mid-thickness of the flange.
                                // Top corners are on the −Z edge and bottom corners on the +Z
                                // edge.
                                pt = new Point3D(0, profile.GetHeight() / 2 - profile.GetFlangeThickness(true) / 2, -profile.GetWidth() / 2);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.NegativeAxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                        case PartMacroCornerPosition.TopRight:
                            {
                                // For height 300, flange thickness 16 and width 200, this point is
                                // (0, 142, −100).
                                pt = new Point3D(0, profile.GetHeight() / 2 - profile.GetFlangeThickness(true) / 2, -profile.GetWidth() / 2);
                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.NegativeAxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }

                        case PartMacroCornerPosition.BottomLeft:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2 - profile.GetFlangeThickness(true) / 2, profile.GetWidth() / 2);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.AxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.BottomRight:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2 - profile.GetFlangeThickness(true) / 2, profile.GetWidth() / 2);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.AxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                    }
                }
                else if (plane == PartPlane.BottomFlange)
                {
                    switch (macro.GetCornerPosition())
                    {
                        case PartMacroCornerPosition.TopLeft:
                            {
                                // The bottom flange mirrors the top flange: top corners are on +Z
                                // and bottom corners on −Z.
                                pt = new Point3D(0, -profile.GetHeight() / 2 + profile.GetFlangeThickness(true) / 2, profile.GetWidth() / 2);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.AxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.TopRight:
                            {
                                // For height 300, flange thickness 16 and width 200, this point is
                                // (0, −142, 100).
                                pt = new Point3D(0, -profile.GetHeight() / 2 + profile.GetFlangeThickness(true) / 2, profile.GetWidth() / 2);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.AxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.BottomLeft:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2 + profile.GetFlangeThickness(true) / 2, -profile.GetWidth() / 2);

                                vect = Vector3D.AxisX;
                                orig_vect = Vector3D.NegativeAxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                        case PartMacroCornerPosition.BottomRight:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2 + profile.GetFlangeThickness(true) / 2, -profile.GetWidth() / 2);

                                vect = Vector3D.AxisX;
                                orig_vect = Vector3D.NegativeAxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                    }
                }

                // Final notches move by the full bar length. The local X is 0 in every case, so
                // this places them at the far end.
                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    // For a bar of length 6000 the point moves to X = 6000.
                    pt.X += macro.GetPart().GetPartProfileItem().Length;
                }

                // Only the point is transformed. The orientation vectors stay in part axes.
                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                }

                // orig_vect becomes the z axis and vect becomes the x axis of the reference.
                fea_ref = new EwxReference("Notch Reference: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation_z", orig_vect), new EwxPoint("orientation_x", vect));

                fea_name = "Local1";
                // The diagonal corners TopLeft and BottomRight are named Local2, and the other two
                // Local1.
                if (macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft || macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
                {
                    fea_name = "Local2";
                }

                // l and h are copied unchanged. Only c depends on the plane.
                fea_notes.Add("l", macro.Parameters["l"]);

                if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb)
                {
                    // On webs c is written as given.
                    fea_notes.Add("c", macro.Parameters["c"]);
                }
                else
                {
                    // On flanges c is given from the centre line and converted to a distance from
                    // the flange edge. For width 200 and c 30, the note is 70.
                    fea_notes.Add("c", profile.GetWidth() / 2 - macro.Parameters["c"]);
                }

                fea_notes.Add("h", macro.Parameters["h"]);

                // The profile width is written on every plane.
                fea_notes.Add("profile_width", profile.GetWidth());
            }
        }

        /// <summary>
        /// Places the same corner points and axes as LoadMacro2_1 for Group2 number 2. Only the
        /// notes differ, with U, R and V in place of l, c and h.
        /// </summary>
        private void LoadMacro2_2(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group2 && macro.GetNumber() == 2)
            {
                Point3D pt = new Point3D(0, 0, 0);

                Vector3D vect = Vector3D.AxisX;

                Vector3D orig_vect = Vector3D.AxisY;

                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = macro.GetPlane(SectionType.Unknown);

                if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb)
                {
                    switch (macro.GetCornerPosition())
                    {
                        case PartMacroCornerPosition.TopLeft:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2, 0);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.AxisY;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.TopRight:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2, 0);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.AxisY;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.BottomLeft:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2, 0);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.NegativeAxisY;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                        case PartMacroCornerPosition.BottomRight:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2, 0);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.NegativeAxisY;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                    }
                }
                else if (plane == PartPlane.TopFlange)
                {
                    switch (macro.GetCornerPosition())
                    {
                        case PartMacroCornerPosition.TopLeft:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2 - profile.GetFlangeThickness(true) / 2, -profile.GetWidth() / 2);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.NegativeAxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                        case PartMacroCornerPosition.TopRight:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2 - profile.GetFlangeThickness(true) / 2, -profile.GetWidth() / 2);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.NegativeAxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }

                        case PartMacroCornerPosition.BottomLeft:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2 - profile.GetFlangeThickness(true) / 2, profile.GetWidth() / 2);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.AxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.BottomRight:
                            {
                                pt = new Point3D(0, profile.GetHeight() / 2 - profile.GetFlangeThickness(true) / 2, profile.GetWidth() / 2);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.AxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));
                                break;
                            }
                    }
                }
                else if (plane == PartPlane.BottomFlange)
                {
                    switch (macro.GetCornerPosition())
                    {
                        case PartMacroCornerPosition.TopLeft:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2 + profile.GetFlangeThickness(true) / 2, profile.GetWidth() / 2);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.AxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                                break;
                            }
                        case PartMacroCornerPosition.TopRight:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2 + profile.GetFlangeThickness(true) / 2, profile.GetWidth() / 2);

                                vect = Vector3D.NegativeAxisX;

                                orig_vect = Vector3D.AxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));
                                break;
                            }
                        case PartMacroCornerPosition.BottomLeft:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2 + profile.GetFlangeThickness(true) / 2, -profile.GetWidth() / 2);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.NegativeAxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                        case PartMacroCornerPosition.BottomRight:
                            {
                                pt = new Point3D(0, -profile.GetHeight() / 2 + profile.GetFlangeThickness(true) / 2, -profile.GetWidth() / 2);

                                vect = Vector3D.AxisX;

                                orig_vect = Vector3D.NegativeAxisZ;

                                fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                                break;
                            }
                    }
                }

                // Final notches move by the bar length, as in LoadMacro2_1.
                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    pt.X += macro.GetPart().GetPartProfileItem().Length;
                }

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                }

                fea_ref = new EwxReference("Notch Reference: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation_z", orig_vect), new EwxPoint("orientation_x", vect));

                // Corners TopLeft and BottomRight become Local2 and the other two become Local1,
                // as for number 1.
                fea_name = "Local1";
                if (macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft || macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
                {
                    fea_name = "Local2";
                }

                // U and V are copied unchanged. Only R is converted on flanges.
                fea_notes.Add("U", macro.Parameters["U"]);

                if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb)
                {
                    fea_notes.Add("R", macro.Parameters["R"]);
                }
                else
                {
                    // The same conversion is applied to R on flanges. For width 200 and R 40, the
                    // note is 60.
                    fea_notes.Add("R", profile.GetWidth() / 2 - macro.Parameters["R"]);
                }

                fea_notes.Add("V", macro.Parameters["V"]);

                fea_notes.Add("profile_width", profile.GetWidth());
            }
        }

        /// <summary>
        /// Builds a corner notch for Group2 number 4. The plane is not read: every point lies at Z
        /// = 0 at the top or bottom of the section, and the x axis is always +X.
        /// </summary>
        private void LoadMacro2_4(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group2 && macro.GetNumber() == 4)
            {
                Point3D pt = new Point3D(0, 0, 0);

                Vector3D vect = Vector3D.AxisX;

                // These defaults stay only when the corner is none of the four listed values.
                Vector3D orig_vect = Vector3D.AxisZ;

                Profile profile = macro.GetPart().GetProfile();

                // Both top corners face +Y and both bottom corners face −Y, yet both record the
                // Bottom reference point.
                switch (macro.GetCornerPosition())
                {
                    case PartMacroCornerPosition.TopLeft:
                    case PartMacroCornerPosition.TopRight:
                        {
                            // For height 300, top corners sit at Y = 150 and bottom corners at Y =
                            // −150.
                            pt = new Point3D(0, profile.GetHeight() / 2, 0);

                            vect = Vector3D.AxisX;
                            orig_vect = Vector3D.AxisY;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                            break;
                        }
                    case PartMacroCornerPosition.BottomLeft:
                    case PartMacroCornerPosition.BottomRight:
                        {
                            pt = new Point3D(0, -profile.GetHeight() / 2, 0);

                            vect = Vector3D.AxisX;

                            orig_vect = Vector3D.NegativeAxisY;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));
                            break;
                        }
                }

                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    // With X at 0 this mirrors the point to the bar length. Any nonzero X is
                    // measured back from that end.
                    pt.X = (macro.GetPart().GetPartProfileItem().Length - pt.X);
                }

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                }

                fea_ref = new EwxReference("Notch Reference: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation_z", orig_vect), new EwxPoint("orientation_x", vect));

                // As in numbers 1 and 2, TopLeft and BottomRight become Local2.
                fea_name = "Local1";
                if (macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft || macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
                {
                    fea_name = "Local2";
                }

                // p1, p2 and p3 are copied unchanged.
                fea_notes.Add("p1", macro.Parameters["p1"]);
                fea_notes.Add("p2", macro.Parameters["p2"]);
                fea_notes.Add("p3", macro.Parameters["p3"]);
                // The web thickness is read with true here, while several other loaders pass
                // false.
                fea_notes.Add("thickness", profile.GetWebThickness(true));
            }
        }

        /// <summary>
        /// Builds a front-web notch for Group2 number 5. Left corners stay at X = 0 with x along
        /// +X, and right corners sit at the bar length with x along −X.
        /// </summary>
        private void LoadMacro2_5_FrontWeb(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group2 && macro.GetNumber() == 5)
            {
                Point3D pt = new Point3D(0, 0, 0);

                Vector3D vect = Vector3D.AxisX;

                Vector3D orig_vect = Vector3D.AxisY;

                Profile profile = macro.GetPart().GetProfile();

                // Here the right corners are placed at the bar length directly, with X reversed.
                // There is no Final-position check in this loader.
                switch (macro.GetCornerPosition())
                {
                    case PartMacroCornerPosition.TopLeft:
                        {
                            pt = new Point3D(0, profile.GetHeight() / 2, 0);

                            vect = Vector3D.AxisX;

                            orig_vect = Vector3D.AxisY;

                            double flangeThickness = profile.GetTopFlangeThickness(true);

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                            break;
                        }

                    case PartMacroCornerPosition.TopRight:
                        {
                            // For a bar of length 6000 and height 300 this point is (6000, 150,
                            // 0).
                            pt = new Point3D(macro.GetPart().GetPartProfileItem().Length, profile.GetHeight() / 2, 0);

                            orig_vect = Vector3D.AxisY;

                            vect = Vector3D.NegativeAxisX;

                            double flangeThickness = profile.GetTopFlangeThickness(true);

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                            break;
                        }

                    case PartMacroCornerPosition.BottomLeft:
                        {
                            pt = new Point3D(0, -profile.GetHeight() / 2, 0);

                            vect = Vector3D.AxisX;

                            orig_vect = Vector3D.NegativeAxisY;

                            double flangeThickness = profile.GetBottomFlangeThickness(true);

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                            break;
                        }

                    case PartMacroCornerPosition.BottomRight:
                        {
                            pt = new Point3D(macro.GetPart().GetPartProfileItem().Length, -profile.GetHeight() / 2, 0);

                            vect = Vector3D.NegativeAxisX;

                            orig_vect = Vector3D.NegativeAxisY;

                            double flangeThickness = profile.GetBottomFlangeThickness(true);

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                            break;
                        }
                }

                // Only the point is transformed. Both axes stay in part axes.
                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                }

                fea_ref = new EwxReference("Notch Reference: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation_z", orig_vect), new EwxPoint("orientation_x", vect));

                // The name always states FrontWeb, since only front-web macros reach this loader.
                fea_name = "Macro-" + PartPlane.FrontWeb.ToString();

                fea_notes.Add("l", macro.Parameters["l"]);
                // The h parameter is written under the key Notch_width.
                fea_notes.Add("Notch_width", macro.Parameters["h"]);
            }
        }

        /// <summary>
        /// Places a notch at X = DS on the flange edge at Y = +height/2. Top corners use Z =
        /// +width/2 with z along +Z and x along −X. Bottom corners use Z = −width/2 with z along −Z
        /// and x along +X.
        /// </summary>
        private void LoadMacro2_5(PartMacro macro, Transformation3D tr = null)
        {
            // Only bottom-flange macros on M sections are handled. Other combinations leave the
            // feature without a reference.
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group2 && macro.GetNumber() == 5 && macro.GetPlane(SectionType.Unknown) == PartPlane.BottomFlange && macro.GetPart().GetProfile().Type == SectionType.M)
            {
                Point3D pt = new Point3D(0, 0, 0);

                Vector3D vect = Vector3D.AxisX;

                Vector3D orig_vect = Vector3D.AxisZ;

                Profile profile = macro.GetPart().GetProfile();

                PartMacroCornerPosition corner = macro.GetCornerPosition();

                switch (corner)
                {
                    case PartMacroCornerPosition.TopLeft:
                    case PartMacroCornerPosition.TopRight:
                        {
                            // X is offset by DS from the start. For a final macro it mirrors to
                            // length − DS, so for length 6000 and DS 80 the X is 5920.
                            pt = new Point3D(macro.Parameters["DS"], profile.GetHeight() / 2, profile.GetWidth() / 2);

                            vect = Vector3D.NegativeAxisX;
                            orig_vect = Vector3D.AxisZ;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));

                            break;
                        }
                    case PartMacroCornerPosition.BottomLeft:
                    case PartMacroCornerPosition.BottomRight:
                        {
                            pt = new Point3D(macro.Parameters["DS"], profile.GetHeight() / 2, -profile.GetWidth() / 2);

                            vect = Vector3D.AxisX;

                            orig_vect = Vector3D.NegativeAxisZ;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                            break;
                        }
                }

                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    pt.X = (macro.GetPart().GetPartProfileItem().Length - pt.X);
                }

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                }

                fea_ref = new EwxReference("Notch Reference: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation_z", orig_vect), new EwxPoint("orientation_x", vect));

                // The name always states the bottom flange, the only plane this loader accepts.
                fea_name = "Macro-" + PartPlane.BottomFlange.ToString();

                // l, h and ACF are copied unchanged. DS was used only for the point.
                fea_notes.Add("l", macro.Parameters["l"]);
                fea_notes.Add("h", macro.Parameters["h"]);
                fea_notes.Add("ACF", macro.Parameters["ACF"]);

                fea_notes.Add("thickness", profile.GetWebThickness(false));

                // The profile height is written as the parallelepiped height.
                fea_notes.Add("parallelepiped_height", profile.GetHeight());
            }
        }

        /// <summary>
        /// Builds a web notch for Group2 number 6 at X = r on the top or bottom of the section. The
        /// x axis is always +X, and z faces +Y for top corners and −Y for bottom corners.
        /// </summary>
        private void LoadMacro2_6(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group2 && macro.GetNumber() == 6)
            {
                Point3D pt = new Point3D(0, 0, 0);

                Vector3D vect = Vector3D.AxisX;

                Vector3D orig_vect = Vector3D.AxisY;

                Profile profile = macro.GetPart().GetProfile();

                PartMacroCornerPosition corner = macro.GetCornerPosition();

                switch (corner)
                {
                    case PartMacroCornerPosition.TopLeft:
                    case PartMacroCornerPosition.TopRight:
                        {
                            // X is offset by r. At the final end it becomes length − r, so for
                            // length 6000 and r 50 the X is 5950.
                            pt = new Point3D(macro.Parameters["r"], profile.GetHeight() / 2, 0);

                            orig_vect = Vector3D.AxisY;

                            vect = Vector3D.AxisX;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));
                            break;
                        }
                    case PartMacroCornerPosition.BottomLeft:
                    case PartMacroCornerPosition.BottomRight:
                        {
                            pt = new Point3D(macro.Parameters["r"], -profile.GetHeight() / 2, 0);

                            vect = Vector3D.AxisX;

                            orig_vect = Vector3D.NegativeAxisY;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                            break;
                        }
                }

                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    pt.X = (macro.GetPart().GetPartProfileItem().Length - pt.X);
                }

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                }

                fea_ref = new EwxReference("Notch Reference: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation_z", orig_vect), new EwxPoint("orientation_x", vect));

                // Every corner gets the name Local1. This loader has no Local2 case.
                fea_name = "Local1";

                // u, r and v are copied unchanged, and r was also used as the X offset.
                fea_notes.Add("u", macro.Parameters["u"]);
                fea_notes.Add("r", macro.Parameters["r"]);
                fea_notes.Add("v", macro.Parameters["v"]);
                fea_notes.Add("profile_width", macro.GetPart().GetProfile().GetWidth());
            }
        }

        /// <summary>
        /// Builds a web notch for Group2 number 8 on the −Z face of the web. All four corners share
        /// the axes, +X and −Y, and the Bottom reference note. Only Y changes between top and
        /// bottom.
        /// </summary>
        private void LoadMacro2_8(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group2 && macro.GetNumber() == 8)
            {
                Point3D pt = new Point3D(0, 0, 0);

                Vector3D vect = Vector3D.AxisX;

                Vector3D orig_vect = Vector3D.AxisZ;

                Profile profile = macro.GetPart().GetProfile();

                PartMacroCornerPosition corner = macro.GetCornerPosition();

                switch (corner)
                {
                    case PartMacroCornerPosition.TopLeft:
                        {
                            // All corners sit on the −Z web face, half the web thickness from the
                            // axis, and all face −Y.
                            pt = new Point3D(0, profile.GetHeight() / 2, -profile.GetWebThickness(false) / 2);

                            vect = Vector3D.AxisX;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                            orig_vect = Vector3D.NegativeAxisY;
                            break;
                        }
                    case PartMacroCornerPosition.TopRight:
                        {
                            pt = new Point3D(0, profile.GetHeight() / 2, -profile.GetWebThickness(false) / 2);

                            vect = Vector3D.AxisX;
                            orig_vect = Vector3D.NegativeAxisY;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));
                            break;
                        }

                    case PartMacroCornerPosition.BottomLeft:
                        {
                            // For height 300 and web thickness 10, bottom corners sit at (0, −150,
                            // −5).
                            pt = new Point3D(0, -profile.GetHeight() / 2, -profile.GetWebThickness(false) / 2);

                            vect = Vector3D.AxisX;

                            orig_vect = Vector3D.NegativeAxisY;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                            break;
                        }

                    case PartMacroCornerPosition.BottomRight:
                        {
                            pt = new Point3D(0, -profile.GetHeight() / 2, -profile.GetWebThickness(false) / 2);
                            vect = Vector3D.AxisX;

                            orig_vect = Vector3D.NegativeAxisY;

                            fea_notes.Add("notch_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));

                            break;
                        }
                }

                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    // X is 0 for every corner, so final notches land exactly at the bar length.
                    pt.X = (macro.GetPart().GetPartProfileItem().Length - pt.X);
                }

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                }

                fea_ref = new EwxReference("Notch Reference: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation_z", orig_vect), new EwxPoint("orientation_x", vect));

                fea_name = "Macro-" + (PartPlane.FrontWeb).ToString();
                // The diagonal corners TopLeft and BottomRight are named after the back web, and
                // the others after the front web.
                if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight || macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft)
                {
                    fea_name = "Macro-" + (PartPlane.BackWeb).ToString();
                }

                // s and z are copied unchanged.
                fea_notes.Add("s", macro.Parameters["s"]);
                fea_notes.Add("z", macro.Parameters["z"]);
                // The web thickness, read with true, is written as the parallelepiped height.
                fea_notes.Add("parallelepiped_height", profile.GetWebThickness(true));
            }
        }

        #endregion Macro 2

        #region Macro 3

        /// <summary>
        /// Builds a hole reference for Group3 number 1. AB gives the position along the bar, and S
        /// gives the offset across the face, measured from the bottom on webs and across the width
        /// on flanges.
        /// </summary>
        private void LoadMacro3_1(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group3 && macro.GetNumber() == 1)
            {
                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = macro.GetPlane(SectionType.Unknown);

                // A ZB within 0.01 of 1 forces the back web, whatever plane the macro states.
                if (Math.Abs(macro.Parameters["ZB"] - 1) < 0.01)
                {
                    plane = PartPlane.BackWeb;
                }

                // This default places the point at height S above the bottom on the face plane.
                // The flange cases below replace it.
                Point3D pt = new Point3D(macro.Parameters["AB"], macro.Parameters["S"] - profile.GetHeight() / 2, profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                // On a web with height 300 and S 100, the default point keeps Y = 100 − 150 = −50.
                // Only the two flange cases below replace it.
                switch (plane)
                {
                    case PartPlane.TopFlange:
                        {
                            if (profile.Type == SectionType.I)
                            {
                                // The fifth character of the macro name picks the flange side, so
                                // names shorter than five characters throw.
                                if (macro.Name.ToCharArray()[4] == 'B')
                                {
                                    pt = new Point3D(macro.Parameters["AB"], profile.GetHeight() / 2, -macro.Parameters["S"]);
                                }
                                else
                                {
                                    pt = new Point3D(macro.Parameters["AB"], profile.GetHeight() / 2, macro.Parameters["S"]);
                                }
                            }
                            else if (macro.Name.ToCharArray()[4] == 'B')
                            {
                                // On other sections a B keeps Z = +S, while any other letter
                                // measures S from the +Z edge. Width 200 and S 30 give Z = 70.
                                pt = new Point3D(macro.Parameters["AB"], profile.GetHeight() / 2, macro.Parameters["S"]);
                            }
                            else
                            {
                                pt = new Point3D(macro.Parameters["AB"], profile.GetHeight() / 2, profile.GetWidth() / 2 - macro.Parameters["S"]);
                            }

                            break;
                        }
                    case PartPlane.BottomFlange:
                        {
                            if (profile.Type == SectionType.I)
                            {
                                if (macro.Name.ToCharArray()[4] == 'B')
                                {
                                    pt = new Point3D(macro.Parameters["AB"], -profile.GetHeight() / 2, -macro.Parameters["S"]);
                                }
                                else
                                {
                                    pt = new Point3D(macro.Parameters["AB"], -profile.GetHeight() / 2, macro.Parameters["S"]);
                                }
                            }
                            else if (macro.Name.ToCharArray()[4] == 'B')
                            {
                                // This case places the point at +height/2 even though it is the
                                // bottom flange.
                                pt = new Point3D(macro.Parameters["AB"], profile.GetHeight() / 2, -profile.GetWidth() / 2 + macro.Parameters["S"]);
                            }
                            else
                            {
                                // Without a B, S is measured from the +Z edge at the bottom of the
                                // section.
                                pt = new Point3D(macro.Parameters["AB"], -profile.GetHeight() / 2, profile.GetWidth() / 2 - macro.Parameters["S"]);
                            }

                            break;
                        }
                }

                // The plane here may be the forced back web, so the axes agree with the point.
                PlanarSurface tmpPlane = Cam3DHelper.GetPlane(plane);

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                    tmpPlane.CS.TransformBy(tr);
                }

                // Unlike Group1 numbers 8 and 40, the tool axis is never reversed, since this
                // loader has no final-end case.
                fea_ref = new EwxReference("Hole: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", tmpPlane.CS.AxisZ), new EwxPoint("tool", tmpPlane.CS.AxisX));

                // Flange holes are named Local0 and web holes Local1.
                fea_name = "Local1";
                if (plane == PartPlane.TopFlange)
                {
                    fea_name = "Local0";
                }
                else if (plane == PartPlane.BottomFlange)
                {
                    fea_name = "Local0";
                }

                fea_notes.Add("thickness", profile.GetThickness(new Point3D(), plane, false));

                // The note holds the radius. For DF 22 it is 11.
                fea_notes.Add("parallelepiped_radius", macro.Parameters["DF"] / 2);

                // DIM values 0, 1 and 2 map to Bottom, Top and Middle. Any other value adds no
                // reference-point note.
                if (macro.Parameters["DIM"] == 0)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));
                }
                else if (macro.Parameters["DIM"] == 1)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));
                }
                else if (macro.Parameters["DIM"] == 2)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Middle));
                }
            }
        }

        /// <summary>
        /// Builds a hole reference for Group3 number 2. It uses the same plane and point rules as
        /// number 1, but IZ gives the position along the bar and ANG adds a rotation of the axes.
        /// </summary>
        private void LoadMacro3_2(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group3 && macro.GetNumber() == 2)
            {
                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = macro.GetPlane(SectionType.Unknown);

                if (Math.Abs(macro.Parameters["ZB"] - 1) < 0.01)
                {
                    plane = PartPlane.BackWeb;
                }

                // ANG is in degrees and is converted with DegreesToRadians before the rotation.
                double paral_rot = macro.Parameters["ANG"];

                // On a web with height 300 and S 100, this default point has Y = −50. Only the
                // flange cases replace it.
                Point3D pt = new Point3D(macro.Parameters["IZ"], macro.Parameters["S"] - profile.GetHeight() / 2, profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                switch (plane)
                {
                    case PartPlane.TopFlange:
                        {
                            if (profile.Type == SectionType.I)
                            {
                                if (macro.Name.ToCharArray()[4] == 'B')
                                {
                                    pt = new Point3D(macro.Parameters["IZ"], profile.GetHeight() / 2, -macro.Parameters["S"]);
                                }
                                else
                                {
                                    pt = new Point3D(macro.Parameters["IZ"], profile.GetHeight() / 2, macro.Parameters["S"]);
                                }
                            }
                            else if (macro.Name.ToCharArray()[4] == 'B')
                            {
                                pt = new Point3D(macro.Parameters["IZ"], profile.GetHeight() / 2, macro.Parameters["S"]);
                            }
                            else
                            {
                                pt = new Point3D(macro.Parameters["IZ"], profile.GetHeight() / 2, profile.GetWidth() / 2 - macro.Parameters["S"]);
                            }

                            break;
                        }
                    case PartPlane.BottomFlange:
                        {
                            if (profile.Type == SectionType.I)
                            {
                                if (macro.Name.ToCharArray()[4] == 'B')
                                {
                                    pt = new Point3D(macro.Parameters["IZ"], -profile.GetHeight() / 2, -macro.Parameters["S"]);
                                }
                                else
                                {
                                    pt = new Point3D(macro.Parameters["IZ"], -profile.GetHeight() / 2, macro.Parameters["S"]);
                                }
                            }
                            else if (macro.Name.ToCharArray()[4] == 'B')
                            {
                                pt = new Point3D(macro.Parameters["IZ"], profile.GetHeight() / 2, -profile.GetWidth() / 2 + macro.Parameters["S"]);
                            }
                            else
                            {
                                pt = new Point3D(macro.Parameters["IZ"], -profile.GetHeight() / 2, profile.GetWidth() / 2 - macro.Parameters["S"]);
                            }

                            break;
                        }
                }

                PlanarSurface tmpPlane = Cam3DHelper.GetPlane(plane);

                // Repeating the ZB test keeps the surface on the back web, matching the plane
                // forced above.
                if (Math.Abs(macro.Parameters["ZB"] - 1) < 0.01)
                {
                    tmpPlane = Cam3DHelper.GetPlane(PartPlane.BackWeb);
                }

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                    tmpPlane.CS.TransformBy(tr);

                    // The rotation axis passes through the already transformed point, so it runs
                    // after pt is moved to world space. It is applied only when tr is given.
                    tmpPlane.CS.TransformBy(new Transformation3D(new Rotation3D(tmpPlane.CS.AxisZ, t.DegreesToRadians(paral_rot), pt).Matrix));
                }

                fea_ref = new EwxReference("Hole: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", tmpPlane.CS.AxisZ), new EwxPoint("tool", tmpPlane.CS.AxisX));

                // Every plane gets Local1 here, unlike number 1, which names flange holes Local0.
                fea_name = "Local1";

                // Missing or non-numeric values become 0 in the notes.
                fea_notes.Add("DF", ObjectExtensions.ToDouble(macro.Parameters["DF"], 0d));
                fea_notes.Add("L", ObjectExtensions.ToDouble(macro.Parameters["L"], 0d));
                fea_notes.Add("thickness", profile.GetThickness(new Point3D(), plane, false));
                fea_notes.Add("W", ObjectExtensions.ToDouble(macro.Parameters["W"], 0d));

                // DIM is tested in the order 1, 0, 2, but only one value can match, so the result
                // equals number 1's mapping.
                if (macro.Parameters["DIM"] == 1)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));
                }
                else if (macro.Parameters["DIM"] == 0)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));
                }
                else if (macro.Parameters["DIM"] == 2)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Middle));
                }
            }
        }

        /// <summary>
        /// Builds a hole reference for Group3 number 3. VS gives the position along the bar, AZ the
        /// offset across the face, and PA the rotation of the axes about the normal.
        /// </summary>
        private void LoadMacro3_3(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group3 && macro.GetNumber() == 3)
            {
                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = macro.GetPlane(SectionType.Unknown);

                if (Math.Abs(macro.Parameters["ZB"] - 1) < 0.01)
                {
                    plane = PartPlane.BackWeb;
                }

                double paral_rot = macro.Parameters["PA"];

                // On a web with height 300 and AZ 120, the default point has Y = 120 − 150 = −30.
                Point3D pt = new Point3D(macro.Parameters["VS"], macro.Parameters["AZ"] - profile.GetHeight() / 2, profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                switch (plane)
                {
                    case PartPlane.TopFlange:
                        {
                            if (profile.Type == SectionType.I)
                            {
                                if (macro.Name.ToCharArray()[4] == 'B')
                                {
                                    pt = new Point3D(macro.Parameters["VS"], profile.GetHeight() / 2, -macro.Parameters["AZ"]);
                                }
                                else
                                {
                                    pt = new Point3D(macro.Parameters["VS"], profile.GetHeight() / 2, macro.Parameters["AZ"]);
                                }
                            }
                            else if (macro.Name.ToCharArray()[4] == 'B')
                            {
                                pt = new Point3D(macro.Parameters["VS"], profile.GetHeight() / 2, macro.Parameters["AZ"]);
                            }
                            else
                            {
                                pt = new Point3D(macro.Parameters["VS"], profile.GetHeight() / 2, profile.GetWidth() / 2 - macro.Parameters["AZ"]);
                            }

                            break;
                        }
                    case PartPlane.BottomFlange:
                        {
                            if (profile.Type == SectionType.I)
                            {
                                if (macro.Name.ToCharArray()[4] == 'B')
                                {
                                    pt = new Point3D(macro.Parameters["VS"], -profile.GetHeight() / 2, -macro.Parameters["AZ"]);
                                }
                                else
                                {
                                    pt = new Point3D(macro.Parameters["VS"], -profile.GetHeight() / 2, macro.Parameters["AZ"]);
                                }
                            }
                            else if (macro.Name.ToCharArray()[4] == 'B')
                            {
                                pt = new Point3D(macro.Parameters["VS"], profile.GetHeight() / 2, -profile.GetWidth() / 2 + macro.Parameters["AZ"]);
                            }
                            else
                            {
                                pt = new Point3D(macro.Parameters["VS"], -profile.GetHeight() / 2, profile.GetWidth() / 2 - macro.Parameters["AZ"]);
                            }

                            break;
                        }
                }

                PlanarSurface tmpPlane = Cam3DHelper.GetPlane(plane);

                // When ZB is about 1, the back web surface replaces the one already taken, as in
                // number 2.
                if (Math.Abs(macro.Parameters["ZB"] - 1) < 0.01)
                {
                    tmpPlane = Cam3DHelper.GetPlane(PartPlane.BackWeb);
                }

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                    tmpPlane.CS.TransformBy(tr);

                    // As in number 2, the rotation axis passes through the transformed point.
                    tmpPlane.CS.TransformBy(new Transformation3D(new Rotation3D(tmpPlane.CS.AxisZ, t.DegreesToRadians(paral_rot), pt).Matrix));
                }

                fea_ref = new EwxReference("Hole: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", tmpPlane.CS.AxisZ), new EwxPoint("tool", tmpPlane.CS.AxisX));

                // Every plane is named Local1.
                fea_name = "Local1";

                fea_notes.Add("DI", macro.Parameters["DI"]);
                fea_notes.Add("thickness", profile.GetThickness(new Point3D(), plane, false));
                fea_notes.Add("L", macro.Parameters["L"]);

                if (macro.Parameters["DIM"] == 0)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Bottom));
                }
                else if (macro.Parameters["DIM"] == 1)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Top));
                }
                else if (macro.Parameters["DIM"] == 2)
                {
                    fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Middle));
                }
            }
        }

        /// <summary>
        /// Builds a chamfer reference for Group3 number 23 at X = AT. Webs keep the default point
        /// at the top of the section at the face offset, and only the top flange replaces it.
        /// </summary>
        private void LoadMacro3_23(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group3 && macro.GetNumber() == 23)
            {
                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = macro.GetPlane(SectionType.Unknown);

                // The default Y is +height/2, so web chamfers sit at the top of the section.
                Point3D pt = new Point3D(macro.Parameters["AT"], macro.GetPart().GetProfile().GetHeight() / 2, profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                switch (plane)
                {
                    case PartPlane.TopFlange:
                        {
                            // On the top flange the point sits one web thickness below the top, on
                            // the −Z edge.
                            pt = new Point3D(macro.Parameters["AT"], profile.GetHeight() / 2 - profile.GetWebThickness(false), -profile.GetWidth() / 2);

                            break;
                        }

                    default:
                        {
                            break;
                        }
                }

                PlanarSurface tmpPlane = Cam3DHelper.GetPlane(plane);

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                    tmpPlane.CS.TransformBy(tr);
                }

                // The plane normal is the orientation and its X axis the tool, both taken after
                // the transform.
                Vector3D orientation = tmpPlane.CS.AxisZ;

                fea_ref = new EwxReference("Chamfer: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", orientation), new EwxPoint("tool", tmpPlane.CS.AxisX));

                // Every plane is named Local0.
                fea_name = "Local0";

                // l and A are copied unchanged. AT was used only for the point.
                fea_notes.Add("l", macro.Parameters["l"]);
                fea_notes.Add("A", macro.Parameters["A"]);
                fea_notes.Add("thickness", profile.GetThickness(new Point3D(), plane, false));

                // chamfer_point is fixed at Middle.
                fea_notes.Add("chamfer_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Middle));
            }
        }

        /// <summary>
        /// Builds a slot reference for Group3 number 41 at X = AB. S is measured down from the top
        /// on webs, or in from the +Z edge on the top flange, and ESP gives a rotation in degrees.
        /// </summary>
        private void LoadMacro3_41(PartMacro macro, Transformation3D tr = null)
        {
            if (macro != null && macro.GetGroup() == PartMacroGroup.Group3 && macro.GetNumber() == 41)
            {
                Profile profile = macro.GetPart().GetProfile();

                PartPlane plane = macro.GetPlane(SectionType.Unknown);

                // ESP is negated for every plane except the top flange, where the second negation
                // restores its sign. The note records the value actually used.
                double paral_rot = macro.Parameters["ESP"] * -1;

                // For height 300 and S 40, a web slot sits at Y = 150 − 40 = 110.
                Point3D pt = new Point3D(macro.Parameters["AB"], macro.GetPart().GetProfile().GetHeight() / 2 - macro.Parameters["S"], profile.GetFace3D(plane, 1, 0).GetPlane(true).Point.Z);

                switch (plane)
                {
                    case PartPlane.TopFlange:
                        {
                            paral_rot *= -1;

                            // For width 200 and S 40, the top-flange slot sits at Z = 60 at the
                            // top of the section.
                            pt = new Point3D(macro.Parameters["AB"], profile.GetHeight() / 2, profile.GetWidth() / 2 - macro.Parameters["S"]);

                            break;
                        }

                    default:
                        {
                            break;
                        }
                }

                PlanarSurface tmpPlane = Cam3DHelper.GetPlane(plane);

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                    tmpPlane.CS.TransformBy(tr);

                    // Unlike LoadMacro3_2, the rotation axis passes through the origin. Only the
                    // axes turn, so the point is not affected.
                    tmpPlane.CS.TransformBy(new Transformation3D(new Rotation3D(tmpPlane.CS.AxisZ, t.DegreesToRadians(paral_rot)).Matrix));
                }

                // The label starts with Slot, and the axes are the rotated plane axes.
                fea_ref = new EwxReference("Slot: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", tmpPlane.CS.AxisZ), new EwxPoint("tool", tmpPlane.CS.AxisX));

                fea_name = "Local0";

                fea_notes.Add("l", macro.Parameters["l"]);
                fea_notes.Add("RA", macro.Parameters["RA"]);
                fea_notes.Add("thickness", profile.GetThickness(new Point3D(), plane, false));
                // With ESP 15, web slots rotate by −15° and record −15, while top-flange slots
                // rotate by 15° and record 15.
                fea_notes.Add("ESP", paral_rot);

                fea_notes.Add("slot_point", (int)EwxHelper.ToEwxReference(PartHoleReference.Middle));
            }
        }

        #endregion Macro 3

        #endregion Macro Loaders

        #region Hole Loaders

        /// <summary>
        /// Builds a flare reference from a hole whose first option is a countersink. It checks the
        /// option again, so a call with any other hole leaves the feature unchanged.
        /// </summary>
        private void LoadCounterSink(PartHole hole, Transformation3D tr = null)
        {
            PartHoleOption option = hole?.Options?.FirstOrDefault();

            if (option != null && option.Type == PartHoleOptionType.Countersink)
            {
                // Flare features print no type line in ToString, only the reference and notes.
                fea_type = FeatureType.Flare;

                // The first point is cloned so transforming it does not move the hole's own
                // geometry. The hole needs at least one point.
                Point3D pt = hole.GetPoints().First().Clone() as Point3D;

                PlanarSurface plane = Cam3DHelper.GetPlane(hole.Plane);

                if (tr != null)
                {
                    pt.TransformBy(tr.Matrix);
                    plane.CS.TransformBy(tr);

                    // The hole angle turns the tool axis about the plane normal, and only when a
                    // world transform is given.
                    plane.CS.TransformBy(new Transformation3D(new Rotation3D(plane.CS.AxisZ, t.DegreesToRadians(hole.Angle)).Matrix));
                }

                // The point is stored under load_point and the axes under orientation_z and
                // orientation_x, unlike the coord, orientation and tool keys of normal holes.
                fea_ref = new EwxReference("Flare: " + fea_name, new EwxPoint("load_point", pt), new EwxPoint("orientation_z", plane.CS.AxisZ), new EwxPoint("orientation_x", plane.CS.AxisX));

                // Every countersink is named Local0.
                fea_name = "Local0";

                // The countersink diameter is written as parallelepiped_width, and its depth as
                // width.
                fea_notes.Add("parallelepiped_width", option.Diameter);

                fea_notes.Add("width", option.Depth);
            }
        }

        /// <summary>
        /// Builds a hole reference for any hole that is not a first-position countersink. The hole
        /// must not be null and must have at least one point.
        /// </summary>
        private void LoadNormalHole(PartHole hole, Transformation3D tr = null)
        {
            // Normal holes get the Macro type, so ToString prints them with the Macro type line.
            fea_type = FeatureType.Macro;

            // The name is set before the reference is built, so the label reads Hole: Local1
            // instead of the constructor name. A rectangle renamed to Local0 below still carries
            // that label.
            fea_name = "Local1";

            // The clone keeps the hole's own first point in place when the copy is transformed.
            Point3D pt = hole.GetPoints().First().Clone() as Point3D;

            PlanarSurface plane = Cam3DHelper.GetPlane(hole.Plane);

            if (tr != null)
            {
                pt.TransformBy(tr.Matrix);
                plane.CS.TransformBy(tr);

                // As for countersinks, the hole angle rotates the axes about the transformed
                // normal, and only when tr is given.
                plane.CS.TransformBy(new Transformation3D(new Rotation3D(plane.CS.AxisZ, t.DegreesToRadians(hole.Angle)).Matrix));
            }

            double depth = hole.Depth;
            // A depth below 0.0001 is treated as through, so the material thickness at that plane
            // is used instead.
            if (depth < 0.0001)
            {
                // For a through hole with depth 0 in material 12 thick at that plane, the width
                // note becomes 12.
                depth = hole.GetPart().GetProfile().GetThickness(new Point3D(), hole.Plane, false);
            }

            fea_ref = new EwxReference("Hole: " + fea_name, new EwxPoint("coord", pt), new EwxPoint("orientation", plane.CS.AxisZ), new EwxPoint("tool", plane.CS.AxisX));

            // The length is written first and is corrected below for rectangles.
            fea_notes.Add("parallelepiped_length", hole.Length);

            // The depth, or the thickness for through holes, is written under the key width.
            fea_notes.Add("width", depth);

            // For diameter 22 the radius note is 11.
            fea_notes.Add("parallelepiped_radius", hole.Diameter / 2);

            // The reference-point note comes from the hole's own RefPoints, not from a fixed value
            // as in the macro loaders.
            fea_notes.Add("parallelepiped_point", (int)EwxHelper.ToEwxReference(hole.RefPoints.Reference));

            // Rectangular holes grow by one diameter in each direction to account for the rounded
            // ends. For width 40, length 60 and diameter 20, the notes become 60 and 80.
            if (hole.Geometry == PartHoleGeometry.Rectangle)
            {
                // Rectangular holes are renamed Local0 after the reference label was built.
                fea_name = "Local0";

                fea_notes.Add("parallelepiped_width", hole.Width + hole.Diameter);

                // This overwrites the length note added above rather than adding a second entry.
                fea_notes["parallelepiped_length"] = hole.Length + hole.Diameter;
            }
        }

        #endregion Hole Loaders
    }
}
