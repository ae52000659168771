// Stand-in for AgiFormatCatalog.AgiNestResult of the CAM program's AGI document model (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
namespace AgiFormatCatalog
{
    public class AgiNestResult
    {
        public AgiPart part { get; set; }

        public string PartKey { get; set; }

        public string ParentKey { get; set; }
    }
}
