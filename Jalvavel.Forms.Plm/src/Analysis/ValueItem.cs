/*
 * Presents a values definition row as a list view item that starts unchecked, holding the
 * definition read-only and a values row assigned afterwards.
 */
namespace Jalvavel.Forms.Plm.Analysis
{
  using System;
  using System.Windows.Forms;

  using ValvoNia.Base;
  public class ValueItem : ListViewItem
  {
    private NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row defRow;
    /// <summary>
    /// Null until GadgetValuesRow is set, since only the definition row is supplied at
    /// construction.
    /// </summary>
    private NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row valuesRow;

    public NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row GadgetValuesDefRow
    {
      get
      {
        return this.defRow;
      }
    }
    public NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row GadgetValuesRow
    {
      get
      {
        return this.valuesRow;
      }
      set
      {
        this.valuesRow = value;
      }
    }
    public ValueItem(NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row gadgetValuesDefRow)
    {
      this.defRow = gadgetValuesDefRow;
      string text = Traduction.TradWord(gadgetValuesDefRow.GVL_NAM.ToString().Trim());
      base.Text = text;
      base.Checked = false;
      base.SubItems.Add(text);
      // Tag stores the displayed string, not either row, so callers can read the text without the
      // columns.
      base.Tag = text;
    }
  }
}
