/*
 * Converts catalog profile items into Cam3D profile records: hot-rolled U or C sections into U1 or
 * U2 shapes, cold-rolled U or C sections into U3, rectangular or square P sections into M, and
 * default plates into B. Each converter checks the type and subtype pair, walks the item's
 * parameter list, keeps a value when its Property equals one of the strings from av.ti, and rounds
 * most dimensions to three decimals. On success each one increments a per-type counter in the
 * shared convertedProfiles dictionary, keyed by the enum name as a string. They return null when
 * the type does not match or the list is null or empty, so no counter moves then.
 */
using System;
using System.Collections;
using ValvoNia.Cad.Cam3D;
using BaseData = ValvoNia.Cad.Cam3D.BaseData;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.ExportCAM3D
{
    internal partial class Cam3DConverter
    {
        /// <summary>
        /// Returns a U2_Profile when either the Rt1 or the A parameter is nonzero, otherwise a
        /// U1_Profile; C sections are counted under the PROFILE_U key as well.
        /// </summary>
        private BaseData.U_Profile ConvertProfileU1OrU2(TProfileItem.ProfileItemTypeEnum b, TProfileItem.ProfileItemSubTypeEnum d, IProfileItem e)
        {
            // Every dimension starts at zero, so a parameter that never appears in the list
            // reaches the output as 0.
            double tU1OrU2Rt = 0, tU1OrU2Rt1 = 0, tU1OrU2H = 0;
            double tU1OrU2Rt2 = 0, tU1OrU2R = 0, tU1OrU2A = 0;
            double tU1OrU2E = 0;
            // Only the hot-rolled subtype of U or C is handled here; any other combination skips
            // straight to the null return.
            if (
                ((b == TProfileItem.ProfileItemTypeEnum.PROFILE_U) &&
                 (d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_U_HOT_ROLLED)) ||
                ((b == TProfileItem.ProfileItemTypeEnum.PROFILE_C) &&
                 (d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_HOT_ROLLED)))
            {
                ArrayList profileItemParameters = e.aProfileItemParameters;
                // An empty list returns null rather than an all-zero profile, and leaves the
                // counter unchanged.
                if ((profileItemParameters != null) && (profileItemParameters.Count > 0))
                {
                        tU1OrU2H = 0;
                        tU1OrU2Rt = 0;
                        tU1OrU2Rt1 = 0;
                        tU1OrU2Rt2 = 0;
                        tU1OrU2R = 0;
                        tU1OrU2A = 0;
                        tU1OrU2E = 0;
                    foreach (object param1 in profileItemParameters)
                    {
                        // Each list entry goes through ts.Api.CreateInstanceFrom before the cast;
                        // entries for which that yields null are skipped.
                        IProfileItemParameter param = (IProfileItemParameter)ts.Api.CreateInstanceFrom(param1);
                        if (param != null)
                        {
                            string cParameterName;
                            // A null Property is skipped, so that parameter keeps its previous or
                            // zero value.
                            if ((cParameterName = param.Property) != null)
                            {
                                // The first matching name wins within one parameter; if the same
                                // name appears twice in the list, the later value overwrites the
                                // earlier.
                                if (cParameterName == av.ti(48889))
                                    tU1OrU2H = param.Value;
                                else if (cParameterName == av.ti(48898))
                                    tU1OrU2Rt = param.Value;
                                else if (cParameterName == av.ti(48908))
                                    tU1OrU2Rt2 = param.Value;
                                else if (cParameterName == av.ti(48921))
                                    tU1OrU2E = param.Value;
                                else if (cParameterName == av.ti(48936))
                                    tU1OrU2R = param.Value;
                                else if (cParameterName == av.ti(48966))
                                    tU1OrU2Rt1 = param.Value;
                                else if (cParameterName == av.ti(48980))
                                    tU1OrU2A = param.Value;
                            }
                        }
                    }
                    BaseData.U_Profile result;
                    // Both values are compared against 1e-6 rather than 0 to absorb floating
                    // noise; for example Rt1 = 0.0000005 with A = 0 still produces a U1.
                    if (Math.Abs(tU1OrU2Rt1) > 0.000001 ||
                              Math.Abs(tU1OrU2A) > 0.000001)
                    {
                        BaseData.U2_Profile p = new BaseData.U2_Profile();
                        p.H = Math.Round(tU1OrU2H, 3);
                        p.B = Math.Round(tU1OrU2Rt, 3);
                        p.E = Math.Round(tU1OrU2E, 3);
                        p.R = Math.Round(tU1OrU2R, 3);
                        // A is rounded first and then scaled by 100; for example 0.12345 becomes
                        // 0.123, then 12.3.
                        p.PRC = Math.Round(Math.Round(tU1OrU2A, 3) * 100, 3);
                        p.R1 = Math.Round(tU1OrU2Rt1, 3);
                        // Note the cross-mapping: the Rt2 parameter feeds A, while the A parameter
                        // feeds PRC above.
                        p.A = Math.Round(tU1OrU2Rt2, 3);
                        result = p;
                    }
                    else
                    {
                        BaseData.U1_Profile p = new BaseData.U1_Profile();
                        p.H = Math.Round(tU1OrU2H, 3);
                        p.B = Math.Round(tU1OrU2Rt, 3);
                        p.E = Math.Round(tU1OrU2E, 3);
                        p.R = Math.Round(tU1OrU2R, 3);
                        p.A = Math.Round(tU1OrU2Rt2, 3);
                        result = p;
                    }

                    // The key is created with zero on first use so the increment below cannot
                    // throw for a missing key.
                    if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_U.ToString()))
                        convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_U.ToString(), 0);

                    convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_U.ToString()]++;
                    return result;
                }
            }
            // Reached for a wrong type or subtype and for a null or empty parameter list.
            return null;
        }



        /// <summary>
        /// Handles only the cold-rolled U or C subtypes and always returns a U3_Profile; it shares
        /// the PROFILE_U counter with the hot-rolled converter.
        /// </summary>
        private BaseData.U_Profile ConvertProfileU3(TProfileItem.ProfileItemTypeEnum b, TProfileItem.ProfileItemSubTypeEnum d, IProfileItem e)
        {
            double tU3H = 0, tU3Rt = 0, tU3Rt1 = 0, tU3Rt2 = 0;
            if (
                ((b == TProfileItem.ProfileItemTypeEnum.PROFILE_U) &&
                 (d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_U_COLD_ROLLED)) ||
                ((b == TProfileItem.ProfileItemTypeEnum.PROFILE_C) &&
                 (d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_COLD_ROLLED)))
            {
                ArrayList profileItemParameters = e.aProfileItemParameters;
                if ((profileItemParameters != null) && (profileItemParameters.Count > 0))
                {
                    tU3H = 0;
                    tU3Rt = 0;
                    tU3Rt1 = 0;
                    tU3Rt2 = 0;
                    foreach (object param1 in profileItemParameters)
                    {
                        IProfileItemParameter param =
                        (IProfileItemParameter)ts.Api.CreateInstanceFrom(param1);
                        if (param != null)
                        {
                            // Unlike the hot-rolled path, a null Property is not tested first; it
                            // simply matches none of the names.
                            string cParameterName = param.Property;
                            if (cParameterName == av.ti(48993))
                                tU3H = param.Value;
                            else if (cParameterName == av.ti(49002))
                                tU3Rt = param.Value;
                            else if (cParameterName == av.ti(49012))
                            {
                                tU3Rt2 = param.Value;
                            }
                            else if (cParameterName == av.ti(49028))
                                tU3Rt1 = param.Value;
                        }
                    }

                    BaseData.U3_Profile p = new BaseData.U3_Profile();
                    p.H = Math.Round(tU3H, 3);
                    p.B = Math.Round(tU3Rt, 3);
                    // The Rt2 value is written to both E here and A further down, so both fields
                    // always carry the same number.
                    p.E = Math.Round(tU3Rt2, 3);
                    p.R = Math.Round(tU3Rt1, 3);
                    // The counter is incremented before A is assigned; the order has no effect on
                    // the returned object.
                    if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_U.ToString()))
                        convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_U.ToString(), 0);

                    convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_U.ToString()]++;
                    p.A = Math.Round(tU3Rt2, 3);
                    return p;
                }

            }
            return null;
        }



        /// <summary>
        /// Builds an M_Profile for rectangular or square P sections; any other P subtype, or a
        /// non-P type, returns null.
        /// </summary>
        private ValvoNia.Cad.Cam3D.BaseData.M_Profile ConvertProfileP(TProfileItem.ProfileItemTypeEnum b, TProfileItem.ProfileItemSubTypeEnum d, IProfileItem e)
        {
            double pH = 0, pRt = 0, pRt1 = 0, pRt2 = 0;
            if (b == TProfileItem.ProfileItemTypeEnum.PROFILE_P)
            {
                if ((d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_P_RECTANGULAR) ||
                    (d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_P_SQUARE))
                {
                    // The four values are reset below before the loop, so only parameters found in
                    // this list contribute.
                    ArrayList paramsList = e.aProfileItemParameters;
                    if (paramsList != null && paramsList.Count > 0)
                    {
                        pH = 0;
                        pRt = 0;
                        pRt1 = 0;
                        pRt2 = 0;
                        foreach (object param in paramsList)
                        {
                            IProfileItemParameter profileParameter =
                              (IProfileItemParameter)ts.Api.CreateInstanceFrom(param);
                            if (profileParameter != null)
                            {
                                string parameterName = profileParameter.Property;
                                if (parameterName == av.ti(49044))
                                    pH = profileParameter.Value;
                                else if (parameterName == av.ti(49053))
                                    pRt = profileParameter.Value;
                                else if (parameterName == av.ti(49063))
                                    pRt1 = profileParameter.Value;
                                else if (parameterName == av.ti(49079))
                                    pRt2 = profileParameter.Value;
                            }
                        }

                        BaseData.M_Profile p = new BaseData.M_Profile();

                        // Rectangular sections take B from the Rt parameter; square sections
                        // ignore Rt and reuse H for both sides.
                        if (d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_P_RECTANGULAR)
                        {
                            p.H = Math.Round(pH,3);
                            p.B = Math.Round(pRt, 3);
                        }
                        else if (d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_P_SQUARE)
                        {
                            // For a square with H = 40, both H and B become 40 whatever Rt holds.
                            p.H = Math.Round(pH, 3);
                            p.B = Math.Round(pH, 3);
                        }

                        // A and R are copied from Rt1 and Rt2 without the three-decimal rounding
                        // used for H and B.
                        p.A = pRt1;
                        p.R = pRt2;

                        // P sections are counted under the PROFILE_P key, separate from the U
                        // counter.
                        if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_P.ToString()))
                            convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_P.ToString(), 0);

                        convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_P.ToString()]++;
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a B_Profile for a default plate from two dimensions; other plate subtypes return
        /// null.
        /// </summary>
        private ValvoNia.Cad.Cam3D.BaseData.B_Profile ConvertProfilePL(TProfileItem.ProfileItemTypeEnum b, TProfileItem.ProfileItemSubTypeEnum d, IProfileItem e)
        {
            // These two values are not reset inside the method beyond this declaration, so an
            // absent parameter stays 0.
            double prH = 0, prRt = 0;
            if (b == TProfileItem.ProfileItemTypeEnum.PROFILE_PL)
            {
                if (d == TProfileItem.ProfileItemSubTypeEnum.PROFILE_PL_DEFAULT)
                {
                    ArrayList paramsList = e.aProfileItemParameters;
                    if (paramsList != null && paramsList.Count > 0)
                    {
                        // The profile is created before the loop; it is returned only if the list
                        // is non-empty, as checked above.
                        BaseData.B_Profile p = new BaseData.B_Profile();
                        foreach (object param in paramsList)
                        {
                            IProfileItemParameter profileParameter =
                              (IProfileItemParameter)ts.Api.CreateInstanceFrom(param);
                            if (profileParameter != null)
                            {
                                string parameterName = profileParameter.Property;
                                if (parameterName == av.ti(49095))
                                    prH = profileParameter.Value;
                                else if (parameterName == av.ti(49088))
                                    prRt = profileParameter.Value;

                            }
                        }

                        // The smaller dimension always goes to A and the larger to H; for example
                        // Rt = 10 and H = 200 give A = 10, H = 200, while Rt = 300 and H = 8 give
                        // A = 8, H = 300. Equal values take the first branch.
                        if (prRt <= prH)
                        {
                            p.A = Math.Round(prRt, 3);
                            p.H = Math.Round(prH, 3);
                        }
                        else
                        {
                            p.A = Math.Round(prH, 3);
                            p.H = Math.Round(prRt, 3);
                        }


                        // Plates get their own PROFILE_PL counter, created with zero on first use.
                        if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_PL.ToString()))
                            convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_PL.ToString(), 0);

                        convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_PL.ToString()]++;
                        return p;
                    }
                }
            }
            // Reached for a non-plate type, a non-default subtype, or a null or empty parameter
            // list.
            return null;
        }
    }
}
