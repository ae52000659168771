/*
 * Mutable state carried through one export: the workbook being filled, a part count and a current
 * row. The constructor creates a new empty WorkBook. The two counters start at zero until the
 * caller sets them.
 */
using SmartXLS;
using Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel;


namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
  internal class ExportState
  {
    WorkBook wb;
    int partCount;
    int row;


    public WorkBook WorkBook
    {
      get { return wb; }
      set { wb = value; }
    }
    public int PartCount
    {
      get { return partCount; }
      set { partCount = value; }
    }
    public int Row
    {
      get { return row; }
      set { row = value; }
    }


    public ExportState()
      : base()
    {
      WorkBook = new WorkBook();
    }
  }
}
