/*
 * Hosts a BarSort toolbar for one sort entry of a DataGridView inside a DotNetBar
 * ControlContainerItem. The constructor only stores the BarSortItem, and Load later builds the
 * bar, adds it to the grid's controls and makes it this item's hosted Control. Add, delete,
 * sort-change and move events from the bar are raised again with this container as sender, so
 * listeners receive the container instead of the inner bar. Dispose unhooks those handlers and
 * disposes the bar.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.NormeLinGridView.Sort
{
    internal class BarSortItemContainer : ControlContainerItem
    {
        #region Members

        /// <summary>
        /// Scales the bar's design-time size to the current DPI in Load.
        /// </summary>
        DpiManager _dpiManager= DpiManager.GetDefault();
        private DataGridView _gridView;
        private BarSort _barSort;
        /// <summary>
        /// Set at the end of Load so the bar is created, wired and added to the grid at most once.
        /// </summary>
        private bool _isLoaded;
        private BarSortItem _barSortItem;

        #endregion

        #region Events

        public event EventHandler AddNewClick;
        public event EventHandler DeleteClick;
        public event EventHandler SortChanged;
        public event EventHandler MoveUp;
        public event EventHandler MoveDown;

        #endregion

        #region Properties

        /// <summary>
        /// Returns default(SortDescription) while no bar exists, which is before Load and after
        /// Dispose.
        /// </summary>
        public SortDescription SortDescription
        {
            get
            {
                if (_barSort != null)
                    return _barSort.SortDesciption;
                return default(SortDescription);
            }
        }

        /// <summary>
        /// These enable flags forward straight to the bar, so Load must have run and Dispose must
        /// not have run, or reading or setting them dereferences a null bar.
        /// </summary>
        internal bool BtnDeleteEnable
        {
            get { return _barSort.BtnDeleteEnable; }
            set { _barSort.BtnDeleteEnable = value; }
        }

        internal bool BtnAddEnable
        {
            get { return _barSort.BtnAddEnable; }
            set { _barSort.BtnAddEnable = value; }
        }

        internal bool BtnMoveUpEnable
        {
            get { return _barSort.BtnMoveUpEnable; }
            set { _barSort.BtnMoveUpEnable = value; }
        }

        internal bool BtnMoveDownEnable
        {
            get { return _barSort.BtnMoveDownEnable; }
            set { _barSort.BtnMoveDownEnable = value; }
        }

        public BarSort BarSort
        {
            get { return _barSort; }
        }

        internal BarSortItem BarSortItem
        {
            get { return _barSortItem; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Throws ArgumentNullException for a null item, so BarSortItem is never null.
        /// </summary>
        public BarSortItemContainer(BarSortItem barSortItem)
        {
            if (barSortItem == null)
                throw new ArgumentNullException("barSortItem");

            CanCustomize = false;
            GlobalItem = false;
            _barSortItem = barSortItem;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Once loaded, later calls do nothing, even when they pass a different grid. The bar's
        /// handlers are attached before the bar is added to the grid.
        /// </summary>
        public void Load(DataGridView hostControl)
        {
            if (!_isLoaded)
            {
                this._gridView = hostControl;
                _barSort = new BarSort(this);
                _barSort.DataGridView = hostControl;
                _barSort.TabIndex = 4;
                _barSort.SortChanged += new EventHandler(SortChanged_Event);
                _barSort.DeleteClick += new EventHandler(DeleteClick_Event);
                _barSort.MoveUp += new EventHandler(MoveUp_Event);
                _barSort.MoveDown += new EventHandler(MoveDown_Event);
                _barSort.AddNewClick += new EventHandler(AddNewClicked_Event);
                // The 570 by 26 design size goes through the DPI manager, but the location is set
                // unscaled.
                _barSort.Size =_dpiManager.Get( new System.Drawing.Size(570, 26));
                _barSort.DockSide = eDockSide.Document;
                _barSort.Location = new Point(356, 212);
                _barSort.AntiAlias = true;
                _barSort.RoundCorners = false;
                _barSort.Stretch = true;
                _barSort.TabStop = false;
                _barSort.Text = "barSort";
                _barSort.Name = "barSort";
                _barSort.Style = eDotNetBarStyle.Office2013;

                // The bar is both a child of the grid and this item's Control.
                _gridView.Controls.Add(_barSort);
                Control = _barSort;

                _isLoaded = true;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Each handler only calls the matching protected virtual On method, so a derived class can
        /// change how the event is raised by overriding that method.
        /// </summary>
        private void SortChanged_Event(object sender, EventArgs e)
        {
            OnSortChanged();
        }

        private void DeleteClick_Event(object sender, EventArgs e)
        {
            OnDeleteClick();
        }

        private void AddNewClicked_Event(object sender, EventArgs e)
        {
            OnAddNewSortClick();
        }

        private void MoveUp_Event(object sender, EventArgs e)
        {
            OnMoveUp();
        }

        private void MoveDown_Event(object sender, EventArgs e)
        {
            OnMoveDown();
        }
        #endregion

        #region Event composers

        /// <summary>
        /// Each On method raises its event only when it has subscribers, with this container as
        /// sender and an empty EventArgs.
        /// </summary>
        protected virtual void OnMoveUp()
        {
            if (MoveUp != null)
            {
                MoveUp(this, new EventArgs());
            }
        }

        protected virtual void OnMoveDown()
        {
            if (MoveDown != null)
            {
                MoveDown(this, new EventArgs());
            }
        }

        protected virtual void OnDeleteClick()
        {
            if (DeleteClick != null)
            {
                DeleteClick(this, new EventArgs());
            }
        }

        protected virtual void OnSortChanged()
        {
            if (SortChanged != null)
            {
                SortChanged(this, new EventArgs());
            }
        }

        protected virtual void OnAddNewSortClick()
        {
            if (AddNewClick != null)
            {
                AddNewClick(this, new EventArgs());
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Removing handlers with new delegate instances works because delegates compare equal when
        /// they have the same target and method. Nulling the bar afterwards makes SortDescription
        /// return its default.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_barSort != null)
                {
                    _barSort.AddNewClick -= new EventHandler(AddNewClicked_Event);
                    _barSort.SortChanged -= new EventHandler(SortChanged_Event);
                    _barSort.DeleteClick -= new EventHandler(DeleteClick_Event);
                    _barSort.MoveDown -= new EventHandler(MoveDown_Event);
                    _barSort.MoveUp -= new EventHandler(MoveUp_Event);
                    _barSort.Dispose();
                    _barSort = null;
                }

                _gridView = null;
            }

            // Runs whether or not disposing is true, so the base item always takes part in
            // disposal.
            base.Dispose(disposing);
        }
        #endregion

    }
}
