
namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece (no file holds it): one expression of a binary filter expression collection, with the operator that joins it to the next.
    /// </summary>
    public interface IBinaryFilterExpressionItem : IExpression, ITekla
    {
    }
}
