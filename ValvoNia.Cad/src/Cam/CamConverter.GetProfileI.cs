/*
 * Builds CAM profile objects from a CamShape by copying the shape's dimension values into the
 * profile type for its cross-section family, rounding each copied value with Math.Round(value, 2,
 * false). Each public-facing GetProfileX method handles one family. Families with several variants
 * cast shape.Category to Profile_Category and hand off to a private builder for the matching
 * variant. A category outside the family's variants falls back to the family's base profile with
 * only its common dimensions. The methods keep no state, so they can be called in any order.
 */
using System;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Enums;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        internal static I_Profile GetProfileI(CamShape shape)
        {
            I_Profile iProfile;

            // Category is stored as a number on the shape and cast here, so a value with no named
            // Profile_Category member also reaches the default branch.
            switch ((Profile_Category)shape.Category)
            {
                case Profile_Category.I:
                    iProfile = GetI1(shape);
                    break;
                case Profile_Category.II:
                    iProfile = GetI2(shape);
                    break;
                case Profile_Category.II_R:
                    iProfile = GetI3(shape);
                    break;
                // The fallback carries only A, B, E and H. Radii and percentage fields of the
                // shape are dropped, so a shape with a wrong category loses those dimensions
                // without any error.
                default:
                    iProfile = new I_Profile();
                    iProfile.A = Math.Round(shape.A, 2, false);
                    iProfile.B = Math.Round(shape.B, 2, false);
                    iProfile.E = Math.Round(shape.E, 2, false);
                    iProfile.H = Math.Round(shape.H, 2, false);
                    break;
            }
            return iProfile;

        }

        /// <summary>
        /// Variant for category I: the common A, B, E, H plus the single radius R.
        /// </summary>
        private static I1_Profile GetI1(CamShape a)
        {
            return new I1_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                E = Math.Round(a.E, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),

            };
        }
        /// <summary>
        /// Variant for category II: adds a second radius R1 and a PRC value taken from the shape's
        /// Prc property.
        /// </summary>
        private static I2_Profile GetI2(CamShape a)
        {
            return new I2_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                E = Math.Round(a.E, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
                R1 = Math.Round(a.R1, 2, false),
                PRC = Math.Round(a.Prc, 2, false)
            };
        }
        /// <summary>
        /// Variant for category II_R. Unlike I1 and I2 it copies no radius R. Instead it carries
        /// the extra dimensions C, B1, C1 and E1 and two percentage values, PRC from Prc and PRC1
        /// from Prc1.
        /// </summary>
        private static I3_Profile GetI3(CamShape a)
        {
            return new I3_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                E = Math.Round(a.E, 2, false),
                H = Math.Round(a.H, 2, false),
                C = Math.Round(a.C, 2, false),
                B1 = Math.Round(a.B1, 2, false),
                C1 = Math.Round(a.C1, 2, false),
                E1 = Math.Round(a.E1, 2, false),
                PRC = Math.Round(a.Prc, 2, false),
                PRC1 = Math.Round(a.Prc1, 2, false),
            };
        }

        /// <summary>
        /// Same dispatch pattern as GetProfileI for the U family: U gives U1, UU gives U2, UW gives
        /// U3, and any other category gives a bare U_Profile with A, B, E and H.
        /// </summary>
        internal static U_Profile GetProfileU(CamShape shape)
        {
            U_Profile uProfile;
            switch ((Profile_Category)shape.Category)
            {
                case Profile_Category.U:
                    uProfile = GetU1(shape);
                    break;
                case Profile_Category.UU:
                    uProfile = GetU2(shape);
                    break;
                case Profile_Category.UW:
                    uProfile = GetU3(shape);
                    break;
                default:
                    uProfile = new U_Profile();
                    uProfile.A = Math.Round(shape.A, 2, false);
                    uProfile.B = Math.Round(shape.B, 2, false);
                    uProfile.E = Math.Round(shape.E, 2, false);
                    uProfile.H = Math.Round(shape.H, 2, false);
                    break;
            }
            return uProfile;
        }

        private static U1_Profile GetU1(CamShape a)
        {
            return new U1_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                E = Math.Round(a.E, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),

            };
        }
        private static U2_Profile GetU2(CamShape a)
        {
            return new U2_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                E = Math.Round(a.E, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
                R1 = Math.Round(a.R1, 2, false),
                PRC = Math.Round(a.Prc, 2, false),
            };
        }
        /// <summary>
        /// The UW variant copies the same five fields as U1 (A, B, E, H, R). Only the returned type
        /// tells the two apart.
        /// </summary>
        private static U3_Profile GetU3(CamShape a)
        {
            return new U3_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                E = Math.Round(a.E, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
            };
        }

        /// <summary>
        /// L-family dispatch: L gives L1_Profile, LL gives L2_Profile. The fallback, like the whole
        /// family, has no E field, so only A, B and H survive.
        /// </summary>
        internal static L_Profile GetProfileL(CamShape shape)
        {
            L_Profile lProfile;
            switch ((Profile_Category)shape.Category)
            {
                case Profile_Category.L:
                    lProfile = GetL1(shape);
                    break;
                case Profile_Category.LL:
                    lProfile = GetL2(shape);
                    break;
                default:
                    lProfile = new L_Profile();
                    lProfile.A = Math.Round(shape.A, 2, false);
                    lProfile.B = Math.Round(shape.B, 2, false);
                    lProfile.H = Math.Round(shape.H, 2, false);
                    break;
            }
            return lProfile;
        }

        /// <summary>
        /// The L1 variant carries three radii, R, R1 and R2, alongside the leg dimensions.
        /// </summary>
        private static L1_Profile GetL1(CamShape a)
        {
            return new L1_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
                R1 = Math.Round(a.R1, 2, false),
                R2 = Math.Round(a.R2, 2, false),

            };
        }
        /// <summary>
        /// The LL variant takes an angle from the shape's Prc1 value. It uses plain assignments
        /// instead of an initializer because the angle needs a check before it is stored. R1 and R2
        /// are not copied for this variant.
        /// </summary>
        private static L2_Profile GetL2(CamShape a)
        {
            double Angle;
            L2_Profile l2 = new L2_Profile();
            l2.A = Math.Round(a.A, 2, false);
            l2.B = Math.Round(a.B, 2, false);
            l2.H = Math.Round(a.H, 2, false);
            l2.R = Math.Round(a.R, 2, false);
            // The angle is rounded before the zero test, so any Prc1 small enough to round to zero
            // is treated as unset.
            Angle = Math.Round(a.Prc1, 2, false);
            // A zero angle is replaced by 90. For example, Prc1 = 45 stores Angle 45, while Prc1 =
            // 0 stores Angle 90. The 90 is a literal and is not passed through rounding.
            if (Angle != 0)
                l2.Angle = Angle;
            else
                l2.Angle = 90;
            return l2;
        }

        /// <summary>
        /// The B family has no variants, so no category check is made. Only A and H are copied.
        /// </summary>
        internal static B_Profile GetProfileB(CamShape shape)
        {
            return new B_Profile()
            {
                A = Math.Round(shape.A, 2, false),
                H = Math.Round(shape.H, 2, false)
            };
        }

        /// <summary>
        /// M profiles copy A, B, H and radius R, with no category check.
        /// </summary>
        internal static M_Profile GetProfileM(CamShape shape)
        {
            return new M_Profile()
            {
                A = Math.Round(shape.A, 2, false),
                B = Math.Round(shape.B, 2, false),
                H = Math.Round(shape.H, 2, false),
                R = Math.Round(shape.R, 2, false)
            };
        }

        /// <summary>
        /// RU profiles carry a single dimension, H.
        /// </summary>
        internal static RU_Profile GetProfileRU(CamShape shape)
        {
            return new RU_Profile()
            {
                H = Math.Round(shape.H, 2, false),
            };
        }

        /// <summary>
        /// RO profiles carry H and A. Any other shape dimensions are ignored.
        /// </summary>
        internal static RO_Profile GetProfileRO(CamShape shape)
        {
            return new RO_Profile()
            {
                H = Math.Round(shape.H, 2, false),
                A = Math.Round(shape.A, 2, false)
            };
        }

        /// <summary>
        /// Plates take only A from the shape.
        /// </summary>
        internal static Plate_Profile GetPlate(CamShape shape)
        {
            return new Plate_Profile()
            {
                A = Math.Round(shape.A, 2, false),
            };
        }

        /// <summary>
        /// T-family dispatch: T gives T1_Profile, TT gives T2_Profile, and any other category gives
        /// a T_Profile with A, B, E and H.
        /// </summary>
        internal static T_Profile GetProfileT(CamShape shape)
        {
            T_Profile tProfile;
            switch ((Profile_Category)shape.Category)
            {
                case Profile_Category.T:
                    tProfile = GetT1(shape);
                    break;
                case Profile_Category.TT:
                    tProfile = GetT2(shape);
                    break;
                default:
                    tProfile = new T_Profile();
                    tProfile.A = Math.Round(shape.A, 2, false);
                    tProfile.B = Math.Round(shape.B, 2, false);
                    tProfile.E = Math.Round(shape.E, 2, false);
                    tProfile.H = Math.Round(shape.H, 2, false);
                    break;
            }
            return tProfile;
        }

        private static T1_Profile GetT1(CamShape a)
        {
            return new T1_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                E = Math.Round(a.E, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
            };
        }
        /// <summary>
        /// The TT variant is the richest T form: three radii (R, R1, R2) plus PRC from Prc and PRC1
        /// from Prc1.
        /// </summary>
        private static T2_Profile GetT2(CamShape a)
        {
            return new T2_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                E = Math.Round(a.E, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
                R1 = Math.Round(a.R1, 2, false),
                R2 = Math.Round(a.R2, 2, false),
                PRC = Math.Round(a.Prc, 2, false),
                PRC1 = Math.Round(a.Prc1, 2, false)
            };
        }

        /// <summary>
        /// C-family dispatch with four variants: C gives C1, C_R gives C2, CC gives C3, CC_R gives
        /// C4. The fallback keeps A, B and H only, since this family has no E.
        /// </summary>
        internal static C_Profile GetProfileC(CamShape shape)
        {
            C_Profile cProfile;
            switch ((Profile_Category)shape.Category)
            {
                case Profile_Category.C:
                    cProfile = GetC1(shape);
                    break;
                case Profile_Category.C_R:
                    cProfile = GetC2(shape);
                    break;
                // Each C variant extends the previous field set differently: C2 adds C, C3 adds C
                // and C1, and C4 adds C, H1 and B1. C4 is therefore not a superset of C3.
                case Profile_Category.CC:
                    cProfile = GetC3(shape);
                    break;
                case Profile_Category.CC_R:
                    cProfile = GetC4(shape);
                    break;
                default:
                    cProfile = new C_Profile();
                    cProfile.A = Math.Round(shape.A, 2, false);
                    cProfile.B = Math.Round(shape.B, 2, false);
                    cProfile.H = Math.Round(shape.H, 2, false);
                    break;
            }
            return cProfile;
        }

        private static C1_Profile GetC1(CamShape a)
        {
            return new C1_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
            };
        }
        private static C2_Profile GetC2(CamShape a)
        {
            return new C2_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
                C = Math.Round(a.C, 2, false)
            };
        }
        private static C3_Profile GetC3(CamShape a)
        {
            return new C3_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
                C = Math.Round(a.C, 2, false),
                C1 = Math.Round(a.C1, 2, false),
            };
        }
        private static C4_Profile GetC4(CamShape a)
        {
            return new C4_Profile()
            {
                A = Math.Round(a.A, 2, false),
                B = Math.Round(a.B, 2, false),
                H = Math.Round(a.H, 2, false),
                R = Math.Round(a.R, 2, false),
                C = Math.Round(a.C, 2, false),
                H1 = Math.Round(a.H1, 2, false),
                B1 = Math.Round(a.B1, 2, false),
            };
        }

        /// <summary>
        /// W profiles copy A, B, H, C and R without checking the category.
        /// </summary>
        internal static W_Profile GetProfileW(CamShape shape)
        {
            return new W_Profile()
            {
                A = Math.Round(shape.A, 2, false),
                B = Math.Round(shape.B, 2, false),
                H = Math.Round(shape.H, 2, false),
                C = Math.Round(shape.C, 2, false),
                R = Math.Round(shape.R, 2, false)
            };
        }

        /// <summary>
        /// BF profiles take the same five dimensions as W profiles. Only the returned type differs.
        /// </summary>
        internal static BF_Profile GetProfileBF(CamShape shape)
        {
            return new BF_Profile()
            {
                A = Math.Round(shape.A, 2, false),
                B = Math.Round(shape.B, 2, false),
                H = Math.Round(shape.H, 2, false),
                R = Math.Round(shape.R, 2, false),
                C = Math.Round(shape.C, 2, false)
            };
        }

        /// <summary>
        /// FB profiles carry A and H only.
        /// </summary>
        internal static FB_Profile GetProfileFB(CamShape shape)
        {
            return new FB_Profile()
            {
                A = Math.Round(shape.A, 2, false),
                H = Math.Round(shape.H, 2, false),
            };

        }

        /// <summary>
        /// HB profiles carry a single dimension, H, like RU profiles.
        /// </summary>
        internal static HB_Profile GetProfileHB(CamShape shape)
        {
            return new HB_Profile()
            {
                H = Math.Round(shape.H, 2, false),
            };

        }

    }
}
