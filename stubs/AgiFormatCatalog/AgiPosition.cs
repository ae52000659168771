// Stand-in for AgiFormatCatalog.AgiPosition of the CAM program's AGI document model (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
namespace AgiFormatCatalog
{
    public class AgiPosition
    {
        public string Key { get; set; }

        public string PartKey { get; set; }

        public int FlamesNb { get; set; }
    }
}
