/*
 * Shared enums and delegate signatures for the data layer's events. Handlers and raisers agree
 * only through these signatures and the numeric enum values, so renumbering a member changes any
 * stored or compared value.
 */
using NormeLin;
using NormeLin.Plm;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex
{
    public enum DBtvContractExplorerType
    {
        ContractExplorer = 1,
        /// <summary>
        /// Takes the implicit value 2, following ContractExplorer = 1.
        /// </summary>
        PhaseExplorer
    }

    public enum MefTypeData
    {
        Filter = -1,
        Fabjob = 0,
        Nesting = 1
    }

    public delegate void DataReqiredEventHandler(object sender, DataReqiredEventArgs e);

    public delegate void LateLoadingDataRequiredEventHandler(object sender, LateLoadingDataRequiredEventArgs e);

    /// <summary>
    /// Takes a source list, a list of progress-monitor rows and a partial-load flag, and returns
    /// the DataView built from them.
    /// </summary>
    public delegate DataView LoadView(System.Collections.IList sourceList, List<SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad);

    public delegate void NodeMefExplorerEventHandler(object sender, NodeMefExplorerEventArgs e);

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs e);

    public delegate void StateChangingEventHandler(object sender, StateChangingEventArgs e);

    public enum TvMefFilter
    {
        AnyFilter = -1,
        ProfileFilter = 0,
        ProjectFilter = 1,
        CustomerFilter = 2,
        /// <summary>
        /// With no initializer, StatusFilter follows CustomerFilter and so equals 3.
        /// </summary>
        StatusFilter,
    }

    public delegate void VentilationRowClicEventHandler(object sender, VentilationRowClicEventArgs e);

    public enum VentilationRowClicTopLevel
    {
        Contract = 1,
        /// <summary>
        /// Phase, Nesting and Shipping count on from Contract = 1 to 2, 3 and 4, so Drawing = 5
        /// continues the run without a gap or clash.
        /// </summary>
        Phase,
        Nesting,
        Shipping,
        // Other-version row kinds the affair screen's ventilation handlers take (a drawing row opens its drawing state,
        // a part row its assembly's send to production); own values (chosen).
        Drawing = 5,
        Part = 6,
    }

    public enum VentilationRowType
    {
        Header = 0,
        Row,
    }

    public enum VentilationType
    {
        ContractVentilation = 1,
        PhaseVentilation,
        NestingVentilation,
        NestbarVentilation,
        ShippingVentilation,
    }

    /// <summary>
    /// Hands the finished results over as a non-generic IList, so handlers cast the items
    /// themselves.
    /// </summary>
    public delegate void ProgressCompleted (object sender, IList table);


}
