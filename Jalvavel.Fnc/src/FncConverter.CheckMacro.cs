/*
 * Turns CAM profile data into the flat profile records and profile codes used on the fnc side, and
 * offers two helpers for that output. CheckMacro decides whether a macro is active by checking its
 * name and profile code against the parameter set's macro list. GetFncPoint shifts a 2D point by
 * half a profile dimension, chosen by profile code and face, so it relies on the SA, SB, SBA and
 * SBB values that the profile ToFnc writes. The two ToFnc overloads map a profile category to a
 * code string and a whole profile to a PrfEntity, and the profile overload can also register the
 * profile's name in a lookup dictionary.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.Parameters;
using Math = ValvoNia.Base.Tools.Math;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// Converter methodes from cam to fnc (ccam to xml)
    /// </summary>
    public static partial class FncConverter
    {
        /// <summary>
        /// Check of macro in parameter fnc macro list
        /// </summary>
        /// <param name="macroName">Name of macro</param>
        /// <param name="parameters">Fnc parameters</param>
        /// <param name="progarlaVel">Profile code</param>
        /// <returns>True if macro is active</returns>
        public static bool CheckMacro(string macroName, FncParameter parameters, string progarlaVel)
        {
            // With no parameters, or when neither the milling nor the coping macro flag is set, no
            // filtering applies and every macro counts as active.
            if (parameters==null ||
                (!(parameters.IsMillingMacro || parameters.IsCopingMacro)))
            {
                return true;
            }

            // Filtering is on but nothing is listed, so no macro can match; a null list is treated
            // the same as an empty one.
            if (parameters.WsMacrosList==null || parameters.WsMacrosList.Count <= 0)
            {
                return false;
            }
            
            // The lookup key pairs the profile code with the macro name, so the same macro can be
            // active for one profile code and not for another; the result rests on how the list's
            // Contains compares these keys.
            var wsMacro = new FncParameter.WsMacroKey { ProfileCategory = progarlaVel, MacroName = macroName };
            return (parameters.WsMacrosList.Contains(wsMacro));
        }

        /// <summary>
        /// Get fnc point with centroid
        /// </summary>
        /// <param name="point">Coordinate</param>
        /// <param name="fncProfile">Profile</param>
        /// <param name="fncFace">Face</param>
        /// <param name="partLength">Length part</param>
        /// <param name="rensaren">True if this is rensaren cut</param>
        /// <returns>Point</returns>
        public static Point2D GetFncPoint(Point2D point, PrfEntity fncProfile, FncFace fncFace, double partLength, bool rensaren = false)
        {
            // The rensaren cut only changes UNP profiles. There it uses the plain half-dimension
            // shift instead of the mirrored form below. All other profile codes fall through to
            // the normal handling.
            if (rensaren)
            {
                // Only UNP is handled here; for any other code the rensaren flag has no effect and
                // the code below runs as if it were false.
                if (fncProfile.CP == FncConstants.CP_UNP)
                {
                    // Example on DA with SB = 80 and point.Y = 10: the result Y is 50, where the
                    // UNP branch further down would give 80 - (10 + 40) = 30.
                    switch (fncFace)
                    {
                        case FncFace.DC:
                            return new Point2D(point.X, point.Y + fncProfile.SA / 2);
                        case FncFace.DA:
                            return new Point2D(point.X, point.Y + fncProfile.SB / 2);
                        case FncFace.DB:
                            return new Point2D(point.X, point.Y + fncProfile.SB / 2);
                        case FncFace.DB | FncFace.DA:
                            throw new InvalidOperationException();
                        default:
                            // DD gets the same SA-based shift as DC; any other face value throws.
                            if (fncFace == FncFace.DD)
                                return new Point2D(point.X, point.Y + fncProfile.SA / 2);
                            throw new InvalidOperationException();
                    }
                }
            }

            // The profile code picks the branch. Each branch returns or throws, so at most one
            // applies, and codes not tested here reach the generic switch at the end.
            var cpValue = fncProfile.CP;
            if (cpValue==FncConstants.CP_SCALIS)
            {
                switch (fncFace)
                {
                    case FncFace.DA:
                        // Mirrored form: the point is moved by half the dimension and then
                        // reflected within it. Example: SA = 200 and point.Y = 30 give 200 - (30 +
                        // 100) = 70.
                        return new Point2D(point.X, fncProfile.SA - (point.Y + fncProfile.SA / 2));
                    case FncFace.DB:
                        return new Point2D(point.X, fncProfile.SB - (point.Y + fncProfile.SB / 2));
                    default:
                        throw new InvalidOperationException();
                }
            }
            // For this code the DA and DB faces use the tallest of SBA, SBB and SB, so flanges of
            // different size share one offset.
            if (cpValue==FncConstants.CP_ZPROFIL)
            {
                // Example: SBA = 120, SBB = 100 and SB = 0 give 120, so DA and DB points are
                // shifted by 60.
                var profilehigh = System.Math.Max(System.Math.Max(fncProfile.SBA, fncProfile.SBB), fncProfile.SB);
                switch (fncFace)
                {
                    case FncFace.DC:
                        return new Point2D(point.X, point.Y + fncProfile.SA / 2);
                    case FncFace.DA:
                        return new Point2D(point.X, point.Y + profilehigh / 2);
                    case FncFace.DB:
                        return new Point2D(point.X, point.Y + profilehigh / 2);
                    default:
                        throw new InvalidOperationException();
                }
            }
            // Without rensaren, UNP accepts only DC, DA and DB; DD throws here, although the
            // rensaren branch accepts it.
            if (cpValue==FncConstants.CP_UNP)
            {
                switch (fncFace)
                {
                    case FncFace.DC:
                        // UNP uses the mirrored offset on every face, unlike the rensaren branch
                        // above.
                        return new Point2D(point.X, fncProfile.SA - (point.Y + fncProfile.SA / 2));
                    case FncFace.DA:
                        return new Point2D(point.X, fncProfile.SB - (point.Y + fncProfile.SB / 2));
                    case FncFace.DB:
                        return new Point2D(point.X, fncProfile.SB - (point.Y + fncProfile.SB / 2));
                    default:
                        throw new InvalidOperationException();
                }
            }
            // Only the DB face is valid here; every other face throws.
            if (cpValue==FncConstants.CP_CPROFIL)
            {
                // Besides the mirrored Y, X is measured from the other end of the part. Example:
                // partLength = 1000, point (100, 10) and SB = 80 give (900, 80 - 50) = (900, 30).
                if (fncFace == FncFace.DB)
                    return new Point2D(partLength - point.X, fncProfile.SB - (point.Y + fncProfile.SB / 2));
                throw new InvalidOperationException();
            }
            // DA uses SB and DC uses SA, both mirrored; DB and DD throw for this code.
            if (cpValue==FncConstants.CP_BPROFIL)
            {
                switch (fncFace)
                {
                    case FncFace.DA:
                        return new Point2D(point.X, fncProfile.SB - (point.Y + fncProfile.SB / 2));
                    case FncFace.DC:
                        return new Point2D(point.X, fncProfile.SA - (point.Y + fncProfile.SA / 2));
                    default:
                        throw new InvalidOperationException();
                }
            }

            // Codes without their own branch use the plain shift by half the face dimension: SA
            // for DC and DD, SB for DA and DB.
            switch (fncFace)
            {
                case FncFace.DC:
                    // Example: SA = 200 moves point (50, 5) to (50, 105).
                    return new Point2D(point.X, point.Y + fncProfile.SA / 2);
                case FncFace.DA:
                    return new Point2D(point.X, point.Y + fncProfile.SB / 2);
                case FncFace.DB:
                    return new Point2D(point.X, point.Y + fncProfile.SB / 2);
                case FncFace.DD:
                    return new Point2D(point.X, point.Y + fncProfile.SA / 2);
                default:
                    throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Convert NcCategory to FncCategory
        /// </summary>
        /// <param name="camCategory">Category</param>
        /// <returns>String profile code</returns>
        public static string ToFnc(this Profile_Category camCategory)
        {
            // Several categories share one code, for example I, N and T all give CP_I2.
            switch (camCategory)
            {
                case Profile_Category.I:
                case Profile_Category.N:
                case Profile_Category.T:
                    return FncConstants.CP_I2;
                case Profile_Category.IB:
                case Profile_Category.IC:
                    return FncConstants.CP_IB;
                case Profile_Category.IP:
                case Profile_Category.L:
                    return FncConstants.CP_L;
                case Profile_Category.U:
                case Profile_Category.UD:
                case Profile_Category.R:
                    return FncConstants.CP_W;
                case Profile_Category.UU:
                    return FncConstants.CP_UU;
                case Profile_Category.M:
                    return FncConstants.CP_M;
                case Profile_Category.O:
                    return FncConstants.CP_ZPROFIL;
                // RR and RO are separate cases but both map to CP_RU.
                case Profile_Category.RR:
                    return FncConstants.CP_RU;
                case Profile_Category.RO:
                    return FncConstants.CP_RU;
                case Profile_Category.F:
                    return FncConstants.CP_SCALIS;
                case Profile_Category.D:
                    return FncConstants.CP_D;
                case Profile_Category.I1:
                    return FncConstants.CP_I1;
                case Profile_Category.Z:
                case Profile_Category.ZQ:
                    return FncConstants.CP_ZPROFIL;
                case Profile_Category.FL:
                case Profile_Category.IPLANK:
                    return FncConstants.CP_Q; //Profile FLACHEDELSTAEHLE
                default:
                    // Categories without a listed case get null, so callers must handle a missing
                    // code.
                    return null;
            }
        }

        /// <summary>
        /// Convert CCam profile to PrfEntity
        /// </summary>
        /// <param name="camProfile">Profile</param>
        /// <param name="lutName">Dictionary name</param>
        /// <returns>Prf entity</returns>
        public static PrfEntity ToFnc(this Profile camProfile, Dictionary<string, string> lutName=null)
        {
            // A null profile is rejected before anything is built; a null Name further down would
            // fail in Trim instead.
            if (camProfile == null) throw new ArgumentNullException();
            var prfEntity = new PrfEntity();

            // The name is trimmed and inner spaces become underscores, so " X 10 " becomes "X_10".
            var pname = camProfile.Name.Trim().Replace(' ', '_');
            // With a dictionary, P receives a short generated key and the cleaned name is stored
            // under it, so the caller can map keys back to names.
            if (lutName!=null)
            {
                // The key is the current entry count written in base 36. Each call adds one entry,
                // so the next call gets a new key as long as only this method fills the
                // dictionary; Dictionary.Add throws if the key is already present.
                var hash = ConversionFunctions.ConvertToBase(lutName.Keys.Count, 36);
                lutName.Add(hash, pname);
                prfEntity.P = hash;
            }
            else
            {
                // Without a dictionary the cleaned name itself becomes P.
                prfEntity.P = pname;
            }

            // The category decides which concrete profile type is expected, and the cast in each
            // case throws InvalidCastException if the object has another type. A category with no
            // case leaves CP and all dimensions at their defaults.
            var profileCategory = camProfile.GetProfileCategory();
            var c = new CCam();

            switch (profileCategory)
            {
                case Profile_Category.I:
                case Profile_Category.N:
                case Profile_Category.T:
                    U_Profile uProfile = (U_Profile)camProfile;// -> Siehe PRFKOMP
                    prfEntity.CP = FncConstants.CP_W;
                    // Dimensions are halved, rounded with the same 0.01 call and doubled, so the
                    // rounding applies to the half-dimension that GetFncPoint later adds to a
                    // coordinate. Thicknesses and radii are rounded directly.
                    prfEntity.SA = Math.Round(uProfile.H / 2, 0.01, false) * 2;
                    prfEntity.TA = Math.Round(uProfile.A, 0.01, false);
                    prfEntity.SB = Math.Round(uProfile.B / 2, 0.01, false) * 2;
                    prfEntity.TB = Math.Round(uProfile.E, 0.01, false);
                    // Each of the three subtypes supplies a radius, and the U2 subtype also
                    // replaces TB with its maximum flange thickness.
                    if (camProfile is U1_Profile)
                    {
                        U1_Profile uProfil1 = (U1_Profile)camProfile;
                        prfEntity.R = Math.Round(uProfil1.R, 0.01, false);
                    }
                    else if (camProfile is U2_Profile)
                    {
                        var puProfil2 = (U2_Profile)camProfile;
                        prfEntity.R = Math.Round(puProfil2.R, 0.01, false);
                        // update the thickness => Abmessung
                        prfEntity.TB = Math.Round(puProfil2.GetMaxFlangeThickness(false), 0.01, false);
                    }
                    else if (camProfile is U3_Profile)
                    {
                        var puProfil3 = (U3_Profile)camProfile;
                        prfEntity.R = Math.Round(puProfil3.R, 0.01, false);
                    }
                    break;
                case Profile_Category.IB:
                case Profile_Category.IC:
                    I_Profile iProfile = (I_Profile)camProfile; // -> Siehe PRFKOMP
                    prfEntity.CP = FncConstants.CP_I2;
                    prfEntity.SA = Math.Round(iProfile.H / 2, 0.01, false) * 2;
                    prfEntity.TA = Math.Round(iProfile.A / 2, 0.01, false) * 2;
                    prfEntity.SB = Math.Round(iProfile.B / 2, 0.01, false) * 2;
                    prfEntity.TB = Math.Round(iProfile.E, 0.01, false);
                    // The I2 subtype replaces TB with its maximum flange thickness and sets R,
                    // while the I1 subtype sets only R.
                    if (camProfile is I2_Profile)
                    {
                        var iProfile2 = (I2_Profile)camProfile;
                        prfEntity.TB = Math.Round(iProfile2.GetMaxFlangeThickness(false), 0.01, false);
                        prfEntity.R = Math.Round(iProfile2.R, 0.01, false);
                    }
                    if (camProfile is I1_Profile)
                    {
                        var iProfile2 = (I1_Profile)camProfile;
                        prfEntity.R = Math.Round(iProfile2.R, 0.01, false);
                    }
                    break;
                case Profile_Category.L:
                case Profile_Category.IP: // -> Siehe PRFKOMP
                    L_Profile lProfile = (L_Profile)camProfile;
                    prfEntity.CP = FncConstants.CP_L;
                    prfEntity.SA = Math.Round(lProfile.B / 2, 0.01, false) * 2;
                    prfEntity.TA = Math.Round(lProfile.A, 0.01, false);
                    prfEntity.SB = Math.Round(lProfile.H / 2, 0.01, false) * 2;
                    // Angles have one thickness A, which is used for both TA and TB.
                    prfEntity.TB = Math.Round(lProfile.A, 0.01, false);
                    break;
                case Profile_Category.R:
                    Plate_Profile plateProfile = (Plate_Profile)camProfile;
                    prfEntity.CP = FncConstants.CP_Q;
                    // The plate-like categories R, U and UD store only the thickness in TA, with
                    // SA set to zero. Their CP_Q code makes the final weight and length step skip
                    // them.
                    prfEntity.SA = 0;
                    prfEntity.TA = Math.Round(plateProfile.A / 2, 0.01, false) * 2;
                    break;
                case Profile_Category.U:
                    Plate1_Profile plate1Profile = (Plate1_Profile)camProfile;
                    prfEntity.CP = FncConstants.CP_Q;
                    prfEntity.SA = 0;
                    prfEntity.TA = Math.Round(plate1Profile.A / 2, 0.01, false) * 2;
                    break;
                case Profile_Category.UD:
                    Plate2_Profile plate2Profile = (Plate2_Profile)camProfile;
                    prfEntity.CP = FncConstants.CP_Q;
                    prfEntity.SA = 0;
                    prfEntity.TA = Math.Round(plate2Profile.A / 2, 0.01, false) * 2;
                    break;
                case Profile_Category.UU:
                    B_Profile bProfile = (B_Profile)camProfile; // -> Siehe PRFKOMP
                    // Box profiles keep only height and wall thickness; SB and TB are not set.
                    prfEntity.CP = FncConstants.CP_O;
                    prfEntity.SA = Math.Round(bProfile.H / 2, 0.01, false) * 2;
                    prfEntity.TA = Math.Round(bProfile.A / 2, 0.01, false) * 2;
                    break;
                case Profile_Category.M:
                    C2_Profile pCProfile = (C2_Profile)camProfile; // -> Siehe PRFKOMP
                    prfEntity.CP = FncConstants.CP_C;
                    prfEntity.SA = Math.Round(pCProfile.H / 2, 0.01, false) * 2;
                    prfEntity.TA = Math.Round(pCProfile.A, 0.01, false);
                    prfEntity.SB = Math.Round(pCProfile.B / 2, 0.01, false) * 2;
                    prfEntity.TB = Math.Round(pCProfile.C, 0.01, false);
                    break;
                case Profile_Category.O:
                    // This category carries two flanges, SBA/TBA and SBB/TBB, plus DSA and DSB.
                    I3_Profile pP2Profile = (I3_Profile)camProfile;
                    // -> Siehe PRFKOMP
                    prfEntity.CP = FncConstants.CP_D;
                    prfEntity.SA = Math.Round(pP2Profile.H / 2, 0.01, false) * 2;
                    prfEntity.TA = Math.Round(pP2Profile.A / 2, 0.01, false) * 2;
                    prfEntity.SBA = Math.Round(pP2Profile.B / 2, 0.01, false) * 2;
                    prfEntity.TBA = Math.Round(pP2Profile.E1, 0.01, false);
                    prfEntity.SBB = Math.Round(pP2Profile.C / 2, 0.01, false) * 2;
                    prfEntity.TBB = Math.Round(pP2Profile.E, 0.01, false);
                    prfEntity.DSA = Math.Round(pP2Profile.B1 / 2, 0.01, false) * 2;
                    prfEntity.DSB = Math.Round(pP2Profile.C1, 0.01, false);
                    if (prfEntity.SBA == prfEntity.SBB && prfEntity.TBA == prfEntity.TBB)
                    {
                        prfEntity.CP = FncConstants.CP_I2;
                    }
                    break;
                case Profile_Category.RR: // -> Siehe PRFKOMP
                    prfEntity.CP = FncConstants.CP_RU;
                    // RR reads an RO_Profile and RO reads an RU_Profile. Both write CP_RU, but
                    // only RR sets the wall thickness TA.
                    var hrProfile = (RO_Profile)camProfile; // -> Siehe PRFKOMP
                    prfEntity.SA = Math.Round(hrProfile.H / 2, 0.01, false) * 2;
                    prfEntity.TA = Math.Round(hrProfile.A, 0.01, false);
                    break;
                case Profile_Category.RO:
                    RU_Profile hProfile = (RU_Profile)camProfile; // -> Siehe PRFKOMP
                    prfEntity.CP = FncConstants.CP_RU;
                    prfEntity.SA = Math.Round(hProfile.H / 2, 0.01, false) * 2;
                    break;
                case Profile_Category.F: // -> Siehe PRFKOMP
                    {
                        M_Profile mProfile = (M_Profile)camProfile;
                        prfEntity.CP = FncConstants.CP_M;
                        prfEntity.SA = Math.Round(mProfile.H / 2, 0.01, false) * 2;
                        prfEntity.TA = Math.Round(mProfile.A, 0.01, false);
                        prfEntity.SB = Math.Round(mProfile.B / 2, 0.01, false) * 2;
                        // TB repeats A, so this profile uses one thickness for both.
                        prfEntity.TB = Math.Round(mProfile.A, 0.01, false);
                        prfEntity.R = Math.Round(mProfile.R, 0.01, false);
                        break;
                    }
                case Profile_Category.D: // -> Siehe PRFKOMP
                    {
                        prfEntity.CP = FncConstants.CP_F;
                        // TA takes the full width B, rounded directly, rather than a thickness
                        // field.
                        prfEntity.SA = Math.Round(((BF_Profile)camProfile).H / 2, 0.01, false) * 2;
                        prfEntity.SB = Math.Round(((BF_Profile)camProfile).B / 2, 0.01, false) * 2;
                        prfEntity.R = Math.Round(((BF_Profile)camProfile).R, 0.01, false);
                        prfEntity.TA = Math.Round(((BF_Profile)camProfile).B, 0.01, false);
                    }
                    break;
                case Profile_Category.I1: // -> Siehe PRFKOMP
                    {
                        W_Profile iProfile1 = (W_Profile)camProfile;
                        prfEntity.CP = FncConstants.CP_I1;
                        // SA is B plus twice C minus twice A before the halve, round and double
                        // step. Example: B = 100, C = 10 and A = 5 give 110, half of that is 55,
                        // so SA = 110.
                        prfEntity.SA = Math.Round((iProfile1.B + 2 * iProfile1.C - 2 * iProfile1.A) / 2, 0.01,
                            false) *
                                       2;
                        prfEntity.SB = Math.Round(iProfile1.H / 2, 0.01, false) * 2;
                        prfEntity.TA = Math.Round(iProfile1.A, 0.01, false);
                        prfEntity.TB = Math.Round(iProfile1.C, 0.01, false);
                    }
                    break;
                case Profile_Category.Z:
                case Profile_Category.ZQ: // -> Siehe PRFKOMP
                    T_Profile tProfile = (T_Profile)camProfile;
                    prfEntity.CP = FncConstants.CP_Z;
                    // Here SB takes the height and SA the width, the reverse of most other cases,
                    // and TBB is reset to 0.
                    prfEntity.SB = Math.Round(tProfile.H / 2, 0.01, false) * 2;
                    prfEntity.SA = Math.Round(tProfile.B / 2, 0.01, false) * 2;
                    prfEntity.TB = Math.Round(tProfile.A, 0.01, false);
                    prfEntity.TA = Math.Round(tProfile.E, 0.01, false);
                    prfEntity.TBB = 0;
                    break;
            }

            // Records coded as plates get no weight or length values.
            if (prfEntity.CP != FncConstants.CP_Q)
            {
                // WL scales the section by 7.850/1000. Example: Section = 2000 gives 15.7.
                prfEntity.WL = camProfile.Section * 7.850 / 1000;
                // SL is the contour length divided by 1000, so a length of 6000 gives 6.
                prfEntity.SL = (camProfile.GetContourLength() / 1000);
            }
            // The entity is returned even when no category case matched, with only P and possibly
            // WL and SL filled.
            return prfEntity;
        }
    }
}
