using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.BaseData
{
  public class MaterialTypes :
    Cam3DList<MaterialType>,
    ICam3DListView<MaterialTypesView, MaterialTypeView>
  {
    #region Fields
    private MaterialTypesView view;
    #endregion // Fields

    #region Properties
    /// <summary>
    /// Returns a new list on each call, so changes to it do not reach the collection.
    /// </summary>
    public override List<MaterialType> Items
    {
      get
      {
        return new List<MaterialType>(this);
      }
    }
    #endregion // Properties

    #region Constructors

    public MaterialTypes()
      : base(ItemType.MaterialType)
    {
    }

    public MaterialTypes(MaterialTypes clone)
      : base(clone)
    {
      for (int i = 0; i < clone.Count; i++)
      {
        // Each type is cloned, so the copy shares no MaterialType instances with the source.
        this.Add((MaterialType)clone[i].Clone());
      }
    }
    #endregion // Constructors

    #region Methods

    public override object Clone()
    {
      return new MaterialTypes(this);
    }

    public override void Dispose()
    {
      if (this.view != null)
      {
        this.view.Dispose();
      }
      this.view = null;
    }

    /// <summary>
    /// Compare passed materialType with materialTypes collection elements
    /// </summary>
    /// <param name="materialType"></param>
    /// <returns>Matching materialType or null</returns>
    public MaterialType FindItem(MaterialType materialType)
    {
      // Matches by value equality, so a different instance with equal name, description and code
      // is returned in place of the argument.
      foreach (MaterialType item in this)
      {
        if (item == materialType)
        {
          return item;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the first type with that exact name; later duplicates are never found.
    /// </summary>
    public MaterialType FindByName(string materialTypeName)
    {
      foreach (MaterialType item in this)
      {
        if (item.Name == materialTypeName)
        {
          return item;
        }
      }

      return null;
    }

    /// <summary>
    /// Get the material type view object.
    /// </summary>
    /// <returns>the material type view object.</returns>
    public MaterialTypesView GetView()
    {
      // The unfiltered view is rebuilt whenever the cached one is filtered, so a filtered view is
      // never handed out here.
      if (this.view == null)
      {
        this.view = new MaterialTypesView(this, "");
      }
      else if (this.view.IsFiltered)
      {
        this.view = new MaterialTypesView(this, "");
      }

      return this.view;
    }

    /// <summary>
    /// Get the material type view object filtered by filter argument.
    /// </summary>
    /// <returns>the material type view object filtered by filter argument.</returns>
    /// <remarks>Changing the filter argument effect the material type view remake.</remarks>
    public MaterialTypesView GetView(string filter)
    {
      // A cached view is reused only when it is filtered with the same filter text; otherwise a
      // new view replaces it.
      if (this.view == null)
      {
        this.view = new MaterialTypesView(this, filter);
      }
      else if (!this.view.IsFiltered ||
        this.view.Filter != filter)
      {
        this.view = new MaterialTypesView(this, filter);
      }

      return this.view;
    }

    /// <summary>
    /// Get a view list from material type list
    /// </summary>
    public List<MaterialTypeView> GetViewList()
    {
      return this.GetView().GetViewList();
    }

    /// <summary>
    /// Get a view list from filtered material type list
    /// </summary>
    public List<MaterialTypeView> GetViewList(string filter)
    {
      return this.GetView(filter).GetViewList();
    }

    /// <summary>
    /// Set the material type view object.
    /// </summary>
    public void SetViewList(MaterialTypesView view)
    {
      if (view != this.view)
      {
        this.view = view;
      }
    }

    /// <summary>
    /// Set an item view in a view list
    /// </summary>
    public void SetViewItem(MaterialTypeView view)
    {
    }

    #endregion // Methods
  }
}
