/*
 * List view over a MaterialTypes collection that pairs each MaterialType with its
 * MaterialTypeView. An optional filter string is passed to the base list view and defaults to
 * empty.
 */
namespace ValvoNia.Cad.Cam3D.BaseData
{
  public class MaterialTypesView :
    Cam3DListView<MaterialType, MaterialTypeView>
  {
    #region Fields

    #endregion // Fields

    #region Properties

    #endregion // Properties

    #region Constructors

    public MaterialTypesView(MaterialTypes items, string filter = "")
      : base(items, filter)
    {
    }

    public MaterialTypesView(MaterialTypesView clone)
      : base(clone)
    {
    }

    #endregion // Constructors

    #region Methods

    public override object Clone()
    {
      return new MaterialTypesView(this);
    }

    #endregion // Methods
  }
}
