/*
 * Adds an overridable IsEnable flag, false until set, to the abstract wrapped-object expression
 * base.
 */
using System;


namespace QuavoRio.Api.Filtering
{
  [Serializable]
  public abstract class TFilterExpression : TExpression, IFilterExpression
  {
    public virtual Boolean IsEnable { get; set; }


    protected TFilterExpression ()
    {
    }
    public TFilterExpression ( Object obj ) : base ( obj )
    {
    }
  }
}
