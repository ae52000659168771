/*
 * Builds a one-line export header with 39 column titles, the last two blank. The column order is
 * the order of FIELDS_NAMES.
 */
using System.Collections.Generic;
namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel
{
  internal class Fb2Header : Header
  {
    /// <summary>
    /// Inserting, removing or reordering an entry shifts every later column by one.
    /// </summary>
    private readonly List<string> FIELDS_NAMES = new List<string>()
    {
        "FabricationJob",
        "BarNo",
        "ContractNo",
        "OrderNo",
        "PartName",
        "PartQty",
        "ProfileDescription",
        "PartLength",
        "PartWidth",
        "Machine",
        "End date",
        "Drilling Time",
        "Cutting Time",
        "Scribing Time",
        "Total Time",
        "Nominal Op 0",
        "Alarm",
        "Standby",
        "Setup",
        "Stop with Message",
        "Op Name",
        "SurpPrepTim",
        "StartDT",
        "BundleId",
        "BarOrPart",
        "Ready to start",
        "Aux not connect",
        "Unload",
        "Wait 42",
        "Marking",
        "NPT",
        "PT",
        "RMT14",
        "RMT15",
        "RMT20",
        "RMT13",
        "Remnant",
        "",
        "",
    };

    /// <summary>
    /// The titles go into headerLines[0], so they land on the line added here only if the list is
    /// empty when this runs.
    /// </summary>
    public Fb2Header()
    {
      this.headerLines.Add(new HeaderLine());
      for (int index = 0; index < this.FIELDS_NAMES.Count; ++index)
        this.headerLines[0].Items.Add(this.FIELDS_NAMES[index]);
    }
  }
}
