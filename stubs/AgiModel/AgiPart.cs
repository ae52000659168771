// Stand-in for AgiModel.AgiPart of the CAM program's nesting-file (AGI) document model of version 3.7 (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it computes no nesting.
namespace AgiModel
{
    public class AgiPart
    {
        public string Key { get; set; }

        // The key of the part this nesting-file part stands for.
        public string PartKey { get; set; }

        public int InitialQty { get; set; }

        public int NestedQty { get; set; }
    }
}
