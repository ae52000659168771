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
                DragDropToolingEventHandler current = dragDropTooling;
                DragDropToolingEventHandler previous;
                do
                {
                    previous = current;
                    DragDropToolingEventHandler combined = (DragDropToolingEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dragDropTooling, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DragDropToolingEventHandler current = dragDropTooling;
                DragDropToolingEventHandler previous;
                do
                {
                    previous = current;
                    DragDropToolingEventHandler reduced = (DragDropToolingEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dragDropTooling, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event WorkstationEventHandler WorstationDoubleClick
        {
            add
            {
                WorkstationEventHandler current = worstationDoubleClick;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler combined = (WorkstationEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref worstationDoubleClick, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                WorkstationEventHandler current = worstationDoubleClick;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler reduced = (WorkstationEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref worstationDoubleClick, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event EventHandler OpenLayout
        {
            add
            {
                EventHandler current = openLayout;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref openLayout, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler current = openLayout;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref openLayout, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event WorkstationEventHandler EditWorkstationTimes
        {
            add
            {
                WorkstationEventHandler current = editWorkstationTimes;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler combined = (WorkstationEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref editWorkstationTimes, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                WorkstationEventHandler current = editWorkstationTimes;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler reduced = (WorkstationEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref editWorkstationTimes, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event WorkstationEventHandler BookmarkEvent
        {
            add
            {
                WorkstationEventHandler current = bookmarkEvent;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler combined = (WorkstationEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bookmarkEvent, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                WorkstationEventHandler current = bookmarkEvent;
                WorkstationEventHandler previous;
                do
                {
                    previous = current;
                    WorkstationEventHandler reduced = (WorkstationEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bookmarkEvent, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event ProductionToolingRemovedEventHandler ProductionToolingRemoved
        {
            add
            {
                ProductionToolingRemovedEventHandler current = toolingRemovedEvent;
                ProductionToolingRemovedEventHandler previous;
                do
                {
                    previous = current;
                    ProductionToolingRemovedEventHandler combined = (ProductionToolingRemovedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref toolingRemovedEvent, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                ProductionToolingRemovedEventHandler current = toolingRemovedEvent;
                ProductionToolingRemovedEventHandler previous;
                do
                {
                    previous = current;
                    ProductionToolingRemovedEventHandler reduced = (ProductionToolingRemovedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref toolingRemovedEvent, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
