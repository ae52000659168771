using System;

using QuavoRio.Api.Filtering;


namespace QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions
{
  /*!
   *  \brief
   *  Represents a class to create a collection of expressions to case on phase against which are aggregated within a filter. 
   */
  [Serializable]
  public class TPhase : TStringFilterExpression, IPhase
  {
    /*!
     *  \brief
     *  Construct an object and case on Phase attribute to compare and aggregates within a filter.
     *  \par
     *  
     */
    public TPhase ()
    {
    }
    /*!
     *  \brief
     *  Construct an object and case on Phase attribute to compare and aggregates within a filter.
     *  \par
     *  
     *  \param obj
     *      
     */
    public TPhase ( Object obj ) : base ( obj )
    {
    }
  }
}
