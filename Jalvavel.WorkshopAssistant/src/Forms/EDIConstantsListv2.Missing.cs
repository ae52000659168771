// The column names EDIConstantsListv2 (in no part) that FormBarsLabelManager reads from the bar's items (NestItem_Factory.GetItemsAndSubItemForBar, whose SQL did not come), declared from their caller: no piece shows them, so each read throws.
namespace Jalvavel.WorkshopAssistant.Forms
{
    internal static class EDIConstantsListv2
    {
        internal static string PropChuChuPcsPcs => throw new System.NotImplementedException("EDIConstantsListv2.PropChuChuPcsPcs: no piece shows the column name");
        internal static string PropLabFdnLabPo1 => throw new System.NotImplementedException("EDIConstantsListv2.PropLabFdnLabPo1: no piece shows the column name");
        internal static string PropMachinePlanSequenceNumber => throw new System.NotImplementedException("EDIConstantsListv2.PropMachinePlanSequenceNumber: no piece shows the column name");
        internal static string PropPcsPcsCod => throw new System.NotImplementedException("EDIConstantsListv2.PropPcsPcsCod: no piece shows the column name");
        internal static string PropPcsPcsDone => throw new System.NotImplementedException("EDIConstantsListv2.PropPcsPcsDone: no piece shows the column name");
        internal static string PropPcsPcsLib => throw new System.NotImplementedException("EDIConstantsListv2.PropPcsPcsLib: no piece shows the column name");
        internal static string PropPcsPcsLon => throw new System.NotImplementedException("EDIConstantsListv2.PropPcsPcsLon: no piece shows the column name");
        internal static string PropPcsPcsLonChu => throw new System.NotImplementedException("EDIConstantsListv2.PropPcsPcsLonChu: no piece shows the column name");
        internal static string PropPiePieIdt => throw new System.NotImplementedException("EDIConstantsListv2.PropPiePieIdt: no piece shows the column name");
        internal static string PropPiePiePieQua => throw new System.NotImplementedException("EDIConstantsListv2.PropPiePiePieQua: no piece shows the column name");
        internal static string PropWorParLibMat => throw new System.NotImplementedException("EDIConstantsListv2.PropWorParLibMat: no piece shows the column name");
        internal static string PropZonZonId => throw new System.NotImplementedException("EDIConstantsListv2.PropZonZonId: no piece shows the column name");
    }
}
