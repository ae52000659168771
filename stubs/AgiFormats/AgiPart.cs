// Stand-in for AgiFormats.AgiPart of the CAM program's AGI job-file library (3.8) (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
namespace AgiFormats
{
    public class AgiPart
    {
        public string Key { get; set; }

        public string Id { get; set; }

        public int InitialQty { get; set; }

        public int InitialMaxQty { get; set; }

        public int NestedQty { get; set; }

        // The gaps last set: type, left, right, bottom, top.
        public object[] Gaps { get; private set; }

        public void SetGaps(object gapType, double left, double right, double bottom, double top) =>
            Gaps = new object[] { gapType, left, right, bottom, top };
    }
}
