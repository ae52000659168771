/*
 * Wraps one MaterialType and passes reads and writes of Name and Description straight through to
 * it, so the view holds no copy of its own.
 */
namespace ValvoNia.Cad.Cam3D.BaseData
{
  public class MaterialTypeView :
    Cam3DItemView<MaterialType>
  {
    #region Fields

    #endregion // Fields

    #region Properties

    public string Name
    {
      get { return this.Item.Name; }
      set
      {
        // Because the write goes through MaterialType.Name, renaming through the view also updates
        // the item's key.
        this.Item.Name = value;
      }
    }

    public string Description
    {
      get { return this.Item.Description; }
      set
      {
        this.Item.Description = value;
      }
    }

    #endregion // Properties

    #region Constructors

    public MaterialTypeView(MaterialType item)
      : base(item)
    {
    }

    public MaterialTypeView(MaterialTypeView clone)
      : base(clone)
    {
    }

    #endregion // Constructors

    #region Methods

    /// <summary>
    /// Returns a deep copy of the object
    /// </summary>
    public override object Clone()
    {
      return new MaterialTypeView(this);
    }

    #endregion // Methods
  }
}
