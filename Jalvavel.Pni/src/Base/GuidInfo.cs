using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
#nullable disable

namespace Jalvavel.Pni.Base
{
  [Serializable]
  public class GuidInfoList : HashSet<GuidInfo>
  {
    public GuidInfoList() { }
    /// <summary>
    /// Clears the set first, so the result holds exactly numofGuids entries; with ass the indexes
    /// run 1..n, otherwise every index is 1.
    /// </summary>
    public void AddGuids(int numofGuids, bool ass)
    {
      int asscpt = 0;

      this.Clear();
      while (asscpt < numofGuids)
      {
        // Entries are deduplicated on Guid alone, so fresh guids keep the count intact.
        Add(new GuidInfo(true) { AssemblyIndex = (ass ? asscpt + 1 : 1) });
        asscpt++;
      }
    }
  }
  /// <summary>
  /// this class is used for serializing and deserializing
  /// </summary>
  [Serializable]
  [DebuggerDisplay("AssIdx={this.AssemblyIndex}, Guid={this.Guid}")]
  public class GuidInfo : IEquatable<GuidInfo>
  {
    private int _AssemblyIndex;
    private Guid _Guid;

    [XmlAttribute("AssIdx")]
    public int AssemblyIndex { get => _AssemblyIndex; set => _AssemblyIndex = value; }
    [XmlText]
    public Guid Guid { get => _Guid; set => _Guid = value; }

    /// <summary>
    /// Constructeur vide
    /// </summary>
    public GuidInfo()
    {
      // -1 marks "no assembly index"; only values above zero are written to XML.
      AssemblyIndex = -1;
    }

    /// <summary>
    /// Constructeur avec génération de Guid auto ou pas
    /// </summary>
    public GuidInfo(bool generateGuid) : this()
    {
      if (generateGuid)
      {
        Guid = Guid.NewGuid();
      }
    }

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="guidString"></param>
    public GuidInfo(string guidString, int assemblyIndex = -1) : this()
    {
      AssemblyIndex = assemblyIndex;
      // Throws if guidString is null or not a valid guid format.
      Guid = new Guid(guidString);
    }

    /// <summary>
    /// Renvoi true si l'objet retourne un guid vide
    /// </summary>
    /// <returns></returns>
    public bool IsEmpty()
    {
      // A non-empty Guid always formats to a non-blank string, so in practice only Guid.Empty
      // counts as empty.
      if (Guid != System.Guid.Empty)
      {
        return string.IsNullOrWhiteSpace(Guid.ToString());
      }
      return true;
    }

    /// <summary>
    /// Renvoi si AssemblyIndex doit être sérialisé
    /// </summary>
    /// <returns></returns>
    public bool ShouldSerializeAssemblyIndex() => AssemblyIndex > 0;

    /// <inheritdoc />
    public bool Equals(GuidInfo other) => this == other;

    /// <inheritdoc />
    public override bool Equals(object other) => other is GuidInfo && this == (GuidInfo)other;

    /// <inheritdoc />
    public override int GetHashCode() => Guid.GetHashCode();

    /// <summary>
    /// Compare deux GuidInfo
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns>true si deux GuidInfo possèdent le même Guid</returns>
    public static bool operator == (GuidInfo left, GuidInfo right)
    {
      // Casts to object avoid recursing into this operator when testing for null.
      if ((object)left == null && (object)right == null) return true; // 2 infos vides sont égaux

      if ((object)left == null || (object)right == null) return false; // si une info est null, alors, on ne peut pas etre true

      if (left.Guid == right.Guid) return true; // on compare les guids

      return false;
    }

    /// <summary>
    /// Compare deux GuidInfo
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns>true si left et right sont différent (dans le cadre de cette méthode = !(==))</returns>
    public static bool operator != (GuidInfo left, GuidInfo right) => !(left == right);
  }
}
