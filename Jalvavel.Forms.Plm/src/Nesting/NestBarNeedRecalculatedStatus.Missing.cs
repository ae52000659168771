// NestBarNeedRecalculatedStatus: the values of a nest bar's BAR_NEED_RECALC column that the plate nesting form's pieces
// (FormPlateNesting.Others) compare and set; the enum is in no part. Written from its callers: NeedRecalc = 1 and Recalced = 0
// as 030's CheckDataNestingMef and ProductionEntity_Bar set and read the column; Expired has a value of its own (chosen).
namespace Jalvavel.Forms.Plm.Nesting
{
    internal enum NestBarNeedRecalculatedStatus
    {
        Recalced = 0,
        NeedRecalc = 1,
        Expired = 2,
    }
}
