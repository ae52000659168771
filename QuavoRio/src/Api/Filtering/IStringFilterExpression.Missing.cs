
namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece (no file holds it): the left side of a binary filter expression on a string attribute.
    /// </summary>
    public interface IStringFilterExpression : IDataFilterExpression
    {
    }
}
