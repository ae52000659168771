// The to-do (still to pack) progress queries (NormeLin.Plm.Ship.Todo.TodoQueriesFactory, in no part) that 053's main
// packaging manager reads its progress columns with, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Ship.Todo
{
    /// <summary>
    /// Written piece (no part holds it): the progress views of what is still to pack, by project, MEF, assembly and
    /// package composition. Their text did not come with the commit: each throws NotSupportedException when reached.
    /// </summary>
    public static class TodoQueriesFactory
    {
        /// <summary>The nested assemblies still to pack of the given projects (the packaging screen's project filter grid).</summary>
        public static DataView GetProjectNestedAssemblyDataMonitor1(HashSet<int> comIds, NormeLin.ConnectionFlavorBase connection = null)
        {
            throw new NotSupportedException("TodoQueriesFactory.GetProjectNestedAssemblyDataMonitor1: its body did not come with the commit");
        }

        /// <summary>The nested assemblies still to pack of the company's MEFs (the packaging screen's MEF filter grid).</summary>
        public static DataView GetMefAssemblyToPackNestedAssemblyDataMonitor(int cpyId, NormeLin.ConnectionFlavorBase connection = null)
        {
            throw new NotSupportedException("TodoQueriesFactory.GetMefAssemblyToPackNestedAssemblyDataMonitor: its body did not come with the commit");
        }

        /// <summary>The assemblies still to pack of a project (the packaging screen's assemblies grid).</summary>
        public static DataView GetAssemblyDataMonitorByProject(int comId, NormeLin.ConnectionFlavorBase connection = null)
        {
            throw new NotSupportedException("TodoQueriesFactory.GetAssemblyDataMonitorByProject: its body did not come with the commit");
        }

        /// <summary>The assemblies of the package compositions still to pack (the packaging screen's composition grid).</summary>
        public static DataView GetPackageAssemblyCompositionDataMonitor()
        {
            throw new NotSupportedException("TodoQueriesFactory.GetPackageAssemblyCompositionDataMonitor: its body did not come with the commit");
        }
    }
}
