/*
 * Holds a serializable list of stock export elements, created empty so callers can add elements
 * without first checking for null.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garledor.ExportSendReservation
{
  [Serializable]
  public class StockExportData
  {
    public List<StockExportDataElement> Nesting { get; set; }

    public StockExportData()
    {
      Nesting = new List<StockExportDataElement>();
    }
  }
}
