using System;


namespace QuavoRio.Api.Catalogs
{
	/*!
	 *  \brief
	 *  Represents a class to create a handler which enables access to the catalog database and catalog tables. 
	*/
	public partial class TCatalogHandler : ICatalogHandler
  {
    /// <summary>
    /// Null after the parameterless constructor; only the Object constructor sets it.
    /// </summary>
    protected Object obj;
    /// <summary>
    /// Read-only access to the wrapped handler. Callers should check for null before use.
    /// </summary>
    public Object Obj => obj;


    /*!
		 *  \brief
     *  Construct an object and call implicit default constructor of this class.
		 *  \par
		 */
    public TCatalogHandler () => this.obj = null;

    /// <summary>
    /// Wraps an existing handler object as is.
    /// </summary>
    public TCatalogHandler ( Object obj ) => this.obj = obj;
	}
}
