/*
 * Describes an entry of a cutting nesting by its order, its quantity, and the ids of a nesting
 * part and a cutting sub-bar, and holds its guids as a child item. NestingItems is the container:
 * it deep-clones on copy and finds items by value. NestingItem stores the ids as integers, with -1
 * meaning unset, and resolves them into objects through the owning Cam3D's Optimizing lists. It
 * reads its global matrices from the NestingItemGuids child that the default constructor adds.
 * Equality and hashing use only order, part id and quantity.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Array;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
  public class NestingItems : Cam3DList<NestingItem>
  {
    /// <summary>
    /// Returns a new list copied from the collection, so changes to the result do not reach the
    /// collection.
    /// </summary>
    public override List<NestingItem> Items
    {
      get
      {
        return new List<NestingItem>(this);
      }
    }

    public NestingItems() : base(ItemType.NestingItem) { }

    public NestingItems(NestingItems clone) : base(clone)
    {
      for (int i = 0; i < clone.Count; i++)
      {
        Add((NestingItem)clone[i].Clone());
      }
    }

    public override object Clone()
    {
      return new NestingItems(this);
    }

    /// <summary>
    /// Matches through the overloaded ==, so it returns the first stored item with equal order,
    /// part id and quantity, or null when nothing matches.
    /// </summary>
    public NestingItem FindItem(NestingItem nestingItem)
    {
      foreach (NestingItem ci in this)
      {
        if (ci == nestingItem)
        {
          return ci;
        }
      }

      return null;
    }
  }

  [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Order={this.order}, NestingPartId={this.nestingPartId}]")]
  public abstract class NestingItem : Cam3DList<ICam3DItem>
  {
    protected int order;
    public int Order
    {
      get { return order; }
      set { order = value; }
    }

    protected int nestingPartId;
    public int NestingPartId
    {
      get { return nestingPartId; }
      set { nestingPartId = value; }
    }

    protected int cuttingSubbarId;
    public int CuttingSubbarId
    {
      get { return cuttingSubbarId; }
      set { cuttingSubbarId = value; }
    }

    protected int quantity;
    public int Quantity
    {
      get { return quantity; }
      set { quantity = value; }
    }

    /// <summary>
    /// True only when a sub-bar id is set; the default of -1 makes a new item non-virtual.
    /// </summary>
    public bool IsVirtualItem
    {
      get
      {
        return (cuttingSubbarId > -1);
      }
    }

    public NestingItemGuids Guids
    {
      get
      {
        // The guids are searched among the child items by item type on every read.
        ICam3DItem guids = GetItemByType(ItemType.NestingItemGuid);

        if (guids != null)
        {
          return (NestingItemGuids)guids;
        }

        return null;
      }
      set
      {
        // Replaces the guids child found by type in place, so its position in the list is kept,
        // and appends the value when no such child exists.
        int cam3DIndex = GetItemIndexByType(ItemType.NestingItemGuid);

        if (cam3DIndex > -1) { base.SetItem(cam3DIndex, value); }
        else { this.Add(value); }
      }
    }

    /// <summary>
    /// Order, part id and sub-bar id start at -1 (unset) and quantity at 1. An empty guids child is
    /// added so that the Guids getter finds one.
    /// </summary>
    public NestingItem() : base(ItemType.NestingItem)
    {
      order = -1;
      quantity = 1;
      nestingPartId = -1;
      cuttingSubbarId = -1;
      Add(new NestingItemGuids());
    }

    /// <summary>
    /// Copies the four counters and then adds a clone of every child item of the source.
    /// </summary>
    public NestingItem(NestingItem clone) : base(clone)
    {
      order = clone.Order;
      quantity = clone.Quantity;
      NestingPartId = clone.NestingPartId;

      cuttingSubbarId = clone.cuttingSubbarId;

      for (int i = 0; i < clone.Count; i++)
      {
        Add((ICam3DItem)clone[i].Clone());
      }
    }

    public override object Clone()
    {
      return null;
    }



    #region Operators

    /// <summary>
    /// Two nulls are equal and a null never equals a non-null; otherwise order, part id and
    /// quantity must all match.
    /// </summary>
    public static bool operator ==(NestingItem left, NestingItem right)
    {
      if ((object)left == null && (object)right == null)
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

      // Neither the sub-bar id nor any child item, the guids included, is compared, so items that
      // differ only in sub-bar are equal.
      return (left.Order == right.Order) && (left.NestingPartId == right.NestingPartId) && (left.quantity == right.Quantity);
    }
    public static bool operator !=(NestingItem left, NestingItem right)
    {
      bool val = (left == right);
      return !val;
    }

    #endregion Operators

    #region Methods

    public bool Equals(NestingItem other)
    {
      return (this == other);
    }

    public override bool Equals(object other)
    {
      if (other is NestingItem)
      {
        return (this == (NestingItem)other);
      }

      return false;
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Combines the same three values that == compares, so equal items hash alike; unchecked
        // lets the products wrap on overflow instead of throwing.
        return ((order * 31) + nestingPartId) * 31 + quantity;
      }
    }

    #endregion Methods

    #region Functions

    /// <summary>
    /// Produces one global matrix per guid, in the order of the guids child, and an empty list when
    /// there is no guids child.
    /// </summary>
    public List<Matrix> GetMatrixes()
    {
      List<Matrix> output = new List<Matrix>();

      if (Guids != null)
      {
        foreach (NestingItemGuid nig in Guids)
        {
          output.Add(nig.GetItemGlobalMatrix());
        }
      }

      return output;
    }

    /// <summary>
    /// Falls back to the 4 by 4 identity when there are no guids, when itemGuidId is not below the
    /// guid count, or when no guid has that id. With 3 guids, for example, an id of 3 returns the
    /// identity without a lookup.
    /// </summary>
    public Matrix GetMatrix(int itemGuidId)
    {
      if (Guids != null)
      {
        if (Guids.Count > 0)
        {
          if (Guids.Count > itemGuidId)
          {
            NestingItemGuid itemGuid = Guids.GetItemById(itemGuidId);

            if (itemGuid != null)
            {
              return itemGuid.GetItemGlobalMatrix();
            }
          }
        }
      }

      return Matrix.Identity(4);
    }

    /// <summary>
    /// Gibt das übergeordnete Nesting zurück
    /// </summary>
    /// <returns></returns>
    public CuttingNesting GetCuttingNesting()
    {
      // Returns null without a parent. The cast throws InvalidCastException if the parent is set
      // but is not a CuttingNesting.
      if (ItemObjectParent != null)
      {
        return (CuttingNesting)ItemObjectParent;
      }

      return null;
    }

    /// <summary>
    /// Gibt das übergeordnete Nesting zurück
    /// </summary>
    /// <returns></returns>
    public Nesting GetNesting()
    {
      // Resolves through the parent cutting nesting and gives null when there is none.
      CuttingNesting cn = GetCuttingNesting();

      if (cn != null)
      {
        return cn.GetNesting();
      }

      return null;
    }

    /// <summary>
    /// Gibt ein zugehöriges Nesting Part zurück
    /// </summary>
    /// <returns></returns>
    public NestingPart GetNestingPart()
    {
      // Both a set part id and an owning Cam3D are needed for the lookup; otherwise the result is
      // null.
      if (nestingPartId > -1)
      {
        if (ItemCam3D != null)
        {
          return ItemCam3D.Optimizing.Parts.GetItemById(nestingPartId);
        }
      }

      return null;
    }

    /// <summary>
    /// Gibt das Unterstück zurück
    /// </summary>
    /// <returns></returns>
    public CuttingNesting GetSubbar()
    {
      // Both a set sub-bar id and an owning Cam3D are needed for the lookup in the cuttings list;
      // otherwise the result is null.
      if (cuttingSubbarId > -1)
      {
        if (ItemCam3D != null)
        {
          return ItemCam3D.Optimizing.Cuttings.GetItemById(cuttingSubbarId);
        }
      }

      return null;
    }

    #endregion Functions
  }
}
