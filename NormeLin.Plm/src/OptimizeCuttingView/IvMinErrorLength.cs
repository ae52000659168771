namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// What the trim-cut check of a cutting job works from (OptimizeCutting.getMinErrorLength): the main
    /// and secondary workstations, the smallest error-mode secondary length and whether a part asks for
    /// the flange cut on demand. Written from its callers.
    /// </summary>
    internal class IvMinErrorLength
    {
        public int? WsIdTrimCut { get; }
        public int? WsIdSec { get; }
        public double? MinErrorLength { get; }
        public bool Ondemand { get; }

        public IvMinErrorLength(int? wsIdTrimCut, int? wsIdSec, double? minErrorLength, bool ondemand)
        {
            WsIdTrimCut = wsIdTrimCut;
            WsIdSec = wsIdSec;
            MinErrorLength = minErrorLength;
            Ondemand = ondemand;
        }
    }
}
