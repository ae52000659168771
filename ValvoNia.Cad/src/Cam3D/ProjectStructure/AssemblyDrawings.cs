/*
 * Holds the drawing entries of an assembly and looks them up either by the linked drawing id or by
 * the entry's own id. Each lookup uses a Cam3DIndex if SetDrawingIndex or SetIndex has built one,
 * and otherwise scans the list in order. Each index is built once and cached in a field. The field
 * is cleared when the index raises Disposed, and lookups then scan again until a new index is set.
 */
using ValvoNia.Cad.Cam3D.Index;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class AssemblyDrawings : Cam3DList<AssemblyDrawing>
    {
        /// <summary>
        /// Returns a new list copied from the collection, so adding to or removing from the
        /// returned list does not change this collection.
        /// </summary>
        public override List<AssemblyDrawing> Items
        {
            get
            {
                return new List<AssemblyDrawing>(this);
            }
        }

        private Cam3DIndex<int, AssemblyDrawing> drawingIndex;
        private Cam3DIndex<int, AssemblyDrawing> index;

        public AssemblyDrawings()
            : base(ItemType.AssemblyDrawing)
        {
        }

        public AssemblyDrawings(AssemblyDrawings clone)
            : base(clone)
        {
            // Each entry is cloned, so the copy shares no AssemblyDrawing objects with its source.
            for (int i = 0; i < clone.Count; i++)
                Add((AssemblyDrawing)clone[i].Clone());
        }

        public override object Clone()
        {
            return new AssemblyDrawings(this);
        }

        /// <summary>
        /// A context only creates the drawing index if none exists yet, so a later context is
        /// ignored while the cached index lives. When ids repeat, the index returns its first hit
        /// and the scan returns the first entry in list order. Null means no match.
        /// </summary>
        public AssemblyDrawing FindDrawing(int drawingId, Cam3DIndexContext indexContext = null)
        {
            AssemblyDrawing drawing = default(AssemblyDrawing);

            if (indexContext != null)
                SetDrawingIndex(indexContext);

            if (drawingIndex != null)
            {
                AssemblyDrawing[] foundDrawing = drawingIndex.Find(drawingId);
                if (foundDrawing != null && foundDrawing.Length > 0)
                    return foundDrawing[0];
            }
            else
            {
                foreach (AssemblyDrawing adrawing in this)
                    if (adrawing.DrawingId == drawingId)
                    {
                        drawing = adrawing;
                        break;
                    }
            }
            return drawing;
        }

        /// <summary>
        /// Unlike FindDrawing, this never builds an index. It uses one only if SetIndex was called
        /// earlier.
        /// </summary>
        public AssemblyDrawing Find(int id)
        {
            AssemblyDrawing drawing = default(AssemblyDrawing);

            if (index != null)
            {
                AssemblyDrawing[] foundDrawing = index.Find(id);
                if (foundDrawing != null && foundDrawing.Length > 0)
                    return foundDrawing[0];
            }
            else
            {
                foreach (AssemblyDrawing adrawing in this)
                    if (adrawing.Id == id)
                    {
                        drawing = adrawing;
                        break;
                    }
            }
            return drawing;
        }

        public ICam3DIndex SetDrawingIndex(Cam3DIndexContext indexContext)
        {
            if (drawingIndex == null)
            {
                // Declared before the lambda so that the handler can refer to itself and
                // unsubscribe when the index is disposed.
                EventHandler disposed = null;
                drawingIndex = new Cam3DIndex<int, AssemblyDrawing>(indexContext, this, (AssemblyDrawing a) => a.DrawingId);
                disposed = new EventHandler((object s, System.EventArgs e) =>
                {
                    if (drawingIndex != null)
                    {
                        if (disposed != null)
                            drawingIndex.Disposed -= disposed;
                    }
                    // Clearing the field makes the next call build a new index instead of
                    // returning the disposed one.
                    drawingIndex = null;
                });
                drawingIndex.Disposed += disposed;
            }
            return drawingIndex;
        }

        public ICam3DIndex SetIndex(Cam3DIndexContext indexContext)
        {
            if (index == null)
            {
                EventHandler disposed = null;
                index = new Cam3DIndex<int, AssemblyDrawing>(indexContext, this, (AssemblyDrawing a) => a.Id);
                disposed = new EventHandler((object s, System.EventArgs e) =>
                {
                    if (index != null)
                    {
                        if (disposed != null)
                            index.Disposed -= disposed;
                    }
                    index = null;
                });
                index.Disposed += disposed;
            }
            return index;
        }
    }
}
