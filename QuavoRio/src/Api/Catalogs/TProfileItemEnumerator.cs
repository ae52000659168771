using System;


namespace QuavoRio.Api.Catalogs
{
	/*!
	 *  \brief
	 *  Represents a class to enumerate all the catalog profile items from the catalog database or tables.
	 *  \par
	*/
	[Serializable]
  public partial class TProfileItemEnumerator : IProfileItemEnumerator
  {
    /// <summary>
    /// This is the only wrapped state, and it is set only through the constructor.
    /// </summary>
    protected Object obj;
    /// <summary>
    /// Read-only access to the wrapped enumerator.
    /// </summary>
    public Object Obj => obj;


		/*!
		 *  \brief
		 *  Represents true or false, true selects profile instances in the model. (default is false).
		 *  \par
		*/
		virtual public Boolean SelectInstances { get; set; }


		/*!
		 *  \brief
		 *  Constructs an IProfileItemEnumerator object, initializes its data members with the input parameters.
		 *  \par
     *  \param obj
     *      
		 */
    public TProfileItemEnumerator ( Object obj ) => this.obj = obj;
  }
}
