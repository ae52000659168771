using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using NormeLin.Plm;
using ElnoRa.Data.Alridex.Production;
using NormeLin;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public partial class Workstation : PictureBox, IGridItem
    {
        public event DragDropToolingEventHandler DragDropTooling
        {
            add
            {
                DragDropToolingEventHandler current = bsj;
                DragDropToolingEventHandler previous;
                do
                {
                    previous = current;
                    DragDropToolingEventHandler combined = (DragDropToolingEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bsj, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DragDropToolingEventHandler current = bsj;
                DragDropToolingEventHandler previous;
                do
                {
                    previous = current;
                    DragDropToolingEventHandler reduced = (DragDropToolingEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bsj, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event WorkstationEventHandler WorstationDoubleClick
        {
            add
            {
                WorkstationEventHandler current = bsk;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler combined = (WorkstationEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bsk, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                WorkstationEventHandler current = bsk;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler reduced = (WorkstationEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bsk, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event EventHandler OpenLayout
        {
            add
            {
                EventHandler current = bsl;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bsl, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler current = bsl;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bsl, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event WorkstationEventHandler EditWorkstationTimes
        {
            add
            {
                WorkstationEventHandler current = bsm;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler combined = (WorkstationEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bsm, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                WorkstationEventHandler current = bsm;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler reduced = (WorkstationEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bsm, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event WorkstationEventHandler BookmarkEvent
        {
            add
            {
                WorkstationEventHandler current = bsn;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler combined = (WorkstationEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bsn, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                WorkstationEventHandler current = bsn;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler reduced = (WorkstationEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bsn, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event ProductionToolingRemovedEventHandler ProductionToolingRemoved
        {
            add
            {
                ProductionToolingRemovedEventHandler current = bso;
                ProductionToolingRemovedEventHandler previous;
                do
                {
                    previous = current;
                    ProductionToolingRemovedEventHandler combined = (ProductionToolingRemovedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bso, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                ProductionToolingRemovedEventHandler current = bso;
                ProductionToolingRemovedEventHandler previous;
                do
                {
                    previous = current;
                    ProductionToolingRemovedEventHandler reduced = (ProductionToolingRemovedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bso, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
