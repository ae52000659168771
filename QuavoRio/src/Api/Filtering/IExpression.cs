namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Base interface of all filter expressions.
    /// </summary>
    public interface IExpression : ITekla
    {
        /// <summary>
        /// Gets the string representation of the expression.
        /// </summary>
        string ToString();
    }
}
