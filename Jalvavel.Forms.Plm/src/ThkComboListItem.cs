/*
 * Holds combo items for material thicknesses and a collection that builds them from a material
 * code thickness table, keyed by row id. The display text converts the stored text through a unit
 * converter that uses the application's unit setting, a point separator and two decimals.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Material_Cod_Thk;

namespace Jalvavel.Forms.Plm
{
  public class ThkComboListItem : TradComboListItem
  {
    private UnitConverter thkUnitConverter;
    public string TradText
    {
      get
      {
        // Recomputed on every read from the stored text, so a value assigned through the setter is
        // replaced at the next read.
        tradText = $"{thkUnitConverter.SetVal(this.text.ToDouble())} {thkUnitConverter.sLibUnit()}";
        return tradText;
      }
      set
      {
        if (tradText != value) tradText = value;
      }
    }

    public ThkComboListItem()
    {
      thkUnitConverter = new UnitConverter();
      thkUnitConverter.SP_Unite = Core.Base.Param.Unite;
      thkUnitConverter.SP_Type = Core.Base.Enums.MeasurementType.MASSE_METRIQUE;
      thkUnitConverter.SP_separation_decimale = Core.Base.Enums.DecimalSeparator.Point;
      // Two decimals are used for every item, since they are set in the constructor.
      thkUnitConverter.SP_Nb_Decimale = 2;
    }
  }

  public class ThkComboListItemCollection : TradComboList<ThkComboListItem>
  {
    public static ThkComboListItemCollection GetFromMatCodThkTable(Material_Cod_Thk_Table tbl)
    {
      ThkComboListItemCollection newCollection = new ThkComboListItemCollection();
      foreach (Material_Cod_Thk_Row row in tbl)
      {
        // Each row's MCTH_ID becomes the item key and its thickness, as a string, becomes the text
        // that TradText later converts.
        newCollection.AddNewItem(row.MCTH_ID.ToInt32(), row.MCTH_THK.ToString());
      }

      return newCollection;
    }
  }
}
