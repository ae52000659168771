/*
 * Converts catalog profile items of the Z and ZZ sections into Z_Profile objects.
 * ConvertProfileZAndZZ picks a converter from the section and subtype: cold-rolled Z goes to
 * ConvertProfileZ2, and both ZZ subtypes go to ConvertProfileZ3. Each converter reads named
 * parameters from the item's parameter list into local doubles, which default to zero when a name
 * is absent. It then copies them, rounded to three decimals, into a new Z1_Profile, Z2_Profile or
 * Z3_Profile and increments a per-section counter in convertedProfiles. A null result means the
 * combination was not handled or the item had no parameters.
 */
using ValvoNia.Cad.Cam3D.BaseData;
using QuavoRio.Api.Catalogs;
using System;

namespace QuavoRio.ExportCAM3D
{
    internal partial class Cam3DConverter
    {
        #region convert Z_Profile
        /// <summary>
        /// Only cold-rolled Z and the two ZZ subtypes produce a profile; any other section or
        /// subtype leaves houseProfile null, so callers must be ready for a null result.
        /// </summary>
        private Z_Profile ConvertProfileZAndZZ(TProfileItem.ProfileItemTypeEnum profileSection, TProfileItem.ProfileItemSubTypeEnum profileType, IProfileItem profile)
        {
            Z_Profile houseProfile = null;
            switch (profileSection)
            {
                case TProfileItem.ProfileItemTypeEnum.PROFILE_Z:
                    switch (profileType)
                    {
                        case TProfileItem.ProfileItemSubTypeEnum.PROFILE_Z_COLD_ROLLED:
                            houseProfile = ConvertProfileZ2(profileSection, profileType, profile);
                            break;
                        default:
                            break;
                    }
                    break;
                case TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ:
                    switch (profileType)
                    {
                        case TProfileItem.ProfileItemSubTypeEnum.PROFILE_ZZ_NOT_SYMMETRICAL:
                        case TProfileItem.ProfileItemSubTypeEnum.PROFILE_ZZ_SYMMETRICAL:
                            houseProfile = ConvertProfileZ3(profileSection, profileType, profile);
                            break;
                    }
                    break;
            }

            return houseProfile;
        }

        /// <summary>
        /// Reads HEIGHT, UPPER_WIDTH, LOWER_WIDTH, RADIUS and EXTENSION_RADIUS into H, A, B, R and
        /// R1. Other property names are ignored, and a name seen twice keeps its last value.
        /// Returns null unless the section is PROFILE_Z and the parameter list is non-null with at
        /// least one entry.
        /// </summary>
        private Z_Profile ConvertProfileZ1(TProfileItem.ProfileItemTypeEnum profileSection, TProfileItem.ProfileItemSubTypeEnum profileType, IProfileItem profile)
        {
            double H = 0;
            double A = 0;
            double B = 0;
            double R = 0;
            double C = 0;
            double E = 0;
            double R1 = 0;
            if (profileSection == TProfileItem.ProfileItemTypeEnum.PROFILE_Z)
            {
                var aProfileItemParameters = profile.aProfileItemParameters;
                if (aProfileItemParameters != null && aProfileItemParameters.Count > 0)
                {
                    foreach (object config in aProfileItemParameters)
                    {
                        // Each raw list entry is wrapped through ts.Api.CreateInstanceFrom, and
                        // entries for which that yields null are skipped. A non-null result that
                        // is not an IProfileItemParameter makes the cast throw
                        // InvalidCastException.
                        var param = (IProfileItemParameter)ts.Api.CreateInstanceFrom(config);
                        if (param == null)
                        {
                            continue;
                        }

                        switch (param.Property)
                        {
                            case "HEIGHT":
                                H = param.Value;
                                break;
                            case "UPPER_WIDTH":
                                A = param.Value;
                                break;
                            case "RADIUS":
                                R = param.Value;
                                break;
                            case "LOWER_WIDTH":
                                B = param.Value;
                                break;
                            case "EXTENSION_RADIUS":
                                R1 = param.Value;
                                break;
                        }
                    }

                    Z_Profile Z1profil = new Z1_Profile();
                    // All Z conversions share the counter key "PROFILE_Z" produced by nameof. The
                    // key is created at zero on first use so the increment below never hits a
                    // missing key.
                    if (!convertedProfiles.ContainsKey(nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_Z)))
                    {
                        convertedProfiles.Add(nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_Z), 0);
                    }
                    convertedProfiles[nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_Z)]++;

