/*
 * Holds a pallet's dimensions and load limits as a Pallet-typed configuration item.
 * CompareConfigValues checks the base fields and then the five measurements, and stores the labels
 * of any fields that differ on both objects. Equality and the hash code depend only on the
 * external id, through the base operator. Sorting uses the base order first, then the
 * measurements.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Palletizing.Interface
{
  /// <summary>
  /// Stocke les paramètres dimensionnants d'une palette
  /// </summary>
  public class PalletConfigParams : GenericConfigParams, IEquatable<PalletConfigParams>, IComparable<PalletConfigParams>
  {
    #region Properties
    public double Length { get; set; }
    public double Width { get; set; }
    public double Height { get; set; }
    public double MaxLoad { get; set; }
    public double MaxHeight { get; set; }
    #endregion

    #region Constructors
    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    public PalletConfigParams() : base(SolrozoConfigItemType.Pallet) {}
    #endregion

    #region Overriden and operators methods
    /// <summary>
    /// Compare cette instance avec la valeur passée en argument
    ///  Vérifie le nom (id solrozo), l'identifiant externe (id GMAO), les dimensions de la palette et le poids/hauteur Max en charge
    /// </summary>
    /// <param name="other">Objet de comparaison</param>
    /// <returns><see langword="true"/> lorsque les valeurs sont égales, <see langword="false"/> lorsqu'elles sont différentes</returns>
    internal override bool CompareConfigValues(GenericConfigParams other)
    {
      // Calls the base Equals overload, so the check goes on only when the external ids match.
      if (base.Equals(other))
      {
        var baseCompare = base.CompareConfigValues(other);
        // Once the ids match, other must be a PalletConfigParams, or this cast throws
        // InvalidCastException.
        var pallet = (PalletConfigParams)other;
        var unequalProperties = new List<string>();
        // These are exact double comparisons, so a value that differs only by rounding still
        // counts as unequal.
        if (Length != pallet.Length)
          unequalProperties.Add("Length");
        if (Width != pallet.Width)
          unequalProperties.Add("Width");
        if (Height != pallet.Height)
          unequalProperties.Add("Height");
        if (MaxHeight != pallet.MaxHeight)
          unequalProperties.Add("MaxHeight");
        if (MaxLoad != pallet.MaxLoad)
          unequalProperties.Add("MaxLoad");
        if (!baseCompare || unequalProperties.Count > 0)
        {
          // The base call has already stored its own labels in UnequalConfigProperties, so they
          // are added after the pallet labels. For example, if Width and Name differ, the result
          // is ["Width", "Solrozo name"].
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
    public bool Equals(PalletConfigParams other)
    {
      // Both checks compare the external ids, so this has the same result as the operator alone.
      return base.Equals(other) && this == other;
    }

    public override bool Equals(object other)
    {
      // A GenericConfigParams or SlotConfigParams with the same id is not equal here, because the
      // type test fails first.
      return other is PalletConfigParams && this == (PalletConfigParams)other;
    }
    #endregion

    #region Function HashCode
    public override int GetHashCode()
    {
      // Equal objects share an external id, so they also get the same hash.
      return base.GetHashCode();
    }
    #endregion

    #region Operators
    public static bool operator ==(PalletConfigParams left, PalletConfigParams right)
    {
      if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
      {
        return true;
      }
      if (ReferenceEquals(left, null))
        return false;
      if (ReferenceEquals(right, null))
        return false;
      // Casting right to the base type calls the base operator, which compares the external ids.
      return left == (GenericConfigParams)right;
    }

    public static bool operator !=(PalletConfigParams left, PalletConfigParams right)
    {
      return !(left == right);
    }
    #endregion

    #region CompareTo
    public int CompareTo(PalletConfigParams other)
    {
      // Item type, external id and name decide the order first. The measurements break ties in
      // this order: Length, Width, Height, MaxLoad, MaxHeight.
      var result = base.CompareTo(other);
      if (result == 0)
      {
        result = Length.CompareTo(other.Length);
        if (result == 0)
        {
          result = Width.CompareTo(other.Width);
          if (result == 0)
          {
            result = Height.CompareTo(other.Height);
            if (result == 0)
            {
              result = MaxLoad.CompareTo(other.MaxLoad);
              if (result == 0)
                result = MaxHeight.CompareTo(other.MaxHeight);
            }
          }
        }
      }
      return result;
    }
    #endregion
    #endregion
  }
}
