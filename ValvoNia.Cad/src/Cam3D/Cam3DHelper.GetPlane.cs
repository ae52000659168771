/*
 * Classifies one face of a 3D part as a named plane of its cross-section (front or back web, outer
 * or internal top or bottom flange) and returns Unknown when nothing matches. The profile's
 * section type picks a case; each case checks whether the face normal lines up with the Z or Y
 * axis and then compares one coordinate of the face outline's first start point with offsets built
 * from the profile's dimensions, within 0.01. Checks run in a fixed order and the first match
 * returns, so order decides ties. Plates alone have a deformed mode that can use normals supplied
 * by a PartDeformation.
 */
using System;

namespace ValvoNia.Cad.Cam3D
{
    public static partial class Cam3DHelper
    {
        public static PartPlane GetPlane(ValvoNia.Cad.Geometry.Geometry3D.Face3D face, ValvoNia.Cad.Cam3D.BaseData.Profile profile, bool isDeformed = false, PartData.PartDeformation def = null)
        {
            // A deformation object is only required when isDeformed is true; otherwise def may
            // stay null and is never read.
            if (face == null) { throw new ArgumentNullException(nameof(face)); }
            if (profile == null) { throw new ArgumentNullException(nameof(profile)); }
            if (isDeformed && def == null) { throw new ArgumentNullException(nameof(def)); }

            // An Unknown section type or a face with no normal skips every test and falls through
            // to the final Unknown result.
            if (profile.Type != ValvoNia.Cad.Cam3D.SectionType.Unknown)
            {
                if (face.Normal != null)
                {
                    var a = face.Normal;
                    var o = profile.Type;

                    // Only the start point of the outline's first curve is tested, so the outline
                    // must hold at least one curve, and a face whose first curve starts off the
                    // plane's offset is not matched even if other points lie on it.
                    ValvoNia.Cad.Geometry.Geometry3D.Point3D p = face.Outline.Curves[0].StartPoint;

                    // Each case casts profile to the class that matches its Type, so Type and the
                    // runtime class of profile must agree for the cast to succeed.
                    switch (o)
                    {
                        case ValvoNia.Cad.Cam3D.SectionType.Plate:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.Plate_Profile plate = (ValvoNia.Cad.Cam3D.BaseData.Plate_Profile)profile;

                                // An undeformed plate is matched only by position: the normal must
                                // line up with Z, then the start point's Z picks the side, e.g.
                                // with A = 10 a point at Z = 4.995 gives FrontWeb and Z = -5 gives
                                // BackWeb.
                                if (!isDeformed)
                                {
                                    // Breaking out of the case when the normal is not along Z
                                    // sends every other face of an undeformed plate to Unknown.
                                    if (!ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001)) { break; }
                                    if (Math.Abs(p.Z - plate.A / 2) < 0.01) { return PartPlane.FrontWeb; }
                                    if (Math.Abs(p.Z + plate.A / 2) < 0.01) { return PartPlane.BackWeb; }
                                }
                                else
                                {
                                    // In deformed mode only faces whose normal has almost no Y
                                    // part (under 0.01) are considered; here the sign of the
                                    // normal, not a coordinate, decides front or back.
                                    if (Math.Abs(a.Y) < 0.01)
                                    {
                                        int i;

                                        // With valid deformation data the reference normal comes
                                        // from the deformed face found at the outline's midpoint,
                                        // so a bent plate's webs can still be told apart where
                                        // they no longer face Z.
                                        if (def.IsValid())
                                        {
                                            i = def.GetFaceIndex(face.Outline.MidPoint);
                                            // GetFaceIndex returning -1 means no matching face, in
                                            // which case no reference normal is requested and the
                                            // face stays Unknown.
                                            var v = i > -1 ? def.GetNormal(i, true) : null;
                                            if (v != null)
                                            {
                                                // The normal must point the same way as the
                                                // reference to be FrontWeb and the opposite way to
                                                // be BackWeb; the tolerance is 0.001 on the vectors.
                                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreCoincident(a, v, 0.001)) { return PartPlane.FrontWeb; }
                                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreCoincident(a, -1 * v, 0.001)) { return PartPlane.BackWeb; }
                                            }
                                        }
                                        else
                                        {
                                            // Without valid deformation data the plate falls back
                                            // to comparing the normal with +Z for FrontWeb and -Z
                                            // for BackWeb.
                                            if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreCoincident(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001)) { return PartPlane.FrontWeb; }
                                            if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreCoincident(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.NegativeAxisZ, 0.001)) { return PartPlane.BackWeb; }
                                        }
                                    }
                                }

                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.I:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.I_Profile i = (ValvoNia.Cad.Cam3D.BaseData.I_Profile)profile;

