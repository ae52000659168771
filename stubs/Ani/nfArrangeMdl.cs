// Stand-in for Ani.nfArrangeMdl of the CAM program's nesting-document library (3.8) (no registry serves it): the arrangement
// of a nesting that a session confirms; it holds what it is given.
namespace Ani
{
    public class nfArrangeMdl
    {
        public int nIsHorse;
        public int nBIsInner;
        public int nDipValue;
        public double dTotalX;
        public double dTotalY;
        public int nRinCnt;
        public string stRin;
        public int nColorIdx;
        public string stNestList;
    }
}
