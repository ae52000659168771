using System;

using QuavoRio.Api.Filtering;


namespace QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions
{
  /*!
   *  \brief
   *  Represents a class to create a collection of expressions to case on position number.
   */
  [Serializable]
  public class TPositionNumber : TStringFilterExpression, IPositionNumber
  {
    /// <summary>
    /// Same as the part variant: a default instance starts with a null Obj.
    /// </summary>
    public TPositionNumber () : base ( null )
    {
    }
    /*!
     *  \brief
     *  Construct an object and case on position number to compare and aggregates within an expression.
     *  \par
     */
    public TPositionNumber ( Object obj ) : base ( obj )
    {
    }
  }
}
