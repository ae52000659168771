/*
 * Extension methods on break tooling that decide whether it counts as a notch and build its notch
 * function text. A notch macro description always counts and returns its own macro line. Flange
 * and web breaks count only when notch angle cutting is off, and their text includes their angle.
 * Any tooling IsNotch accepts can be rendered by GetNotchFnc; other types throw.
 */
using System;
using NormeLin.Plm.LinearNesting;

namespace NormeLin.Plm.OptimizeCuttingView;

public static class GstozzaNotchHelper
{
    public static bool IsNotch(this LinearNestingBreakTooling linearNestingBreakTooling, bool notchAngleCutting)
    {
        if (linearNestingBreakTooling.Type == PartBreakType.Description && linearNestingBreakTooling.BreakDescription.BreakType == BreakType.NotchMacro) return true;
        return !notchAngleCutting && (linearNestingBreakTooling.Type == PartBreakType.FlangeBreak || linearNestingBreakTooling.Type == PartBreakType.WebBreak);
    }

    public static string GetNotchFnc(this LinearNestingBreakTooling linearNestingBreakTooling, bool isBackBreak = false)
    {
        // Example: a web break with WebAngle 30 and isBackBreak false gives
        // TowardNOTCH(Web)WebAngle:30.
        var breakLabel = isBackBreak ? "Away" : "Toward";
        if (linearNestingBreakTooling.Type == PartBreakType.Description && linearNestingBreakTooling.BreakDescription.BreakType == BreakType.NotchMacro) return ((NotchMacro)linearNestingBreakTooling.BreakDescription).GetMacroLine();
        if (linearNestingBreakTooling.Type == PartBreakType.FlangeBreak) return $"{breakLabel}NOTCH(Flange)Angle:{linearNestingBreakTooling.FlangeAngle}";
        if (linearNestingBreakTooling.Type == PartBreakType.WebBreak) return $"{breakLabel}NOTCH(Web)WebAngle:{linearNestingBreakTooling.WebAngle}";
        throw new InvalidOperationException();
    }

    public static bool UseMinDistForNotch(this LinearNestingBreakTooling linearNestingBreakTooling)
    {
        // Because && short-circuits, the cast runs only for Description tooling, and that
        // description must then be a NotchMacro.
        return linearNestingBreakTooling.Type == PartBreakType.Description && ((NotchMacro)linearNestingBreakTooling.BreakDescription).UseMinDist;
    }
}
