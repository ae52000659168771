
namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece (no file holds it): the constant right side of a binary filter expression on a string attribute.
    /// </summary>
    public interface IStringConstantFilterExpression : IDataFilterExpression
    {
    }
}
