
namespace QuavoRio.Api.Filtering.Categories.PartFilterExpressions
{
    /// <summary>
    /// Written piece (no file holds it): the part's position number attribute of a filter.
    /// </summary>
    public interface IPositionNumber : IStringFilterExpression
    {
    }
}
