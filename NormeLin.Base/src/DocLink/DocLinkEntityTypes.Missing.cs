// The documents' source names (in no part), written from their caller: 085's assembly parts window reads an assembly's and its parts' linked documents through DocLink_Factory.GetForEntity under them.
namespace NormeLin.Base.DocLink
{
    public static class DocLinkEntityTypes
    {
        /// <summary>An assembly's documents: the assembly's key column, as 053's assembly screen passes it.</summary>
        public const string PartAssembly = "ASS_ID";

        /// <summary>A part's documents: the part's key column, as DocLink.DOC_LINK (053's part screen).</summary>
        public const string PartAssemblyDetail = DocLink.DOC_LINK;
    }
}
