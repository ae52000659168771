/*
 * Hosts a BarFilter control inside a DotNetBar ControlContainerItem so a filter bar can sit on a
 * DataGridView. Load must be called once with the grid: it builds the bar, docks it at the top,
 * adds it as a child of the grid and sets it as the item's hosted Control. The bar's three events
 * are raised again from this item, with the item as sender, so subscribers see the container
 * rather than the inner bar. Filtre and SqlFiltre return null until Load has run. Dispose unhooks
 * the handlers and releases the bar.
 */
using Core = ValvoNia;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Data.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms.Design;

namespace ElnoRa.NormeLinGridView.Filters
{
    internal class BarFilterItemContainer : ControlContainerItem
    {
        /// <summary>
        /// Scales the bar's fixed design size to the current display scaling in Load.
        /// </summary>
        private Core.Base.DpiManager _DPI = Core.Base.DpiManager.GetDefault();
        private DataGridView _HostControl = null;
        /// <summary>
        /// Makes Load run only once: a second call keeps the first bar and grid instead of creating
        /// a new bar.
        /// </summary>
        private bool _Loaded = false;
        private BarFilter _BarFilter = null;

        public string Filtre
        {
            get
            {
                if (_BarFilter != null)
                    return _BarFilter.Filter;
                return null;
            }
        }

        public string SqlFiltre
        {
            get
            {
                if (_BarFilter != null)
                    return _BarFilter.SqlFilter;
                return null;
            }
        }

        public event EventHandler AddNewFilterClick;
        public event EventHandler DeleteFilterClick;
        public event EventHandler FilterChanged;

        internal bool BtnDeleteEnable
        {
            get
            {
                return _BarFilter.BtnDeleteEnable;
            }
            set
            {
                _BarFilter.BtnDeleteEnable = value;
            }
        }

        public bool IsVirtualFilter
        {
            get
            {
                return _BarFilter.IsVirtualFilter;
            }
        }

        public BarFilter BarFilter
        {
            get
            {
                return _BarFilter;
            }
        }


        /// <summary>
        /// Initializes a new instance of the BarFilterItemContainer class.
        /// </summary>
        public BarFilterItemContainer()
        {
            CanCustomize = false;
            GlobalItem = false;
        }

        /// <summary>
        /// Creates the filter bar and attaches it to the host grid.
        /// </summary>
        public void Load(DataGridView hostControl)
        {
            if (_Loaded)
                return;

            _HostControl = hostControl;

            _BarFilter = new BarFilter();
            this._BarFilter.Location = new System.Drawing.Point(356, 212);
            this._BarFilter.Name = "";
            // The 628 by 26 design size goes through the DPI helper so that it follows display
            // scaling, and Stretch lets the bar widen to fill its docked side.
            this._BarFilter.Size = _DPI.Get(new System.Drawing.Size(628, 26));
            this._BarFilter.Style = eDotNetBarStyle.StyleManagerControlled;
            this._BarFilter.TabIndex = 4;
            this._BarFilter.Stretch = true;
            this._BarFilter.AntiAlias = true;
            this._BarFilter.RoundCorners = false;
            this._BarFilter.Text = $"";

            // These handlers link the inner bar to this item. Each one only calls the matching On
            // method, which raises the item's own event.
            this._BarFilter.FilterChanged += onfilterchanged;
            this._BarFilter.DeleteFilterClick += ondeletefilterclick;
            this._BarFilter.AddNewFilterClick += onaddnewfilterclick;

            this._BarFilter.TabStop = false;
            this._BarFilter.DockSide = eDockSide.Top;


            this._BarFilter.DataGridView = hostControl;

            // As a child in the grid's Controls collection, the bar is drawn on the grid and moves
            // with it.
            hostControl.Controls.Add(this._BarFilter);

            // Setting Control hands the bar to the ControlContainerItem, which then hosts and lays
            // it out as the item's content.
            Control = this._BarFilter;

            // This flag is set last, so if any step above throws, a later call to Load starts
            // over.
            _Loaded = true;
        }

        private void onfilterchanged(object sender, EventArgs e)
        {
            OnFilterChanged();
        }

        private void ondeletefilterclick(object sender, EventArgs e)
        {
            OnDeleteFilterClick();
        }

        private void onaddnewfilterclick(object sender, EventArgs e)
        {
            OnAddNewFilterClick();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit dispose. The finalizer path goes
            // straight to the base class.
            if (disposing)
            {
                if (_BarFilter != null)
                {
                    _BarFilter.AddNewFilterClick -= onaddnewfilterclick;
                    _BarFilter.Dispose();
                    _BarFilter.FilterChanged -= onfilterchanged;
                    _BarFilter.DeleteFilterClick -= ondeletefilterclick;
                    _BarFilter = null;
                }
                // Only the reference to the grid is dropped here. The grid is not disposed,
                // because this item does not own it.
                _HostControl = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each On method is virtual so that a derived class can add to or replace the raising. It
        /// raises the event with this item as sender and empty event data, and does nothing when no
        /// handler is attached.
        /// </summary>
        protected virtual void OnDeleteFilterClick()
        {
            if (DeleteFilterClick != null)
            {
                DeleteFilterClick(this, new EventArgs());
            }
        }

        protected virtual void OnFilterChanged()
        {
            if (FilterChanged != null)
            {
                FilterChanged(this, new EventArgs());
            }
        }

        protected virtual void OnAddNewFilterClick()
        {
            if (AddNewFilterClick != null)
            {
                AddNewFilterClick(this, new EventArgs());
            }
        }
    }
}
