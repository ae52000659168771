/*
 * Works out the margins kept clear for scribing on one face of a profile, maps a profile category
 * and a plane or level to that face, gives the plate thickness seen on a face, and turns an FNC
 * object into a list of 3D CAM objects. GetFncFace picks the face. GetScribingMargins and
 * GetFncFaceThickness then branch on that face and on the profile's CP code string. All members
 * are static and keep no shared state.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.Parameters;
using Jalvavel.Fnc.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Fnc
{
    public static partial class FncConverter
    {
        /// <summary>
        /// Writes results only through the ref parameters, so any value it does not assign keeps
        /// what the caller passed in; a face outside DA to DD changes nothing at all. diaTool is
        /// used only for a Q profile on DB, and the under-tool diameters only on DC and DD.
        /// </summary>
        public static void GetScribingMargins(FncParameter parameters, PrfEntity fncProfile, FncFace side, ref double dimY1, ref double dimY2, ref double dimWidth, double diaTool, double diaUnderTool1, double diaUnderTool2)
        {
            switch (side)
            {
                case FncFace.DA:
                case FncFace.DB:
                    // A Q profile on DB gets the web margin plus TB plus half the tool diameter
                    // here, but the Q block below overwrites it.
                    if (fncProfile.CP == "Q" && side == FncFace.DB)
                    {
                        dimY1 = parameters.ScribingMarginWeb + fncProfile.TB + diaTool / 2;
                    }
                    else if (fncProfile.CP == "F")
                    {
                        // Twice the flange thickness, raised to at least the flange margin: with a
                        // margin of 10, TA = 4 gives 8 and so 10, while TA = 6 gives 12.
                        dimY1 = 2 * fncProfile.TA;
                        if (dimY1 < parameters.ScribingMarginFlange)
                        {
                            dimY1 = parameters.ScribingMarginFlange;
                        }
                        dimY2 = dimY1;
                    }
                    else
                    {
                        dimY1 = parameters.ScribingMarginFlange;
                        dimY2 = dimY1;
                    }

                    // For every Q profile this replaces what the branch above set, so on DA and DB
                    // both margins end as flange margin plus TB.
                    if (fncProfile.CP == "Q")
                    {
                        dimY1 = parameters.ScribingMarginFlange + fncProfile.TB;
                        dimY2 = dimY1;
                    }

                    // Only Q and S profiles change dimWidth on DA and DB; for other codes it keeps
                    // the caller's value.
                    if (fncProfile.CP == "Q" || fncProfile.CP == "S")
                    {
                        if (side == FncFace.DD)
                        {
                            dimWidth = fncProfile.SA;
                        }
                        else
                        {
                            dimWidth = fncProfile.SB;
                        }
                    }
                    break;
                case FncFace.DC:
                case FncFace.DD:
                    // Each margin clears the web margin, the thickness TB and the larger of the
                    // fillet R and that side's under-tool diameter. With a margin of 5, TB = 8, R
                    // = 12 and diaUnderTool1 = 10, dimY1 = 5 + 8 + 12 = 25.
                    if (fncProfile.CP == "T" || fncProfile.CP == "Q" || fncProfile.CP == "U" || fncProfile.CP == "L")
                    {
                        dimY1 = parameters.ScribingMarginWeb + fncProfile.TB + Math.Max(fncProfile.R, diaUnderTool1);
                        dimY2 = parameters.ScribingMarginWeb + fncProfile.TB + Math.Max(fncProfile.R, diaUnderTool2);
                    }
                    else if (fncProfile.CP == "F")
                    {
                        // F profiles use the plain web margin on both sides.
                        dimY1 = parameters.ScribingMarginWeb;
                        dimY2 = dimY1;
                    }
                    else if (fncProfile.CP == "D" || fncProfile.CP == "I")
                    {
                        dimY1 = parameters.ScribingMarginWeb + fncProfile.TB + Math.Max(fncProfile.R, diaUnderTool1);
                        dimY2 = parameters.ScribingMarginWeb + fncProfile.TB + Math.Max(fncProfile.R, diaUnderTool2);
                    }
                    else if (fncProfile.CP == "Q")
                    {
                        dimY1 = parameters.ScribingMarginWeb;
                        dimY2 = dimY1;
                    }
                    else if (fncProfile.CP == "T")
                    {
                        dimY1 = parameters.ScribingMarginWeb + fncProfile.TA;
                        dimY2 = dimY1;
                    }

                    // Set for every CP code on DC and DD, even codes that matched no branch above
                    // and so left both margins unchanged.
                    dimWidth = fncProfile.SA;
                    break;
            }
        }

        /// <summary>
        /// Returns one entry for each Profile-type CAM object produced by the conversion, and an
        /// empty list when ConvertToCam gives null. The ToCam3D result is added even when it is
        /// null, so callers may get null entries.
        /// </summary>
        private static List<Cam3D> ConvertToCam3D(CFnc c)
        {
            if (c == null)
            {
                // The exception names "fnc", not the parameter c.
                throw new ArgumentNullException("fnc");
            }
            List<Cam3D> l = new List<Cam3D>();
            List<CCam> lc = c.ConvertToCam();
            if (lc != null)
            {
                foreach (CCam cc in lc)
                {
                    // CAM objects of any other entity type are dropped.
                    if (cc.type == CamEntitee.Profile)
                    {
                        Cam3D c3d = CamConverter.ToCam3D(cc);
                        // Ties the first part of the new structure back to the source FNC object;
                        // a result with no parts is still added, just without that link.
                        if (c3d != null && c3d.ProjectStructure.Parts.Count > 0)
                        {
                            c3d.ProjectStructure.Parts.GetFirst().SetCadFile(c);
                        }
                        l.Add(c3d);
                    }
                }
            }
            return l;
        }

        public static FncFace GetFncFace(Profile_Category cat, PartPlane plane, bool rensaren)
        {
            // Planes not listed below leave the level at U, and the overload below maps U to
            // Unknow for every category.
            Niveau level = Niveau.U;

            // X maps to INF and Y maps to SUP.
            switch (plane)
            {
                case PartPlane.X:
                    level = Niveau.INF;
                    break;
                case PartPlane.Y:
                    level = Niveau.SUP;
                    break;
                case PartPlane.XZ_INF:
                    level = Niveau.XZ_INF;
                    break;
                case PartPlane.XZ_SUP:
                    level = Niveau.XZ_SUP;
                    break;
                default:
                    break;
            }

            return GetFncFace(cat, level, rensaren);
        }
        /// <summary>
        /// Each category group below assigns ret only for the levels it lists. Any other level or
        /// category returns Unknow. Only one group's condition can hold for a given category and
        /// rensaren value, so later groups never overwrite an earlier result.
        /// </summary>
        public static FncFace GetFncFace(Profile_Category cat, Niveau level, bool rensaren)
        {
            FncFace ret = FncFace.Unknow;
            // A, N and T only take this mapping when rensaren is set. It differs from their own
            // mapping below in that XZ_INF gives DB and XZ_SUP gives DA.
            if (
                cat == Profile_Category.B ||
                cat == Profile_Category.C ||
                cat == Profile_Category.E ||
                cat == Profile_Category.F ||
                cat == Profile_Category.G ||
                cat == Profile_Category.I ||
                cat == Profile_Category.M ||
                cat == Profile_Category.P ||
                ((cat == Profile_Category.A || cat == Profile_Category.N || cat == Profile_Category.T) && rensaren)
                )
            {
                // Each case sets a face other than Unknow and then breaks, so every level gets
                // exactly the face named in its case.
                switch (level)
                {
                    case Niveau.INF:
                        ret = FncFace.DC;
                        if (ret != FncFace.Unknow) break;
                        goto case Niveau.SUP;
                    case Niveau.SUP:
                        ret = FncFace.DD;
                        if (ret != FncFace.Unknow) break;
                        goto case Niveau.XZ_INF;
                    case Niveau.XZ_INF:
                        ret = FncFace.DB;
                        if (ret != FncFace.Unknow) break;
                        goto case Niveau.XZ_SUP;
                    case Niveau.XZ_SUP:
                        ret = FncFace.DA;
                        break;
                }
            }

            if (cat == Profile_Category.A ||
                cat == Profile_Category.N ||
                cat == Profile_Category.T)
            {
                // Without rensaren the XZ faces are swapped: XZ_INF gives DA and XZ_SUP gives DB.
                if (!rensaren)
                {
                    switch (level)
                    {
                        case Niveau.INF:
                            ret = FncFace.DC;
                            if (ret != FncFace.Unknow) break;
                            goto case Niveau.SUP;
                        case Niveau.SUP:
                            ret = FncFace.DD;
                            if (ret != FncFace.Unknow) break;
                            goto case Niveau.XZ_INF;
                        case Niveau.XZ_INF:
                            ret = FncFace.DA;
                            if (ret != FncFace.Unknow) break;
                            goto case Niveau.XZ_SUP;
                        case Niveau.XZ_SUP:
                            ret = FncFace.DB;
                            break;
                    }
                }
            }

            // D and L have only two faces: INF gives DB and XZ_INF gives DA, while SUP and XZ_SUP
            // stay Unknow.
            if (cat == Profile_Category.D || cat == Profile_Category.L)
            {
                switch (level)
                {
                    case Niveau.INF:
                        ret = FncFace.DB;
                        if (ret != FncFace.Unknow) break;
                        goto case Niveau.XZ_INF;
                    case Niveau.XZ_INF:
                        ret = FncFace.DA;
                        break;
                }
            }
            // U and Z use INF for DA and XZ_INF for DC, the reverse of the roles those levels have
            // in the other groups.
            if (cat == Profile_Category.U || cat == Profile_Category.Z)
            {
                switch (level)
                {
                    case Niveau.INF:
                        ret = FncFace.DA;
                        if (ret != FncFace.Unknow) break;
                        goto case Niveau.XZ_INF;
                    case Niveau.XZ_INF:
                        ret = FncFace.DC;
                        break;
                }
            }
            // These categories map only the two horizontal levels, to DC and DD.
            if (cat == Profile_Category.Y || cat == Profile_Category.R || cat == Profile_Category.S || cat == Profile_Category.SO)
            {
                switch (level)
                {
                    case Niveau.INF:
                        ret = FncFace.DC;
                        if (ret != FncFace.Unknow) break;
                        goto case Niveau.SUP;
                    case Niveau.SUP:
                        ret = FncFace.DD;
                        break;
                }
            }
            // RO maps only INF, to DB.
            if (cat == Profile_Category.RO)
            {
                if (level == Niveau.INF)
                {
                    ret = FncFace.DB;
                }
            }

            return ret;
        }
        /// <summary>
        /// Returns 0 when the face is Unknow and the CP code is not U, L or Q.
        /// </summary>
        public static double GetFncFaceThickness(FncFace face, PrfEntity prf)
        {
            double thickness = 0.0;

            // For U, L and Q profiles the face is ignored and TA is returned for every face.
            if (prf.CP == "U" || prf.CP == "L" || prf.CP == "Q")
            {
                thickness = prf.TA;
            }
            else
            {
                // Otherwise DC and DD use TA and DA and DB use TB, matching how GetScribingMargins
                // adds TB to the margins on DC and DD.
                switch (face)
                {
                    case FncFace.DC:
                    case FncFace.DD:
                        thickness = prf.TA;
                        break;
                    case FncFace.DA:
                    case FncFace.DB:
                        thickness = prf.TB;
                        break;
                    default:
                        break;

                }
            }

            return thickness;
        }
    }
}
