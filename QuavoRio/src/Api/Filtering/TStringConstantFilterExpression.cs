using System;


namespace QuavoRio.Api.Filtering
{
  [Serializable]
  public class TStringConstantFilterExpression : TDataFilterExpression, IStringConstantFilterExpression
  {
    /// <summary>
    /// Discards the string and runs the base parameterless constructor; only the object overload
    /// forwards anything.
    /// </summary>
    public TStringConstantFilterExpression ( String Value )
    {
    }
    public TStringConstantFilterExpression ( Object obj ) : base ( obj )
    {
    }
  }
}
