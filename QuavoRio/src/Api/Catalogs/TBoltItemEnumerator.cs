using System;


namespace QuavoRio.Api.Catalogs
{
  /*!
   *  \brief
   *  Represents a class to enumerate all the catalog BoltItems from the catalog database or tables.
   *  \par
  */
  [Serializable]
  public partial class TBoltItemEnumerator : IBoltItemEnumerator
  {
    /// <summary>
    /// This is the only field, and it is set only through the constructor below.
    /// </summary>
    protected Object obj;
    /// <summary>
    /// Read-only access to the wrapped enumerator. Because the class is serializable, the wrapped
    /// object must be serializable too.
    /// </summary>
    public Object Obj => obj;


    /*!
     *  \brief
     *  Constructs an IBoltItemEnumerator object, initializes its data members with the input parameters.
     *  \par
     *  \param obj
     *      
     */
    public TBoltItemEnumerator ( Object obj ) => this.obj = obj;
  }
}
