using System;

namespace QuavoRio.Api.Catalogs
{
  /*!
   *  \brief
   *  Represents a CatalorroLor which specifies the material literal.
   *  \par
  */
  public partial class TMaterialItem : IMaterialItem
  {
    /// <summary>
    /// Null after the parameterless constructor; set only by the Object constructor.
    /// </summary>
    protected Object obj;
    /// <summary>
    /// Read-only access to the wrapped material item.
    /// </summary>
    public Object Obj => obj;


    /*!
		 *  \brief
		 *  Represents a catalog item which specifies the material literal. e.g. "S355", "S355", "K35", K35Hf1", "EN 50049-1 7.5", "EN 50049-1 8.8", "EN 50049-1 9.8", "EN 50049-1 10.9", "EN 50049-1 12.9", "BSW 2345-47 L1-34", "BSW 2345-47 LN1-34", "BSW 2345-47 LH1-68", "BSW 2345-47 H1-68", "RRD402".
     *  \par
	 */
    virtual public String MaterialName { get; set; }
    /*!
     *  \brief
     *  Specifies the material category of a beam 
     *  \par
     */
    public virtual MaterialItemTypeEnum Type { get; set; }

    /*!
     *  \brief
     *  Construct an object and call implicit default constructor of this class.
     *  \par
     */
    public TMaterialItem () => this.obj = null;
    /// <summary>
    /// Wraps an existing material object. Type starts as MATERIAL_UNKNOWN, which is the enum's zero
    /// value. The members count up from 0, so MATERIAL_REBAR_MESH is 6.
    /// </summary>
    public TMaterialItem ( Object obj ) => this.obj = obj;

    #region TMaterialItem_MaterialItemTypeEnum
    /*!
     *  \brief
     *  Specifies the material category of a beam 
     *  \par
     */
    public enum MaterialItemTypeEnum
    {
      /*!
       *  \brief
       *  Unknown material category
       *  \par
       */
      MATERIAL_UNKNOWN,
      /*!
       *  \brief
       *  Steel
       *  \par
       */
      MATERIAL_STEEL,
      /*!
       *  \brief
       *  Concrete
       *  \par
       */
      MATERIAL_CONCRETE,
      /*!
       *  \brief
       *  Timber
       *  \par
       */
      MATERIAL_TIMBER,
      /*!
       *  \brief
       *  Miscellaneous
       *  \par
       */
      MATERIAL_MISC,
      /*!
       *  \brief
       *  Rebar
       *  \par
       */
      MATERIAL_REBAR,
      /*!
       *  \brief
       *  Mesh
       *  \par
       */
      MATERIAL_REBAR_MESH
    }
    #endregion
  }
}
