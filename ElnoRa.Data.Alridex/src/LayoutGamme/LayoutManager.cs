/*
 * Keeps an ordered list of Layout objects and acts on them as one group. Setters such as zoom,
 * grid, painting suspension and workstation reset loop over every layout, and the query methods
 * combine workstation and bookmark results from all of them. Add hooks seventeen layout events,
 * and private handlers re-raise each one through a matching public event, so a caller subscribes
 * once on the manager. Width and height changes in one layout are copied to the others, and resize
 * requests are raised to the largest minimum size. Remove and Clear unhook those handlers, and
 * after Dispose the list is null, so only IsBuilt and Dispose may still be called.
 */
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.Production;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class LayoutManager : IDisposable
    {
        /// <summary>
        /// Holds the layouts in the order they were added; the indexer and all loops follow that
        /// order.
        /// </summary>
        List<Layout> _listLayout;
        /// <summary>
        /// Only stored and exposed through CalledBySupervisor; nothing in this class acts on it.
        /// </summary>
        bool _calledBySupervisor = false;
        /// <summary>
        /// Uses List indexing, so an index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public Layout this[int index] { get { return _listLayout[index]; } }
        public int Count
        {
            get
            {
                return _listLayout.Count;
            }
        }
        public bool CalledBySupervisor
        {
            get { return _calledBySupervisor; }
            set { _calledBySupervisor = value; }
        }
        /// <summary>
        /// When null or empty, SetZoomValue changes the zoom without persisting it.
        /// </summary>
        public string ZoomSaveAttributeKey { get; set; }
        public LayoutManager()
        {
            _listLayout = new List<Layout>();
        }
        /// <summary>
        /// Checks for null first, so it returns false after Dispose instead of throwing, and also
        /// returns false when no layout has been added.
        /// </summary>
        public bool IsBuilt()
        {
            if (_listLayout == null) return false;
            return _listLayout.Count > 0;
        }
        public void SuspendPainting(bool value)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].SuspendPainting = value;
            }
        }
        /// <summary>
        /// There is no duplicate check: adding the same layout twice subscribes its handlers twice,
        /// so each of its events is forwarded twice until it is removed twice.
        /// </summary>
        public void Add(Layout layout)
        {
            layout.ParentLayoutManager = this;
            Subscribe(layout);
            _listLayout.Add(layout);
        }
        public void Remove(Layout layout)
        {
            // Handlers are unhooked only when the layout was really in the list, so removing an
            // unknown layout does nothing.
            if (_listLayout.Remove(layout))
            {
                layout.ParentLayoutManager = null;
                UnSubscribe(layout);
            }
        }
        /// <summary>
        /// Only detaches and unhooks the layouts; it does not dispose them, so the caller still
        /// owns them.
        /// </summary>
        public void Clear()
        {
            foreach (var item in _listLayout)
            {
                item.ParentLayoutManager = null;
                UnSubscribe(item);
            }
            _listLayout.Clear();
        }
        public void ResetWorkstation()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].ResetWorkstation();
            }
        }
        /// <summary>
        /// Layouts already at the requested zoom are skipped, and each change is wrapped in
        /// SuspendLayout and ResumeLayout. The attribute is written once for each layout changed,
        /// so three layouts moving from 100 to 150 write it three times, and nothing is saved when
        /// none changes.
        /// </summary>
        public void SetZoomValue(int value)
        {
            for (int i = 0; i < Count; i++)
            {
                Layout layout = this[i];
                if (layout.Zoom == value) continue;
                layout.SuspendLayout();

                layout.Zoom = value;
                if (!string.IsNullOrEmpty(ZoomSaveAttributeKey))
                    ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(ZoomSaveAttributeKey, value.ToString(), true);
                layout.ResumeLayout();
            }
        }
        public void ShowGrid(bool value)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].ShowGrid = value;
            }
        }

        /// <summary>
        /// Calling it twice is harmless: the second call finds the list null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_listLayout != null)
            {
                Clear();
                _listLayout = null;
            }
        }

        /// <summary>
        /// Starts from a floor of 2500 by 1500 and keeps the largest width and the largest height
        /// separately. For example, layouts needing 3000x1000 and 2000x1800 give 3000x1800, and an
        /// empty list gives 2500x1500.
        /// </summary>
        public Size GetMinSizeLayout()
        {
            var minWidth = 2500;
            var minHeight = 1500;
            foreach (var item in _listLayout)
            {
                var size = item.GetMinSizeLayout();
                if (minWidth < size.Width) minWidth = size.Width;
                if (minHeight < size.Height) minHeight = size.Height;
            }
            return new Size(minWidth, minHeight);
        }
        /// <summary>
        /// Flattens the workstations of all layouts in list order into a new collection, so adding
        /// or removing entries in it does not change any layout's own list.
        /// </summary>
        public ObservableCollection<WorkstationItem> GetAllWorkstation()
        {
            var list = new List<WorkstationItem>();
            foreach (var item in _listLayout)
            {
                foreach (var item2 in item.GetAllWorkstation())
                {
                    list.Add(item2);
                }
            }
            return new ObservableCollection<WorkstationItem>(list);
        }
        /// <summary>
        /// Joins the bookmarked items of all layouts and sorts them by WS_BKMRK read as an integer.
        /// </summary>
        public List<WorkstationItem> GetListWorkstationItemBookmarked()
        {
            var listText = new List<WorkstationItem>();
            foreach (var layout in _listLayout)
            {
                foreach (var item in layout.GetListWorkstationItemBookmarked())
                {
                    listText.Add(item);
                }
            }
            // The early return avoids calling Max on an empty sequence, which would throw
            // InvalidOperationException.
            if (listText.Count == 0) return listText;
            listText = listText.OrderBy(l => l.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32()).ToList();
            // When the count differs from the highest number or a number repeats, there are gaps
            // or duplicates, and the bookmarks are rewritten as 1..n in sorted order. For example,
            // bookmarks 2, 5 and 9 become 1, 2 and 3. This changes the rows themselves, not copies.
            if (listText.Count != listText.Max(w => w.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32())
                || listText.Select(w => w.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32()).Distinct().Count() != listText.Count)
            {
                // OrderBy is stable, so tied bookmarks keep their collection order: bookmarks 1, 1
                // and 3 become 1, 2 and 3, with the item found first keeping 1.
                var i = 1;
                foreach (var text in listText)
                {
                    text.WorkstationViewRow.WsRow.WS_BKMRK = i;
                    i++;
                }
            }
            return listText;
        }
        /// <summary>
        /// Returns -1 when there are no layouts or none reports a value above -1. Unlike
        /// GetListWorkstationItemBookmarked it does not renumber, so the result can be larger than
        /// the number of bookmarks.
        /// </summary>
        public int GetMaxIdBookmarked()
        {
            int id = -1;
            foreach (var layout in _listLayout)
            {
                if (layout.GetMaxIdBookmarked() > id) id = layout.GetMaxIdBookmarked();

            }
            return id;
        }
        /// <summary>
        /// The list is fetched first, which may renumber the bookmarks, and ws1 and ws2 are then
        /// matched against those new numbers. The else branch keeps an item that was just set to
        /// ws2 from being swapped back. For example, bookmarks 1, 2 and 3 with Invert(1, 3) become
        /// 3, 2 and 1.
        /// </summary>
        public void InvertWorkstationBookmarked(int ws1, int ws2)
        {
            foreach (var text in GetListWorkstationItemBookmarked())
            {
                if (text.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32() == ws1)
                {
                    text.WorkstationViewRow.WsRow.WS_BKMRK = ws2;
                }
                else if (text.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32() == ws2)
                {
                    text.WorkstationViewRow.WsRow.WS_BKMRK = ws1;
                }
            }
        }
        /// <summary>
        /// Does not stop at the first match: every layout that returns a workstation for this id
        /// gets its double-click raised.
        /// </summary>
        public void OpenWorkstation(int ws_ID)
        {
            foreach (var layout in _listLayout)
            {
                var ws = layout.GetWorkstation(ws_ID);
                if (ws != null)
                {
                    ws.OnWorstationDoubleClick();
                }
            }
        }
        /// <summary>
        /// Must stay in step with UnSubscribe, which unhooks exactly these seventeen events; a
        /// handler hooked only here would keep the manager reachable from a removed layout and keep
        /// forwarding its events.
        /// </summary>
        private void Subscribe(Layout layout)
        {
            layout.CurrentWorkstationChanged += LayoutManager_CurrentWorkstationChanged;
            layout.InnerControlQueryContinueDrag += LayoutManager_QueryContinueDrag;
            layout.InnerControlDragOver += LayoutManager_InnerControlDragOver;
            layout.InnerControlDragStart += LayoutManager_InnerControlDragStart;
            layout.InnerControlDragDrop += LayoutManager_InnerControlDragDrop;
            layout.MouseWheel += LayoutManager_MouseWheel;
            layout.DragOver += LayoutManager_DragOver;
            layout.ConnectionAdding += Layout_ConnectionAdding;
            layout.ConnectionRemoved += Layout_ConnectionRemoved;
            layout.ConnectionDoubleClic += Layout_ConnectionDoubleClic;
            layout.OpenLayout += Layout_OpenLayout;
            layout.LayoutWidthChanged += LayoutManager_LayoutWidthChanged;
            layout.DragDrop += LayoutManager_DragDrop;
            layout.LayoutHeightChanged += LayoutManager_LayoutHeightChanged;
            layout.ResizingChanging += LayoutManager_ResizingChanging;
            layout.ProductionToolingRemoved += LayoutManager_ProductionToolingRemoved;
            layout.WorkstationRemoving += LayoutManager_WorkstationRemoving;
        }
        private void UnSubscribe(Layout layout)
        {
            layout.CurrentWorkstationChanged -= LayoutManager_CurrentWorkstationChanged;
            layout.InnerControlDragDrop -= LayoutManager_InnerControlDragDrop;
            layout.LayoutWidthChanged -= LayoutManager_LayoutWidthChanged;
            layout.MouseWheel -= LayoutManager_MouseWheel;
            layout.DragOver -= LayoutManager_DragOver;
            layout.InnerControlDragStart -= LayoutManager_InnerControlDragStart;
            layout.DragDrop -= LayoutManager_DragDrop;
            layout.InnerControlDragOver -= LayoutManager_InnerControlDragOver;
            layout.InnerControlQueryContinueDrag -= LayoutManager_QueryContinueDrag;
            layout.LayoutHeightChanged -= LayoutManager_LayoutHeightChanged;
            layout.ConnectionAdding -= Layout_ConnectionAdding;
            layout.ConnectionRemoved -= Layout_ConnectionRemoved;
            layout.ConnectionDoubleClic -= Layout_ConnectionDoubleClic;
            layout.OpenLayout -= Layout_OpenLayout;
            layout.ResizingChanging -= LayoutManager_ResizingChanging;
            layout.ProductionToolingRemoved -= LayoutManager_ProductionToolingRemoved;
            layout.WorkstationRemoving -= LayoutManager_WorkstationRemoving;
        }
        /// <summary>
        /// This and most forwarders below pass the original sender, so a subscriber can tell which
        /// layout or inner control raised the event.
        /// </summary>
        private void LayoutManager_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (this.InnerControlQueryContinueDrag != null)
                this.InnerControlQueryContinueDrag(sender, e);
        }
        private void LayoutManager_InnerControlDragOver(object sender, DragEventArgs e)
        {
            if (this.InnerControlDragOver != null)
                this.InnerControlDragOver(sender, e);
        }
        private void LayoutManager_InnerControlDragDrop(object sender, DragEventArgs e)
        {
            if (this.InnerControlDragDrop != null)
                this.InnerControlDragDrop(sender, e);
        }
        private void LayoutManager_InnerControlDragStart(object sender, EventArgs e)
        {
            if (this.InnerControlDragStart != null)
                this.InnerControlDragStart(sender, e);
        }
        private void LayoutManager_CurrentWorkstationChanged(object sender, EventArgs e)
        {
            if (this.CurrentWorkstationChanged != null)
                this.CurrentWorkstationChanged(sender, e);
        }
        /// <summary>
        /// The incoming arguments are dropped and a new empty EventArgs is sent instead.
        /// </summary>
        private void Layout_OpenLayout(object sender, EventArgs e)
        {
            if (this.OpenLayout != null)
                this.OpenLayout(sender, new EventArgs());
        }
        private void Layout_ConnectionAdding(object sender, ConnectionAddingEventArgs e)
        {
            if (this.ConnectionAdding != null)
                this.ConnectionAdding(sender, e);
        }
        /// <summary>
        /// The sender is replaced by the manager, so a subscriber cannot find the source layout
        /// from sender.
        /// </summary>
        private void Layout_ConnectionRemoved(object sender, ConnectionRemovedEventArgs e)
        {
            if (this.ConnectionRemoved != null)
                this.ConnectionRemoved(this, e);
        }
        private void Layout_ConnectionDoubleClic(object sender, ConnectionEventArgs e)
        {
            if (this.ConnectionDoubleClic != null)
                this.ConnectionDoubleClic(sender, e);
        }
        private void LayoutManager_DragOver(object sender, DragEventArgs e)
        {
            if (this.DragOver != null)
                this.DragOver(sender, e);
        }
        private void LayoutManager_DragDrop(object sender, DragEventArgs e)
        {
            if (this.DragDrop != null)
                this.DragDrop(sender, e);
        }
        private void LayoutManager_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.MouseWheel != null)
                this.MouseWheel(sender, e);
        }
        /// <summary>
        /// A sender that is not a Layout is ignored; otherwise its width is copied to every other
        /// layout so they all keep the same width.
        /// </summary>
        private void LayoutManager_LayoutWidthChanged(object sender, EventArgs e)
        {
            var layout = sender as Layout;
            if (layout != null)
            {
                foreach (var item in _listLayout)
                {
                    if (item == layout) continue;
                    item.LayoutWidth = layout.LayoutWidth;
                }
            }
        }
        /// <summary>
        /// Same as the width handler: the sender's height is copied to every other layout.
        /// </summary>
        private void LayoutManager_LayoutHeightChanged(object sender, EventArgs e)
        {
            var layout = sender as Layout;
            if (layout != null)
            {
                foreach (var item in _listLayout)
                {
                    if (item == layout) continue;
                    item.LayoutHeight = layout.LayoutHeight;
                }
            }
        }
        /// <summary>
        /// Only raises the requested size, never lowers it, to at least the minimum over all
        /// layouts. For example, a request of 2000x2000 against a minimum of 2500x1500 becomes
        /// 2500x2000.
        /// </summary>
        private void LayoutManager_ResizingChanging(object sender, ResizingChangingEventArgs e)
        {
            var size = GetMinSizeLayout();
            var width = 0;
            var height = 0;
            Size eSize;

            eSize = e.Size;
            width = eSize.Width;
            height = eSize.Height;

            if (width < size.Width) width = size.Width;
            if (height < size.Height) height = size.Height;
            e.Size = new Size(width, height);
        }
        private void LayoutManager_ProductionToolingRemoved(object sender, ProductionToolingRemovedEventArgs e)
        {
            if (this.ProductionToolingRemoved != null)
                this.ProductionToolingRemoved(sender, e);
        }
        /// <summary>
        /// The sender becomes the manager, but the same argument object is passed on, so changes a
        /// subscriber makes to it are seen by the layout that raised the event.
        /// </summary>
        private void LayoutManager_WorkstationRemoving(object sender, WorkstationCancelEventArgs e)
        {
            if (this.WorkstationRemoving != null)
                this.WorkstationRemoving(this, e);
        }

        /// <summary>
        /// Each event is raised only by its forwarder above, which checks it for null so that an
        /// event without subscribers is skipped.
        /// </summary>
        public event EventHandler CurrentWorkstationChanged;
        public event DragEventHandler InnerControlDragDrop;
        public event DragEventHandler InnerControlDragOver;
        public event EventHandler InnerControlDragStart;
        public event QueryContinueDragEventHandler InnerControlQueryContinueDrag;
        public event ConnectionAddingEventHandler ConnectionAdding;
        public event ConnectionRemovedEventHandler ConnectionRemoved;
        public event ConnectionDoubleClicEventHandler ConnectionDoubleClic;
        public event EventHandler OpenLayout;
        public event DragEventHandler DragDrop;
        public event DragEventHandler DragOver;
        public event MouseEventHandler MouseWheel;
        public event ProductionToolingRemovedEventHandler ProductionToolingRemoved;
        public event WorkstationCancelEventHandler WorkstationRemoving;
    }
}
