/*
 * Stores a material's name, description, density and material type id, and is also a list of child
 * items. It finds related data through the owning ItemCam3D: the material type whose Id equals
 * materialTypeId, the parts whose MaterialId equals this id, and the metadata linked to this
 * material. Each lookup returns null while the material is not attached to an ItemCam3D. Equality
 * and hashing compare only the four value fields, not the id or the list contents. A MaterialView
 * is built on first request and kept until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Cad.Cam3D.Metadata;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.BaseData
{
  [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Density={this.density}]")]
  public sealed class Material :
    Cam3DList<ICam3DItem>,
    IEquatable<Material>,
    ICam3DItemView<MaterialView>
  {
    #region Fields

    private string name;
    private string description;
    private double density;
    /// <summary>
    /// A value of -1 means no type is assigned, and GetMaterialType then returns null.
    /// </summary>
    private int materialTypeId;
    private MaterialView view;

    #endregion // Fields

    #region Properties

    public string Name
    {
      get { return this.name; }
      set
      {
        // The key is recomputed only when the name actually changes, and a non-empty name becomes
        // the key and marks it as defined.
        if (this.name != value)
        {
          this.name = value;

          if (!string.IsNullOrEmpty(value))
          {
            this.key = value;
            this.isKeyDefined = true;
            return;
          }

          // An empty or null name falls back to the item type name plus the id, so type Material
          // with id 5 gives the key Material5, marked as not defined.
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

    public double Density
    {
      get { return this.density; }
      set
      {
        this.density = value;
      }
    }

    public int MaterialTypeId
    {
      get { return this.materialTypeId; }
      set
      {
        this.materialTypeId = value;
      }
    }

    #endregion // Properties

    #region Constructors

    public Material()
      : base(ItemType.Material)
    {
      this.name = string.Empty;
      this.description = string.Empty;
      this.density = 0;
      this.materialTypeId = -1;
    }

    public Material(string name)
      : this()
    {
      // Assigns the field directly, so the key handling in the Name setter does not run here.
      this.name = name;
    }

    /// <summary>
    /// Chains to the base copy constructor, not the parameterless one, so a null Name or
    /// Description in the source leaves this field null rather than empty.
    /// </summary>
    public Material(Material clone)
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

      this.density = clone.Density;
      this.materialTypeId = clone.MaterialTypeId;
    }

    #endregion // Constructors

    #region Methods

    public override object Clone()
    {
      return new Material(this);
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
    /// Returns whether two Material instances are equal
    /// </summary>
    public static bool operator ==(Material left, Material right)
    {
      // The object casts keep these null checks from calling this operator again.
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

      // Density is compared exactly, so values that differ in the last bit make two materials
      // unequal.
      if ((left.Name == right.Name) &&
        (left.Description == right.Description) &&
        (left.density == right.Density) &&
        (left.MaterialTypeId == right.MaterialTypeId))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns whether two Material instances are not equal
    /// </summary>
    public static bool operator !=(Material left, Material right)
    {
      return !(left == right);
    }

    /// <summary>
    /// Returns whether this object and a specified object are equal
    /// </summary>
    public bool Equals(Material other)
    {
      return this == other;
    }

    /// <summary>
    /// Returns whether this object and a specified object are equal
    /// </summary>
    public override bool Equals(object other)
    {
      return other is Material && this == (Material)other;
    }

    public override int GetHashCode()
    {
      // Hashing goes by the compared fields, so equal materials hash alike.
      unchecked
      {
        int hash = 17;
        hash = (hash * 31) + (this.name != null ? this.name.GetHashCode() : 0);
        hash = (hash * 31) + (this.description != null ? this.description.GetHashCode() : 0);
        hash = (hash * 31) + this.density.GetHashCode();
        hash = (hash * 31) + this.materialTypeId.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns the first material type in the attached model whose Id matches materialTypeId, or
    /// null if the material is detached, has no type, or no type matches.
    /// </summary>
    public MaterialType GetMaterialType()
    {
      if (this.ItemCam3D != null)
      {
        foreach (MaterialType materialType in this.ItemCam3D.BaseData.MaterialTypes)
        {
          if (materialType.Id == this.materialTypeId)
          {
            if ((this.materialTypeId > -1) && (materialType != null))
            {
              return materialType;
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Returns null when the material is detached; otherwise returns a new list, possibly empty, of
    /// the project parts whose MaterialId equals this id.
    /// </summary>
    public List<Part> GetParts()
    {
      if (this.ItemCam3D != null)
      {
        List<Part> parts = new List<Part>();

        foreach (Part part in this.ItemCam3D.ProjectStructure.Parts)
        {
          if (part.MaterialId == this.id)
          {
            if ((part.MaterialId > -1) && (part != null))
            {
              parts.Add(part);
            }
          }
        }

        return parts;
      }

      return null;
    }

    public List<MetadataItem> GetMetadata()
    {
      if (this.ItemCam3D != null)
      {
        Metadata.Metadata Metadata = this.ItemCam3D.Metadata;

        // Missing or empty metadata gives null rather than an empty list; otherwise the result
        // holds the items whose linked type is Material and whose linked id is this id.
        if ((Metadata != null) && (Metadata.Count > 0))
        {
          List<MetadataItem> MetadataItems = this.ItemCam3D.Metadata.Items.Where((metadataItem) =>
          {
            if (metadataItem.LinkedEntityType == ItemType.Material)
            {
              if (metadataItem.LinkedEntityId == this.Id)
              {
                return true;
              }
            }

            return false;
          }).ToList();

          return MetadataItems;
        }
      }

      return null;
    }

    /// <summary>
    /// Builds the view on the first call and returns the same instance after that, until SetView
    /// replaces it or Dispose clears it.
    /// </summary>
    public MaterialView GetView()
    {
      if (this.view == null)
      {
        this.view = new MaterialView(this);
      }

      return this.view;
    }

    public void SetView(MaterialView view)
    {
      if (view != this.view)
      {
        this.view = view;
      }
    }

    #endregion // Methods
  }
}
