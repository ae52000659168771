using System;
using System.Collections.Generic;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Fabjob
{
    // Members of Fabjob_Factory that its pieces call and whose bodies did not come with the commit.
    public static partial class Fabjob_Factory
    {
        // The static reservation flags GetAdditionalsInformationsForMefs reads at call time (its comment); nothing in the tree sets them.
        public static bool bReservFiltre;
        public static bool bWipBeforeFullQty;
        public static bool MarginUse;
        public static bool phasefilter;
        public static bool bUseRequirement;
        public static bool bShowRequirement;
        public static bool MargeCoupe;
        public static bool CompleteSeg;
        // Quantities compared for a full reservation; the type is chosen.
        public static double CurrentQty;
        public static double CurrentReservedQty;

        private static DbCommand DeleteFabjobsNotInList() => throw new NotSupportedException("Fabjob_Factory.DeleteFabjobsNotInList: its body did not come with the commit");

        public static bool HasNestingMonitor(int mefId) => throw new NotSupportedException("Fabjob_Factory.HasNestingMonitor: its body did not come with the commit");

        public static bool HasRotation(int mefId) => throw new NotSupportedException("Fabjob_Factory.HasRotation: its body did not come with the commit");

        public static void UpdateFabJobProductionFullCheck(List<int> fabjobIds, ConnectionFlavorBase cnxObject) => throw new NotSupportedException("Fabjob_Factory.UpdateFabJobProductionFullCheck: its body did not come with the commit");

        public static string RequestGetByCpyId(int cpyId, int mefId, string ProjectNameFilter, int prfId, int comId, int cliId, int nestSta, bool withProjectsList, bool withNestingsList, bool withPlanInfo,
            NormeLin.Base.Enums.MefArchiveStatusFilter mefStateFilter, ValvoNia.Base.Enums.MefStatusFilter[] mefStatusFilters)
            => throw new NotSupportedException("Fabjob_Factory.RequestGetByCpyId: its body did not come with the commit");

        // The job and stock views by customer, with prices, that 053's bar nesting screen hands its progress monitor
        // (its customer stock table and its subcontracting table); nothing in the tree shows their queries.
        public static System.Data.DataView GetFabjobDataForCustomer_ForPrice_Plm(int cpyId, global::NormeLin.ConnectionFlavorBase connection)
            => throw new NotSupportedException("Fabjob_Factory.GetFabjobDataForCustomer_ForPrice_Plm: its body did not come with the commit");

        public static System.Data.DataView GetFabjobDataForCustomer_ForPrice_Stock(int cpyId, global::NormeLin.ConnectionFlavorBase connection)
            => throw new NotSupportedException("Fabjob_Factory.GetFabjobDataForCustomer_ForPrice_Stock: its body did not come with the commit");

        // The jobs' monitor view that 053's bar nesting screen hands its progress monitor (its job table): the company's
        // jobs of the given workshop table, from a provisional production start when one is given. The three arguments it passes as
        // null show no type (object chosen; the last one a connection, as the other getters end). Nothing shows its query.
        public static System.Data.DataView GetFabjobMonitor(object arg1, object arg2, int cpyId, AtelierTable atelierTable, DateTime? startDate, object arg6, global::NormeLin.ConnectionFlavorBase connection)
            => throw new NotSupportedException("Fabjob_Factory.GetFabjobMonitor: its body did not come with the commit");
    }
}
