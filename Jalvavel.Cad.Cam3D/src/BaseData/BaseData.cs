/*
 * Holds the seven base-data collections as child items of this object and exposes each one through
 * a typed property. The constructor adds one empty collection of each kind, and every getter later
 * finds its collection with OfType and First. Setters never swap the child collection itself; they
 * clear the existing one and add the items of the given collection, so the child list keeps the
 * same seven objects.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Represents the 3DCAM Base data.
/// </summary>
[DebuggerDisplay("ID={this.Id} | {this.GetType().Name} [Materials={this.Materials.Count}] [MaterialTypes={this.MaterialTypes.Count}] " +
  "[Treatments={this.Treatments.Count}] [Paintings={this.Paintings.Count}] [Profiles={this.Profiles.Count}] " +
  "[Addresses={this.Addresses.Count}] [Customers={this.Customers.Count}]")]
[JsonConverter(typeof(Cam3DItemJsonConverter<BaseData>))]
public class BaseData : Cam3DItem
{
  /// <summary>
  /// Base data holding empty materials, material types, treatments, paintings, profiles,
  /// addresses and customers.
  /// </summary>
  public BaseData()
  {
    // Each kind is added once here; the getters depend on this, since First throws when no child
    // of the requested type exists.
    Add(new Materials());
    Add(new MaterialTypes());
    Add(new Treatments());
    Add(new Paintings());
    Add(new Profiles());
    Add(new Addresses());
    Add(new Customers());
  }

  public Materials Materials
  {
    get { return this.OfType<Materials>().First(); }
    set
    {
      // Skips assigning the same collection back, because Clear would empty the source before
      // AddRange reads from it.
      if (Materials != value)
      {
        // The held collection object stays the same, so references taken earlier from the getter
        // see the new items.
        Materials.Clear();
        Materials.AddRange(value);
      }
    }
  }

  public MaterialTypes MaterialTypes
  {
    get { return this.OfType<MaterialTypes>().First(); }
    set
    {
      if (MaterialTypes != value)
      {
        MaterialTypes.Clear();
        MaterialTypes.AddRange(value);
      }
    }
  }

  public Treatments Treatments
  {
    get { return this.OfType<Treatments>().First(); }
    set
    {
      if (Treatments != value)
      {
        Treatments.Clear();
        Treatments.AddRange(value);
      }
    }
  }

  public Paintings Paintings
  {
    get { return this.OfType<Paintings>().First(); }
    set
    {
      if (Paintings != value)
      {
        Paintings.Clear();
        Paintings.AddRange(value);
      }
    }
  }

  public Profiles Profiles
  {
    get { return this.OfType<Profiles>().First(); }
    set
    {
      if (Profiles != value)
      {
        Profiles.Clear();
        Profiles.AddRange(value);
      }
    }
  }

  public Addresses Addresses
  {
    get { return this.OfType<Addresses>().First(); }
    set
    {
      if (Addresses != value)
      {
        Addresses.Clear();
        Addresses.AddRange(value);
      }
    }
  }

  public Customers Customers
  {
    get { return this.OfType<Customers>().First(); }
    set
    {
      if (Customers != value)
      {
        // Same in-place replacement as the other setters: the Customers child keeps its identity
        // and only its items change.
        Customers.Clear();
        Customers.AddRange(value);
      }
    }
  }
}
