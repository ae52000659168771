
namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece (no file holds it): the left side of a binary filter expression on a datetime attribute.
    /// </summary>
    public interface IDateTimeFilterExpression : IDataFilterExpression
    {
    }
}
