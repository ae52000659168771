// Stand-in for AgiModel.AgiPosition of the CAM program's nesting-file (AGI) document model of version 3.7 (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it computes no nesting.
namespace AgiModel
{
    public class AgiPosition
    {
        public string Key { get; set; }

        public string PartKey { get; set; }

        public int FlamesNb { get; set; }
    }
}
