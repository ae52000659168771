/*
 * Abstract base holding one untyped object read through Obj; the protected constructor leaves it
 * null.
 */
using System;

namespace QuavoRio.Api.Filtering
{
  [Serializable]
  public abstract class TExpression : IExpression
  {
    protected Object obj;
    public Object Obj => obj;


    protected TExpression ()
    {
    }
    public TExpression ( Object obj ) => this.obj = obj;
  }
}
