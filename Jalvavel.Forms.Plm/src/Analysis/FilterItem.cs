/*
 * A checkbox-capable list view item built from a filter definition row, which it keeps read-only,
 * plus a filter row that callers attach afterwards.
 */
namespace Jalvavel.Forms.Plm.Analysis
{
  using System;
  using System.Windows.Forms;

  using ValvoNia.Base;
  public class FilterItem : ListViewItem
  {
    private NormeLin.Plm.Analysis.GadgetFilterDef.GadgetFilterDef_Row defRow;
    /// <summary>
    /// Stays null until GadgetFilterRow is assigned, because the constructor never sets it.
    /// </summary>
    private NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row filterRow;

    public NormeLin.Plm.Analysis.GadgetFilterDef.GadgetFilterDef_Row GadgetFilterDefRow
    {
      get
      {
        return this.defRow;
      }
    }
    public NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row GadgetFilterRow
    {
      get
      {
        return this.filterRow;
      }
      set
      {
        this.filterRow = value;
      }
    }
    public FilterItem(NormeLin.Plm.Analysis.GadgetFilterDef.GadgetFilterDef_Row gadgetFilterDefRow)
    {
      this.defRow = gadgetFilterDefRow;
      string text = Traduction.TradWord(gadgetFilterDefRow.GFL_NAM.ToString().Trim());
      base.Text = text;
      base.Checked = false;
      // Repeats the text as a second column; the item's own Text fills the first.
      base.SubItems.Add(text);
      base.Tag = text;
    }
  }
}
