/*
 * Builds CAM-3D profile objects from a CamShape and adds outline toolings to a part. The
 * GetProfile methods switch on shape.Category to pick a profile subtype, then copy the shape's
 * dimensions into it, each passed through comm.Tools.Math.Round with 2. A category with no case of
 * its own falls back to the base type. AddOutlineToolings turns a list of outline contours into
 * per-plane paths, through ToWebPaths for tube categories or ToLevelPaths for the rest, and
 * registers each result on the part through AddTooling. Both branches read the part's profile item
 * and its profile first, so these must already be set for anything to be added.
 */
using ValvoNia.Base.Extensions;
using comm = ValvoNia.Base;
using Plus = ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.BaseData;
using System;
using System.Collections.Generic;
using IM = ValvoNia.Cad.Macro;
using cam = ValvoNia.Cad.Cam;
using cam3d = ValvoNia.Cad.Cam3D;


namespace ValvoNia.Cad.Cam
{
#pragma warning disable CS0618
    public static partial class CamConverter
    {
        #region Methode private

        /// <summary>
        /// Picks the Z profile type from shape.Category and fills it from the shape. The result is
        /// never null, because the default case also creates an object.
        /// </summary>
        internal static Z_Profile GetProfileZ(Blocs.CamShape shape)
        {
            Z_Profile p = null;
            var f = shape.Category;

            switch (f)
            {
                // Any category other than Z1, Z2 or Z3 gives a plain Z_Profile. Its C is filled
                // from shape.B and its E from shape.A, so shape.C and shape.E are not read here.
                default:
                    p = new Z_Profile();
                    p.A = comm.Tools.Math.Round(shape.A, 2);
                    p.B = comm.Tools.Math.Round(shape.B, 2);
                    p.C = comm.Tools.Math.Round(shape.B, 2);
                    p.E = comm.Tools.Math.Round(shape.A, 2);
                    p.H = comm.Tools.Math.Round(shape.H, 2);
                    break;

                // Uses the same mapping as the default case, C from shape.B and E from shape.A,
                // and adds the radii R and R1.
                case comm.Enums.Profile_Category.Z1:
                    p = new Z1_Profile()
                    {
                        A = comm.Tools.Math.Round(shape.A, 2),
                        B = comm.Tools.Math.Round(shape.B, 2),
                        C = comm.Tools.Math.Round(shape.B, 2),
                        E = comm.Tools.Math.Round(shape.A, 2),
                        H = comm.Tools.Math.Round(shape.H, 2),
                        R = comm.Tools.Math.Round(shape.R, 2),
                        R1 = comm.Tools.Math.Round(shape.R1, 2)
                    };
                    break;

                // Unlike Z1 and the default case, C comes from shape.C. E is still taken from
                // shape.A.
                case comm.Enums.Profile_Category.Z2:
                    p = new Z2_Profile()
                    {
                        A = comm.Tools.Math.Round(shape.A, 2),
                        B = comm.Tools.Math.Round(shape.B, 2),
                        C = comm.Tools.Math.Round(shape.C, 2),
                        E = comm.Tools.Math.Round(shape.A, 2),
                        H = comm.Tools.Math.Round(shape.H, 2),
                        R = comm.Tools.Math.Round(shape.R, 2)
                    };
                    break;

                // Uses the Z2 mapping plus the extra dimensions B1 and C1.
                case comm.Enums.Profile_Category.Z3:
                    p = new Z3_Profile()
                    {
                        A = comm.Tools.Math.Round(shape.A, 2),
                        B = comm.Tools.Math.Round(shape.B, 2),
                        C = comm.Tools.Math.Round(shape.C, 2),
                        E = comm.Tools.Math.Round(shape.A, 2),
                        H = comm.Tools.Math.Round(shape.H, 2),
                        R = comm.Tools.Math.Round(shape.R, 2),
                        B1 = comm.Tools.Math.Round(shape.B1, 2),
                        C1 = comm.Tools.Math.Round(shape.C1, 2)
                    };
                    break;
            }
            // Every branch assigns p, so callers get a populated profile for any category.
            return p;
        }
        /// <summary>
        /// Picks the E profile type from shape.Category. The default case fills only A, while E1,
        /// E2 and E3 read E from shape.E rather than from shape.A.
        /// </summary>
        internal static E_Profile GetProfileE(Blocs.CamShape shape)
        {
            E_Profile p = null;
            var f = shape.Category;

            switch (f)
            {
                // The fallback for categories other than E1, E2 and E3 leaves every dimension
                // except A at its default.
                default:
                    p = new E_Profile();
                    p.A = comm.Tools.Math.Round(shape.A, 2);
                    break;

                // Adds E1 on top of the common fields A, B, C, E, H and R.
                case comm.Enums.Profile_Category.E1:
                    p = new E1_Profile()
                    {
                        A = comm.Tools.Math.Round(shape.A, 2),
                        B = comm.Tools.Math.Round(shape.B, 2),
                        C = comm.Tools.Math.Round(shape.C, 2),
                        E = comm.Tools.Math.Round(shape.E, 2),
                        H = comm.Tools.Math.Round(shape.H, 2),
                        R = comm.Tools.Math.Round(shape.R, 2),
                        E1 = comm.Tools.Math.Round(shape.E1, 2)
                    };
                    break;

                // Adds C1 and R1 on top of the common fields.
                case comm.Enums.Profile_Category.E2:
                    p = new E2_Profile()
                    {
                        A = comm.Tools.Math.Round(shape.A, 2),
                        B = comm.Tools.Math.Round(shape.B, 2),
                        C = comm.Tools.Math.Round(shape.C, 2),
                        E = comm.Tools.Math.Round(shape.E, 2),
                        H = comm.Tools.Math.Round(shape.H, 2),
                        R = comm.Tools.Math.Round(shape.R, 2),
                        C1 = comm.Tools.Math.Round(shape.C1, 2),
                        R1 = comm.Tools.Math.Round(shape.R1, 2)
                    };
                    break;

                // Adds only R1 on top of the common fields.
                case comm.Enums.Profile_Category.E3:
                    p = new E3_Profile()
                    {
                        A = comm.Tools.Math.Round(shape.A, 2),
                        B = comm.Tools.Math.Round(shape.B, 2),
                        C = comm.Tools.Math.Round(shape.C, 2),
                        E = comm.Tools.Math.Round(shape.E, 2),
                        H = comm.Tools.Math.Round(shape.H, 2),
                        R = comm.Tools.Math.Round(shape.R, 2),
                        R1 = comm.Tools.Math.Round(shape.R1, 2),
                    };
                    break;
            }

            return p;
        }
        /// <summary>
        /// Returns a new Custom_Profile whatever the shape holds, and copies no dimensions into it.
        /// </summary>
        internal static Custom_Profile GetProfileCustom(Blocs.CamShape shape)
        {
            var f = shape.Category;
            return new Custom_Profile();
        }
        /// <summary>
        /// Chooses Unknown1_Profile, Unknown2_Profile or the base UnknownProfile by category. The
        /// shared fields are set once after the switch rather than in each case.
        /// </summary>
        internal static UnknownProfile GetProfileUnknown(Blocs.CamShape shape)
        {
            UnknownProfile p = null;
            var f = shape.Category;
            switch (f)
            {
                case comm.Enums.Profile_Category.Unknown1:
                    p = new Unknown1_Profile();
                    break;

                case comm.Enums.Profile_Category.Unknown2:
                    p = new Unknown2_Profile();
                    break;

                default:
                    p = new UnknownProfile();
                    break;
            }

            // H and B are copied for every branch, including the default, because p is always
            // non-null at this point.
            p.H = comm.Tools.Math.Round(shape.H, 2);
            p.B = comm.Tools.Math.Round(shape.B, 2);

            return p;
        }
        /// <summary>
        /// Returns the shape's unit unchanged.
        /// </summary>
        private static comm.Enums.Unite GetShapeUnit(Blocs.CamShape shape)
        {
            return shape.Unit;
        }
        /// <summary>
        /// Adds outline contours to partOwner as tooling. Tube categories are routed through ToWebPaths
        /// onto a single plane. All other categories are routed through ToLevelPaths once per face. If a
        /// required profile item, profile or dimension is missing, nothing is added and no error is
        /// raised.
        /// </summary>
        private static void AddOutlineToolings(cam3d.ProjectStructure.Part partOwner, List<Blocs.CamContour> outline, comm.Enums.Profile_Category category, bool trigo, bool option)
        {
            // A null part or a null outline list throws, whereas a missing profile item or profile
            // further down returns silently.
            if (partOwner.IsNull())
                throw new ArgumentNullException("partOwner");

            if (outline.IsNull())
                throw new ArgumentNullException("outline");

            // Only these three tube categories take the web path. Every other category, including
            // the Z and E profiles, goes to the four-face branch.
            if (category == comm.Enums.Profile_Category.Tube_Carre || category == comm.Enums.Profile_Category.Tube_Rectangulaire ||
                category == comm.Enums.Profile_Category.Tube_Rond)
            {
                var f1 = partOwner.GetProfileItem();
                if (f1.IsNotNull())
                {
                    var d1 = f1.GetProfile();
                    // Length, Width and Thickness must all be strictly positive. A zero on any one
                    // of them skips the tube conversion entirely.
                    if (d1.IsNotNull() && f1.Length > 0 && f1.Width > 0 && f1.Thickness > 0)
                    {
                        // The caller's trigo and option values are passed straight through, and
                        // every resulting contour is placed on FrontWeb.
                        var outl = ToWebPaths(outline, d1, trigo, option);
                        if (outl.IsNotNull())
                        {
                            for (int i = 0; i < outl.Count; i++)
                            {
                                // These defaults stay in place whenever the contour's ObjectData
                                // does not carry the expected tuple.
                                var tol = new cam3d.Toolings.PartContour();
                                tol.Status = cam3d.ToolingStatus.Normal;
                                tol.Plane = cam3d.PartPlane.FrontWeb;
                                tol.ToolCode = string.Empty;
                                tol.Type = cam3d.PartContourType.Outline;
                                tol.Process = cam3d.PartContourProcess.Undefined;
                                tol.Contour = outl[i];
                                if (tol.Contour.ObjectData.IsNotNull())
                                {
                                    // Only the first list element is examined. A non-list
                                    // ObjectData, an empty list or a first element of another type
                                    // leaves the status, process and tool code at their defaults.
                                    var tuple = tol.Contour.ObjectData as List<object>;
                                    if (tuple.IsNotNull() && tuple.Count > 0)
                                    {
                                        if (tuple[0] is Tuple<ContourProcess, ContourStatus, string>)
                                        {
                                            var t = tuple[0] as Tuple<ContourProcess, ContourStatus, string>;
                                            var s = t.Item2;
                                            // Any status other than DoNotMachine maps to Normal.
                                            if (s == ContourStatus.DoNotMachine)
                                                tol.Status = cam3d.ToolingStatus.DoNotMachine;
                                            else
                                                tol.Status = cam3d.ToolingStatus.Normal;
                                            // The process goes through ToCam3D and the tool code
                                            // is copied as is, which can make it null if Item3 is
                                            // null.
                                            tol.Process = ToCam3D(t.Item1);
                                            tol.ToolCode = t.Item3;
                                        }
                                    }
                                    // ObjectData is cleared before the contour is added, so the
                                    // added tooling carries no tuple.
                                    tol.Contour.ObjectData = null;
                                }
                                if (tol.IsNotNull())
                                    partOwner.AddTooling(tol);
                            }
                            // Returns only after a non-null ToWebPaths result. Nothing follows the
                            // if/else, so a null result simply ends the method with nothing added.
                            return;
                        }
                    }
                }
            }
            else
            {
                // The non-tube branch checks only Length. Width and Thickness are not required to
                // be positive here.
                var d1 = partOwner.GetProfileItem();
                if (d1.IsNotNull())
                {
                    var p = d1.GetProfile();
                    if (p.IsNotNull() && d1.Length > 0)
                    {
                        // Each face gets a fresh set of clones, so every ToLevelPaths call works
                        // on its own copies and the original outline contours are never passed to
                        // it.
                        var o2 = new List<CamContour>();
                        foreach (var o1 in outline)
                            o2.Add((CamContour)o1.Clone());

                        // The trigo parameter is not used in this branch. Direction comes from
                        // GetTrigo applied to the AME contour taken from this face's copy, and the
                        // resulting paths, held in Aile_Arriere, go on FrontWeb.
                        var Aile_Arriere = ToLevelPaths(o2, p, Niveau.AME, CCam.GetTrigo(CamHelper.GetContour(o2, Niveau.AME)), option);
                        if (Aile_Arriere.IsNotNull() && Aile_Arriere.Count > 0)
                        {
                            foreach (var s in Aile_Arriere)
                            {
                                // The metadata is cleared on each path, and paths whose Curves is
                                // null are dropped rather than added.
                                s.ObjectData = null;
                                if (s.Curves.IsNotNull())
                                    partOwner.AddTooling(new cam3d.Toolings.PartContour(cam3d.PartContourType.Outline, cam3d.PartPlane.FrontWeb, s));
                            }
                        }

                        var o3 = new List<CamContour>();
                        foreach (var o1 in outline)
                            o3.Add((CamContour)o1.Clone());
                        // Top flange pass, added on TopFlange. This is the only face whose
                        // GetTrigo result is negated before it is passed to ToLevelPaths.
                        var Aile_Superieur = ToLevelPaths(o3, p, Niveau.AILE_SUP, !CCam.GetTrigo(CamHelper.GetContour(o3, Niveau.AILE_SUP)), option);
                        if (Aile_Superieur.IsNotNull() && Aile_Superieur.Count > 0)
                        {
                            foreach (var s in Aile_Superieur)
                            {
                                s.ObjectData = null;
                                if (s.Curves.IsNotNull())
                                    partOwner.AddTooling(new cam3d.Toolings.PartContour(cam3d.PartContourType.Outline, cam3d.PartPlane.TopFlange, s));
                            }
                        }

                        var o4 = new List<CamContour>();
                        foreach (var o1 in outline)
                            o4.Add((CamContour)o1.Clone());

                        // The AILE_INF pass uses GetTrigo without negation and adds its paths on
                        // BottomFlange.
                        var Aile_inferieur = ToLevelPaths(o4, p, Niveau.AILE_INF, CCam.GetTrigo(CamHelper.GetContour(o4, Niveau.AILE_INF)), option);
                        if (Aile_inferieur.IsNotNull() && Aile_inferieur.Count > 0)
                        {
                            foreach (var s in Aile_inferieur)
                            {
                                s.ObjectData = null;
                                if (s.Curves.IsNotNull())
                                    partOwner.AddTooling(new cam3d.Toolings.PartContour(cam3d.PartContourType.Outline, cam3d.PartPlane.BottomFlange, s));
                            }
                        }

                        var o5 = new List<CamContour>();
                        foreach (var o1 in outline)
                            o5.Add((CamContour)o1.Clone());
                        // Aile_Sup holds the AME_ARRIERE pass, placed on BackWeb. Being last, it
                        // means toolings are added in the order FrontWeb, TopFlange, BottomFlange,
                        // BackWeb.
                        var Aile_Sup = ToLevelPaths(o5, p, Niveau.AME_ARRIERE, CCam.GetTrigo(CamHelper.GetContour(o5, Niveau.AME_ARRIERE)), option);
                        if (Aile_Sup.IsNotNull() && Aile_Sup.Count > 0)
                        {
                            foreach (var s in Aile_Sup)
                            {
                                s.ObjectData = null;
                                if (s.Curves.IsNotNull())
                                    partOwner.AddTooling(new cam3d.Toolings.PartContour(cam3d.PartContourType.Outline, cam3d.PartPlane.BackWeb, s));
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
#pragma warning restore CS0618
}
