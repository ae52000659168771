using Jalvavel.Fnc;

namespace Jalvavel.Fnc.BarBlock
{
    public enum NestingType
    {
        /// <summary>
        /// The values run from 93 to 100 without gaps.
        /// </summary>
        SequenceOfPieces = 93,
        ListOfCut = 94,
        NestingWithCuts = 95,
        NestingWithSimulatedCuts = 96,
        LpProgramLb = 97,
        NestingPlates = 98,
        Package = 99,
        LpProgramLbWithAngles = 100,
        // Other-version members that Jalvavel.Processes.Plm's Minosse checking and time calculation (082) set a bar's nesting to; own values (chosen).
        Usual = 101,
        Unique = 102,
        DirectMacro = 103,
        // Other-version members that Jalvavel.Processes.Plm's Minosse and Rensaren checking programs (082) set a bar's nesting to; own values (chosen).
        Optimized = 104,
        None = 105,
        Initial = 106,
        Standard = 107,
        // Other-version members: the nesting of a bar that the Telsazo export (116) writes (one part filling the bar, automatic, automatic simple); own values (chosen).
        FullyNested = 108,
        Automatic = 109,
        AutomaticSimple = 110,
    }
}
