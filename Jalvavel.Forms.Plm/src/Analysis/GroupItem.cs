/*
 * Wraps a regroup definition row as a list view item, keeping that row read-only and holding a
 * separately assigned regroup row.
 */
namespace Jalvavel.Forms.Plm.Analysis
{
  using System;
  using System.Windows.Forms;

  using ValvoNia.Base;
  public class GroupItem : ListViewItem
  {
    private NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Row defRow;
    /// <summary>
    /// Left null by the constructor; callers fill it later through GadgetRegroupRow.
    /// </summary>
    private NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row regroupRow;

    public NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Row GadgetRegroupDefRow
    {
      get
      {
        return this.defRow;
      }
    }
    public NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row GadgetRegroupRow
    {
      get
      {
        return this.regroupRow;
      }
      set
      {
        this.regroupRow = value;
      }
    }
    public GroupItem(NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Row gadgetRegroupDefRow)
    {
      this.defRow = gadgetRegroupDefRow;
      // Trims the name column's string form, then passes it to Traduction.TradWord; that single
      // result feeds Text, the subitem and Tag.
      string text = Traduction.TradWord(gadgetRegroupDefRow.GRE_NAM.ToString().Trim());
      base.Text = text;
      base.Checked = false;
      base.SubItems.Add(text);
      base.Tag = text;
    }
  }
}
