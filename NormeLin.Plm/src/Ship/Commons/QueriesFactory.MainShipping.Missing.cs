// Held out with 053's main shipping manager (its only caller, out of the build): the monitor and late-load queries its pieces
// call, written from those callers; each throws, as their SQL did not come. When the manager comes in, this file comes in with
// it (QueriesFactory made partial) and GetShipmentsListDrawing takes a ConnectionFlavorBase (the late-load connection .20 passes).
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Ship.Commons
{
    public static partial class QueriesFactory
    {
        /// <summary>The shipping progress of the given projects (053's main shipping screen: the project filter grid's monitor column).</summary>
        public static DataView GetPMShippingDataByProject(int cpyId, HashSet<int> comIds)
        {
            throw new NotSupportedException("QueriesFactory.GetPMShippingDataByProject: its body did not come with the commit");
        }

        /// <summary>The shipping progress of the company's customers (the customer filter grid's monitor column).</summary>
        public static DataView GetPMShippingDataByCustomer(int cpyId)
        {
            throw new NotSupportedException("QueriesFactory.GetPMShippingDataByCustomer: its body did not come with the commit");
        }

        /// <summary>The shipping progress of the company's MEFs (the MEF filter grid's monitor column).</summary>
        public static DataView GetPMShippingDataByMef(int cpyId)
        {
            throw new NotSupportedException("QueriesFactory.GetPMShippingDataByMef: its body did not come with the commit");
        }

        /// <summary>The shipping progress of the company's subcontractors (the subcontractor filter grid's monitor column).</summary>
        public static DataView GetPMShippingDataBySubcontractor(int cpyId)
        {
            throw new NotSupportedException("QueriesFactory.GetPMShippingDataBySubcontractor: its body did not come with the commit");
        }

        /// <summary>The production progress of the company's assemblies (the assemblies grid's monitor column).</summary>
        public static DataView GetDataMonitorAssemblies(int cpyId)
        {
            throw new NotSupportedException("QueriesFactory.GetDataMonitorAssemblies: its body did not come with the commit");
        }

        /// <summary>The production progress of the company's parts (the parts grid's monitor column).</summary>
        public static DataView GetDataMonitorParts(int cpyId)
        {
            throw new NotSupportedException("QueriesFactory.GetDataMonitorParts: its body did not come with the commit");
        }

        /// <summary>The production progress of the lines of a shipment composition (the composition grid's monitor column).</summary>
        public static DataView GetShippingDataMonitor(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table shipmentDets)
        {
            throw new NotSupportedException("QueriesFactory.GetShippingDataMonitor: its body did not come with the commit");
        }

        /// <summary>The shipment composition monitor of a MEF.</summary>
        public static DataView GetShipmentCompositionDataMonitorByMefId(int mefId)
        {
            throw new NotSupportedException("QueriesFactory.GetShipmentCompositionDataMonitorByMefId: its body did not come with the commit");
        }

        /// <summary>The shipment composition monitor of a project.</summary>
        public static DataView GetShipmentCompositionDataMonitorByComId(int comId)
        {
            throw new NotSupportedException("QueriesFactory.GetShipmentCompositionDataMonitorByComId: its body did not come with the commit");
        }

        /// <summary>The shipment composition monitor of a customer.</summary>
        public static DataView GetShipmentCompositionDataMonitorByCliId(int cliId)
        {
            throw new NotSupportedException("QueriesFactory.GetShipmentCompositionDataMonitorByCliId: its body did not come with the commit");
        }

        /// <summary>The shipment composition monitor of a carriage.</summary>
        public static DataView GetShipmentCompositionDataMonitorByCarId(int carId)
        {
            throw new NotSupportedException("QueriesFactory.GetShipmentCompositionDataMonitorByCarId: its body did not come with the commit");
        }

        /// <summary>The assemblies monitor of a project.</summary>
        public static DataView GetAssembliesDataMonitorByComId(int comId)
        {
            throw new NotSupportedException("QueriesFactory.GetAssembliesDataMonitorByComId: its body did not come with the commit");
        }

        /// <summary>The assemblies monitor of a customer.</summary>
        public static DataView GetAssembliesDataMonitorByCliId(int cliId)
        {
            throw new NotSupportedException("QueriesFactory.GetAssembliesDataMonitorByCliId: its body did not come with the commit");
        }

        /// <summary>The parts monitor of a MEF.</summary>
        public static DataView GetPartsDataMonitorByMefId(int mefId)
        {
            throw new NotSupportedException("QueriesFactory.GetPartsDataMonitorByMefId: its body did not come with the commit");
        }

        /// <summary>The parts monitor of a project.</summary>
        public static DataView GetPartsDataMonitorByComId(int comId)
        {
            throw new NotSupportedException("QueriesFactory.GetPartsDataMonitorByComId: its body did not come with the commit");
        }

        /// <summary>The parts monitor of a customer.</summary>
        public static DataView GetPartsDataMonitorByCliId(int cliId)
        {
            throw new NotSupportedException("QueriesFactory.GetPartsDataMonitorByCliId: its body did not come with the commit");
        }

        /// <summary>The company's delayed carriages (the carriage grid's late-loaded data).</summary>
        public static DataView GetDelayedCarriages(int cpyId, ConnectionFlavorBase connection)
        {
            throw new NotSupportedException("QueriesFactory.GetDelayedCarriages: its body did not come with the commit");
        }

        /// <summary>The company's shipments to deliver (the shipment grid's late-loaded data).</summary>
        public static DataView GetShipmentsLiv(int cpyId, ConnectionFlavorBase connection)
        {
            throw new NotSupportedException("QueriesFactory.GetShipmentsLiv: its body did not come with the commit");
        }

        /// <summary>The weights of the given projects (the project grid's late-loaded data).</summary>
        public static DataView GetProjectWeight(int cpyId, ConnectionFlavorBase connection, bool productManagement, HashSet<int> comIds)
        {
            throw new NotSupportedException("QueriesFactory.GetProjectWeight: its body did not come with the commit");
        }
    }
}
