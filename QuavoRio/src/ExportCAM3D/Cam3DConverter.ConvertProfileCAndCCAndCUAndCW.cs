/*
 * Turns catalog C-family profile items into CAM3D profile objects and counts each successful
 * conversion per profile type. The dispatcher picks a converter from the sub-type, and each
 * converter checks the type again. Each converter reads the item's parameter list by property
 * name, rounds the values to three decimals and fills a new C1, C2 or C3 profile. Each one then
 * increments that type's entry in the shared convertedProfiles dictionary. Callers get null when
 * the type, the sub-type or the parameter list does not fit, and nothing is counted then.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Single;

using QuavoRio.Api;
using QuavoRio.Properties;

using Jalvavel.Forms;

using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Catalogs;
using TProfileItem = QuavoRio.Api.Catalogs.TProfileItem;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;



namespace QuavoRio.ExportCAM3D
{
    partial class Cam3DConverter
    {
        /// <summary>
        /// Returns null for any type outside C, CC, CU and CW, and for any sub-type without a case
        /// below. A sub-type that does not belong to the given type also reaches a converter, which
        /// then returns null because it checks the type again.
        /// </summary>
        private C_Profile ConvertProfileCAndCCAndCUAndCW(TProfileItem.ProfileItemTypeEnum typ, TProfileItem.ProfileItemSubTypeEnum curProfileSubType, IProfileItem curProfileItem)
        {
            C_Profile result = null;

            if (typ == TProfileItem.ProfileItemTypeEnum.PROFILE_C ||
                typ == TProfileItem.ProfileItemTypeEnum.PROFILE_CC ||
                typ == TProfileItem.ProfileItemTypeEnum.PROFILE_CU ||
                typ == TProfileItem.ProfileItemTypeEnum.PROFILE_CW)
            {
                // Both CC sub-types share one converter. The type itself is not matched against
                // the sub-type here.
                switch (curProfileSubType)
                {
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_COLD_ROLLED:
                        result = ConvertProfileC1(typ, curProfileSubType, curProfileItem);
                        break;
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_CC_SYMMETRICAL:
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_CC_NOT_SYMMETRICAL:
                        result = ConvertProfileC2(typ, curProfileSubType, curProfileItem);
                        break;
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_CU_SYMMETRICAL:
                        result = ConvertProfileC3(typ, curProfileSubType, curProfileItem);
                        break;
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_CW_SYMMETRICAL:
                        result = ConvertProfileC4(typ, curProfileSubType, curProfileItem);
                        break;
                    // An unlisted sub-type leaves result null, so the caller receives null without
                    // an error.
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a C1_Profile only for type PROFILE_C with sub-type PROFILE_C_COLD_ROLLED. Every
        /// other combination returns null and leaves the counter unchanged.
        /// </summary>
        private C_Profile ConvertProfileC1(TProfileItem.ProfileItemTypeEnum typ, TProfileItem.ProfileItemSubTypeEnum curProfileSubType, IProfileItem curProfileItem)
        {
            C_Profile result = null;

            // Defaults of 0 stay in place for any property the item does not supply, so a missing
            // HEIGHT gives H = 0 rather than an error.
            double paraH = 0;
            double parbB = 0;
            double partA = 0;
            double parR = 0;

            if (typ == TProfileItem.ProfileItemTypeEnum.PROFILE_C)
            {
                if (curProfileSubType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_COLD_ROLLED)
                {
                    var allprofileParameters = curProfileItem.aProfileItemParameters;
                    // A null or empty parameter list gives no profile at all, not a profile with
                    // all values at zero.
                    if (allprofileParameters != null && allprofileParameters.Count > 0)
                    {
                        foreach (var cUPara in allprofileParameters)
                        {
                            // The direct cast throws InvalidCastException if the created object is
                            // not an IProfileItemParameter. The null check below only catches a
                            // null return.
                            IProfileItemParameter curPara = (IProfileItemParameter)ts.Api.CreateInstanceFrom(cUPara);
                            if (curPara != null)
                            {
                                // Matching is exact and case-sensitive on the property string. If
                                // a property name appears twice, the later value wins, and unknown
                                // names are ignored.
                                switch (curPara.Property)
                                {
                                    case "HEIGHT":
                                        paraH = curPara.Value;
                                        break;
                                    case "DEPTH":
                                        parbB = curPara.Value;
                                        break;
                                    case "OFFSET":
                                        partA = curPara.Value;
                                        break;
                                    case "R2":
                                        parR = curPara.Value;
                                        break;
                                    default:
                                        break;
                                }
                            }  
                        }

                        result = new C1_Profile();

                        // Math.Round with three digits uses the default to-even midpoint rule, so
                        // 12.34567 becomes 12.346 and 0.0005 becomes 0.
                        result.H = Math.Round(paraH, 3);
                        result.B = Math.Round(parbB, 3);

                        result.A = Math.Round(partA, 3);
                        ((C1_Profile)result).R = Math.Round(parR, 3);

                        // The key is the enum member name, so C, CC and CU conversions are tallied
                        // under separate entries of the same dictionary.
                        if (convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_C.ToString()))
                        {
                            convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_C.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_C.ToString()] + 1;
                        }
                        else
                        {
                            // A new key is added with 0 and then incremented, so the first
                            // conversion of a type leaves its count at 1 and the second at 2.
                            convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_C.ToString(), 0);
                            convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_C.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_C.ToString()] + 1;
                        }
                    }
                }                
            }

            return result;
        }

        /// <summary>
        /// Converts both symmetrical and non-symmetrical CC items the same way. No parameter here
        /// depends on which of the two sub-types was passed.
        /// </summary>
        private C_Profile ConvertProfileC2(TProfileItem.ProfileItemTypeEnum typ, TProfileItem.ProfileItemSubTypeEnum curProfileSubType, IProfileItem curProfileItem)
        {
            C_Profile result = null;

            double paraH = 0;
            double parbB = 0;
            double partA = 0;

            double parR = 0;
            double parC = 0;

            // The type check is repeated because this method does not rely on the dispatcher
            // having filtered the sub-type.
            if (typ == TProfileItem.ProfileItemTypeEnum.PROFILE_CC)
            {
                if (curProfileSubType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_CC_SYMMETRICAL ||
                    curProfileSubType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_CC_NOT_SYMMETRICAL)
                {
                    var allprofileParameters = curProfileItem.aProfileItemParameters;
                    if (allprofileParameters != null && allprofileParameters.Count > 0)
                    {
                        foreach (var cUPara in allprofileParameters)
                        {
                            // Unlike the C1 converter, this uses as, so a created object of
                            // another type becomes null and is skipped instead of throwing.
                            IProfileItemParameter curPara = ts.Api.CreateInstanceFrom(cUPara) as IProfileItemParameter;
                            if (curPara != null)
                            {
                                // The property keys here are human-readable labels with spaces,
                                // such as "Height H", which differ from the upper-case keys used
                                // for C and CU items.
                                switch (curPara.Property)
                                {
                                    case "Height H":
                                        paraH = curPara.Value;
                                        break;
                                    case "Bottom Wide B":
                                        parbB = curPara.Value;
                                        break;
                                    case "Top Wide A":
                                        partA = curPara.Value;
                                        break;
                                    case "Width C":
                                        parC = curPara.Value;
                                        break;
                                    case "Edge Radius R":
                                        parR = curPara.Value;
                                        break;
                                    default:
                                        break;
                                }
                            }                               
                        }
                        // The profile is created as soon as the list is non-empty, even if no
                        // label matched, in which case all dimensions are 0.
                        result = new C2_Profile();

                        result.H = Math.Round(paraH, 3);
                        result.B = Math.Round(parbB, 3);

                        // The C2 profile also gets a fixed angle of 90 regardless of any catalog
                        // parameter.
                        result.A = Math.Round(partA, 3);
                        ((C2_Profile)result).C = Math.Round(parC, 3);

                        ((C2_Profile)result).R = Math.Round(parR, 3);

                        ((C2_Profile)result).angle = 90;

                        // Counts under the PROFILE_CC key whichever CC sub-type was converted.
                        if (convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_CC.ToString()))
                        {
                            convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CC.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CC.ToString()] + 1;
                        }
                        else
                        {
                            convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_CC.ToString(), 0);
                            convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CC.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CC.ToString()] + 1;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a C3_Profile only for type PROFILE_CU with the symmetrical sub-type, reading six
        /// dimensions including the second width C1.
        /// </summary>
        private C_Profile ConvertProfileC3(TProfileItem.ProfileItemTypeEnum typ, TProfileItem.ProfileItemSubTypeEnum curProfileSubType, IProfileItem curProfileItem)
        {
            C_Profile result = null;

            double paraH = 0;
            double parbB = 0;
            double partA = 0;

            double parC = 0;
            double parC1 = 0;

            double parR = 0;

            if (typ == TProfileItem.ProfileItemTypeEnum.PROFILE_CU)
            {                
                if (curProfileSubType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_CU_SYMMETRICAL)
                {
                    var allprofileParameters = curProfileItem.aProfileItemParameters;
                    if (allprofileParameters != null && allprofileParameters.Count > 0)
                    {
                        foreach (var cUPara in allprofileParameters)
                        {
                            // This is again a direct cast, so it throws if the created object is
                            // of the wrong type.
                            IProfileItemParameter curPara = (IProfileItemParameter)ts.Api.CreateInstanceFrom(cUPara);
                            if (curPara != null)
                            {
                                // Keys are taken literally. weBOTTOM_WIDE_BdthB feeds C, WIDTH_A
                                // feeds B, WIDTH_C feeds A, and DEPTH_R feeds the radius R.
                                switch (curPara.Property)
                                {
                                    case "HEIGHT_H":
                                        paraH = curPara.Value;
                                        break;
                                    case "weBOTTOM_WIDE_BdthB":
                                        parC = curPara.Value;
                                        break;
                                    case "WIDTH_A":
                                        parbB = curPara.Value;
                                        break;
                                    case "WIDTH_C":
                                        partA = curPara.Value;
                                        break;
                                    case "WIDTH_C1":
                                        parC1 = curPara.Value;
                                        break;
                                    case "DEPTH_R":
                                        parR = curPara.Value;
                                        break;
                                    default:
                                        break;
                                }
                            }                               
                        }
                        // The same rounding and zero defaults as in the other converters apply to
                        // all six dimensions.
                        result = new C3_Profile();

                        result.H = Math.Round(paraH, 3);
                        result.B = Math.Round(parbB, 3);

                        result.A = Math.Round(partA, 3);
                        ((C3_Profile)result).C = Math.Round(parC, 3);
                        ((C3_Profile)result).C1 = Math.Round(parC1, 3);

                        ((C3_Profile)result).R = Math.Round(parR, 3);

                        // A CU conversion increments the PROFILE_CU entry with the same
                        // add-then-increment step used for C and CC.
                        if (convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_CU.ToString()))
                        {
                            convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CU.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CU.ToString()] + 1;
                        }
                        else
                        {
                            convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_CU.ToString(), 0);
                            convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CU.ToString()] = convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CU.ToString()] + 1;
                        }
                    }
                }
            }

            // The result is null when the type, the sub-type or the parameter list check failed,
            // and in that case the counter was not touched.
            return result;
        }
    }
}
