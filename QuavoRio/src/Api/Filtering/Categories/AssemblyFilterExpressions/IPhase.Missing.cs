
namespace QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions
{
    /// <summary>
    /// Written piece (no file holds it): the assembly's phase attribute of a filter.
    /// </summary>
    public interface IPhase : IStringFilterExpression
    {
    }
}