                    // Every dimension is rounded to three decimals; for example 12.34567 becomes
                    // 12.346. Math.Round(double, int) rounds midpoints to even.
                    Z1profil.A = Math.Round(A, 3);
                    Z1profil.H = Math.Round(H, 3);
                    Z1profil.B = Math.Round(B, 3);
                    ((Z1_Profile)Z1profil).R = Math.Round(R, 3);
                    Z1profil.C = Math.Round(C, 3);
                    Z1profil.E = Math.Round(E, 3);
                    ((Z1_Profile)Z1profil).R1 = Math.Round(R1, 3);
                    return Z1profil;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads HEIGHT1, EXTENSION_WIDTH, LOWER_WIDTH and RADIUS. A result is built only when the
        /// section is PROFILE_Z, the subtype is cold-rolled and the parameter list has at least one
        /// entry; otherwise the method returns null.
        /// </summary>
        private Z_Profile ConvertProfileZ2(TProfileItem.ProfileItemTypeEnum profileSection, TProfileItem.ProfileItemSubTypeEnum profileType, IProfileItem profile)
        {
            double H = 0;
            double A = 0;
            double R = 0;
            double E = 0;
            if (profileSection == TProfileItem.ProfileItemTypeEnum.PROFILE_Z)
            {
                if (profileType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_Z_COLD_ROLLED)
                {
                    var aProfileItemParameters = profile.aProfileItemParameters;
                    if (aProfileItemParameters != null && aProfileItemParameters.Count > 0)
                    {
                        foreach (object config in aProfileItemParameters)
                        {
                            var param = (IProfileItemParameter)ts.Api.CreateInstanceFrom(config);
                            if (param == null)
                            {
                                continue;
                            }

                            switch (param.Property)
                            {
                                case "HEIGHT1":
                                    H = param.Value;
                                    break;
                                case "EXTENSION_WIDTH":
                                    A = param.Value;
                                    break;
                                case "LOWER_WIDTH":
                                    E = param.Value;
                                    break;
                                case "RADIUS":
                                    R = param.Value;
                                    break;
                            }
                        }

                        Z_Profile Z2profil = new Z2_Profile();
                        if (!convertedProfiles.ContainsKey(nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_Z)))
                        {
                            convertedProfiles.Add(nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_Z), 0);
                        }
                        convertedProfiles[nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_Z)]++;

                        Z2profil.H = Math.Round(H, 3);
                        Z2profil.A = Math.Round(A, 3);
                        // B and C both get the midpoint of A and E. For example, A = 40 and E = 60
                        // give (60 - 40) / 2 + 40 = 50, so B = C = 50.
                        Z2profil.B = Math.Round(((E - A) / 2) + A, 3);
                        Z2profil.C = Math.Round(((E - A) / 2) + A, 3);
                        // The result's E takes the extension width A, so the LOWER_WIDTH value
                        // reaches the profile only through the B and C midpoint.
                        Z2profil.E = Math.Round(A, 3);
                        ((Z2_Profile)Z2profil).R = Math.Round(R, 3);
                        return Z2profil;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Handles both ZZ subtypes in separate branches. Each branch reads its own set of property
        /// names, builds a Z3_Profile and counts it under the key "PROFILE_ZZ". Any other section
        /// or subtype, or a null or empty parameter list, returns null.
        /// </summary>
        private Z_Profile ConvertProfileZ3(TProfileItem.ProfileItemTypeEnum profileSection, TProfileItem.ProfileItemSubTypeEnum profileType, IProfileItem profile)
        {
            double H = 0;
            double A = 0;
            double C = 0;
            double E = 0;
            double B1 = 0;
            double R = 0;
            double C1 = 0;
            if (profileSection == TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ)
            {
                if (profileType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_ZZ_NOT_SYMMETRICAL)
                {
                    var aProfileItemParameters = profile.aProfileItemParameters;
                    if (aProfileItemParameters != null && aProfileItemParameters.Count > 0)
                    {
                        foreach (object config in aProfileItemParameters)
                        {
                            var param = (IProfileItemParameter)ts.Api.CreateInstanceFrom(config);
                            if (param == null)
                            {
                                continue;
                            }

                            // In this branch the left and right lower widths become B and C, and
                            // the left and right inner lips become B1 and C1. The upper width
                            // fills both A and E.
                            switch (param.Property)
                            {
                                case "HEIGHT":
                                    H = param.Value;
                                    break;
                                case "UPPER_WIDTH":
                                    A = param.Value;
                                    break;
                                case "LEFT_LOWER_WIDTH":
                                    C = param.Value;
                                    break;
                                case "RIGHT_LOWER_WIDTH":
                                    E = param.Value;
                                    break;
                                case "LEFT_INNER_LIP":
                                    B1 = param.Value;
                                    break;
                                case "RIGHT_INNER_LIP":
                                    C1 = param.Value;
                                    break;
                                case "RADIUS":
                                    R = param.Value;
                                    break;
                            }
                        }

                        Z_Profile Zprofil = new Z3_Profile();
                        if (!convertedProfiles.ContainsKey(nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ)))
                        {
                            convertedProfiles.Add(nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ), 0);
                        }
                        convertedProfiles[nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ)]++;

                        Zprofil.H = Math.Round(H, 3);
                        Zprofil.A = Math.Round(A, 3);
                        Zprofil.B = Math.Round(C, 3);
                        Zprofil.C = Math.Round(E, 3);
                        Zprofil.E = Math.Round(A, 3);
                        ((Z3_Profile)Zprofil).R = Math.Round(R, 3);
                        ((Z3_Profile)Zprofil).B1 = Math.Round(B1, 3);
                        ((Z3_Profile)Zprofil).C1 = Math.Round(C1, 3);
                        return Zprofil;
                    }
                }
                else if (profileType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_ZZ_SYMMETRICAL)
                {
                    var aProfileItemParameters = profile.aProfileItemParameters;
                    if (aProfileItemParameters != null && aProfileItemParameters.Count > 0)
                    {
                        // The symmetrical branch declares its own locals and mirrors each single
                        // width onto both sides of the profile.
                        double H1 = 0;

                        double C2 = 0;
                        double A1 = 0;
                        double E1 = 0;
                        double R1 = 0;


                        foreach (object config in aProfileItemParameters)
                        {
                            var param = (IProfileItemParameter)ts.Api.CreateInstanceFrom(config);
                            if (param == null)
                            {
                                continue;
                            }
                            switch (param.Property)
                            {
                                case "HEIGHT":
                                    H1 = param.Value;
                                    break;
                                case "UPPER_WIDTH":
                                    A1 = param.Value;
                                    break;
                                case "LOWER_WIDTH":
                                    C2 = param.Value;
                                    break;
                                // STIFFENER_WIDTH is stored in R1 and RADIUS in E1. Below, R1 is
                                // assigned to B1 and C1, and E1 is assigned to R.
                                case "STIFFENER_WIDTH":
                                    R1 = param.Value;
                                    break;
                                case "RADIUS":
                                    E1 = param.Value;
                                    break;
                            }
                        }

                        Z_Profile Zprofil = new Z3_Profile();
                        if (!convertedProfiles.ContainsKey(nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ)))
                        {
                            convertedProfiles.Add(nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ), 0);
                        }
                        convertedProfiles[nameof(TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ)]++;

                        Zprofil.H = Math.Round(H1, 3);
                        Zprofil.A = Math.Round(A1, 3);
                        // B and C both take LOWER_WIDTH, and B1 and C1 both take STIFFENER_WIDTH.
                        // For example, a lower width of 60 and a stiffener width of 15 give B = C
                        // = 60 and B1 = C1 = 15.
                        Zprofil.B = Math.Round(C2, 3);
                        Zprofil.C = Math.Round(C2, 3);
                        Zprofil.E = Math.Round(A1, 3);
                        ((Z3_Profile)Zprofil).R = Math.Round(E1, 3);
                        ((Z3_Profile)Zprofil).B1 = Math.Round(R1, 3);
                        ((Z3_Profile)Zprofil).C1 = Math.Round(R1, 3);
                        return Zprofil;
                    }
                }
            }

            // Reached for a non-ZZ section, an unlisted subtype, or a null or empty parameter
            // list; the counter is not touched in these cases.
            return null;
        }
        #endregion
    }
}
