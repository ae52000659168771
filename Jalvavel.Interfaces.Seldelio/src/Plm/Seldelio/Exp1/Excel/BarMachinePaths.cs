/*
 * Loads the bar path table for one mef id once, in the constructor, and then answers repeated
 * lookups by bar id from that cached table. Each lookup keeps the matching rows' trimmed,
 * non-empty machine names and ends each one with the separator.
 */
using System;
using System.Data;
using System.Windows;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel
{
  internal class BarMachinePaths
  {
    DataTable resultTable;
    string machineSeparator = " ; ";


    internal BarMachinePaths(int mefId, string machineSeparator)
    {
      this.machineSeparator = machineSeparator;
      resultTable = Data.Plm.NestBar.NestBar_Factory.GetBarPaths(mefId);
    }


    internal string GetMachinePath(int barId)
    {
      DataRow[] rows;
      string machine = string.Empty;
      int i = 0;
      string line;

      // The rows keep the order that Select returns. For example, names "Saw", blank and "Drill"
      // with " ; " give "Saw ; Drill ; ". A bar with no rows gives an empty string.
      rows = resultTable.Select("MATFNum=" + barId.ToString());

      while (i < rows.Length)
      {
        line = Convert.ToString(rows[i]["MAMName"]).Trim();
        if (!string.IsNullOrEmpty(line))
          machine = machine + line + machineSeparator;

        i++;
      }

      return machine; 
    }
  }
}
