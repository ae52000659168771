/*
 * Maps a milling macro name to a fixed set of nesting settings: a stitches flag, a cut-to-length
 * value and a nesting value of type MillingMacroNestingInfoValue, and a flag X. GetForMacro first
 * trims and upper-cases the name. A switch over literal names then does one of three things: it
 * builds a new MillingMacroNestingInfo, returns null for names listed as having no settings, or
 * throws for blank or unlisted names. Callers therefore have to handle three outcomes: an object,
 * null, and an exception.
 */
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Holds values only. Every property is set in the constructor and none is reassigned anywhere
    /// else in the class, so a returned instance never changes after it is built.
    /// </summary>
    public class MillingMacroNestingInfo
    {
        public bool Stitches { get; }
        public MillingMacroNestingInfoValue CutToLength { get; }
        public MillingMacroNestingInfoValue Nesting { get; }
        /// <summary>
        /// The initializer sets true, but the constructor always overwrites it with its x argument,
        /// which also defaults to true.
        /// </summary>
        public bool X { get; private set; } = true;

        /// <summary>
        /// Stores the arguments as given, with no validation. The order of the assignments has no
        /// effect, because none of them reads another property.
        /// </summary>
        public MillingMacroNestingInfo(bool stitches, MillingMacroNestingInfoValue cutToLength, MillingMacroNestingInfoValue nesting, bool x = true)
        {
            Stitches = stitches;
            X = x;
            CutToLength = cutToLength;
            Nesting = nesting;
        }

        /// <summary>
        /// Each matching call returns a freshly built object. Two lookups of the same name give
        /// equal property values but distinct references.
        /// </summary>
        public static MillingMacroNestingInfo GetForMacro(string macroName)
        {
            // IsNullOrWhiteSpace covers null, empty and blank input, and any of these throws
            // ArgumentNullException. Because of this check, the trimmed name below is never empty.
            if (String.IsNullOrEmpty(macroName) || String.IsNullOrWhiteSpace(macroName))
            { throw new ArgumentNullException(nameof(macroName)); }
            // Normalizing here makes matching ignore letter case and surrounding spaces. For
            // example, " 1180.61021b " becomes "1180.61021B" and matches the group that returns
            // Stitches true with PincherOppositeSide nesting.
            macroName = macroName.Trim().ToUpper();
            // Every label must be upper-case, because a label with lower-case letters could never
            // match the normalized name. C# rejects duplicate case labels, so each name can appear
            // in only one group. In every non-null result, cutToLength is Yes and x is true; only
            // Stitches and Nesting vary between groups.
            switch (macroName)
            {
                // These names are recognized but carry no nesting settings. They return null
                // instead of throwing, so callers must check the result before using it.
                case "1180.61019A":
                case "1060.90004R":
                    return null;
                case "1180.61021B":
                case "1180.61043A":
                    // This is the only group that pairs Stitches true with PincherOppositeSide
                    // nesting. Every other group with Stitches true uses Yes for nesting.
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1160.48004A":
                case "1060.90905M":
                    // From here on, separate groups often return identical settings. Names can be
                    // moved between groups, and groups can be merged or split, without changing
                    // behaviour, as long as each name keeps the same four constructor arguments.
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1160.48005A":
                case "1060.90905A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1160.48006A":
                case "1060.92005C":
                    // Stitches on with nesting Yes, the combination shared by most of the stitched
                    // groups below.
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1180.61021A":
                case "1180.61000A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1180.23009S":
                case "1180.61072A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1060.92002M":
                case "1180.23018A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1060.90009C":
                case "1200.80022B":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1200.80033A":
                case "1060.92007A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1200.80021A":
                case "1060.91005A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1190.80000A":
                case "1050.90889M":
                    // Stitches off with nesting Yes, unlike the neighbouring groups, which use
                    // PincherOppositeSide.
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1210.90004A":
                case "1160.49013A":
                case "1050.90888A":
                case "1050.90888B":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1190.54000A":
                case "1190.54016A":
                case "1050.90888M":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1180.61025A":
                case "1050.90907A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1060.92004R":
                case "1060.92006M":
                case "1190.54013A":
                case "1060.92005R":
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1060.92011M":
                case "1060.92004M":
                case "1190.80009A":
                case "1060.92002A":
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1200.80033B":
                case "1060.92006C":
                case "1200.80015A":
                case "1220.90000A":
                case "1190.54015B":
                case "1190.80011A":
                case "1060.92006A":
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1200.80034A":
                case "1200.80034B":
                case "1060.92002C":
                case "1190.54010A":
                case "1180.23006S":
                case "1190.54013B":
                case "1060.92001A":
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1060.92008C":
                case "1060.90008R":
                case "1190.54015A":
                case "1060.92004A":
                    // Stitches off with PincherOppositeSide nesting, the combination shared by
                    // most of the unstitched groups above this point.
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1200.80022A":
                case "1190.80040A":
                case "1060.92009M":
                case "1190.80014B":
                case "1190.57021A":
                case "1190.80040B":
                case "1190.80013B":
                case "1060.92008A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1060.92012R":
                case "1060.92010L":
                case "1190.80019A":
                case "1060.90007M":
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1060.92012M":
                case "1060.92001M":
                case "1180.61018A":
                case "1050.90889A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1180.23007S":
                case "1060.90009R":
                case "1180.61020A":
                case "1200.80000A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1190.57022A":
                case "1060.90008X":
                case "1190.57020A":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.PincherOppositeSide, true);
                case "1160.48009A":
                case "1190.80018A":
                case "1180.23005S":
                case "1060.92000R":
                    // From this group through the single-name 1060.92010M case, every result has
                    // Stitches off and nesting Yes. No case below this point returns
                    // PincherOppositeSide.
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1190.80022A":
                case "1060.90010R":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1160.49011A":
                case "1200.80021B":
                case "1180.61017A":
                case "1060.90020R":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1190.80000B":
                case "1060.90010M":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1240.90000M":
                case "1221.90000A":
                case "1060.90008M":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1190.57000A":
                case "1060.90009M":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                // Single-name cases work exactly like the multi-name groups. A name can be added
                // as its own label above any return that already has the wanted settings, instead
                // of adding a new case.
                case "1060.92010R":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1060.92011R":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1060.92010M":
                    return new MillingMacroNestingInfo(false, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                // The last two cases switch Stitches back on, still with nesting Yes.
                case "1190.57016A":
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                case "1200.80040A":
                    return new MillingMacroNestingInfo(true, MillingMacroNestingInfoValue.Yes, MillingMacroNestingInfoValue.Yes, true);
                // Any name not listed throws ArgumentOutOfRangeException, including a name that
                // differs from a label only by inner spacing or punctuation. The exception carries
                // the parameter name but not the offending value.
                default: throw new ArgumentOutOfRangeException(nameof(macroName));
            }
        }
    }
}
