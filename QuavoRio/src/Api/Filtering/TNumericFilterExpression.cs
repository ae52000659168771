using System;


namespace QuavoRio.Api.Filtering
{
  [Serializable]
  public class TNumericFilterExpression : TDataFilterExpression, INumericFilterExpression
  {
    /// <summary>
    /// Used by derived parameterless constructors such as part phase; other code must wrap an
    /// object.
    /// </summary>
    protected TNumericFilterExpression ()
    {
    }
    public TNumericFilterExpression ( Object obj ) : base ( obj )
    {
    }
  }
}
