/*
 * Stores a material type's name, description and code type, and is also a list of child items.
 * When the type is attached to an ItemCam3D, it finds the materials that refer to it by comparing
 * their MaterialTypeId with this id. Equality and hashing compare only name, description and code
 * type. A MaterialTypeView is built on first request and kept until Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.BaseData
{
  [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}]")]
  public sealed class MaterialType :
    Cam3DList<ICam3DItem>,
    IEquatable<MaterialType>,
    ICam3DItemView<MaterialTypeView>
  {
    #region Fields

    private string name;
    private string description;
    private MaterialCodeType type;
    private MaterialTypeView view;

    #endregion // Fields

    #region Properties

    public string Name
    {
      get { return this.name; }
      set
      {
        // The key is recomputed only when the name changes, and a non-empty name becomes the key
        // itself and marks it as defined.
        if (this.name != value)
        {
          this.name = value;

          if (!string.IsNullOrEmpty(value))
          {
            this.key = value;
            this.isKeyDefined = true;
            return;
          }

          // An empty or null name falls back to the item type name plus the id, so type
          // MaterialType with id 2 gives MaterialType2.
          this.key = Enum.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
          this.isKeyDefined = false;
        }
      }
    }

    public string Description
    {
      get { return this.description; }
      set
      {
        this.description = value;
      }
    }

    public MaterialCodeType Type
    {
      get { return this.type; }
      set
      {
        this.type = value;
      }
    }

    #endregion // Properties

    #region Constructors

    public MaterialType()
      : base(ItemType.MaterialType)
    {
      this.name = string.Empty;
      this.description = string.Empty;
      this.type = default(MaterialCodeType);
    }

    public MaterialType(string name)
      : this()
    {
      // Sets the field directly, so the key handling in the Name setter does not run here.
      this.name = name;
    }

    /// <summary>
    /// Chains to the base copy constructor, so a null Name or Description in the source leaves this
    /// field null rather than empty.
    /// </summary>
    public MaterialType(MaterialType clone)
      : base(clone)
    {
      if (clone.Name != null)
      {
        this.name = (string)clone.Name.Clone();
      }

      if (clone.Description != null)
      {
        this.description = (string)clone.Description.Clone();
      }

      this.type = clone.Type;
    }

    #endregion // Constructors

    #region Methods

    public override void Dispose()
    {
      if (this.view != null)
      {
        this.view.Dispose();
      }
      this.view = null;
    }

    public override object Clone()
    {
      return new MaterialType(this);
    }

    /// <summary>
    /// Returns whether two MaterialType instances are equal
    /// </summary>
    public static bool operator ==(MaterialType left, MaterialType right)
    {
      // Two nulls are equal and one null against a non-null is not, and the object casts keep
      // these checks from calling this operator again.
      if (((object)left == null) && ((object)right == null))
      {
        return true;
      }

      if ((object)left == null)
      {
        return false;
      }

      if ((object)right == null)
      {
        return false;
      }

      // Neither the id nor the list contents take part, so two types with different ids but the
      // same fields are equal.
      if ((left.Name == right.Name) &&
        (left.Description == right.Description) &&
        (left.Type == right.Type))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns whether two MaterialType instances are not equal
    /// </summary>
    public static bool operator !=(MaterialType left, MaterialType right)
    {
      return !(left == right);
    }

    /// <summary>
    /// Returns whether this object and a specified object are equal
    /// </summary>
    public bool Equals(MaterialType other)
    {
      return this == other;
    }

    /// <summary>
    /// Returns whether this object and a specified object are equal
    /// </summary>
    public override bool Equals(object other)
    {
      return other is MaterialType && this == (MaterialType)other;
    }

    public override int GetHashCode()
    {
      // Hashing goes by the compared fields, so equal types hash alike.
      unchecked
      {
        int hash = 17;
        hash = (hash * 31) + (this.name != null ? this.name.GetHashCode() : 0);
        hash = (hash * 31) + (this.description != null ? this.description.GetHashCode() : 0);
        hash = (hash * 31) + this.type.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns null when the type is detached; otherwise returns a new list, possibly empty, of the
    /// base data materials whose MaterialTypeId equals this id.
    /// </summary>
    public List<Material> GetMaterials()
    {
      if (this.ItemCam3D != null)
      {
        List<Material> materials = new List<Material>();

        foreach (Material material in this.ItemCam3D.BaseData.Materials)
        {
          if (material.MaterialTypeId == this.id)
          {
            // Materials with no type (-1) are left out, even when this type's own id is -1.
            if (material.MaterialTypeId > -1)
            {
              materials.Add(material);
            }
          }
        }

        return materials;
      }

      return null;
    }

    /// <summary>
    /// Builds the view on the first call and then returns the cached instance until SetView or
    /// Dispose changes it.
    /// </summary>
    public MaterialTypeView GetView()
    {
      if (this.view == null)
      {
        this.view = new MaterialTypeView(this);
      }

      return this.view;
    }

    public void SetView(MaterialTypeView view)
    {
      if (view != this.view)
      {
        this.view = view;
      }
    }

    #endregion // Methods
  }
}
