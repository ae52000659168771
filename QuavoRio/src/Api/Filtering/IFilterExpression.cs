namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// FilterExpression is created in two parts
    /// StringOperatorExpression and GroupExpression.
    /// This interface is implemented in TekalDrawingIO.Filtering.
    /// The FilterExpression defines the actual arguments used : StandardCondition, UserDefined, PhaseCondition.
    /// </summary>
    public interface IFilterExpression : IExpression, ITekla
    {
        /// <summary>
        /// Tells if IsEnable=True filterexpression gets used and offers the filterexpression for drawing view(Creatd the file) IsEnable=False filterexpression will not be used, so all objects are visible in view.
        /// </summary>
        bool IsEnable { get; set; }
    }
}
