using System;


namespace QuavoRio.Api.Filtering
{
  [Serializable]
  public class TStringFilterExpression : TDataFilterExpression, IStringFilterExpression
  {
    /// <summary>
    /// Assembly phase reaches this; both position-number types instead pass null to the object
    /// constructor.
    /// </summary>
    protected TStringFilterExpression ()
    {
    }
    public TStringFilterExpression ( Object obj ) : base ( obj )
    {
    }
  }
}
