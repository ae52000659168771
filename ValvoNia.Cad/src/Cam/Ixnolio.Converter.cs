/*
 * Turns a section profile into a ProfileDescription of named dimensions and then writes those
 * dimensions onto a CamShape. GetProfileDescription reads the profile's Type, and for the C, I, L,
 * Plate, T, U and Z families also its SubType. It casts the profile to the matching concrete class
 * and copies that class's measurements into ProfileDim slots. PopulateProfile must call
 * GetProfileDescription first, because it hands the result to ProfileHelper.UpdateProfile. Only
 * after that does it add the extra data for custom profiles: the 3D path size, the serialized path
 * bytes and an optional image. Both methods are static and share no state.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Drawing;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        #region Profile

        /// <summary>
        /// Returns null when profile is null. Otherwise it returns a description that always
        /// carries the profile's category and unit, plus whichever dimensions the matching branch
        /// writes. The outer switch has no default branch, so a Type it does not list gives a
        /// description with only category and unit. Each explicit cast assumes that Type and
        /// SubType agree with the runtime class. If they do not, C# throws InvalidCastException
        /// here, before any dimension is written.
        /// </summary>
        public static ProfileDescription GetProfileDescription(Profile profile)
        {
            ProfileDescription profileDescription = null;
            if (profile != null)
            {
                // Category and unit are set at construction, so every non-null result has them
                // even when no dimension is filled in below.
                profileDescription = new ProfileDescription(profile.GetProfileCategory(), profile.Unit);
                switch (profile.Type)
                {
                    // The single measurement A goes into both B_E and B. For example, A = 10 gives
                    // B_E = 10 and B = 10, next to H.
                    case SectionType.B:
                        B_Profile b_Profile = (B_Profile)profile;

                        profileDescription[ProfileDim.H] = b_Profile.H;
                        profileDescription[ProfileDim.B_E] = b_Profile.A;
                        profileDescription[ProfileDim.B] = b_Profile.A;
                        break;

                    // Only height and A are copied. B is left unset, unlike the B branch above.
                    case SectionType.FB:
                        FB_Profile fB_Profile = (FB_Profile)profile;

                        profileDescription[ProfileDim.H] = fB_Profile.H;
                        profileDescription[ProfileDim.B_E] = fB_Profile.A;
                        break;

                    // Height is the only dimension this type contributes.
                    case SectionType.HB:
                        HB_Profile hB_Profile = (HB_Profile)profile;

                        profileDescription[ProfileDim.H] = hB_Profile.H;
                        break;

                    // A goes to B_E and B goes to B_, the same split most families below use. R
                    // and C are added for this type.
                    case SectionType.BF:
                        BF_Profile bF_Profile = (BF_Profile)profile;

                        profileDescription[ProfileDim.H] = bF_Profile.H;
                        profileDescription[ProfileDim.B_E] = bF_Profile.A;
                        profileDescription[ProfileDim.B_] = bF_Profile.B;
                        profileDescription[ProfileDim.R] = bF_Profile.R;
                        profileDescription[ProfileDim.C] = bF_Profile.C;
                        break;

                    // The inner switch picks the concrete C class by SubType. Its default branch
                    // casts to C_Profile, so the plain C profile and every SubType not listed here
                    // must be a C_Profile at runtime. The numbered subtypes write progressively
                    // more dimensions, but not in a strict superset chain: C4 adds H1 and B1 but
                    // skips C1.
                    case SectionType.C:
                        switch (profile.SubType)
                        {
                            case SectionSubType.C1:
                                // C1 writes H, A, B and the radius R.
                                C1_Profile c1_profile = (C1_Profile)profile;
                                profileDescription[ProfileDim.H] = c1_profile.H;
                                profileDescription[ProfileDim.B_E] = c1_profile.A;
                                profileDescription[ProfileDim.B_] = c1_profile.B;
                                profileDescription[ProfileDim.R] = c1_profile.R;
                                break;
                            // C2 adds the C dimension on top of the C1 set.
                            case SectionSubType.C2:
                                C2_Profile c2_Profile = (C2_Profile)profile;
                                profileDescription[ProfileDim.H] = c2_Profile.H;
                                profileDescription[ProfileDim.B_E] = c2_Profile.A;
                                profileDescription[ProfileDim.B_] = c2_Profile.B;
                                profileDescription[ProfileDim.R] = c2_Profile.R;
                                profileDescription[ProfileDim.C] = c2_Profile.C;
                                break;
                            // C3 adds C1 on top of the C2 set.
                            case SectionSubType.C3:
                                C3_Profile c3_Profile = (C3_Profile)profile;
                                profileDescription[ProfileDim.H] = c3_Profile.H;
                                profileDescription[ProfileDim.B_E] = c3_Profile.A;
                                profileDescription[ProfileDim.B_] = c3_Profile.B;
                                profileDescription[ProfileDim.R] = c3_Profile.R;
                                profileDescription[ProfileDim.C] = c3_Profile.C;
                                profileDescription[ProfileDim.C1] = c3_Profile.C1;
                                break;
                            // C4 shares the C2 set and adds H1 and B1. It writes no C1 value.
                            case SectionSubType.C4:
                                C4_Profile c4_Profile = (C4_Profile)profile;
                                profileDescription[ProfileDim.H] = c4_Profile.H;
                                profileDescription[ProfileDim.B_E] = c4_Profile.A;
                                profileDescription[ProfileDim.B_] = c4_Profile.B;
                                profileDescription[ProfileDim.R] = c4_Profile.R;
                                profileDescription[ProfileDim.C] = c4_Profile.C;
                                profileDescription[ProfileDim.H1] = c4_Profile.H1;
                                profileDescription[ProfileDim.B1] = c4_Profile.B1;
                                break;
                            default:
                                // A generic C profile gives only H, A and B, with no radius.
                                C_Profile c_Profile = (C_Profile)profile;
                                profileDescription[ProfileDim.H] = c_Profile.H;
                                profileDescription[ProfileDim.B_E] = c_Profile.A;
                                profileDescription[ProfileDim.B_] = c_Profile.B;
                                break;
                        }
                        break;

                    case SectionType.I:
                        switch (profile.SubType)
                        {
                            case SectionSubType.I1:
                                // I1 adds the radius R to the four base dimensions.
                                I1_Profile i1_Profile = (I1_Profile)profile;
                                profileDescription[ProfileDim.H] = i1_Profile.H;
                                profileDescription[ProfileDim.B_E] = i1_Profile.A;
                                profileDescription[ProfileDim.B_] = i1_Profile.B;
                                profileDescription[ProfileDim.B] = i1_Profile.E;
                                profileDescription[ProfileDim.R] = i1_Profile.R;
                                break;
                            case SectionSubType.I2:
                                // I2 adds R1 and PRC on top of the I1 set.
                                I2_Profile i2_Profile = (I2_Profile)profile;
                                profileDescription[ProfileDim.H] = i2_Profile.H;
                                profileDescription[ProfileDim.B_E] = i2_Profile.A;
                                profileDescription[ProfileDim.B_] = i2_Profile.B;
                                profileDescription[ProfileDim.B] = i2_Profile.E;
                                profileDescription[ProfileDim.R] = i2_Profile.R;
                                profileDescription[ProfileDim.R1] = i2_Profile.R1;
                                profileDescription[ProfileDim.PRC] = i2_Profile.PRC;
                                break;
                            case SectionSubType.I3:
                                // I3 writes no R. Instead it adds C, E1, C1, B1, PRC and PRC1.
                                I3_Profile i3_Profile = (I3_Profile)profile;
                                profileDescription[ProfileDim.H] = i3_Profile.H;
                                profileDescription[ProfileDim.B_E] = i3_Profile.A;
                                profileDescription[ProfileDim.B_] = i3_Profile.B;
                                profileDescription[ProfileDim.B] = i3_Profile.E;
                                profileDescription[ProfileDim.C] = i3_Profile.C;
                                profileDescription[ProfileDim.E1] = i3_Profile.E1;
                                profileDescription[ProfileDim.C1] = i3_Profile.C1;
                                profileDescription[ProfileDim.B1] = i3_Profile.B1;
                                profileDescription[ProfileDim.PRC] = i3_Profile.PRC;
                                profileDescription[ProfileDim.PRC1] = i3_Profile.PRC1;
                                break;
                            default:
                                I_Profile i_Profile = (I_Profile)profile;
                                profileDescription[ProfileDim.H] = i_Profile.H;
                                profileDescription[ProfileDim.B_E] = i_Profile.A;
                                profileDescription[ProfileDim.B_] = i_Profile.B;
                                profileDescription[ProfileDim.B] = i_Profile.E;
                                break;
                        }
                        break;

                    // L subtypes are chosen the same way. The default branch needs the object to
                    // be an L_Profile.
                    case SectionType.L:
                        switch (profile.SubType)
                        {
                            case SectionSubType.L1:
                                // L1 writes A into both B_E and B, as the B and M branches do. It
                                // also adds three radii: R, R1 and R2.
                                L1_Profile l1_Profile = (L1_Profile)profile;
                                profileDescription[ProfileDim.H] = l1_Profile.H;
                                profileDescription[ProfileDim.B_E] = l1_Profile.A;
                                profileDescription[ProfileDim.B] = l1_Profile.A;
                                profileDescription[ProfileDim.B_] = l1_Profile.B;
                                profileDescription[ProfileDim.R] = l1_Profile.R;
                                profileDescription[ProfileDim.R1] = l1_Profile.R1;
                                profileDescription[ProfileDim.R2] = l1_Profile.R2;
                                break;
                            case SectionSubType.L2:
                                L2_Profile l2_Profile = (L2_Profile)profile;
                                profileDescription[ProfileDim.H] = l2_Profile.H;
                                profileDescription[ProfileDim.B_E] = l2_Profile.A;
                                profileDescription[ProfileDim.B_] = l2_Profile.B;
                                profileDescription[ProfileDim.R] = l2_Profile.R;
                                // An angle of exactly 90 is stored as 0 in PRC1, and any other
                                // angle is stored unchanged. For example, 90 gives 0 and 45 gives
                                // 45. The test is an exact double comparison, so a value such as
                                // 89.9999 is kept as it is.
                                if (l2_Profile.Angle == 90d)
                                    profileDescription[ProfileDim.PRC1] = 0;
                                else
                                    profileDescription[ProfileDim.PRC1] = l2_Profile.Angle;
                                break;
                            default:
                                // A generic L profile writes only H, A and B.
                                L_Profile l_Profile = (L_Profile)profile;
                                profileDescription[ProfileDim.H] = l_Profile.H;
                                profileDescription[ProfileDim.B_E] = l_Profile.A;
                                profileDescription[ProfileDim.B_] = l_Profile.B;
                                break;
                        }
                        break;

                    // Like the B branch, A fills both B_E and B. Here B also goes to B_ and the
                    // radius R is copied.
                    case SectionType.M:
                        M_Profile m_Profile = (M_Profile)profile;

                        profileDescription[ProfileDim.H] = m_Profile.H;
                        profileDescription[ProfileDim.B_E] = m_Profile.A;
                        profileDescription[ProfileDim.B] = m_Profile.A;
                        profileDescription[ProfileDim.B_] = m_Profile.B;
                        profileDescription[ProfileDim.R] = m_Profile.R;
                        break;

                    // Every plate is cast to Plate_Profile before the SubType switch, so each
                    // plate subtype must also be a Plate_Profile. A is written to B_E for all of
                    // them.
                    case SectionType.Plate:
                        Plate_Profile plate_Profile = (Plate_Profile)profile;
                        profileDescription[ProfileDim.B_E] = plate_Profile.A;
                        switch (profile.SubType)
                        {
                            case SectionSubType.Plate1:
                                Plate1_Profile plate1_Profile = (Plate1_Profile)profile;
                                // Plate1 takes ProfileDim.B from E instead of from A.
                                profileDescription[ProfileDim.B] = plate1_Profile.E;
                                break;
                            case SectionSubType.Plate2:
                                Plate2_Profile plate2_Profile = (Plate2_Profile)profile;
                                profileDescription[ProfileDim.B] = plate2_Profile.E;
                                // Plate2 also writes a height and a B_ value, which no other plate
                                // branch does.
                                profileDescription[ProfileDim.H] = plate2_Profile.H;
                                profileDescription[ProfileDim.B_] = plate2_Profile.B;
                                break;
                            default:
                                // A plain plate reuses A for ProfileDim.B. For example, A = 8
                                // gives B_E = 8 and B = 8.
                                profileDescription[ProfileDim.B] = plate_Profile.A;
                                break;
                        }

                        break;

                    case SectionType.RO:
                        // This type writes height and A only.
                        RO_Profile rO_Profile = (RO_Profile)profile;

                        profileDescription[ProfileDim.H] = rO_Profile.H;
                        profileDescription[ProfileDim.B_E] = rO_Profile.A;
                        break;

                    case SectionType.RU:
                        // Like HB, this type contributes height alone.
                        RU_Profile rU_Profile = (RU_Profile)profile;

                        profileDescription[ProfileDim.H] = rU_Profile.H;
                        break;

                    case SectionType.T:
                        switch (profile.SubType)
                        {
                            case SectionSubType.T1:
                                // T1 adds the radius R to the four base dimensions.
                                T1_Profile t1_Profile = (T1_Profile)profile;
                                profileDescription[ProfileDim.H] = t1_Profile.H;
                                profileDescription[ProfileDim.B_E] = t1_Profile.A;
                                profileDescription[ProfileDim.B_] = t1_Profile.B;
                                profileDescription[ProfileDim.B] = t1_Profile.E;
                                profileDescription[ProfileDim.R] = t1_Profile.R;
                                break;
                            case SectionSubType.T2:
                                // T2 adds R1, R2, PRC and PRC1 on top of the T1 set.
                                T2_Profile t2_Profile = (T2_Profile)profile;
                                profileDescription[ProfileDim.H] = t2_Profile.H;
                                profileDescription[ProfileDim.B_E] = t2_Profile.A;
                                profileDescription[ProfileDim.B_] = t2_Profile.B;
                                profileDescription[ProfileDim.B] = t2_Profile.E;
                                profileDescription[ProfileDim.R] = t2_Profile.R;
                                profileDescription[ProfileDim.R1] = t2_Profile.R1;
                                profileDescription[ProfileDim.R2] = t2_Profile.R2;
                                profileDescription[ProfileDim.PRC] = t2_Profile.PRC;
                                profileDescription[ProfileDim.PRC1] = t2_Profile.PRC1;
                                break;
                            default:
                                // A generic T profile writes H, A, B and E only.
                                T_Profile t_Profile = (T_Profile)profile;
                                profileDescription[ProfileDim.H] = t_Profile.H;
                                profileDescription[ProfileDim.B_E] = t_Profile.A;
                                profileDescription[ProfileDim.B_] = t_Profile.B;
                                profileDescription[ProfileDim.B] = t_Profile.E;
                                break;
                        }
                        break;

                    // U subtypes again map E into ProfileDim.B, except for U3.
                    case SectionType.U:
                        switch (profile.SubType)
                        {
                            case SectionSubType.U1:
                                // U1 adds R to the four base dimensions.
                                U1_Profile u1_Profile = (U1_Profile)profile;
                                profileDescription[ProfileDim.H] = u1_Profile.H;
                                profileDescription[ProfileDim.B_E] = u1_Profile.A;
                                profileDescription[ProfileDim.B_] = u1_Profile.B;
                                profileDescription[ProfileDim.B] = u1_Profile.E;
                                profileDescription[ProfileDim.R] = u1_Profile.R;
                                break;
                            case SectionSubType.U2:
                                // U2 adds R1 and PRC on top of the U1 set.
                                U2_Profile u2_Profile = (U2_Profile)profile;
                                profileDescription[ProfileDim.H] = u2_Profile.H;
                                profileDescription[ProfileDim.B_E] = u2_Profile.A;
                                profileDescription[ProfileDim.B_] = u2_Profile.B;
                                profileDescription[ProfileDim.B] = u2_Profile.E;
                                profileDescription[ProfileDim.R] = u2_Profile.R;
                                profileDescription[ProfileDim.R1] = u2_Profile.R1;
                                profileDescription[ProfileDim.PRC] = u2_Profile.PRC;
                                break;
                            case SectionSubType.U3:
                                // U3 writes H, A, B and R, but no E, so ProfileDim.B stays unset.
                                U3_Profile u3_Profile = (U3_Profile)profile;
                                profileDescription[ProfileDim.H] = u3_Profile.H;
                                profileDescription[ProfileDim.B_E] = u3_Profile.A;
                                profileDescription[ProfileDim.B_] = u3_Profile.B;
                                profileDescription[ProfileDim.R] = u3_Profile.R;
                                break;
                            default:
                                // A generic U profile writes the four base dimensions without
                                // radii.
                                U_Profile u_Profile = (U_Profile)profile;
                                profileDescription[ProfileDim.H] = u_Profile.H;
                                profileDescription[ProfileDim.B_E] = u_Profile.A;
                                profileDescription[ProfileDim.B_] = u_Profile.B;
                                profileDescription[ProfileDim.B] = u_Profile.E;
                                break;
                        }
                        break;

                    case SectionType.Unknown:
                        // The cast still runs even though nothing is written. An object whose Type
                        // reads Unknown but which is not an UnknownProfile therefore throws here.
                        // Otherwise the description keeps only category and unit.
                        UnknownProfile unknownProfile = (UnknownProfile)profile;

                        break;

                    case SectionType.W:
                        // W writes H, A, B, R and C, with no SubType split.
                        W_Profile w_Profile = (W_Profile)profile;
                        profileDescription[ProfileDim.H] = w_Profile.H;
                        profileDescription[ProfileDim.B_E] = w_Profile.A;
                        profileDescription[ProfileDim.B_] = w_Profile.B;
                        profileDescription[ProfileDim.R] = w_Profile.R;
                        profileDescription[ProfileDim.C] = w_Profile.C;
                        break;

                    // Z subtypes follow the same pattern. Only Z1 and the generic branch copy E
                    // into ProfileDim.B.
                    case SectionType.Z:
                        switch (profile.SubType)
                        {
                            case SectionSubType.Z1:
                                // Z1 adds C and two radii to the base set and maps E to
                                // ProfileDim.B.
                                Z1_Profile z1_Profile = (Z1_Profile)profile;
                                profileDescription[ProfileDim.H] = z1_Profile.H;
                                profileDescription[ProfileDim.B_E] = z1_Profile.A;
                                profileDescription[ProfileDim.B] = z1_Profile.E;
                                profileDescription[ProfileDim.B_] = z1_Profile.B;
                                profileDescription[ProfileDim.C] = z1_Profile.C;
                                profileDescription[ProfileDim.R] = z1_Profile.R;
                                profileDescription[ProfileDim.R1] = z1_Profile.R1;
                                break;
                            case SectionSubType.Z2:
                                // Z2 writes H, A, B, C and R, with no E.
                                Z2_Profile z2_Profile = (Z2_Profile)profile;
                                profileDescription[ProfileDim.H] = z2_Profile.H;
                                profileDescription[ProfileDim.B_E] = z2_Profile.A;
                                profileDescription[ProfileDim.B_] = z2_Profile.B;
                                profileDescription[ProfileDim.C] = z2_Profile.C;
                                profileDescription[ProfileDim.R] = z2_Profile.R;
                                break;
                            case SectionSubType.Z3:
                                // Z3 extends the Z2 set with C1 and B1.
                                Z3_Profile z3_Profile = (Z3_Profile)profile;
                                profileDescription[ProfileDim.H] = z3_Profile.H;
                                profileDescription[ProfileDim.B_E] = z3_Profile.A;
                                profileDescription[ProfileDim.B_] = z3_Profile.B;
                                profileDescription[ProfileDim.C] = z3_Profile.C;
                                profileDescription[ProfileDim.R] = z3_Profile.R;
                                profileDescription[ProfileDim.C1] = z3_Profile.C1;
                                profileDescription[ProfileDim.B1] = z3_Profile.B1;
                                break;
                            default:
                                // A generic Z profile writes H, A, B, E and C.
                                Z_Profile z_Profile = (Z_Profile)profile;
                                profileDescription[ProfileDim.H] = z_Profile.H;
                                profileDescription[ProfileDim.B_E] = z_Profile.A;
                                profileDescription[ProfileDim.B_] = z_Profile.B;
                                profileDescription[ProfileDim.B] = z_Profile.E;
                                profileDescription[ProfileDim.C] = z_Profile.C;
                                break;
                        }
                        break;

                    case SectionType.Custom:
                        // Only A is copied for a custom profile. PopulateProfile fills in its
                        // size, geometry and image separately.
                        Custom_Profile custom_Profile = (Custom_Profile)profile;
                        profileDescription[ProfileDim.B_E] = custom_Profile.A;
                        break;
                }
            }

            // This is null only when the input was null. Every other path returns the description
            // created above, whether or not dimensions were filled in.
            return profileDescription;
        }

        /// <summary>
        /// The description is built and passed to ProfileHelper.UpdateProfile before shape is
        /// checked for null, so UpdateProfile receives shape as given. Everything after that runs
        /// only for a non-null shape. When shape is non-null, profile must be non-null too, because
        /// its Type is read.
        /// </summary>
        private static void PopulateProfile(Profile profile, ref CamShape shape)
        {
            ProfileDescription pd = CamConverter.GetProfileDescription(profile);
            ProfileHelper.UpdateProfile(shape, pd);

            if (shape != null)
            {
                // The Type test selects custom profiles. The pattern match then also requires the
                // runtime class, so an object that reports Custom but is a different class is
                // skipped instead of throwing.
                if (profile.Type == SectionType.Custom)
                {
                    if (profile is Custom_Profile customProfile)
                    {
                        // The profile's Path3D items are copied into a new Path3DList. Its Length
                        // and Width are then read from that list.
                        Path3DList path3DList = new Path3DList();

                        path3DList.AddRange(customProfile.Path3D);

                        // These assignments run after UpdateProfile, so they override any B or H
                        // it wrote. Length is stored as B and Width as H. For example, a path list
                        // 500 long and 120 wide gives B = 500 and H = 120.
                        shape.B = path3DList.Length;
                        shape.H = path3DList.Width;

                        // Geo holds the same path list encoded as bytes by PathSerializer.
                        shape.Geo = PathSerializer.GetBytesFromPath3DList(path3DList);

                        // Any exception during image conversion is caught and dropped. In that
                        // case Img keeps its earlier value, while B, H and Geo keep the values set
                        // above.
                        try
                        {
                            // When there is no image, Img is left as it was.
                            if (customProfile.Image != null)
                            {
                                // System.Drawing.ImageConverter converts the Image to a byte
                                // array, which is stored directly in Img.
                                ImageConverter converter = new ImageConverter();
                                byte[] img = (byte[])converter.ConvertTo(customProfile.Image, typeof(byte[]));
                                shape.Img = img;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        #endregion Profile
    }
}
