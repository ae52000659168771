/*
 * Maps the first character of an FNC profile code to a pair of SectionType and SectionSubType,
 * which callers get as a Tuple. Only the first character is read, and the match is case-sensitive,
 * so "I200" and "I" both give (I, I1) while "i200" gives Unknown. A null string, an empty string
 * and any character without its own return all end at the single Unknown/Unknown result at the end
 * of the method.
 */
using Xbim.Ifc2x3.ProductExtension;
using Xbim.IO;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Macro;


using System;


namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Classe con metodi statici di utilità
    /// </summary>
    public static partial class Cam3DHelper
    {

        /// <summary>
        /// Estrae il <see cref="SectionType"/> e il <see cref="SectionSubType"/> da una stringa di caratteri alfanumerici.
        /// </summary>
        /// <param name="fncProfile">Profilo in cui "leggere" il FNC Code.</param>
        /// <returns>Tupla di (<see cref="SectionType"/> type, <see cref="SectionSubType"/> subType).</returns>
        public static Tuple<SectionType, SectionSubType> GetSectionTypeFromFncProgarlaVel(string fncProfile)
        {
            // A null argument skips all matching and falls to the final Unknown pair, so the
            // method does not throw on null.
            if (fncProfile is object)
            {
                var len = fncProfile.Length;
                // The length switch only guards the index below: a zero length breaks out before
                // fncProfile[0] could throw, and any other length reads just the first character.
                switch (len)
                {
                    case 0:
                        {
                            break;
                        }
                    default:
                        {
                            char fNC_Code = fncProfile[0];
                            switch (fNC_Code)
                            {
                                // 'I', 'U', 'L' and 'D' are the only letters that set a specific
                                // subtype; the other handled letters pair their type with
                                // SectionSubType.Default.
                                case 'I':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.I, SectionSubType.I1);
                                    }
                                case 'U':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.U, SectionSubType.U1);
                                    }
                                case 'L':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.L, SectionSubType.L1);
                                    }
                                case 'Q':
                                    {
                                        // The letter and the enum member name do not always match:
                                        // 'Q' gives M, 'F' gives B, 'B' gives BF, 'O' gives W and
                                        // 'N' gives FB, so changes here must follow this table,
                                        // not the letters.
                                        return new Tuple<SectionType, SectionSubType>(SectionType.M, SectionSubType.Default);
                                    }
                                case 'F':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.B, SectionSubType.Default);
                                    }
                                case 'C':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.C, SectionSubType.Default);
                                    }
                                case 'P':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.Plate, SectionSubType.Default);
                                    }
                                case 'B':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.BF, SectionSubType.Default);
                                    }
                                case 'O':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.W, SectionSubType.Default);
                                    }
                                case 'R':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.RO, SectionSubType.Default);
                                    }
                                case 'D':
                                    {
                                        // 'D' shares SectionType.I with 'I' and differs only by
                                        // the subtype, I3 instead of I1.
                                        return new Tuple<SectionType, SectionSubType>(SectionType.I, SectionSubType.I3);
                                    }
                                case 'N':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.FB, SectionSubType.Default);
                                    }
                                case 'T':
                                    {
                                        return new Tuple<SectionType, SectionSubType>(SectionType.T, SectionSubType.Default);
                                    }
                                // These letters are listed but return nothing of their own; like
                                // any character not listed, they break out and reach the Unknown
                                // pair below.
                                case 'G':
                                case 'M':
                                case 'S':
                                case 'J':
                                case 'H':
                                case 'E':
                                case 'K':
                                    {
                                        break;
                                    }
                            }

                            break;
                        }
                }
            }

            // Single exit for every unmatched input: null, empty, a listed letter without a
            // mapping, or any other character.
            return new Tuple<SectionType, SectionSubType>(SectionType.Unknown, SectionSubType.Unknown);
        }
    }
}
