/*
 * Marks a row that links to a resource through a settable RSC_ID column.
 */
namespace NormeLin.Base.Resource
{
    public interface IRowHasLinkedResource
    {
        object RSC_ID { get; set; }
    }
}
