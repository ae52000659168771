using System;


namespace QuavoRio.Api.Catalogs
{
	/*!
	 *  \brief
	 *  Represents a parametric profile item inherited from ProfileItem. It represents a catalog profile item which is created in parametric profile catalog.
	 *  \par
	*/
	public partial class TParametricProfileItem : TProfileItem, IParametricProfileItem
  {
		/*!
		 *  \brief
		 *  Represents profile prefix of Parametric profiles. 
     *  Profile Prefix is the starting letter of profile name which will be generated for all profiles of a specific profile type.
		 *  \par
		*/
		virtual public String ProfilePrefix { get; set; }

		/*!
		 *  \brief
		 *  Construct an object and call default constructor of the base class.
		 *  \par
		 */
		public TParametricProfileItem ()
    {
    }

    /// <summary>
    /// Passes the object to TProfileItem. ProfilePrefix is an auto-property here and is not read
    /// from obj.
    /// </summary>
    public TParametricProfileItem ( Object obj ) : base ( obj )
    {
    }
	}
}
