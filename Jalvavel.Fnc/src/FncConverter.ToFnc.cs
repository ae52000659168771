/*
 * Converts a CAM part macro into machine blocks in the Fnc format. The main ToFnc method builds at
 * most one lead block (a saw block for sawing macros, or an MHTA block for Sp macros whose name
 * ends in "LAT"), then always builds a cope block from the macro type, tool process, lettered
 * parameters, optional default lengths and optional tool table. It returns the blocks as an array
 * with the cope block last. The generic ToFnc overload runs the same conversion and picks out the
 * first block of the requested type.
 */
namespace Jalvavel.Fnc
{
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using Jalvavel.Fnc.Parameters;
    using Jalvavel.Fnc.PartBlock;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    public static partial class FncConverter
    {
        /// <summary>
        /// Because the returned array holds the optional saw or MHTA block before the cope block,
        /// asking for a type that fits both returns the lead block; asking for a type that fits
        /// neither returns default, which is null for reference types.
        /// </summary>
        public static T ToFnc<T>(this PartMacro camMacro
                               , bool convertMacroType = false
                               , FncUnit unit = FncUnit.Millimeter) where T : IPartMacroBlock
        {
            // This converts with the caller's convertMacroType and no validity filter or
            // parameters, then returns the first block assignable to
            // T, or default when none matches.
            foreach (var macro in camMacro.ToFnc(convertMacroType, null, unit))
            {
                if (macro is T result)
                    return result;
            }

            return default;
        }
        public static IPartMacroBlock[] ToFnc(this PartMacro camMacro
                                            , bool convertMacroType = false
                                            , Predicate<string> macroIsValid = null
                                            , FncUnit unit = FncUnit.Millimeter
                                            , FncParameter parameters = null)
        {
            // A null macro is rejected before any part or profile lookup, so every later call on
            // camMacro can assume an instance.
            if (camMacro == null)
                throw new ArgumentNullException();

            string fncProfile;
            var macros = new List<IPartMacroBlock>();

            // The part is read once here and reused for its profile category and, further down,
            // for the profile item length used when mirroring and clamping values.
            var part = camMacro.GetPart();

            // The resulting profile string serves two purposes later: it is compared with
            // "PERIMETRALE" to enable group-specific defaults, and it is half of the key used to
            // look up tools in the milling tool table.
            fncProfile = GetFncProfile(part.GetProfile().GetProfileCategory(), false);

            // The saw branch and the Sp branch are exclusive because of the else-if, so the
            // returned array has either one block (cope only) or two (lead block, then cope).
            if (camMacro.IsSawingMacro())
            {
                var sawBlock = new MSawBlock();

                // The position decides the Vxi/Vxf pair: Initial gives 1/0, Final gives 0/1. A
                // sawing macro in any other position throws, so callers must only pass sawing
                // macros that are initial or final.
                switch (camMacro.GetPosition())
                {
                    case PartMacroPosition.Initial:
                        {
                            sawBlock.Vxi = 1;
                            sawBlock.Vxf = 0;
                        }
                        break;

                    case PartMacroPosition.Final:
                        {
                            sawBlock.Vxi = 0;
                            sawBlock.Vxf = 1;
                        }
                        break;

                    default:
                        {
                            throw new InvalidOperationException();
                        }
                }

                // Only parameters A to E are copied, each only when present; a missing key leaves
                // that saw field at whatever the MSawBlock constructor set.
                if (camMacro.Parameters.Contains("A"))
                {
                    sawBlock.A = camMacro.Parameters["A"];
                }

                if (camMacro.Parameters.Contains("B"))
                {
                    sawBlock.B = camMacro.Parameters["B"];
                }

                if (camMacro.Parameters.Contains("C"))
                {
                    sawBlock.C = camMacro.Parameters["C"];
                }

                if (camMacro.Parameters.Contains("D"))
                {
                    sawBlock.D = camMacro.Parameters["D"];
                }

                if (camMacro.Parameters.Contains("E"))
                {
                    sawBlock.E = camMacro.Parameters["E"];
                }

                macros.Add(sawBlock);
            }
            else if (camMacro.Type == PartMacroType.Sp)
            {
                // Only Sp macros whose name ends in "LAT" produce an MHTA block; other Sp macros
                // fall through and yield only the cope block.
                if (camMacro.Name.Right(3) == "LAT")
                {
                    var mhtaBlock = new MhtaBlock();

                    // A, B and C map to Pl, Ph and Px, each set explicitly to 0 when the key is
                    // missing, so the block never carries a constructor value for these three.
                    if (camMacro.Parameters.Contains("A"))
                    {
                        mhtaBlock.Pl = camMacro.Parameters["A"];
                    }
                    else
                    {
                        mhtaBlock.Pl = 0;
                    }

                    if (camMacro.Parameters.Contains("B"))
                    {
                        mhtaBlock.Ph = camMacro.Parameters["B"];
                    }
                    else
                    {
                        mhtaBlock.Ph = 0;
                    }

                    if (camMacro.Parameters.Contains("C"))
                    {
                        mhtaBlock.Px = camMacro.Parameters["C"];
                    }
                    else
                    {
                        mhtaBlock.Px = 0;
                    }

                    // Side and TS are fixed for every MHTA block here, whatever the macro's own
                    // process or tool settings are.
                    mhtaBlock.Side = FncFace.DA;
                    mhtaBlock.TS = "5";

                    // The tool diameter is applied only for a positive MillingToolDia, and the
                    // code only when it is also non-empty; with no parameters object, Dn and COD
                    // keep their defaults.
                    if (parameters != null && parameters.MillingToolDia > 0)
                    {
                        mhtaBlock.Dn = parameters.MillingToolDia;

                        if (!string.IsNullOrEmpty(parameters.MillingToolCod))
                        {
                            mhtaBlock.COD = parameters.MillingToolCod;
                        }
                    }

                    // For a final-position macro the X value is measured back from the far end and
                    // Pl changes sign. Example: profile length 6000, C = 150 and A = 20 give Px =
                    // 5850 and Pl = -20. Initial macros keep the raw values.
                    if (camMacro.GetPosition() == PartMacroPosition.Final)
                    {
                        mhtaBlock.Px = part.GetProfileItem().Length - mhtaBlock.Px;
                        mhtaBlock.Pl *= -1;
                    }

                    macros.Add(mhtaBlock);
                }
            }

            // The saw and MHTA blocks above read camMacro.Parameters before this call, while the
            // cope block below reads them after it, so moving this line changes which parameter
            // values each block sees.
            camMacro.UpdateForExport(false, false, macroIsValid, true);

            var copeBlock = new CopeBlock();
            var macroType = camMacro.Type;

            // Cope is set first so that a macro type not listed in the switch below still produces
            // a cope block of type Cope.
            copeBlock.Type = FncMacroType.Cope;
            copeBlock.Mac = camMacro.Name;
            copeBlock.OriginMacroName = camMacro.OriginName;

            switch (macroType)
            {
                case PartMacroType.Coping: copeBlock.Type = FncMacroType.Cope; break;
                case PartMacroType.Milling: copeBlock.Type = FncMacroType.Mill; break;
                case PartMacroType.Notch: copeBlock.Type = FncMacroType.Notch; break;
                case PartMacroType.Sp: copeBlock.Type = FncMacroType.SpMacro; break;
                case PartMacroType.Fold: copeBlock.Type = FncMacroType.Fold; break;
            }

            // Add tools.
            if (convertMacroType)
            {
                // Tools.
                if (camMacro.Process == PartMacroProcess.None)
                {
                    copeBlock.TS = "";         // None
                }
                else if (camMacro.Process == PartMacroProcess.Triangle || camMacro.Process == PartMacroProcess.Cone)
                {
                    copeBlock.TS = "13";
                }
                else if (camMacro.Process == PartMacroProcess.Saw || camMacro.Process == PartMacroProcess.AngleableSaw)
                {
                    copeBlock.TS = "9";
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }

            // Add macro params.
            foreach (var parameter in camMacro.Parameters.Dictionary)
            {
                var paramKey = parameter.Key;

                if (paramKey is null)
                    continue;

                // Switching on length first keeps the single-character case from indexing into
                // longer keys and limits each string comparison to keys of that exact length.
                switch (paramKey.Length)
                {
                    case 1:
                        {
                            switch (paramKey[0])
                            {
                                case 'A': copeBlock.A = parameter.Value; break;
                                case 'B': copeBlock.B = parameter.Value; break;
                                case 'C': copeBlock.C = parameter.Value; break;
                                case 'D': copeBlock.D = parameter.Value; break;
                                case 'E': copeBlock.E = parameter.Value; break;
                                case 'F': copeBlock.F = parameter.Value; break;
                                case 'G': copeBlock.G = parameter.Value; break;
                                case 'H': copeBlock.H = parameter.Value; break;
                                case 'I': copeBlock.I = parameter.Value; break;
                                case 'J': copeBlock.J = parameter.Value; break;
                                case 'K': copeBlock.K = parameter.Value; break;
                                case 'L': copeBlock.L = parameter.Value; break;
                                case 'M': copeBlock.M = parameter.Value; break;
                                case 'N': copeBlock.N = parameter.Value; break;
                                case 'O': copeBlock.O = parameter.Value; break;
                                case 'P': copeBlock.P = parameter.Value; break;
                                case 'Q': copeBlock.Q = parameter.Value; break;
                                case 'R': copeBlock.R = parameter.Value; break;
                                case 'S': copeBlock.S = parameter.Value; break;
                                case 'T': copeBlock.T = parameter.Value; break;
                            }
                        }
                        break;

                    case 4:
                        {
                            if (paramKey == "ANGO")
                            {
                                copeBlock.Beta = parameter.Value;
                            }
                        }
                        break;

                    case 5:
                        {
                            if (paramKey == "BETAO")
                            {
                                copeBlock.Alpha = parameter.Value;
                            }
                        }
                        break;
                }
            }

            // The default lengths are only filled in for coping macros whose MacroLungB and
            // MacroLungC are both positive, so a zero in either setting turns this whole section
            // off.
            if (parameters != null
             && parameters.IsCopingMacro
             && parameters.MacroLungB > 0
             && parameters.MacroLungC > 0)
            {
                // The first run of digits in the macro name selects the case below. For example,
                // "MAC022" gives 22 and "A3B7" gives 3. A name without digits leaves rg at 0,
                // which matches no case, so nothing is changed.
                var rg = 0;
                var match = Regex.Match(camMacro.Name, @"\d+");

                if (match.Success)
                {
                    rg = match.Value.ToInt32(0);
                }

                // For head macros each case picks a pair of fields. The pair is filled from
                // MacroLungB/MacroLungC only when both fields are zero, so a macro that already
                // sets either one keeps its values. The second field is then limited to half the
                // profile length.
                if (camMacro.GetGroup() == PartMacroGroup.Head)
                {
                    switch (rg)
                    {
                        case 1:
                        case 20:
                        case 22:
                        case 24:
                        case 25:
                        case 28:
                        case 29:
                            {
                                if (copeBlock.B == 0 && copeBlock.C == 0)
                                {
                                    copeBlock.B = parameters.MacroLungB;
                                    copeBlock.C = parameters.MacroLungC;
                                }

                                // The clamp runs even when the values were not filled in above.
                                // Example: length 1000 and C = 700 give C = 500, while C = 400 is
                                // left as it is.
                                if (copeBlock.C > part.GetProfileItem().Length / 2)
                                {
                                    copeBlock.C = part.GetProfileItem().Length / 2;
                                }
                            }
                            break;

                        case 3:
                        case 13:
                            {
                                if (copeBlock.C == 0 && copeBlock.D == 0)
                                {
                                    copeBlock.C = parameters.MacroLungB;
                                    copeBlock.D = parameters.MacroLungC;
                                }

                                if (copeBlock.D > part.GetProfileItem().Length / 2)
                                {
                                    copeBlock.D = part.GetProfileItem().Length / 2;
                                }
                            }
                            break;

                        case 6:
                        case 10:
                            {
                                if (copeBlock.D == 0 && copeBlock.E == 0)
                                {
                                    copeBlock.D = parameters.MacroLungB;
                                    copeBlock.E = parameters.MacroLungC;
                                }

                                if (copeBlock.E > part.GetProfileItem().Length / 2)
                                {
                                    copeBlock.E = part.GetProfileItem().Length / 2;
                                }
                            }
                            break;
                    }
                }

                // The CopeAngleable defaults apply only on a "PERIMETRALE" profile. Case 8 fills D
                // with MacroLungB when D is unset and A exceeds MacroLungC. Example: MacroLungB
                // 40, MacroLungC 100, A 150 and D 0 give D = 40; with A 90, D stays 0.
                if (camMacro.GetGroup() == PartMacroGroup.CopeAngleable)
                {
                    if (fncProfile == "PERIMETRALE")
                    {
                        switch (rg)
                        {
                            case 8:
                                {
                                    if (copeBlock.D == 0 && copeBlock.A > parameters.MacroLungC)
                                    {
                                        copeBlock.D = parameters.MacroLungB;
                                    }
                                }
                                break;

                            case 9:
                                {
                                    // Here the threshold test uses the sum of A and R, not A
                                    // alone. With MacroLungC 100, A 60 and R 50, the sum of 110
                                    // passes, and E becomes MacroLungB.
                                    if (copeBlock.E == 0 && copeBlock.A + copeBlock.R > parameters.MacroLungC)
                                    {
                                        copeBlock.E = parameters.MacroLungB;
                                    }
                                }
                                break;

                            default:
                                break;
                        }
                    }

                    if (camMacro.GetGroup() == PartMacroGroup.CopeAngleable && rg == 91)
                    {
                        if (fncProfile == "PERIMETRALE")
                        {
                            if (copeBlock.I == 0)
                            {
                                copeBlock.I = parameters.MacroLungB;
                            }

                            if (copeBlock.O == 0)
                            {
                                copeBlock.O = parameters.MacroLungC;
                            }
                        }
                    }

                    if (camMacro.GetGroup() == PartMacroGroup.CopeAngleable && rg == 185)
                    {
                        if (fncProfile == "PERIMETRALE")
                        {
                            if (copeBlock.F == 0)
                            {
                                copeBlock.F = parameters.MacroLungB;
                            }

                            if (copeBlock.K == 0)
                            {
                                copeBlock.K = parameters.MacroLungC;
                            }
                        }
                    }
                }

                // The MillSpecial defaults on a "PERIMETRALE" profile follow one pattern: one
                // field gets MacroLungB when it is zero, and where a second field is involved it
                // gets MacroLungC only when it is zero and a reference field (A or F) is larger
                // than MacroLungC.
                if (camMacro.GetGroup() == PartMacroGroup.MillSpecial)
                {
                    if (fncProfile == "PERIMETRALE")
                    {
                        switch (rg)
                        {
                            case 3:
                                {
                                    if (copeBlock.I == 0)
                                    {
                                        copeBlock.I = parameters.MacroLungB;
                                    }

                                    if (copeBlock.G == 0 && copeBlock.A > parameters.MacroLungC)
                                    {
                                        copeBlock.G = parameters.MacroLungC;
                                    }
                                }
                                break;

                            case 5:
                                {
                                    // For number 5, names starting with "FR" are excluded, so
                                    // their F stays as the macro set it even when it is zero.
                                    if (camMacro.Name.Left(2) != "FR" && copeBlock.F == 0)
                                    {
                                        copeBlock.F = parameters.MacroLungB;
                                    }
                                }
                                break;

                            case 8:
                                {
                                    if (copeBlock.I == 0)
                                    {
                                        copeBlock.I = parameters.MacroLungB;
                                    }

                                    // Unlike the other cases, the J test compares F rather than A,
                                    // and F may itself come from the macro parameters copied
                                    // above.
                                    if (copeBlock.J == 0 && copeBlock.F > parameters.MacroLungC)
                                    {
                                        copeBlock.J = parameters.MacroLungC;
                                    }
                                }
                                break;

                            case 11:
                                {
                                    if (copeBlock.J == 0)
                                    {
                                        copeBlock.J = parameters.MacroLungB;
                                    }

                                    if (copeBlock.K == 0 && copeBlock.A > parameters.MacroLungC)
                                    {
                                        copeBlock.K = parameters.MacroLungC;
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            // Add tools macro parameters.
            if (parameters != null
             && parameters.MillingToolMacros != null
             && parameters.IsMillingMacro
             && parameters.MillingToolMacros.Count > 0)
            {
                var toolMacroKey = new FncParameter.MillingToolMacroKey
                {
                    ProfileCategory = fncProfile,
                    MacroName = copeBlock.Mac
                };

                if (parameters.MillingToolMacros.Contains(toolMacroKey))
                {
                    // Each tool slot that is set overwrites the matching TS/DN/COD fields. Tool1
                    // runs after the convertMacroType branch, so its TS replaces any TS chosen
                    // from the process; unset slots leave earlier values alone.
                    var profileCategory = parameters.MillingToolMacros[toolMacroKey];

                    if (profileCategory.Tool1 != null)
                    {
                        // The first tool's TS is stored as text, while the later slots convert Ts
                        // to an integer with 0 passed as the fallback to ToInt32.
                        copeBlock.TS = profileCategory.Tool1.Ts.ToString();
                        copeBlock.DN = profileCategory.Tool1.Diameter;
                        copeBlock.COD = profileCategory.Tool1.Code;
                    }

                    if (profileCategory.Tool2 != null)
                    {
                        copeBlock.TS_B = profileCategory.Tool2.Ts.ToInt32(0);
                        copeBlock.DN_B = profileCategory.Tool2.Diameter;
                        copeBlock.COD_B = profileCategory.Tool2.Code;
                    }

                    if (profileCategory.Tool3 != null)
                    {
                        copeBlock.TS_C = profileCategory.Tool3.Ts.ToInt32(0);
                        copeBlock.DN_C = profileCategory.Tool3.Diameter;
                        copeBlock.COD_C = profileCategory.Tool3.Code;
                    }

                    if (profileCategory.Tool4 != null)
                    {
                        copeBlock.TS_D = profileCategory.Tool4.Ts.ToInt32(0);
                        copeBlock.DN_D = profileCategory.Tool4.Diameter;
                        copeBlock.COD_D = profileCategory.Tool4.Code;
                    }

                    if (profileCategory.Tool5 != null)
                    {
                        copeBlock.TS_E = profileCategory.Tool5.Ts.ToInt32(0);
                        copeBlock.DN_E = profileCategory.Tool5.Diameter;
                        copeBlock.COD_E = profileCategory.Tool5.Code;
                    }

                    if (profileCategory.Tool6 != null)
                    {
                        copeBlock.TS_F = profileCategory.Tool6.Ts.ToInt32(0);
                        copeBlock.DN_F = profileCategory.Tool6.Diameter;
                        copeBlock.COD_F = profileCategory.Tool6.Code;
                    }
                }
            }

            // The cope block is added last in every path that does not throw, which the generic
            // overload relies on when it searches the array in order.
            macros.Add(copeBlock);

            return macros.ToArray();
        }
    }
}
