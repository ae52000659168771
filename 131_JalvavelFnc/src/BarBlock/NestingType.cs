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
    }
}
