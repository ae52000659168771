/*
 * Wraps one nest bar row and copies its lot order, bar quantity and bundle id into fields when it
 * is constructed, exposing them through read-only properties.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using Jalvavel.Forms.Plm.Nesting;
using NestBar_Row = NormeLin.Plm.NestBar.NestBar_Row;

namespace Jalvavel.Forms.Plm.Nesting
{
  class NestBarLotNum
  {
    NestBar_Row nestBarRow;
    object      lotNum;
    int         _QTY;
    object      bdlId;

    public NestBar_Row NestBarRow => nestBarRow;
    public object LotNum => lotNum;
    public int    BAR_QTY => _QTY;
    public object BdlId => bdlId;

    public NestBarLotNum(NestBar_Row nestBarRow)
    {
      this.nestBarRow = nestBarRow;
      // These values are read once here, so later reassignments of the row's columns do not show
      // through these properties.
      lotNum = nestBarRow.LOT_ORD;
      _QTY   = nestBarRow.BAR_QTY.ToInt32(0);
      bdlId  = nestBarRow["BDL_ID"];
    }

  }
}
