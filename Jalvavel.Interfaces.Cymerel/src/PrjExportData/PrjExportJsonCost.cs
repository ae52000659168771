/*
 * Holds five double amounts, Mat, Holes, SHoles, Rob and Cut, as plain get/set properties that
 * each start at zero; PrjExportJsonItem creates one of these for every item in its constructor.
 */
using System;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{
    [Serializable]
    public class PrjExportJsonCost
    {
        private double _Mat;
        public double Mat { get { return _Mat; } set { _Mat = value; } }

        private double _Holes;
        public double Holes { get { return _Holes; } set { _Holes = value; } }

        private double _SHoles;
        public double SHoles { get { return _SHoles; } set { _SHoles = value; } }

        private double _Rob;
        public double Rob { get { return _Rob; } set { _Rob = value; } }

        private double _Cut;
        public double Cut { get { return _Cut; } set { _Cut = value; } }

        public PrjExportJsonCost() { Mat = 0; Holes = 0; SHoles = 0; Rob = 0; Cut = 0; }
    }
}
