using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Ship.Commons
{
    /// <summary>
    /// The pattern queries and weight look-ups of the shipping screens. Their text did not come with the
    /// commit: each form throws NotSupportedException when reached.
    /// </summary>
    public static partial class QueriesFactory
    {
        /// <summary>Command timeout of the shipment detail queries: the connection manager's default.</summary>
        public const int DefaultCommandTimeout = ConnexionManager.DefaultCommandTimeout;

        public static string GetPatternAssemblyQuery(int? wsId, bool joinShp, bool joinPkg, bool b)
        {
            throw new NotSupportedException("QueriesFactory.GetPatternAssemblyQuery: its body did not come with the commit");
        }

        public static string GetPatternPartQuery(bool a, int? wsId, bool joinShp, bool joinPkg)
        {
            throw new NotSupportedException("QueriesFactory.GetPatternPartQuery: its body did not come with the commit");
        }

        public static string GetPatternPartQuery(bool a, int? wsId, bool joinShp, bool joinPkg, bool e, bool f)
        {
            throw new NotSupportedException("QueriesFactory.GetPatternPartQuery: its body did not come with the commit");
        }

        public static string GetPatternPartQuery(bool a, int? wsId, bool joinShp, bool joinPkg, bool e, bool f, bool g)
        {
            throw new NotSupportedException("QueriesFactory.GetPatternPartQuery: its body did not come with the commit");
        }

        public static double GetProjectWeight(int comId)
        {
            throw new NotSupportedException("QueriesFactory.GetProjectWeight: its body did not come with the commit");
        }

        public static double GetCustomerWeight(int cliId)
        {
            throw new NotSupportedException("QueriesFactory.GetCustomerWeight: its body did not come with the commit");
        }

        public static double GetMefWeight(int mefId)
        {
            throw new NotSupportedException("QueriesFactory.GetMefWeight: its body did not come with the commit");
        }

        public static string GetSdOfMef(int mefId)
        {
            throw new NotSupportedException("QueriesFactory.GetSdOfMef: its body did not come with the commit");
        }

        public static DataView GetShipmentsListDrawing(ConnectionFlavorBase cnxObject, HashSet<int> shpIds)
        {
            throw new NotSupportedException("QueriesFactory.GetShipmentsListDrawing: its body did not come with the commit");
        }

        /// <summary>
        /// The distinct cities on the carriages' paths (CTY_NAM, CNT_NAM, CAR_ID: the columns 145's ShippingMappers
        /// filters them on), which 145's carriage mapper reads for all its carriages at once.
        /// </summary>
        public static DataTable GetDistinctCities(List<int> carIds)
        {
            throw new NotSupportedException("QueriesFactory.GetDistinctCities: its body did not come with the commit");
        }

        /// <summary>The production state of the given shipments and their packages (columns COM_TYP, tavm3k,
        /// votavm3), as 141's shipping calendar items and 053's shipping plan read it.</summary>
        public static DataView GetShpWithPkgCompositionDataMonitorByComId(int comId, HashSet<int> shpIds, HashSet<int> pkgIds)
        {
            throw new NotSupportedException("QueriesFactory.GetShpWithPkgCompositionDataMonitorByComId: its body did not come with the commit");
        }

        /// <summary>The parts of a carriage that a new MEF is made of (053's MEF creation dialog).</summary>
        public static DataView GetCarriagePartsForMefCreation(int carId)
        {
            throw new NotSupportedException("QueriesFactory.GetCarriagePartsForMefCreation: its body did not come with the commit");
        }

        /// <summary>The parts of a carriage with the MEFs they can be associated with (053's MEF association dialog).</summary>
        public static DataView GetCarriagePartsForMefAssociation(int cpyId, int carId)
        {
            throw new NotSupportedException("QueriesFactory.GetCarriagePartsForMefAssociation: its body did not come with the commit");
        }

        /// <summary>The parts of the given projects with their quantities (053's carriage, package and shipment recount jobs).</summary>
        public static DataTable GetPartsWithQty(HashSet<int> comIds)
        {
            throw new NotSupportedException("QueriesFactory.GetPartsWithQty: its body did not come with the commit");
        }

        /// <summary>The assemblies of the given projects with their quantities (053's carriage, package and shipment recount jobs).</summary>
        public static DataTable GetAssembliesWithQty(HashSet<int> comIds)
        {
            throw new NotSupportedException("QueriesFactory.GetAssembliesWithQty: its body did not come with the commit");
        }

        /// <summary>The production state of one package (columns COM_TYP, tavm3k, votavm3).</summary>
        public static DataView GetPackageCompositionDataMonitorByComId(int comId, int pkgId, NormeLin.ConnectionFlavorBase connection = null)
        {
            throw new NotSupportedException("QueriesFactory.GetPackageCompositionDataMonitorByComId: its body did not come with the commit");
        }

        // The other-version queries that 053's main packaging manager (FormMainPackagingManager) reads its progress columns
        // and last workstations with; their text did not come with the commit.

        /// <summary>The production state of a MEF's parts (the packaging screen's parts grid under the MEF filter).</summary>
        public static DataView GetPartsDataMonitorByMefId(int mefId, NormeLin.ConnectionFlavorBase connection = null)
        {
            throw new NotSupportedException("QueriesFactory.GetPartsDataMonitorByMefId: its body did not come with the commit");
        }

        /// <summary>The production state of a project's parts (the packaging screen's parts grid).</summary>
        public static DataView GetPartsDataMonitorByComId(int comId, NormeLin.ConnectionFlavorBase connection = null)
        {
            throw new NotSupportedException("QueriesFactory.GetPartsDataMonitorByComId: its body did not come with the commit");
        }

        /// <summary>The production state of a MEF's package composition (the packaging screen's composition grid).</summary>
        public static DataView GetPackageCompositionDataMonitorByMefId(int mefId, NormeLin.ConnectionFlavorBase connection = null)
        {
            throw new NotSupportedException("QueriesFactory.GetPackageCompositionDataMonitorByMefId: its body did not come with the commit");
        }

        /// <summary>The delivery state of a company's packages (the packaging screen's package grid, loaded late).</summary>
        public static DataView GetPackagesLiv(int cpyId, NormeLin.ConnectionFlavorBase connection = null)
        {
            throw new NotSupportedException("QueriesFactory.GetPackagesLiv: its body did not come with the commit");
        }

        /// <summary>The last workstation a part or assembly went through (the packaging screen's workstation cell, the main shipping screen's composition tooltip).</summary>
        public static DataTable GetPartLastWS(bool isAssembly, int pceId, int dwgId, int assId, int mefId)
        {
            throw new NotSupportedException("QueriesFactory.GetPartLastWS: its body did not come with the commit");
        }
    }
}
