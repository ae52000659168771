/*
 * Date-time constant expression whose value and provider constructors ignore their arguments; only
 * the object constructor passes one to the base.
 */
using System;


namespace QuavoRio.Api.Filtering
{
  [Serializable]
  public class TDateTimeConstantFilterExpression : TDataFilterExpression, IDateTimeConstantFilterExpression
  {
    public TDateTimeConstantFilterExpression ( DateTime Value )
    {
    }
    public TDateTimeConstantFilterExpression ( DateTime Value , IFormatProvider Provider )
    {
    }
    public TDateTimeConstantFilterExpression ( Object obj ) : base ( obj )
    {
    }
  }
}
