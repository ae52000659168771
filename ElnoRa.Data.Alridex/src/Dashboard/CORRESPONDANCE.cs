/*
 * Interfaces that expose typed dashboard tables. IDashboardData extends IGadgetData, so an
 * implementer provides the gadget filter, regroup and values tables together with the dashboard,
 * gadget and dashboard-gadget tables.
 */
using NormeLin.Plm.Analysis.Dashboard;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.Analysis.Gadget;
using NormeLin.Plm.Analysis.GadgetFilter;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetValues;

namespace ElnoRa.Data.Alridex.Dashboard
{
    public interface IDashboardData:IGadgetData
    {
        Dashboard_Table DashboardTable { get; }

        Gadget_Table GadgetTable { get; }

        DashboardGadget_Table DashBoardGadget { get; }
    }

    public interface IGadgetData
    {
        GadgetFilter_Table GadgetFilterTable { get; }

        GadgetRegroup_Table GadgetRegroupTable { get; }

        GadgetValues_Table GadgetValuesTable { get; }
    }
}
