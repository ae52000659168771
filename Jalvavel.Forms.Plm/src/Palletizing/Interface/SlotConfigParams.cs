using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Palletizing.Interface
{
  /// <summary>
  /// Stocke les paramètres d'aires de dépôt/emplacements
  /// </summary>
  public class SlotConfigParams : GenericConfigParams, IEquatable<SlotConfigParams>, IComparable<SlotConfigParams>
  {
    #region Properties

    /// <summary>
    /// Identifiant de la palette liée
    /// </summary>
    public string PalletIdExterne { get; set; }
    /// <summary>
    /// Nom de la palette liée
    /// </summary>
    public string PalletName { get; set; }
    /// <summary>
    /// Nom de l'aire de dépôt
    /// </summary>
    public string DepositAreaName { get; set; }
    /// <summary>
    /// Nom de l'entrepôt lié à l'aire de dépôt
    /// </summary>
    public string WareHouse { get; set; }
    #endregion


    #region Constructors

    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    public SlotConfigParams() : base(SolrozoConfigItemType.Slot) {}
    #endregion

    #region Overriden and operators methods

    /// <summary>
    /// Compare cet emplacement avec la valeur passée en argument
    ///  Vérifie si les noms d'aires de dépôt et d'entrepôt sont identiques (l'un ne peut pas exister sans l'autre dans Solrozo)
    ///  Vérifie si les contenus (Palettes) sont identiques
    /// </summary>
    /// <param name="other">Objet de comparaison</param>
    /// <returns><see langword="true"/> lorsque les valeurs sont égales, <see langword="false"/> lorsqu'elles sont différentes</returns>
    internal override bool CompareConfigValues(GenericConfigParams other)
    {
      // Slots with a different external id return false with no property list.
      if (base.Equals(other))
      {
        // The base comparison runs first so that its labels can be appended after the
        // slot-specific ones.
        var baseCompare = base.CompareConfigValues(other);
        var slot = (SlotConfigParams)other;
        var unequalProperties = new List<string>();

        // Plain string equality is used, so case and trailing spaces count as differences, and
        // null differs from an empty string.
        if (DepositAreaName != slot.DepositAreaName)
          unequalProperties.Add("Deposit area name");
        if (WareHouse != slot.WareHouse)
          unequalProperties.Add("Warehouse name");
        if (PalletIdExterne != slot.PalletIdExterne)
          unequalProperties.Add("Pallet name");
        if (PalletName != slot.PalletName)
          unequalProperties.Add("Pallet ident");
        if (!baseCompare || unequalProperties.Count > 0)
        {
          // The result lists slot labels first, then base labels. For example, ["Warehouse name",
          // "Solrozo external ident"].
          if (!baseCompare)
            unequalProperties.AddRange(UnequalConfigProperties);
          UnequalConfigProperties = unequalProperties.ToArray();
          other.UnequalConfigProperties = unequalProperties.ToArray();
          return false;
        }
        else return true;
      }
      else return false;
    }

    #region Function Equals
    public bool Equals(SlotConfigParams other)
    {
      // Both checks come down to the same IdExterne comparison inherited from the base.
      return base.Equals(other) && this == other;
    }

    public override bool Equals(object other)
    {
      return other is SlotConfigParams && this == (SlotConfigParams)other;
    }
    #endregion

    #region Function HashCode
    public override int GetHashCode()
    {
      // The hash is reused from the base so that equal slots share a hash.
      return base.GetHashCode();
    }
    #endregion

    #region Operators
    public static bool operator ==(SlotConfigParams left, SlotConfigParams right)
    {
      if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
      {
        return true;
      }
      if (ReferenceEquals(left, null))
        return false;
      if (ReferenceEquals(right, null))
        return false;
      // The cast routes to the base operator and avoids calling this operator again.
      return left == (GenericConfigParams)right;
    }

    public static bool operator !=(SlotConfigParams left, SlotConfigParams right)
    {
      return !(left == right);
    }
    #endregion

    #region CompareTo
    public int CompareTo(SlotConfigParams other)
    {
      // After type, external id and name, slots sort by deposit area, warehouse, pallet external
      // id and pallet name. A null in any of these strings throws when it is reached.
      var result = base.CompareTo(other);
      if (result == 0)
      {
        result = DepositAreaName.CompareTo(other.DepositAreaName);
        if (result == 0)
        {
          result = WareHouse.CompareTo(other.WareHouse);
          if (result == 0)
          {
            result = PalletIdExterne.CompareTo(other.PalletIdExterne);
            if (result == 0)
              result = PalletName.CompareTo(other.PalletName);
          }
        }
      }
      return result;
    }
    #endregion
    #endregion
  }
}
