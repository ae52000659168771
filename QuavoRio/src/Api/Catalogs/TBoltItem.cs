using System;
using System.Collections.Generic;


namespace QuavoRio.Api.Catalogs
{
  /*!
   *  \brief
   *  Represents a class to create a CatalorroLor bolt from catalog including stud and rebar dowels
   *  \par
  */
  public partial class TBoltItem : IBoltItem
  {
    /// <summary>
    /// Null after the parameterless constructor. Subclasses are expected to fill it before the
    /// properties are used.
    /// </summary>
    protected Object obj;
    /// <summary>
    /// Read-only view of the wrapped catalog object.
    /// </summary>
    public Object Obj => obj;


    /*!
     *  \brief
     *  Represents the lengths of the bolt.
     *  \par
    */
    virtual public List<Double> Lengths { get; }
    /*!
     *  \brief
     *  Represents the size of the bolt e.g. 12, 16, 20, 24, 27.
     *  \par
    */
    virtual public Double Size { get; set; }
    /*!
     *  \brief
     *  Represents the standard of the bolt e.g. ISO, DIN, SFS, BSW.
     *  \par
    */
    virtual public String Standard { get; set; }
    /*!
     *  \brief
     *  Specifies whether to use part bolt or stud geometry. Default is bolt.
     *  \par
     */
    public virtual BoltItemTypeEnum Type { get; set; }


    /*!
     *  \brief
     *  Construct an object and call implicit default constructor of this class.
     *  \par
     */
    public TBoltItem () => this.obj = null;

    /// <summary>
    /// Wraps an existing catalog bolt object without copying it. Note that the Lengths, Size,
    /// Standard and Type properties are auto-properties here and are not read from obj. Type starts
    /// as BOLT_UNKNOWN, the enum's zero value, until it is set.
    /// </summary>
    public TBoltItem ( Object obj ) => this.obj = obj;

    #region TBoltItem_BoltItemTypeEnum
    /*!
     *  \brief
     *  Specifies whether to use part bolt or stud geometry. Default is bolt.
     *  \par
     */
    public enum BoltItemTypeEnum
    {
      /*!
       *  \brief
       *  Undefined bolt type
       *  \par
       */
      BOLT_UNKNOWN,
      /*!
       *  \brief
       *  Bolt
       *  \par
       */
      BOLT,
      /*!
       *  \brief
       *  Stud
       *  \par
       */
      STUD
    }
    #endregion
  }
}
