// Stand-in for AgiModels.AgiPart of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace AgiModels
{
    // A part of the file, with its quantities and the gaps it is given.
    public class AgiPart
    {
        public string Key { get; set; }

        public string PartKey { get; set; }

        public int InitialQty { get; set; }

        public int InitialMaxQty { get; set; }

        public int NestedQty { get; set; }

        public int GapType { get; private set; }

        public double GapLeft { get; private set; }

        public double GapRight { get; private set; }

        public double GapBottom { get; private set; }

        public double GapTop { get; private set; }

        public void SetGaps(int gapType, double left, double right, double bottom, double top)
        {
            GapType = gapType;
            GapLeft = left;
            GapRight = right;
            GapBottom = bottom;
            GapTop = top;
        }
    }
}
