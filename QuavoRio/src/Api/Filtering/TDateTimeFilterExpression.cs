using System;


namespace QuavoRio.Api.Filtering
{
  [Serializable]
  public class TDateTimeFilterExpression : TDataFilterExpression, IDateTimeFilterExpression
  {
    /// <summary>
    /// Protected, so outside code can build one only by wrapping an object through the public
    /// constructor.
    /// </summary>
    protected TDateTimeFilterExpression ()
    {
    }
    public TDateTimeFilterExpression ( Object obj ) : base ( obj )
    {
    }
  }
}
