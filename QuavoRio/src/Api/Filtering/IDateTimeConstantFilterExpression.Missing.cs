
namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece (no file holds it): the constant right side of a binary filter expression on a datetime attribute.
    /// </summary>
    public interface IDateTimeConstantFilterExpression : IDataFilterExpression
    {
    }
}
