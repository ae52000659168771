
namespace QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions
{
    /// <summary>
    /// Written piece (no file holds it): the assembly's position number attribute of a filter.
    /// </summary>
    public interface IPositionNumber : IStringFilterExpression
    {
    }
}
