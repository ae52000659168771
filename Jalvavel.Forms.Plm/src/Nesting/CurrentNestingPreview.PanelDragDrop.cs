/*
 * Declares the public events through which this preview control reports panel drag-and-drop, part
 * drops and child-row changes to subscribers.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Schedule;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;


using ValvoNia.UI;

using ZalneBex;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class CurrentNestingPreview : SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        /// <summary>
        /// Both panel events use the Windows Forms DragEventHandler, so handlers receive
        /// DragEventArgs carrying the dragged data and effects.
        /// </summary>
        public event DragEventHandler PanelDragDrop;
        public event DragEventHandler PanelDragOver;

        public event TreeDragDropEventHandler PartDragDrop;
        public event ChildRowRemovingEventHandle ChildRowRemoving;
        public event ChildRowRemovedEventHandle ChildRowRemoved;
        /// <summary>
        /// A plain EventHandler, so unlike the removing and removed events it passes no
        /// row-specific arguments.
        /// </summary>
        public event System.EventHandler ChildRowChanged;
    }
}