                                double t = 0;

                                if (i.SubType == ValvoNia.Cad.Cam3D.SectionSubType.I3) { t = ((ValvoNia.Cad.Cam3D.BaseData.I3_Profile)profile).E1; } else { t = i.E; }

                                // The Z test runs before the Y test, so a face whose normal lines
                                // up with Z is never checked against the flange offsets.
                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001))
                                {
                                    if (Math.Abs(p.Z - i.A / 2) < 0.01) { return PartPlane.FrontWeb; }
                                    if (Math.Abs(p.Z + i.A / 2) < 0.01) { return PartPlane.BackWeb; }
                                }

                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisY, 0.001))
                                {
                                    // The outer flange offsets are checked before the internal
                                    // ones, e.g. with H = 200 and E = 10 a point at Y = 100 gives
                                    // TopFlange and Y = 90 gives InternalTopFlange.
                                    if (Math.Abs(p.Y - i.H / 2) < 0.01) { return PartPlane.TopFlange; }
                                    if (Math.Abs(p.Y + i.H / 2) < 0.01) { return PartPlane.BottomFlange; }
                                    if (Math.Abs(p.Y - (i.H / 2 - i.E)) < 0.01) { return PartPlane.InternalTopFlange; }
                                    if (Math.Abs(p.Y + (i.H / 2 - t)) < 0.01) { return PartPlane.InternalBottomFlange; }
                                }

                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.U:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.U_Profile u = (ValvoNia.Cad.Cam3D.BaseData.U_Profile)profile;

                                // U, L and C sections measure both webs from the +B/2 side, so the
                                // back web sits at B/2 - A rather than at -B/2.
                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001))
                                {
                                    if (Math.Abs(p.Z - u.B / 2) < 0.01) { return PartPlane.FrontWeb; }
                                    // For example B = 50 and A = 6 put FrontWeb at Z = 25 and
                                    // BackWeb at Z = 19.
                                    if (Math.Abs(p.Z - (u.B / 2 - u.A)) < 0.01) { return PartPlane.BackWeb; }
                                }

                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisY, 0.001))
                                {
                                    if (Math.Abs(p.Y - u.H / 2) < 0.01) { return PartPlane.TopFlange; }
                                    if (Math.Abs(p.Y + u.H / 2) < 0.01) { return PartPlane.BottomFlange; }
                                    if (Math.Abs(p.Y - (u.H / 2 - u.E)) < 0.01) { return PartPlane.InternalTopFlange; }
                                    if (Math.Abs(p.Y + (u.H / 2 - u.E)) < 0.01) { return PartPlane.InternalBottomFlange; }
                                }

                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.L:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.L_Profile l = (ValvoNia.Cad.Cam3D.BaseData.L_Profile)profile;

                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001))
                                {
                                    if (Math.Abs(p.Z - l.B / 2) < 0.01) { return PartPlane.FrontWeb; }
                                    if (Math.Abs(p.Z - (l.B / 2 - l.A)) < 0.01) { return PartPlane.BackWeb; }
                                }

                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisY, 0.001))
                                {
                                    if (Math.Abs(p.Y - l.H / 2) < 0.01) { return PartPlane.TopFlange; }
                                    // The L bottom flange is placed A below the top flange at H/2
                                    // - A, so an L has no match at -H/2.
                                    if (Math.Abs(p.Y - (l.H / 2 - l.A)) < 0.01) { return PartPlane.BottomFlange; }
                                }

                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.M:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.M_Profile m = (ValvoNia.Cad.Cam3D.BaseData.M_Profile)profile;

                                // M sections recognise the two webs and the two outer flanges
                                // symmetrically about zero, with no internal flange tests.
                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001))
                                {
                                    if (Math.Abs(p.Z - m.B / 2) < 0.01) { return PartPlane.FrontWeb; }
                                    if (Math.Abs(p.Z + m.B / 2) < 0.01) { return PartPlane.BackWeb; }
                                }

                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisY, 0.001))
                                {
                                    if (Math.Abs(p.Y - m.H / 2) < 0.01) { return PartPlane.TopFlange; }
                                    if (Math.Abs(p.Y + m.H / 2) < 0.01) { return PartPlane.BottomFlange; }
                                }

                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.B:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.B_Profile b = (ValvoNia.Cad.Cam3D.BaseData.B_Profile)profile;

                                // B, FB and HB sections share the plate's undeformed rule: only
                                // Z-facing faces at plus or minus half a width are named.
                                if (!ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001)) { break; }

                                if (Math.Abs(p.Z - b.A / 2) < 0.01) { return PartPlane.FrontWeb; }
                                if (Math.Abs(p.Z + b.A / 2) < 0.01) { return PartPlane.BackWeb; }

                                break;
                            }
                        // These section types have no rules, so every face of them returns
                        // Unknown.
                        case ValvoNia.Cad.Cam3D.SectionType.RU:
                        case ValvoNia.Cad.Cam3D.SectionType.RO:
                            {
                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.FB:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.FB_Profile fb = (ValvoNia.Cad.Cam3D.BaseData.FB_Profile)profile;

                                if (!ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001)) { break; }

                                if (Math.Abs(p.Z - fb.A / 2) < 0.01) { return PartPlane.FrontWeb; }
                                if (Math.Abs(p.Z + fb.A / 2) < 0.01) { return PartPlane.BackWeb; }

                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.HB:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.HB_Profile hb = (ValvoNia.Cad.Cam3D.BaseData.HB_Profile)profile;

                                if (!ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001)) { break; }

                                // HB takes its width from GetWidth(), evaluated once per
                                // comparison, instead of from a stored dimension.
                                if (Math.Abs(p.Z - hb.GetWidth() / 2) < 0.01) { return PartPlane.FrontWeb; }
                                if (Math.Abs(p.Z + hb.GetWidth() / 2) < 0.01) { return PartPlane.BackWeb; }

                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.T:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.T_Profile t = (ValvoNia.Cad.Cam3D.BaseData.T_Profile)profile;

                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001))
                                {
                                    if (Math.Abs(p.Z - t.A / 2) < 0.01) { return PartPlane.FrontWeb; }
                                    if (Math.Abs(p.Z + t.A / 2) < 0.01) { return PartPlane.BackWeb; }
                                }

                                // A T section names only the top flange; a Y-facing face at -H/2
                                // or anywhere else returns Unknown.
                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisY, 0.001))
                                {
                                    if (Math.Abs(p.Y - t.H / 2) < 0.01) { return PartPlane.TopFlange; }
                                }

                                    break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.C:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.C_Profile c = (ValvoNia.Cad.Cam3D.BaseData.C_Profile)profile;

                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001))
                                {
                                    // C sections repeat the U web offsets but, unlike U, have no
                                    // internal flange checks.
                                    if (Math.Abs(p.Z - c.B / 2) < 0.01) { return PartPlane.FrontWeb; }
                                    if (Math.Abs(p.Z - (c.B / 2 - c.A)) < 0.01) { return PartPlane.BackWeb; }
                                }

                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisY, 0.001))
                                {
                                    if (Math.Abs(p.Y - c.H / 2) < 0.01) { return PartPlane.TopFlange; }
                                    if (Math.Abs(p.Y + c.H / 2) < 0.01) { return PartPlane.BottomFlange; }
                                }

                                break;
                            }
                        // Custom profiles are cast but no face test follows, so they always yield
                        // Unknown.
                        case ValvoNia.Cad.Cam3D.SectionType.Custom:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.Custom_Profile custom = (ValvoNia.Cad.Cam3D.BaseData.Custom_Profile)profile;

                                break;
                            }
                        // W, Z and E sections likewise have no rules and always yield Unknown.
                        case ValvoNia.Cad.Cam3D.SectionType.W:
                        case ValvoNia.Cad.Cam3D.SectionType.Z:
                        case ValvoNia.Cad.Cam3D.SectionType.E:
                            {
                                break;
                            }
                        case ValvoNia.Cad.Cam3D.SectionType.BF:
                            {
                                ValvoNia.Cad.Cam3D.BaseData.BF_Profile bf = (ValvoNia.Cad.Cam3D.BaseData.BF_Profile)profile;

                                // BF recognises only the two webs at plus or minus A/2; Y-facing
                                // faces fall through to Unknown.
                                if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(a, ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, 0.001))
                                {
                                    if (Math.Abs(p.Z - bf.A / 2) < 0.01) { return PartPlane.FrontWeb; }
                                    if (Math.Abs(p.Z + bf.A / 2) < 0.01) { return PartPlane.BackWeb; }
                                }

                                break;
                            }
                    }
                }
            }

            // Reached by every face that no case matched, including unsupported section types and
            // faces rejected by a break.
            return ValvoNia.Cad.Cam3D.PartPlane.Unknown;
        }
    }
}
