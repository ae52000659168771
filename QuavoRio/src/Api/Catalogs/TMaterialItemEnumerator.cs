using System;


namespace QuavoRio.Api.Catalogs
{
  /*!
   *  \brief
   *  Represents a class to enumerate all the catalog material items from catalog.
   *  \par
  */
  [Serializable]
  public partial class TMaterialItemEnumerator : IMaterialItemEnumerator
  {
    /// <summary>
    /// This is the only field, and it is set only through the constructor.
    /// </summary>
    protected Object obj;
    /// <summary>
    /// Read-only access to the wrapped enumerator. Because the class is serializable, the wrapped
    /// object must be serializable too.
    /// </summary>
    public Object Obj => obj;


    /*!
    *  \brief
    *  Constructs an IMaterialItemEnumerator object, initializes its data members with the input parameters.
    *  \par
    *  \param obj
    *      
    */
    public TMaterialItemEnumerator ( Object obj ) => this.obj = obj;
	}
}
