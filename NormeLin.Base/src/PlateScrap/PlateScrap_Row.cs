/*
 * Defines a row of plate scrap dimensions for a company and validates it through IDataErrorInfo,
 * which data-binding controls query column by column. Length and width must be non-zero. A row is
 * rejected when another row in the same PlateScrap_Table has matching dimensions. Each duplicate
 * check scans the whole table, so every lookup costs time in proportion to its row count.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Properties;

namespace NormeLin.Base.PlateScrap
{
  [DebuggerDisplay("CPY_ID={CPY_ID}, PSC_LEN={PSC_LEN}, PSC_WDT={PSC_WDT}, PSC_THK={PSC_THK}")]
  public class PlateScrap_Row : Row, IDataErrorInfo
  {
    public object PSC_ID
    {
      get { return this["PSC_ID"]; }
    }

    public object CPY_ID
    {
      get { return this["CPY_ID"]; }
      set { this["CPY_ID"] = value; }
    }

    public object PSC_LEN
    {
      get { return this["PSC_LEN"]; }
      set { this["PSC_LEN"] = value; }
    }

    public object PSC_WDT
    {
      get { return this["PSC_WDT"]; }
      set { this["PSC_WDT"] = value; }
    }

    public object PSC_THK
    {
      get { return this["PSC_THK"]; }
      set { this["PSC_THK"] = value; }
    }

    /// <summary>
    /// Thickness is left unset while length and width start at 0.0, so a new row fails the PSC_LEN
    /// and PSC_WDT checks until real sizes are entered.
    /// </summary>
    public override void SetDefaultValue()
    {
      CPY_ID = CurrentCompany.ID;
      PSC_LEN = 0.0;
      PSC_WDT = 0.0;
    }

    /// <summary>
    /// Null, DBNull and empty text count as zero. For example, "" and 0.0 give true, while 12.5
    /// gives false.
    /// </summary>
    private bool IsZero(object value)
    {
      if (!value.NullOrDbNull() && !string.IsNullOrEmpty(value.ToString()))
      {
        return value.ToDouble(0.0) == 0.0;
      }
      return true;
    }

    string IDataErrorInfo.Error
    {
      get
      {
        // Returns the first non-null message among the "CPY_ID", "id" and "value" checks, taken in
        // that order.
        string text = ((IDataErrorInfo)this)["CPY_ID"];
        string DataError;
        if (text != null)
        {
          DataError = text;
        }
        else
        {
          text = ((IDataErrorInfo)this)["id"];
          if (text != null)
          {
            DataError = text;
          }
          else
          {
            text = ((IDataErrorInfo)this)["value"];
            DataError = text;
          }
        }
        return DataError;
      }
    }

    string IDataErrorInfo.this[string columnName]
    {
      get
      {
        // The "value" key reports a duplicate thickness. With thickness 10 and non-zero length and
        // width on this row, any other row of thickness 10 triggers the message, whatever that
        // row's length and width are.
        if (columnName == "value" && !IsZero(PSC_THK))
        {
          var psc_Table = base.Table as PlateScrap_Table;
          if (psc_Table != null)
          {
            for (int i = 0; i < psc_Table.Count; i++)
            {
              if (psc_Table[i] != this && !IsZero(PSC_LEN) && !IsZero(PSC_WDT) && psc_Table[i].PSC_THK.ToDouble(0.0) == PSC_THK.ToDouble(0.0))
              {
                return Traduction.TradWord("doublonCaracteristique") + ":" + Traduction.TradWord("epaisseur");
              }
            }
          }
          return null;
        }
        if (columnName == "PSC_LEN" && IsZero(PSC_LEN))
        {
          return Traduction.TradWord("mustNotBeNullDim");
        }
        if (columnName == "PSC_WDT" && IsZero(PSC_WDT))
        {
          return Traduction.TradWord("mustNotBeNullDim");
        }
        // Only non-zero sizes reach here. A duplicate needs exact double equality of width,
        // thickness and length with another row, so 100.0 and 100.0001 count as different.
        if (columnName == "PSC_LEN" || columnName == "PSC_WDT")
        {
          var psc_Table2 = base.Table as PlateScrap_Table;
          if (psc_Table2 != null)
          {
            for (int i = 0; i < psc_Table2.Count; i++)
            {
              if (psc_Table2[i] != this && !IsZero(PSC_LEN) && !IsZero(PSC_WDT) && psc_Table2[i].PSC_WDT.ToDouble(0.0) == PSC_WDT.ToDouble(0.0) && psc_Table2[i].PSC_THK.ToDouble(0.0) == PSC_THK.ToDouble(0.0) && psc_Table2[i].PSC_LEN.ToDouble(0.0) == PSC_LEN.ToDouble(0.0))
              {
                return Traduction.TradWord("epaisseur");
              }
            }
          }
          return null;
        }
        return null;
      }
    }

    public PlateScrap_Row(DataRow dtRow)
      : base(dtRow)
    {
    }

    public PlateScrap_Row(DataTable dt)
      : base(dt)
    {
    }
  }
}
