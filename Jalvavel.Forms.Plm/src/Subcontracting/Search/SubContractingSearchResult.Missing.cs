// SubContractingSearchResult: one result of the subcontracting search as another version of the subcontracting screen opens it, written from its caller (FormSubContractingManager.OnSearch).
namespace Jalvavel.Forms.Plm.Subcontracting.Search
{
    public class SubContractingSearchResult
    {
        // The identifier of the element found, handed to Element.SetIdentifier.
        public object m_Identifier;
    }
}
