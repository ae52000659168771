using System;


namespace QuavoRio.Api.Catalogs
{
  /*!
   *  \brief
   *  Represents a library profile item inherited from ProfileItem.
   *  \par
   */
  public partial class TLibraryProfileItem : TProfileItem, ILibraryProfileItem
  {
    /*!
     *  \brief
     *  Represents name of the library profile item.
     *  \par
    */
    virtual public String ProfileName { get; set; }

    /*!
     *  \brief
     *  Construct an object and call default constructor of the base class.
     *  \par
     */
    public TLibraryProfileItem ()
    {
    }

    /// <summary>
    /// Passes the object to TProfileItem, which stores it in obj. ProfileName is an auto-property
    /// here and is not read from obj.
    /// </summary>
    public TLibraryProfileItem ( Object obj ) : base ( obj )
    {
    }
  }
}
