using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using System.Linq;

namespace Jalvavel.Forms.Plm.Palletizing.Interface
{
  /// <summary>
  /// Stockes les différents paramètres de configuration des objets rattachés à Solrozo pouvant contenir des colis
  /// </summary>
  public class GenericConfigParams : IEquatable<GenericConfigParams>, IComparable<GenericConfigParams>
  {
    #region Properties

    /// <summary>
    /// Le type de l'élément de la configuration (palette ou emplacement)
    /// </summary>
    public SolrozoConfigItemType ItemType { get => itemType; }

    /// <summary>
    /// L'état de l'élement dans Solrozo
    /// </summary>
    public ItemState State { get; set; } = ItemState.Unknown;

    /// <summary>
    /// Id Solrozo (identifiant externe)
    /// </summary>
    public string IdExterne { get; set; }

    /// <summary>
    /// Nom de l'élément (id Solrozo)
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Tableau des noms des propriétés différentes entre l'objet vérifé et le présent
    ///  (Utilisé pour les vérifications de conformité entre une configuration de palettisation et Solrozo)
    /// </summary>
    public string[] UnequalConfigProperties { get; set; }
    #endregion

    #region Properties Implementation
    /// <summary>
    /// Le type de l'élément de la configuration (palette ou emplacement)
    /// </summary> // field initialized at constructor
    private readonly SolrozoConfigItemType itemType;
    #endregion

    #region Constructors
    /// <summary>
    /// The item type is fixed for the life of the object. Subclasses pass Pallet or Slot.
    /// </summary>
    public GenericConfigParams(SolrozoConfigItemType itemType)
    {
      this.itemType = itemType;
    }
    #endregion


    #region Overriden and operators methods
    /// <summary>
    /// Compare cette instance avec la valeur passée en argument
    ///  Vérifie le nom (id solrozo) et l'identifiant externe (id GMAO)
    /// </summary>
    /// <param name="other">Objet de comparaison</param>
    /// <returns><see langword="true"/> lorsque les valeurs sont égales, <see langword="false"/> lorsqu'elles sont différentes</returns>
    internal virtual bool CompareConfigValues(GenericConfigParams other)
    {
      
      // Only items with the same external id are compared. Otherwise the method returns false and
      // leaves UnequalConfigProperties untouched on both sides.
      if (Equals(other))
      {
        var unequalProperties = new List<string>();
        if (IdExterne != other.IdExterne)
          unequalProperties.Add("Solrozo external ident");
        if (Name != other.Name)
          unequalProperties.Add("Solrozo name");
        if (unequalProperties.Count > 0)
        {
          // Each side gets its own array of differing labels. When every property matches, arrays
          // set by an earlier call are kept as they were.
          UnequalConfigProperties = unequalProperties.ToArray();
          other.UnequalConfigProperties = unequalProperties.ToArray();
          return false;
        }
        else return true;
      }
      else return false;
    }

    #region Function Equals
    /// <summary>
    /// Equality rests on IdExterne alone. Name, State and ItemType play no part.
    /// </summary>
    public bool Equals(GenericConfigParams other)
    {
      return this == other;
    }

    public override bool Equals(object other)
    {
      return other is GenericConfigParams && this == (GenericConfigParams)other;
    }
    #endregion

    #region Function HashCode
    public override int GetHashCode()
    {
      // The hash rests on the external id alone, as equality does.
      return IdExterne?.GetHashCode() ?? 0;
    }
    #endregion

    #region Operators
    /// <summary>
    /// Two nulls are equal and a single null is unequal. Otherwise only IdExterne decides.
    /// </summary>
    public static bool operator ==(GenericConfigParams left, GenericConfigParams right)
    {
      if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
      {
        return true;
      }
      if (ReferenceEquals(left, null))
        return false;
      if (ReferenceEquals(right, null))
        return false;
      if (left.IdExterne == right.IdExterne)
        return true;
      else
        return false;
    }

    public static bool operator !=(GenericConfigParams left, GenericConfigParams right)
    {
      return !(left == right);
    }
    #endregion

    #region CompareTo
    public int CompareTo(GenericConfigParams other)
    {
      // Types are ordered by the text of their numeric value, so 10 sorts before 2. Ties are
      // broken by external id, then by name. A null IdExterne or Name throws here.
      var result = ((int)ItemType).ToString().CompareTo(((int)other.ItemType).ToString());
      if (result == 0)
      {
        result = IdExterne.ToString().CompareTo(other.IdExterne.ToString());
        if (result == 0)
          result = Name.CompareTo(other.Name);
      }
      return result;
    }
    #endregion
    #endregion
  }
}
