
namespace QuavoRio.Api.Filtering.Categories.PartFilterExpressions
{
    /// <summary>
    /// Written piece (no file holds it): the part's phase attribute of a filter.
    /// </summary>
    public interface IPhase : INumericFilterExpression
    {
    }
}
