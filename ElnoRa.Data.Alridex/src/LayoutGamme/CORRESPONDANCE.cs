using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using NormeLin.Plm;
using Jalvavel.Processes.Plm;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public delegate void ConnectionAddedEventHandler(object sender, ConnectionAddedEventArgs e);

    public delegate void ConnectionAddingEventHandler(object sender, ConnectionAddingEventArgs e);

    public delegate void ConnectionDoubleClicEventHandler(object sender, ConnectionEventArgs e);

    public delegate void ConnectionRemovedEventHandler(object sender, ConnectionRemovedEventArgs e);

    public delegate void ConnectorClickEventHandler(object sender, ConnectorEventArgs e);

    /// <summary>
    /// Values start at 1, so 0 matches no connector side.
    /// </summary>
    public enum ConnectorType
    {
        Up = 1,
        Down,
        Right,
        Left,
        Center,
    }

    public delegate void DragDropToolingEventHandler(object sender, DragDropToolingEventArgs e);

    public delegate void GripResizingChangedEventHandler(object sender, GripResizingChangedEventArgs e);

    /// <summary>
    /// Implementers recompute their position on the grid when this is called.
    /// </summary>
    public interface IGridItem
    {
        void UpdateGridLocation();
    }

    public delegate void ProductionToolingRemovedEventHandler(object sender, ProductionToolingRemovedEventArgs e);

    /// <summary>
    /// Null (0) means no resize is in progress and is the default value.
    /// </summary>
    public enum ResizeAction
    {
        Null = 0,
        HResize,
        VResize,
        HVResize,
    }

    public delegate void ResizingChangingEventHandler(object sender, ResizingChangingEventArgs e);
    /// <summary>
    /// Values are explicit, so reordering the members keeps them stable.
    /// </summary>
    public enum WorkflowMode
    {
        Setting = 0,
        Production = 1,
        // Other-version members that the layout pieces name (Design: positions saved, anchors shown; Plant: tiles moved
        // and linked; Read: toolings removed from the row; Write: resize lines drawn; Normal: grips and Delete key;
        // Filled: start points; Process: formula markers); no piece gives their values: own values (chosen).
        Design = 2,
        Plant = 3,
        Read = 4,
        Write = 5,
        Normal = 6,
        Filled = 7,
        Process = 8,
        // Other-version member that 053's workstation path screen (FormWsPathManager) opens a path read-only in; own value (chosen).
        Path = 9,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        NcData = 16,
        // Other-version modes that 053's workflow base manager (FormWorkflowBaseManager) reads its form's Mode against (Edit: the
        // transparent layout and the stock table; DataEntry: change tracking, multi-select, the stock panel; Simulation: only
        // the used workstations; Layout: the tooling right and the machining menu; Print: the layout written back to the
        // company; Global: the connection menu's loop, mandatory, formula and delete items); own values (chosen).
        Edit = 10,
        DataEntry = 11,
        Simulation = 12,
        Layout = 13,
        Print = 14,
        Global = 15,
        // Other-version mode that 053's send-to-production form sets on itself; no piece reads it: own value (chosen).
        Copy = 17
    }

    public delegate void WorkstationCancelEventHandler(object sender, WorkstationCancelEventArgs e);

    /// <summary>
    /// The args type is spelled WorsktationEventArgs and must match that declaration.
    /// </summary>
    public delegate void WorkstationEventHandler(object sender, WorsktationEventArgs e);

    public delegate void WorkstationViewRowEventHandler(object sender, WorkstationViewRowEventArgs e);
}
