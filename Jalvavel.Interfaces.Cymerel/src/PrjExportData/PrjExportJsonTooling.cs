/*
 * Holds four integer counts, Holes, SHoles, Rob and Cut, each starting at zero; the same names
 * appear as doubles in PrjExportJsonCost, and PrjExportJsonItem creates one per item.
 */
using System;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{

    [Serializable]
    public class PrjExportJsonTooling
    {
        private int _Holes;
        public int Holes { get { return _Holes; } set { _Holes = value; } }

        private int _SHoles;
        public int SHoles { get { return _SHoles; } set { _SHoles = value; } }

        private int _Rob;
        public int Rob { get { return _Rob; } set { _Rob = value; } }

        private int _Cut;
        public int Cut { get { return _Cut; } set { _Cut = value; } }

        public PrjExportJsonTooling() { Holes = 0; SHoles = 0; Rob = 0; Cut = 0; }
    }
}
