
namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece (no file holds it): an attribute compared with a constant.
    /// </summary>
    public interface IBinaryFilterExpression : IFilterExpression, IExpression, ITekla
    {
    }
}
