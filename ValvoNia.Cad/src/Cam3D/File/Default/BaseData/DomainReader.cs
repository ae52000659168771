/*
 * Translates the base-data section of a deserialized _Cam3D buffer into the entity collections
 * held on a ValvoNia.Cad.Cam3D.Cam3D object, with one internal Read method per domain. Each Read
 * method first requires buffer.BaseData to exist. Only when its source list has at least one item
 * does it replace the matching collection on cam3D.BaseData with a new one, filled by
 * field-by-field copies. ReadProfiles also dispatches each profile on its SectionType to a private
 * per-shape builder, which picks a concrete class by SectionSubType; the shared identity fields
 * are then copied in one place. Cross-references such as MaterialTypeId, CountryId, AddressId,
 * FamilyId and TreatmentId are copied as plain values and never looked up, so the shown readers
 * need no particular call order among themselves.
 */
using SX.WinForms.Diagnostics;
using JetBrains.Annotations;
using ValvoNia.Cad.Cam3D.BaseData;
using System;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    /// <summary>
    /// Holds no fields, so every call works only on the buffer and cam3D arguments it receives; the
    /// readers share no state and can be called independently.
    /// </summary>
    internal static class DomainReader
    {
        #region Metodi che effettuano la traduzione dei domini di base da _xsd a entities
        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadProfiles([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            // A missing BaseData block is an error rather than empty data. The string taken from
            // SuiteView.Categories goes to the exception's paramName argument. cam3D.BaseData is
            // dereferenced below without a test, so it must already exist.
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[148]);

            // With the null-conditional, a null list gives a null Count, and the lifted comparison
            // is then false. So both a null and an empty Profiles list leave
            // cam3D.BaseData.Profiles exactly as it was, neither cleared nor replaced.
            if (buffer.BaseData.Profiles?.Count > 0)
            {
                // A non-empty source replaces any existing collection outright; profiles read by
                // an earlier call are discarded, not merged.
                cam3D.BaseData.Profiles = new Profiles();

                // Each source item is visited in order and produces at most one output profile.
                foreach (_Profile src in buffer.BaseData.Profiles)
                {
                    // Stays null when src.Type matches none of the cases below, because the switch
                    // has no default branch.
                    Profile profile_out = default;

                    // Each case hands the raw source item to the builder for that shape. The
                    // builder fills only the shape-specific dimensions; the identity fields common
                    // to all shapes are filled after the switch.
                    switch (src.Type)
                    {
                        case SectionType.I:
                            profile_out = ReadProfile_I(src);
                            break;

                        case SectionType.L:
                            profile_out = ReadProfile_L(src);
                            break;

                        case SectionType.U:
                            profile_out = ReadProfile_U(src);
                            break;

                        case SectionType.B:
                            profile_out = ReadProfile_B(src);
                            break;

                        case SectionType.Plate:
                            profile_out = ReadPlateProfile(src);
                            break;

                        case SectionType.M:
                            profile_out = ReadProfile_M(src);
                            break;

                        case SectionType.RO:
                            profile_out = ReadProfile_RO(src);
                            break;

                        case SectionType.RU:
                            profile_out = ReadProfile_RU(src);
                            break;

                        case SectionType.T:
                            profile_out = ReadProfile_T(src);
                            break;

                        case SectionType.W:
                            profile_out = ReadProfile_W(src);
                            break;

                        case SectionType.Z:
                            profile_out = ReadProfile_Z(src);
                            break;

                        case SectionType.C:
                            profile_out = ReadProfile_C(src);
                            break;

                        case SectionType.BF:
                            profile_out = ReadProfile_BF(src);
                            break;

                        case SectionType.FB:
                            profile_out = ReadProfile_FB(src);
                            break;

                        case SectionType.HB:
                            profile_out = ReadProfile_HB(src);
                            break;

                        case SectionType.Custom:
                            profile_out = ReadProfile_Custom(src);
                            break;

                        // Unknown still yields an object, an UnknownProfile with no dimensions.
                        // Such entries are therefore kept and receive the common fields like any
                        // other profile.
                        case SectionType.Unknown:
                            profile_out = ReadProfile_Unknown(src);
                            break;
                    }

                    // A null result occurs only for a Type value outside the cases above. That
                    // entry is skipped without any exception, and the loop continues with the next
                    // item.
                    if (profile_out != null)
                    {
                        // These fields are copied here instead of in each builder, so every shape
                        // gets the same identity data. Example: Type L with SubType L2 makes
                        // ReadProfile_L return an L2_Profile carrying A, B, H and R. These lines
                        // then add Id, Name, Description, Unit, Type = L, SubType = L2 and
                        // Section.
                        profile_out.Id = src.Id;
                        profile_out.Name = src.Name;
                        profile_out.Description = src.Description;
                        profile_out.Unit = src.Unit;
                        // Type and SubType come from the source even when the builder fell back to
                        // its default class. A mismatched SubType is therefore still recorded on a
                        // base-class result.
                        profile_out.Type = src.Type;
                        profile_out.SubType = src.SubType;
                        profile_out.Section = src.Section;

                        // Profiles are appended in source order, so the output mirrors the
                        // buffer's order minus any skipped entries.
                        cam3D.BaseData.Profiles.Add(profile_out);
                    }
                }
            }
        }
        /// <summary>
        /// Picks the concrete I-section class from SubType. I1, I2 and I3 each carry their own
        /// extra dimensions; any other SubType falls back to a plain I_Profile with A, B, E and H
        /// only.
        /// </summary>
        private static Profile ReadProfile_I(_Profile src)
        {
            Profile profile_out = new I_Profile();

            // Every branch assigns profile_out, so the returned object is always the one built in
            // the branch that matched.
            switch (src.SubType)
            {
                case SectionSubType.I1:
                {
                    // Casting via object compiles whatever the static relation of the two types.
                    // At run time src must be an _I1_Profile, or InvalidCastException escapes
                    // ReadProfiles; the remaining items are then not read, and the new collection
                    // holds only what was added before.
                    _I1_Profile x = (_I1_Profile)(object)src;

                    profile_out = new I1_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H,
                        R = x.R
                    };
                }
                break;
                case SectionSubType.I2:
                {
                    _I2_Profile x = (_I2_Profile)(object)src;

                    // I2 copies the five I1 fields plus R1 and PRC.
                    profile_out = new I2_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H,
                        R = x.R,
                        R1 = x.R1,
                        PRC = x.PRC
                    };
                }
                break;
                case SectionSubType.I3:
                {
                    _I3_Profile x = (_I3_Profile)(object)src;

                    // I3 has no R; it copies A, B, E and H, then C, E1, B1, C1, PRC and PRC1.
                    profile_out = new I3_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H,
                        C = x.C,
                        E1 = x.E1,
                        B1 = x.B1,
                        C1 = x.C1,
                        PRC = x.PRC,
                        PRC1 = x.PRC1
                    };
                }
                break;

                default:
                {
                    _I_Profile x = (_I_Profile)(object)src;

                    profile_out = new I_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H
                    };
                }
                break;
            }

            return profile_out;
        }

        /// <summary>
        /// L1 keeps three radii (R, R1 and R2), L2 keeps one radius R, and any other SubType keeps
        /// only A, B and H. No E value is read for any L shape.
        /// </summary>
        private static Profile ReadProfile_L(_Profile src)
        {
            Profile profile_out = new L_Profile();

            switch (src.SubType)
            {
                case SectionSubType.L1:
                {
                    _L1_Profile x = (_L1_Profile)(object)src;

                    profile_out = new L1_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        R = x.R,
                        R2 = x.R2,
                        R1 = x.R1
                    };
                }
                break;
                case SectionSubType.L2:
                {
                    _L2_Profile x = (_L2_Profile)(object)src;

                    profile_out = new L2_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        R = x.R
                    };
                }
                break;
                default:
                {
                    _L_Profile x = (_L_Profile)(object)src;

                    profile_out = new L_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H
                    };
                }
                break;
            }
            
            return profile_out;
        }

        /// <summary>
        /// U1 and U3 copy the same five fields (A, B, E, H and R) but create distinct classes, so
        /// only SubType tells them apart. U2 adds R1 and PRC, and the default keeps A, B, E and H.
        /// </summary>
        private static Profile ReadProfile_U(_Profile src)
        {
            Profile profile_out = new U_Profile();

            switch (src.SubType)
            {
                case SectionSubType.U1:
                {
                    _U1_Profile x = (_U1_Profile)(object)src;

                    profile_out = new U1_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H,
                        R = x.R
                    };
                }
                break;
                case SectionSubType.U2:
                {
                    _U2_Profile x = (_U2_Profile)(object)src;

                    profile_out = new U2_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H,
                        R = x.R,
                        R1 = x.R1,
                        PRC = x.PRC
                    };
                }
                break;
                case SectionSubType.U3:
                {
                    _U3_Profile x = (_U3_Profile)(object)src;

                    profile_out = new U3_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H,
                        R = x.R
                    };
                }
                break;
                default:
                {
                    _U_Profile x = (_U_Profile)(object)src;

                    profile_out = new U_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H
                    };
                }
                break;
            }

            return profile_out;
        }

        /// <summary>
        /// B sections have no subtypes. SubType is ignored here and only A and H are copied,
        /// although ReadProfiles still stores src.SubType on the result.
        /// </summary>
        private static Profile ReadProfile_B(_Profile src)
        {
            Profile profile_out = new B_Profile();
            // This cast has no SubType branch in front of it, so every item of Type B must be an
            // _B_Profile.
            _B_Profile x = (_B_Profile)(object)src;

            profile_out = new B_Profile()
            {
                A = x.A,
                H = x.H
            };

            return profile_out;
        }

        /// <summary>
        /// Plate1 reads A and E, Plate2 adds H and B, and any other SubType keeps only A.
        /// </summary>
        private static Profile ReadPlateProfile(_Profile src)
        {
            Profile profile_out = new Plate_Profile();

            switch (src.SubType)
            {
                case SectionSubType.Plate1:
                {
                    _Plate1_Profile x = (_Plate1_Profile)(object)src;

                    profile_out = new Plate1_Profile()
                    {
                        A = x.A,
                        E = x.E
                    };
                }
                break;
                case SectionSubType.Plate2:
                {
                    _Plate2_Profile x = (_Plate2_Profile)(object)src;

                    profile_out = new Plate2_Profile()
                    {
                        A = x.A,
                        E = x.E,
                        H = x.H,
                        B = x.B
                    };
                }
                break;
                
                // Any SubType other than Plate1 or Plate2 expects src to be a _Plate_Profile.
                default:
                {
                    _Plate_Profile x = (_Plate_Profile)(object)src;

                    profile_out = new Plate_Profile()
                    {
                        A = x.A
                    };
                }
                break;
            }

            return profile_out;
        }

        /// <summary>
        /// M sections have no subtype branch: A, B, H and R are copied whatever SubType says.
        /// </summary>
        private static Profile ReadProfile_M(_Profile src)
        {
            Profile profile_out = new M_Profile();
            _M_Profile x = (_M_Profile)(object)src;

            profile_out = new M_Profile()
            {
                A = x.A,
                B = x.B,
                H = x.H,
                R = x.R
            };

            return profile_out;
        }

        /// <summary>
        /// RO copies only A and H, and SubType does not change the class built.
        /// </summary>
        private static Profile ReadProfile_RO(_Profile src)
        {
            Profile profile_out = new RO_Profile();
            _RO_Profile x = (_RO_Profile)(object)src;

            profile_out = new RO_Profile()
            {
                A = x.A,
                H = x.H
            };

            return profile_out;
        }

        /// <summary>
        /// RU carries a single dimension, H.
        /// </summary>
        private static Profile ReadProfile_RU(_Profile src)
        {
            Profile profile_out = new RU_Profile();
            _RU_Profile x = (_RU_Profile)(object)src;

            profile_out = new RU_Profile()
            {
                H = x.H
            };

            return profile_out;
        }

        /// <summary>
        /// T1 copies A, B, E, H and R. T2 adds R1, R2 and PRC, and any other SubType keeps A, B, E
        /// and H.
        /// </summary>
        private static Profile ReadProfile_T(_Profile src)
        {
            Profile profile_out = new T_Profile();

            switch (src.SubType)
            {
                case SectionSubType.T1:
                {
                    _T1_Profile x = (_T1_Profile)(object)src;

                    profile_out = new T1_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H,
                        R = x.R
                    };
                }
                break;
                case SectionSubType.T2:
                {
                    _T2_Profile x = (_T2_Profile)(object)src;

                    profile_out = new T2_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H,
                        R = x.R,
                        R1 = x.R1,
                        R2 = x.R2,
                        PRC = x.PRC
                    };
                }
                break;
                default:
                {
                    _T_Profile x = (_T_Profile)(object)src;

                    profile_out = new T_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        E = x.E,
                        H = x.H
                    };
                }
                break;
            }

            return profile_out;
        }

        /// <summary>
        /// W has no subtypes and copies A, B, H, C and R; it carries a C value but no E.
        /// </summary>
        private static Profile ReadProfile_W(_Profile src)
        {
            Profile profile_out = new W_Profile();
            _W_Profile x = (_W_Profile)(object)src;

            profile_out = new W_Profile()
            {
                A = x.A,
                B = x.B,
                H = x.H,
                C = x.C,
                R = x.R
            };

            return profile_out;
        }

        /// <summary>
        /// Every Z class carries A, B, H, E and C. Z2 adds R, Z1 adds R and R1, Z3 adds R, C1 and
        /// B1, and the default adds nothing.
        /// </summary>
        private static Profile ReadProfile_Z(_Profile src)
        {
            Profile profile_out = new Z_Profile();

            switch (src.SubType)
            {
                case SectionSubType.Z1:
                {
                    _Z1_Profile x = (_Z1_Profile)(object)src;

                    profile_out = new Z1_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        E = x.E,
                        C = x.C,
                        R = x.R,
                        R1 = x.R1
                    };
                }
                break;
                case SectionSubType.Z2:
                {
                    _Z2_Profile x = (_Z2_Profile)(object)src;

                    profile_out = new Z2_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        E = x.E,
                        C = x.C,
                        R = x.R
                    };
                }
                break;
                case SectionSubType.Z3:
                {
                    _Z3_Profile x = (_Z3_Profile)(object)src;

                    profile_out = new Z3_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        E = x.E,
                        C = x.C,
                        R = x.R,
                        C1 = x.C1,
                        B1 = x.B1
                    };
                }
                break;
                default:
                {
                    _Z_Profile x = (_Z_Profile)(object)src;

                    profile_out = new Z_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        E = x.E,
                        C = x.C
                    };
                }
                break;
            }

            return profile_out;
        }

        /// <summary>
        /// The C classes grow step by step: the default has A, B and H; C1 adds R; C2 adds C and R;
        /// C3 adds C1 on top of C2's fields.
        /// </summary>
        private static Profile ReadProfile_C(_Profile src)
        {
            Profile profile_out = new C_Profile();

            switch (src.SubType)
            {
                case SectionSubType.C1:
                {
                    _C1_Profile x = (_C1_Profile)(object)src;

                    profile_out = new C1_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        R = x.R
                    };
                }
                break;
                case SectionSubType.C2:
                {
                    _C2_Profile x = (_C2_Profile)(object)src;

                    profile_out = new C2_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        C = x.C,
                        R = x.R
                    };
                }
                break;
                case SectionSubType.C3:
                {
                    _C3_Profile x = (_C3_Profile)(object)src;

                    profile_out = new C3_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        C = x.C,
                        R = x.R,
                        C1 = x.C1
                    };
                }
                break;
                // C4 branches off C2's fields (A, B, H, C and R) and adds H1 and B1 instead of C1.
                case SectionSubType.C4:
                {
                    _C4_Profile x = (_C4_Profile)(object)src;

                    profile_out = new C4_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H,
                        C = x.C,
                        R = x.R,
                        H1 = x.H1,
                        B1 = x.B1
                    };
                }
                break;
                default:
                {
                    _C_Profile x = (_C_Profile)(object)src;

                    profile_out = new C_Profile()
                    {
                        A = x.A,
                        B = x.B,
                        H = x.H
                    };
                }
                break;
            }

            return profile_out;
        }

        /// <summary>
        /// BF has no subtypes and is the only shape here that copies an Alpha value, next to A, B,
        /// H, R and C.
        /// </summary>
        private static Profile ReadProfile_BF(_Profile src)
        {
            Profile profile_out = new BF_Profile();
            _BF_Profile x = (_BF_Profile)(object)src;

            profile_out = new BF_Profile()
            {
                A = x.A,
                B = x.B,
                H = x.H,
                R = x.R,
                Alpha = x.Alpha,
                C = x.C
            };

            return profile_out;
        }

        /// <summary>
        /// FB copies A and H only, and SubType does not affect the class built.
        /// </summary>
        private static Profile ReadProfile_FB(_Profile src)
        {
            Profile profile_out = new FB_Profile();
            _FB_Profile x = (_FB_Profile)(object)src;

            profile_out = new FB_Profile()
            {
                A = x.A,
                H = x.H
            };

            return profile_out;
        }

        /// <summary>
        /// HB carries a single dimension, H, like RU.
        /// </summary>
        private static Profile ReadProfile_HB(_Profile src)
        {
            Profile profile_out = new HB_Profile();
            _HB_Profile x = (_HB_Profile)(object)src;

            profile_out = new HB_Profile()
            {
                H = x.H
            };

            return profile_out;
        }

        /// <summary>
        /// Custom profiles carry no dimensions; Path3D is the only value taken from the source.
        /// </summary>
        private static Profile ReadProfile_Custom(_Profile src)
        {
            Profile profile_out = new Custom_Profile();
            _Custom_Profile x = (_Custom_Profile)(object)src;

            profile_out = new Custom_Profile()
            {
                Path3D = x.Path3D
            };

            return profile_out;
        }

        /// <summary>
        /// Reads nothing from src: the Type alone decides the result, and ReadProfiles then
        /// supplies Id, Name and the other common fields.
        /// </summary>
        private static Profile ReadProfile_Unknown(_Profile src)
        {
            return new UnknownProfile();
        }


        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadMaterialTypes([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            // Same guard as in ReadProfiles, but each reader passes a different
            // SuiteView.Categories entry to the exception.
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[149]);

            // A null or empty list keeps the previous cam3D value; a non-empty list replaces it
            // with a new collection.
            if (buffer.BaseData.MaterialTypes?.Count > 0)
            {
                cam3D.BaseData.MaterialTypes = new MaterialTypes();

                foreach (_MaterialType x in buffer.BaseData.MaterialTypes)
                {
                    // Copies Id, Name and Description unchanged; duplicate Ids in the source are
                    // kept as separate entries.
                    MaterialType mt = new MaterialType()
                    {
                        Id = x.Id,
                        Name = x.Name,
                        Description = x.Description
                    };

                    cam3D.BaseData.MaterialTypes.Add(mt);
                }
            }
        }

        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadMaterials([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[150]);

            if (buffer.BaseData.Materials?.Count > 0)
            {
                cam3D.BaseData.Materials = new Materials();
                foreach (_Material x in buffer.BaseData.Materials)
                {
                    // MaterialTypeId is copied as a raw value and not checked against the material
                    // types. ReadMaterials can therefore run before or after ReadMaterialTypes.
                    Material m = new Material()
                    {
                        MaterialTypeId = x.MaterialTypeId,
                        Density = x.Density,
                        Id = x.Id,
                        Name = x.Name,
                        Description = x.Description
                    };

                    cam3D.BaseData.Materials.Add(m);
                }
            }
        }

        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadTreatments([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            // A missing BaseData block aborts with ArgumentNullException, while missing or empty
            // Treatments only leaves the old collection in place.
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[151]);

            if (buffer.BaseData.Treatments?.Count > 0)
            {
                cam3D.BaseData.Treatments = new Treatments();
                foreach (_Treatment x in buffer.BaseData.Treatments)
                {
                    Treatment t = new Treatment()
                    {
                        Id = x.Id,
                        Name = x.Name,
                        Description = x.Description
                    };

                    cam3D.BaseData.Treatments.Add(t);
                }
            }
        }

        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadPaintings([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[152]);

            if (buffer.BaseData.Paintings?.Count > 0)
            {
                cam3D.BaseData.Paintings = new Paintings();
                foreach (_Painting x in buffer.BaseData.Paintings)
                {
                    // Paintings add only Thickness to the usual Id, Name and Description.
                    Painting p = new Painting()
                    {
                        Thickness = x.Thickness,
                        Name = x.Name,
                        Description = x.Description,
                        Id = x.Id
                    };

                    cam3D.BaseData.Paintings.Add(p);
                }
            }
        }
        
        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadCountries([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            // Same guard-then-replace pattern as the other readers, using its own Categories entry
            // for the exception.
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[153]);

            if (buffer.BaseData.Countries?.Count > 0)
            {
                cam3D.BaseData.Countries = new Countries();
                foreach (_Country x in buffer.BaseData.Countries)
                {
                    // Countries carry only Id and Name, with no Description.
                    Country c = new Country()
                    {
                        Id = x.Id,
                        Name = x.Name
                    };

                    cam3D.BaseData.Countries.Add(c);
                }
            }
        }

        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadAddresses([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[154]);

            if (buffer.BaseData.Addresses?.Count > 0)
            {
                cam3D.BaseData.Addresses = new Addresses();
                foreach (_Address x in buffer.BaseData.Addresses)
                {
                    // CountryId is stored as a value only; no Country object is attached, so
                    // ReadCountries and ReadAddresses can run in either order.
                    Address a = new Address()
                    {
                        ZipCode = x.ZipCode,
                        PhoneNumber = x.PhoneNumber,
                        Id = x.Id,
                        Address2 = x.Address2,
                        Address1 = x.Address1,
                        State = x.State,
                        Contact = x.Contact,
                        FaxNumber = x.FaxNumber,
                        Label = x.Label,
                        Description = x.Description,
                        City = x.City,
                        CountryId = x.CountryId,
                        Email = x.Email
                    };

                    cam3D.BaseData.Addresses.Add(a);
                }
            }
        }

        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadCustomers([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            // Customers are the only domain here with a nested list, which is read in the same
            // pass as each customer.
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[155]);

            if (buffer.BaseData.Customers?.Count > 0)
            {
                cam3D.BaseData.Customers = new Customers();

                // Each customer is fully built, including its address links, before it is added.
                foreach (_Customer customer in buffer.BaseData.Customers)
                {
                    Customer c = new Customer()
                    {
                        Comment1 = customer.Comment1,
                        Code = customer.Code,
                        Name = customer.Name,
                        Description = customer.Description,
                        Id = customer.Id,
                        Comment2 = customer.Comment2,
                        VatCode = customer.VatCode
                    };

                    // The nested list follows the same rule as the top level. If it is null or
                    // empty, c.Addresses is not assigned here; only a non-empty list creates a
                    // CustomerAddresses collection.
                    if (customer.Addresses?.Count > 0)
                    {
                        c.Addresses = new CustomerAddresses();
                        foreach (_CustomerAddress address in customer.Addresses)
                        {
                            // Each link keeps its own Id, Name and Description plus an AddressId
                            // value that is not resolved to an Address here.
                            CustomerAddress ca = new CustomerAddress()
                            {
                                Id = address.Id,
                                Name = address.Name,
                                Description = address.Description,
                                AddressId = address.AddressId
                            };

                            c.Addresses.Add(ca);
                        }
                    }

                    // Customers are appended in source order, each with all of its links already
                    // attached.
                    cam3D.BaseData.Customers.Add(c);
                }
            }
        }

        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadProfileGroups([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[156]);

            if (buffer.BaseData.ProfileGroups?.Count > 0)
            {
                cam3D.BaseData.ProfileGroups = new ProfileGroups();
                foreach (_ProfileGroup x in buffer.BaseData.ProfileGroups)
                {
                    // Profile groups copy Name, Description and Id only; nothing here links
                    // profiles to a group.
                    ProfileGroup pg = new ProfileGroup()
                    {
                        Name = x.Name,
                        Description = x.Description,
                        Id = x.Id
                    };

                    cam3D.BaseData.ProfileGroups.Add(pg);
                }
            }
        }

        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadProducts([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            // Same guard as the other readers; ArgumentNullException is thrown before any product
            // is read.
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[139]);

            if (buffer.BaseData.Products?.Count > 0)
            {
                cam3D.BaseData.Products = new Products();
                foreach (_Product x in buffer.BaseData.Products)
                {
                    // FamilyId and TreatmentId are copied as plain values and not looked up in the
                    // product families or treatments. Weight, Norm and Spec1 to Spec5 pass through
                    // unchanged.
                    Product p = new Product()
                    {
                        ProductClass = x.ProductClass,
                        Spec3 = x.Spec3,
                        Spec4 = x.Spec4,
                        Spec1 = x.Spec1,
                        Name = x.Name,
                        FamilyId = x.FamilyId,
                        TreatmentId = x.TreatmentId,
                        Weight = x.Weight,
                        Code = x.Code,
                        Norm = x.Norm,
                        Id = x.Id,
                        Spec5 = x.Spec5,
                        Spec2 = x.Spec2
                    };

                    cam3D.BaseData.Products.Add(p);
                }
            }
        }

        /// <exception cref="T:System.ArgumentNullException"></exception>
        internal static void ReadProductFamilies([NotNull] _Cam3D buffer, [NotNull] ValvoNia.Cad.Cam3D.Cam3D cam3D)
        {
            // Same guard-then-replace pattern; a null or empty ProductFamilies list keeps the
            // earlier cam3D value.
            if (buffer.BaseData == null)
                throw new ArgumentNullException(SuiteView.Categories[140]);

            if (buffer.BaseData.ProductFamilies?.Count > 0)
            {
                cam3D.BaseData.ProductFamilies = new ProductFamilies();
                foreach (_ProductFamily x in buffer.BaseData.ProductFamilies)
                {
                    // Product families carry only Name and Id, with no Description.
                    ProductFamily pf = new ProductFamily()
                    {
                        Name = x.Name,
                        Id = x.Id
                    };

                    cam3D.BaseData.ProductFamilies.Add(pf);
                }
            }
        }
        #endregion
    }
}
