/*
 * Turns catalog profile items, material items, paint-job parameter dictionaries and folding-rule
 * text lines into Cam3D export objects. The profile converters read named parameter codes from an
 * item's parameter list into local values, round them to three decimals and copy them into a new
 * profile. Each successful profile conversion increments a per-type counter in the shared
 * convertedProfiles dictionary, keyed by the profile type enum's name. The material, treatment and
 * painting converters pass names through Encoding.ToUnicode and attach a fixed description. The
 * folding converter parses a nine-token, space-separated line into thickness and angle ranges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.CompanyData;
using QuavoRio.Api.Catalogs;
using Math = System.Math;

namespace QuavoRio.ExportCAM3D
{
    internal partial class Cam3DConverter
    {
        /// <summary>
        /// Returns a C4_Profile only for a symmetrical CW item with a non-empty parameter list. Any
        /// other type or subtype, or a null or empty list, yields null and leaves the counter
        /// untouched.
        /// </summary>
        private C_Profile ConvertProfileC4(TProfileItem.ProfileItemTypeEnum type, TProfileItem.ProfileItemSubTypeEnum subtype, IProfileItem item)
        {
            // A code missing from the list leaves its value at 0, so the profile then gets 0 for
            // that dimension.
            double h = 0, b = 0, a = 0, bp = 0, hp = 0, tp = 0;
            C_Profile result = null;
            if (type == TProfileItem.ProfileItemTypeEnum.PROFILE_CW)
            {
                if (subtype == TProfileItem.ProfileItemSubTypeEnum.PROFILE_CW_SYMMETRICAL)
                {
                    ArrayList parameters = item.aProfileItemParameters;
                    if (parameters != null && parameters.Count > 0)
                    {
                        // When a code appears more than once, the later entry overwrites the
                        // earlier one. Entries that come back null are skipped.
                        foreach (var i in parameters)
                        {
                            IProfileItemParameter p = (IProfileItemParameter)ts.Api.CreateInstanceFrom(i);
                            if (p != null)
                            {
                                var c = p.Property;
                                if (c != null)
                                {
                                    // Switching on the code's length first limits the comparisons
                                    // to codes of that length. Codes of any other length fall
                                    // through and are ignored.
                                    switch (c.Length)
                                    {
                                        case 6:
                                            {
                                                if (c == "PA0:W3") h = p.Value;
                                                else if (c == "PA1:S1") a = p.Value;
                                                else if (c == "PA0:R5") bp = p.Value;
                                                else if (c == "PA0:T2") b = p.Value;
                                                break;
                                            }

                                        case 8:
                                            {
                                                if (c == "PA0:ANGL") hp = p.Value;
                                                break;
                                            }



                                        case 12:
                                            {
                                                if (c == "PA1:PART_POS") tp = p.Value;
                                                break;
                                            }

                                    }
                                }
                            }
                        }

                        // Locals map to fields as follows: h to H1, b to H, a to both B1 and A, bp
                        // to B, hp to R and tp to C. Each value is rounded to three decimals, so
                        // 12.34567 becomes 12.346.
                        result = new C4_Profile();
                        ((C4_Profile)result).H1 = Math.Round(h, 3);
                        result.H = Math.Round(b, 3);
                        ((C4_Profile)result).B1 = Math.Round(a, 3);
                        ((C4_Profile)result).B = Math.Round(bp, 3);
                        ((C4_Profile)result).R = Math.Round(hp, 3);
                        ((C4_Profile)result).C = Math.Round(tp, 3);
                        result.A = Math.Round(a, 3);
                        // Creates the counter entry at 0 on first use, so the increment below
                        // never hits a missing key.
                        if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_CW.ToString()))
                            convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_CW.ToString(), 0);
                        convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_CW.ToString()]++;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Always returns a new HB_Profile. When the thickness magnitude is at most 0.000001, H
        /// keeps its default and the counter is not incremented.
        /// </summary>
        private HB_Profile ConvertProfileHB(double thickness)
        {
            HB_Profile result = new HB_Profile();
            // A tolerance is used instead of an exact zero test, so tiny floating-point residues
            // count as zero thickness.
            if (Math.Abs(thickness) > 0.000001)
            {
                // sqrt(3)/2 times a length is the height of an equilateral triangle with that
                // side, so a thickness of 2 gives H ≈ 1.732. Unlike the catalog-based profiles,
                // this value is not rounded.
                result.H = Math.Sqrt(3.0) / 2.0 * thickness;
                if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_USER_PARAMETRIC.ToString()))
                    convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_USER_PARAMETRIC.ToString(), 0);
                convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_USER_PARAMETRIC.ToString()]++;
            }
            return result;
        }
        /// <summary>
        /// Returns a BF_Profile only for a default-subtype BF item with a non-empty parameter list;
        /// otherwise returns null.
        /// </summary>
        private BF_Profile ConvertProfileBF(TProfileItem.ProfileItemTypeEnum type, TProfileItem.ProfileItemSubTypeEnum subtype, IProfileItem item)
        {
            double b = 0, h = 0, a = 0, r = 0;
            BF_Profile result = null;
            if (type == TProfileItem.ProfileItemTypeEnum.PROFILE_BF)
            {
                if (subtype == TProfileItem.ProfileItemSubTypeEnum.PROFILE_BF_DEFAULT)
                {
                    ArrayList parameters = item.aProfileItemParameters;
                    if (parameters != null && parameters.Count > 0)
                    {
                        // The profile is created before the parameters are read, so a list
                        // containing none of the four codes still produces a profile with zero
                        // dimensions.
                        result = new BF_Profile();
                        foreach (var i in parameters)
                        {
                            IProfileItemParameter p = (IProfileItemParameter)ts.Api.CreateInstanceFrom(i);
                            if (p != null)
                            {
                                string c = p.Property;
                                if (c == "PA0:W3")
                                    b = p.Value;
                                else if (c == "PA0:T1")
                                    h = p.Value;
                                else if (c == "PA0:B1")
                                    a = p.Value;
                                else if (c == "PA0:H5")
                                    r = p.Value;
                            }
                        }

                        // The W3 value is stored in H and the T1 value in B.
                        result.A = Math.Round(a, 3);
                        result.H = Math.Round(b, 3);
                        // Alpha is fixed at 30 whatever the item's parameters are.
                        result.Alpha = 30;
                        result.B = Math.Round(h, 3);
                        // The H5 value is halved before it is stored, so 10 becomes R = 5.
                        result.R = Math.Round(r / 2.0, 3);
                        if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_BF.ToString()))
                            convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_BF.ToString(), 0);
                        convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_BF.ToString()]++;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Density is set only for steel; other material types keep the Material default.
        /// </summary>
        internal Material ConvertMaterial(IMaterialItem item)
        {
            TMaterialItem.MaterialItemTypeEnum type = item.Type;
            Material result = new Material();
            result.Name = Encoding.ToUnicode(item.MaterialName);
            result.Description = "from DICTMAT";
            if (type == TMaterialItem.MaterialItemTypeEnum.MATERIAL_STEEL)
            {
                result.Density = 7.85;
            }
            return result;
        }
        internal MaterialType ConvertMaterialType(IMaterialItem item)
        {
            TMaterialItem.MaterialItemTypeEnum type = item.Type;
            MaterialType result = new MaterialType();
            // The enum member name without its "MATERIAL_" prefix becomes the name, so
            // MATERIAL_STEEL gives "STEEL".
            string s = System.Enum.GetName(typeof(TMaterialItem.MaterialItemTypeEnum), type);
            result.Name = s.Replace("MATERIAL_", "");
            result.Description = "from DICTMAT";
            return result;
        }
        /// <summary>
        /// Returns null when the key is absent or the string form of its value is empty; otherwise
        /// returns a Treatment named from that string.
        /// </summary>
        internal Treatment ConvertTreatment(Dictionary<string, object> parameters)
        {
            Treatment result = null;
            if (parameters.ContainsKey("PAINTJOB_PROTECTIONJOB"))
            {
                if (!String.IsNullOrEmpty(parameters["PAINTJOB_PROTECTIONJOB"].ToString()))
                {
                    result = new Treatment();
                    result.Name = Encoding.ToUnicode(parameters["PAINTJOB_PROTECTIONJOB"].ToString());

                    result.Description = "from Treatment";
                }
            }
            return result;
        }
        /// <summary>
        /// Follows the same null rules as ConvertTreatment but uses the description entry.
        /// Thickness is always set to 0.
        /// </summary>
        internal Painting ConvertPainting(Dictionary<string, object> parameters)
        {
            Painting result = null;
            if (parameters.ContainsKey("PAINTJOB_DESCRIPTION"))
            {
                if (!String.IsNullOrEmpty(parameters["PAINTJOB_DESCRIPTION"].ToString()))
                {
                    result = new Painting();
                    result.Name = Encoding.ToUnicode(parameters["PAINTJOB_DESCRIPTION"].ToString());
                    result.Description = "from Painting";
                    result.Thickness = 0;
                }
            }
            return result;
        }
        /// <summary>
        /// Expects exactly nine space-separated tokens: type, profile name, material name, h1, h2,
        /// t3, b, r and ratio. Returns null for empty input, any other token count, an unparsable
        /// ratio, or a type other than 1 or 2.
        /// </summary>
        internal FoldingParameter ConvertFoldingParameter(string item)
        {
            FoldingParameter result = null;

            if (!String.IsNullOrEmpty(item))
            {
                // RemoveEmptyEntries lets runs of spaces separate tokens without producing empty
                // tokens that would change the count.
                string[] parameters = item.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parameters != null && parameters.Length == 9)
                {
                    // Convert throws on a non-numeric token, whereas the ratio token below is
                    // checked with TryParse. All of these parse with the current culture, so
                    // decimal separators must match it.
                    int type = Convert.ToInt32(parameters[0]);
                    string profile_name = parameters[1];
                    string material_name = parameters[2];
                    double h1 = Convert.ToDouble(parameters[3]);
                    double h2 = Convert.ToDouble(parameters[4]);
                    int t3 = Convert.ToInt32(parameters[5]);
                    double b = Convert.ToDouble(parameters[6]);
                    double r = Convert.ToDouble(parameters[7]);
                    double h3 = 0.5;
                    // TryParse overwrites the 0.5 initial value on both success and failure, so
                    // 0.5 never reaches the result.
                    if (!double.TryParse(parameters[8], out h3)) return result;
                    // Type 2 builds an angle-bending rule and type 1 a folding rule that applies
                    // to all profiles.
                    if (type == 1 || type == 2)
                    {
                        result = new FoldingParameter();
                        if (type == 2) result.SectionType = SectionType.SECTION_PROFILE_ANGLE;
                        else result.SectionType = SectionType.SECTION_PROFILE_ALL;
                        if (type == 2) result.SectionSubType = SectionSubType.SECTION_PROFILE_ANGLE_BENDING;
                        else result.SectionSubType = SectionSubType.SECTION_PROFILE_ALL_FOLDING;
                        // Every "-*" occurrence is removed, so "ABC-*" becomes the prefix "ABC".
                        result.ProfilePrefix = profile_name.Replace("-*", "");
                        result.MaterialPrefix = material_name.Replace("-*", "");
                        // Only type 2 uses h1 and h2 as a thickness range; type 1 accepts any
                        // thickness.
                        if (type == 2)
                        {
                            result.ThicknessMin = Math.Round(h1, 3);
                            result.ThicknessMax = Math.Round(h2, 3);
                        }
                        else
                        {
                            result.ThicknessMin = double.MinValue;
                            result.ThicknessMax = double.MaxValue;
                        }
                        // t3 picks the fold type and angle range. A value of 1 takes b to r. A
                        // value of 2 takes h1 to h2 for type 1, or the full -180 to 180 for type
                        // 2. Any other value uses FOLD_TYPE_MAX with the full range.
                        switch (t3)
                        {
                            case 1:
                                result.FoldType = PartFoldType.FOLD_TYPE_MIN;
                                result.AngleMin = Math.Round(b, 3);
                                result.AngleMax = Math.Round(r, 3);
                                break;
                            case 2:
                                result.FoldType = PartFoldType.FOLD_TYPE_MID;
                                // For type 1, h1 and h2 serve as the angle range, because that
                                // type does not use them for thickness.
                                if (type == 1)
                                {
                                    result.AngleMin = Math.Round(h1, 3);
                                    result.AngleMax = Math.Round(h2, 3);
                                }
                                else
                                {
                                    result.AngleMin = -180;
                                    result.AngleMax = 180;
                                }
                                break;
                            default:
                                result.FoldType = PartFoldType.FOLD_TYPE_MAX;
                                result.AngleMin = -180;
                                result.AngleMax = 180;
                                break;
                        }
                        // For example, the line "2 P-* M-* 1 5 1 30 90 0.4" yields an
                        // angle-bending rule with thickness 1 to 5, FOLD_TYPE_MIN, angles 30 to 90
                        // and ratio 0.4.
                        result.Ratio = Math.Round(h3, 3);
                    }
                }
            }
            return result;
        }
    }
}
