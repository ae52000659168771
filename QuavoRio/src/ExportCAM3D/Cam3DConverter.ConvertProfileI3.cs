using Core = ValvoNia;
using QuavoRio.Api.Catalogs;
using System;
using System.Collections;

namespace QuavoRio.ExportCAM3D
{
    internal partial class Cam3DConverter
    {
        /// <summary>
        /// Handles only type PROFILE_I with a welded symmetrical or welded unsymmetrical subtype;
        /// any other combination falls through to the final null without reading the item.
        /// </summary>
        private ValvoNia.Cad.Cam3D.BaseData.I_Profile ConvertProfileI3(TProfileItem.ProfileItemTypeEnum type, TProfileItem.ProfileItemSubTypeEnum subType, IProfileItem item)
        {
            //CAM3D Bibliotheken Profile

            if (type == TProfileItem.ProfileItemTypeEnum.PROFILE_I && subType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_I_WELDED_SYMMETRICAL)
            {
                ArrayList aPI = item.aProfileItemParameters;
                // A null or empty parameter list yields null rather than an all-zero profile, so
                // the counter is only raised for items that had parameters.
                if (aPI != null && aPI.Count > 0)
                {
                    // A property that never appears keeps 0, and when a name appears more than
                    // once the last entry in list order wins.
                    double H = 0, C = 0, A = 0, E = 0;

                    foreach (object o in aPI)
                    {
                        // The explicit cast throws InvalidCastException if the wrapper returns an
                        // object of another type; a null result is skipped by the check below.
                        IProfileItemParameter ip = (IProfileItemParameter)ts.Api.CreateInstanceFrom(o);

                        if (ip != null)
                        {
                            // Property names must match exactly, since string switch cases compare
                            // ordinally and are case-sensitive; unknown names are ignored.
                            switch (ip.Property)
                            {
                                case "WELD2":
                                    H = ip.Value;
                                    break;
                                case "WELD1":
                                    C = ip.Value;
                                    break;
                                case "FFLANGE_Y":
                                    A = ip.Value;
                                    break;
                                case "CWEB":
                                    E = ip.Value;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Math.Round(x, 3) keeps three decimals, so 12.34567 becomes 12.346.
                    ValvoNia.Cad.Cam3D.BaseData.I3_Profile b3 = new ValvoNia.Cad.Cam3D.BaseData.I3_Profile();
                    b3.H = Math.Round(H, 3);
                    b3.C = Math.Round(C, 3);
                    b3.A = Math.Round(A, 3);
                    // B is filled from the WELD1 value, the same source as C, so both get equal
                    // values in this subtype.
                    b3.B = Math.Round(C, 3);
                    b3.E = Math.Round(E, 3);
                    // E1 mirrors E from CWEB, unlike the unsymmetrical branch where E1 has its own
                    // parameter.
                    b3.E1 = Math.Round(E, 3);
                    if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString()))
                    {
                        convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString(), 0);
                    }
                    convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString()] + 1;
                    return b3;
                }
            }
            else if (type == TProfileItem.ProfileItemTypeEnum.PROFILE_I && subType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_I_WELDED_UNSYMMETRICAL)
            {
                ArrayList aPI = item.aProfileItemParameters;
                if (aPI != null && aPI.Count > 0)
                {
                    // Here every I3_Profile field has its own source parameter, including B from
                    // FFLANGE_W and E1 from IBPS_PREFERRED_THICKNESS2.
                    double B3 = 0, C = 0, A = 0, E = 0, E1 = 0, H = 0;

                    foreach (object o in aPI)
                    {
                        IProfileItemParameter ip = (IProfileItemParameter)ts.Api.CreateInstanceFrom(o);

                        if (ip != null)
                        {
                            switch (ip.Property)
                            {
                                case "WELD2":
                                    H = ip.Value;
                                    break;
                                case "FFLANGE_W":
                                    B3 = ip.Value;
                                    break;
                                case "FWELD_LEG":
                                    C = ip.Value;
                                    break;
                                case "FFLANGE_Y":
                                    A = ip.Value;
                                    break;
                                case "CWEB":
                                    E = ip.Value;
                                    break;
                                case "IBPS_PREFERRED_THICKNESS2":
                                    E1 = ip.Value;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    ValvoNia.Cad.Cam3D.BaseData.I3_Profile b3 = new ValvoNia.Cad.Cam3D.BaseData.I3_Profile();
                    b3.H = Math.Round(H, 3);
                    b3.C = Math.Round(C, 3);
                    b3.A = Math.Round(A, 3);
                    b3.B = Math.Round(B3, 3);
                    b3.E = Math.Round(E, 3);
                    b3.E1 = Math.Round(E1, 3);
                    // Same add-then-increment pattern as the symmetrical branch, under the same
                    // PROFILE_I key.
                    if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString()))
                    {
                        convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString(), 0);
                    }
                    convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString()] + 1;
                    return b3;
                }
            }
            // Reached when the type or subtype does not match or when either branch finds no
            // parameters.
            return null;
        }

        /// <summary>
        /// Dispatches on subtype alone; the type is checked inside ConvertProfileL1 and
        /// ConvertProfileL2, which return null if it is not PROFILE_L.
        /// </summary>
        private ValvoNia.Cad.Cam3D.BaseData.L_Profile ConvertProfileL(TProfileItem.ProfileItemTypeEnum type, TProfileItem.ProfileItemSubTypeEnum subType, IProfileItem item)
        {
            switch (subType)
            {
                case TProfileItem.ProfileItemSubTypeEnum.PROFILE_L_HOT_ROLLED:
                    return ConvertProfileL1(type, subType, item);
                case TProfileItem.ProfileItemSubTypeEnum.PROFILE_L_COLD_ROLLED:
                    return ConvertProfileL2(type, subType, item);
                // Any L subtype other than hot or cold rolled gets no profile and no count.
                default:
                    return null;
            }
        }

        private ValvoNia.Cad.Cam3D.BaseData.L_Profile ConvertProfileL1(TProfileItem.ProfileItemTypeEnum type, TProfileItem.ProfileItemSubTypeEnum subType, IProfileItem item)
        {
            // The repeated type and subtype check makes this method return null if called directly
            // with a non-matching pair.
            if (type == TProfileItem.ProfileItemTypeEnum.PROFILE_L && subType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_L_HOT_ROLLED)
            {
                ArrayList aPI = item.aProfileItemParameters;
                if (aPI != null && aPI.Count > 0)
                {
                    // R_RZERO is read into R1, which the cold-rolled variant has no field for.
                    double W1 = 0, W2 = 0, S1 = 0, R = 0, R1 = 0;

                    foreach (object o in aPI)
                    {
                        IProfileItemParameter ip = (IProfileItemParameter)ts.Api.CreateInstanceFrom(o);

                        if (ip != null)
                        {
                            switch (ip.Property)
                            {
                                case "W1":
                                    W1 = ip.Value;
                                    break;
                                case "W2":
                                    W2 = ip.Value;
                                    break;
                                case "S1":
                                    S1 = ip.Value;
                                    break;
                                case "R":
                                    R = ip.Value;
                                    break;
                                case "R_RZERO":
                                    R1 = ip.Value;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Swapping puts the larger leg into W1 so that H always holds the longer leg
                    // and B the shorter one; W1 = 50 and W2 = 80 give H = 80 and B = 50. Equal
                    // legs stay as they are.
                    if (W1 < W2)
                    {
                        double tmp = W1;
                        W1 = W2;
                        W2 = tmp;
                    }

                    // L1_Profile is returned through its base type L_Profile.
                    ValvoNia.Cad.Cam3D.BaseData.L1_Profile p = new Core.Cad.Cam3D.BaseData.L1_Profile();
                    p.H = Math.Round(W1, 3);
                    p.B = Math.Round(W2, 3);
                    p.A = Math.Round(S1, 3);
                    p.R = Math.Round(R, 3);
                    p.R1 = Math.Round(R1, 3);
                    // Hot- and cold-rolled L profiles both count under the PROFILE_L key.
                    if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_L.ToString()))
                    {
                        convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_L.ToString(), 0);
                    }
                    convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_L.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_L.ToString()] + 1;
                    return p;
                }
            }
            return null;
        }

        private ValvoNia.Cad.Cam3D.BaseData.L_Profile ConvertProfileL2(TProfileItem.ProfileItemTypeEnum type, TProfileItem.ProfileItemSubTypeEnum subType, IProfileItem item)
        {
            // Only cold-rolled L items pass; the parameter handling matches ConvertProfileL1
            // except that no R_RZERO radius is read.
            if (type == TProfileItem.ProfileItemTypeEnum.PROFILE_L && subType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_L_COLD_ROLLED)
            {
                ArrayList aPI = item.aProfileItemParameters;
                if (aPI != null && aPI.Count > 0)
                {
                    double W1 = 0, W2 = 0, S1 = 0, R = 0;

                    foreach (object o in aPI)
                    {
                        IProfileItemParameter ip = (IProfileItemParameter)ts.Api.CreateInstanceFrom(o);

                        if (ip != null)
                        {
                            switch (ip.Property)
                            {
                                case "W1":
                                    W1 = ip.Value;
                                    break;
                                case "W2":
                                    W2 = ip.Value;
                                    break;
                                case "S1":
                                    S1 = ip.Value;
                                    break;
                                case "R":
                                    R = ip.Value;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Same leg ordering as the hot-rolled case, so H is never less than B.
                    if (W1 < W2)
                    {
                        double tmp = W1;
                        W1 = W2;
                        W2 = tmp;
                    }

                    // L2_Profile gets no R1 value, unlike L1_Profile.
                    ValvoNia.Cad.Cam3D.BaseData.L2_Profile p = new Core.Cad.Cam3D.BaseData.L2_Profile();
                    p.H = Math.Round(W1, 3);
                    p.B = Math.Round(W2, 3);
                    p.A = Math.Round(S1, 3);
                    p.R = Math.Round(R, 3);
                    if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_L.ToString()))
                    {
                        convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_L.ToString(), 0);
                    }
                    convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_L.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_L.ToString()] + 1;
                    return p;
                }
            }
            return null;
        }

        private ValvoNia.Cad.Cam3D.BaseData.U_Profile ConvertProfileU(TProfileItem.ProfileItemTypeEnum type, TProfileItem.ProfileItemSubTypeEnum subType, IProfileItem item)
        {
            // C and U types share one path, and the inner switch does not pair subtypes with their
            // own type, so PROFILE_C with PROFILE_U_HOT_ROLLED reaches the same converter as
            // PROFILE_U with PROFILE_C_HOT_ROLLED.
            switch (type)
            {
                case TProfileItem.ProfileItemTypeEnum.PROFILE_C:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_U:
                    // Hot-rolled U or C subtypes go to ConvertProfileU1OrU2 and cold-rolled ones
                    // to ConvertProfileU3, with type, subtype and item passed through as they came
                    // in.
                    switch (subType)
                    {
                        case TProfileItem.ProfileItemSubTypeEnum.PROFILE_U_HOT_ROLLED:
                        case TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_HOT_ROLLED:
                            return ConvertProfileU1OrU2(type, subType, item);
                        case TProfileItem.ProfileItemSubTypeEnum.PROFILE_U_COLD_ROLLED:
                        case TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_COLD_ROLLED:
                            return ConvertProfileU3(type, subType, item);
                    }
                    // An unmatched subtype leaves the switch and ends at the null return below.
                    break;
            }
            // Types other than PROFILE_C and PROFILE_U also end here with no profile.
            return null;
        }
    }
}
