/*
 * List view over a Materials collection that pairs each Material with its MaterialView. It takes
 * an optional filter string, which defaults to empty, and passes it to the base list view.
 */
namespace ValvoNia.Cad.Cam3D.BaseData
{
  public class MaterialsView :
    Cam3DListView<Material, MaterialView>
  {
    #region Fields

    #endregion // Fields

    #region Properties

    #endregion // Properties

    #region Constructors

    public MaterialsView(Materials items, string filter = "")
      : base(items, filter)
    {
    }

    public MaterialsView(MaterialsView clone)
      : base(clone)
    {
    }

    #endregion // Constructors

    #region Methods

    public override object Clone()
    {
      return new MaterialsView(this);
    }

    #endregion // Methods
  }
}
