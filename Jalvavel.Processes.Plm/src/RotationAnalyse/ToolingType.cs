/*
 * Tooling kinds valued 0 to 7; the first six carry TradKeyWord strings, while HeighestFace and
 * SpecificNotchMacro carry none.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    public enum ToolingType
    {
        [TradKeyWord("Coupe")] Cut,
        [TradKeyWord("Percage")] Drilling,
        [TradKeyWord("Scribing")] Scribing,
        [TradKeyWord("Macro")] Macro,
        [TradKeyWord("Leadcut")] Leadcut,
        [TradKeyWord("Marquage")] Marking,
        HeighestFace,
        SpecificNotchMacro,
    }
}
