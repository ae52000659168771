
namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece (no file holds it): an attribute or a constant of a filter expression.
    /// </summary>
    public interface IDataFilterExpression : IExpression, ITekla
    {
    }
}
