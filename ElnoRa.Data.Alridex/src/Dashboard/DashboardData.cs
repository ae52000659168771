/*
 * Loads every dashboard, gadget, dashboard-gadget link, gadget regroup, gadget value and gadget
 * filter record into one object through the static GetAll, which calls each table's factory in
 * turn and exposes the six results as read-only properties.
 */
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Analysis.Dashboard;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.Analysis.Gadget;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetValues;
using NormeLin.Plm.Analysis.GadgetFilter;

namespace ElnoRa.Data.Alridex.Dashboard
{
    public class DashboardData : IDashboardData, IGadgetData
    {
        /// <summary>
        /// Leaves all six tables null; because the setters are private, only GetAll fills them.
        /// </summary>
        public DashboardData() { }

        public static DashboardData GetAll()
        {
            var data = new DashboardData();
            data.DashboardTable = Dashboard_Factory.GetAll();
            data.GadgetTable = Gadget_Factory.GetAll();
            data.DashBoardGadget = DashboardGadget_Factory.GetAll();
            // These last three tables are loaded through GetAllWithDef with a null argument,
            // unlike the first three.
            data.GadgetRegroupTable = GadgetRegroup_Factory.GetAllWithDef(null);
            data.GadgetValuesTable = GadgetValues_Factory.GetAllWithDef(null);
            data.GadgetFilterTable = GadgetFilter_Factory.GetAllWithDef(null);
            return data;
        }

        public Dashboard_Table DashboardTable { get; private set; }
        public Gadget_Table GadgetTable { get; private set; }
        public DashboardGadget_Table DashBoardGadget { get; private set; }
        public GadgetFilter_Table GadgetFilterTable { get; private set; }
        public GadgetRegroup_Table GadgetRegroupTable { get; private set; }
        public GadgetValues_Table GadgetValuesTable { get; private set; }
    }
}
