/*
 * Caches the 3D data of one table row (a Cam3D object, a graphics object and a graphics model) and
 * rebuilds them lazily through virtual update hooks, which each accessor calls after writing the
 * wanted update level into the update context. That context is the table's when the row belongs to
 * a table and the row's own otherwise, and a change event from it drops the caches. Update clears
 * everything and forces a rebuild, and Save runs deletions and then updates. Disposal only clears
 * the caches when a table is attached; otherwise it unsubscribes and releases everything once.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;

namespace NormeLin.Plm
{
    public abstract class Cam3DRowManager : SOLVEVAN_Cam3DRowManager, IHasCam3D
    {
        #region Lock
        protected object lockUpdate3D = new object();
        #endregion
        #region Events
        #endregion
        #region Properties
        SOLVEVAN_Cam3DRowItem row;
        public SOLVEVAN_Cam3DRowItem Row
        {
            get { return row; }
            protected set
            {
                row = value;
            }
        }
        SOLVEVAN_Cam3DTableManager table;
        public SOLVEVAN_Cam3DTableManager Table
        {
            get { return table; }
        }
        protected ValvoNia.Cad.Cam3D.Cam3D cam3D;
        public virtual Jalvavel.Graphics.GraphicsObject Graphics
        {
            get
            {
                // The requested level is written to Context, so with a table attached the table's
                // level is set.
                Context.Level = Cam3DUpdateLevel.Graphics;
                UpdateGraphics();
                return graphics;
            }
        }
        public virtual ValvoNia.Cad.Graphics.Model.GraphicsModel Model
        {
            get
            {
                Context.Level = Cam3DUpdateLevel.Graphics;
                UpdateGraphicsModel();
                return model;
            }
        }
        public virtual ValvoNia.Cad.Graphics.GraphicsData GraphicsData
        {
            get
            {
                Context.Level = Cam3DUpdateLevel.Graphics;
                UpdateGraphicsModel();
                // Returns null when no model was built.
                return model?.Datasource;
            }
        }
        public virtual ValvoNia.Cad.Cam3D.Cam3D Cam3D
        {
            get
            {
                Context.Level = Cam3DUpdateLevel.Cam3D;
                UpdateCam3D();
                return cam3D;
            }
        }
        /// <summary>
        /// Unlike Cam3D, this leaves Context.Level unchanged, so the rebuild runs at whatever level
        /// was last requested.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Cam3D CurrentCam3D
        {
            get
            {
                UpdateCam3D();
                return cam3D;
            }
        }
        bool disposed;
        protected Jalvavel.Graphics.GraphicsObject graphics;
        protected ValvoNia.Cad.Graphics.Model.GraphicsModel model;
        protected List<GraphicsEntity> entities;
        Cam3DUpdateContext context;

        /// <summary>
        /// With a table attached, this returns the table's context, and the private one made by the
        /// constructor goes unused until OnDispose disposes it; every level write, suspension check
        /// and event subscription goes through this property.
        /// </summary>
        public Cam3DUpdateContext Context => Table != null ? Table.Context : context;
        public bool Disposed => disposed;
        #endregion
        #region Abstract
        protected abstract void OnLoad();
        #endregion
        #region Constructors
        public Cam3DRowManager()
        {
            row = null;
            model = null;
            // Every constructor chain creates a private context here. The row constructor replaces
            // it when a non-null context is passed, and the table constructor keeps it even though
            // Context then reads the table's.
            context = new Cam3DUpdateContext(this);
            cam3D = null;
            graphics = null;
            table = null;
        }
        public Cam3DRowManager(SOLVEVAN_Cam3DRowItem row, Cam3DUpdateContext context = null) : this()
        {
            this.row = row;
            if (context != null)
            {
                this.context = context;
            }
            // Subscribing after the fields are assigned attaches the handler to the final context,
            // which is the passed one if it was non-null.
            Context.Cam3DUpdateContextChanged += Cam3DUpdateContextChangedHandler;
        }
        public Cam3DRowManager(SOLVEVAN_Cam3DRowItem row, SOLVEVAN_Cam3DTableManager table) : this()
        {
            this.row = row;
            this.table = table;
            Context.Cam3DUpdateContextChanged += Cam3DUpdateContextChangedHandler;
        }
        #endregion
        public void Load()
        {
            OnLoad();
        }
        public virtual void Clear()
        {
            cam3D = null;
            graphics = null;
            model = null;
        }
        // The form other-version pieces of the part rows call: the Cam3D at the level the context already has.
        public ValvoNia.Cad.Cam3D.Cam3D GetCam3D() => GetCam3D(Context.Level);

        public virtual ValvoNia.Cad.Cam3D.Cam3D GetCam3D(Cam3DUpdateLevel level)
        {
            Context.Level = level;
            UpdateCam3D();
            // For the three drawing levels the display data is built as well: the B-rep model when
            // Param.Display3DUseBReps is set and plain graphics otherwise. Any other level stops
            // after UpdateCam3D. For example, GetCam3D(Cam3DUpdateLevel.Entities) with B-reps off
            // runs UpdateCam3D and then UpdateGraphics.
            switch (Context.Level)
            {
                case Cam3DUpdateLevel.Graphics:
                case Cam3DUpdateLevel.Entities:
                case Cam3DUpdateLevel.Display:
                    if (Param.Display3DUseBReps)
                    {
                        UpdateGraphicsModel();
                    }
                    else
                    {
                        UpdateGraphics();
                    }
                    break;
            }
            return cam3D;
        }
        public virtual void Update(bool updateTable = false, bool initCheckingState = true, bool updateWeight = false)
        {
            if (!Context.SuspendUpdating)
            {
                // Caches and table state are cleared first so the forced UpdateCam3D starts from
                // nothing. Row must be non-null because it is notified without a check.
                Clear();
                Context.ClearTable();
                UpdateCam3D(true);
                Row.NotifyCam3DPropertyChanged();
            }
        }
        /// <summary>
        /// The base hooks do nothing, so unless a subclass overrides them or fills the fields some
        /// other way, the accessors return null.
        /// </summary>
        public virtual void UpdateCam3D(bool forceUpdate = false)
        {
        }
        public virtual void UpdateFromCam3D(ValvoNia.Cad.Cam3D.Cam3D newCam3D = null)
        {
        }
        public virtual void UpdateGraphics(bool forceUpdate = false)
        {
        }
        public virtual void UpdateGraphicsModel(bool forceUpdate = false)
        {
        }
        public virtual void Save()
        {
            // Checks Context, so suspension set on the table's context also stops saving.
            if (!Context.SuspendUpdating)
            {
                if (Row != null)
                {
                    // Deletions are saved before updates.
                    SaveDelete();
                    SaveUpdate();
                }
            }
        }
        public virtual void SaveDelete()
        {
        }
        public virtual void SaveUpdate()
        {
        }
        #region IDisposable
        /// <summary>
        /// With a table attached only the caches are dropped, so the handler stays subscribed and
        /// Disposed stays false. Only a row without a table is released through DisposeDeep.
        /// </summary>
        public void Dispose()
        {
            if (Table != null)
            {
                Clear();
            }
            else
            {
                DisposeDeep();
            }
        }
        protected virtual void Cam3DUpdateContextChangedHandler(object sender, EventArgs e)
        {
            // Any Cam3DUpdateContext raising the event clears the caches, so the next accessor
            // rebuilds them.
            if (sender != null)
            {
                if (sender is Cam3DUpdateContext)
                {
                    Clear();
                }
            }
        }
        protected virtual void OnDispose()
        {
            // Unsubscribing happens before table is nulled because Context still resolves to the
            // context the constructor subscribed to; nulling table first would make Context return
            // the private one instead.
            Context.Cam3DUpdateContextChanged -= Cam3DUpdateContextChangedHandler;
            if (context != null)
            {
                context.Dispose();
                context = null;
            }
            table = null;
            Row = null;
            Clear();
        }
        internal void DisposeDeep()
        {
            // A second deep dispose is ignored.
            if (disposed)
            {
                return;
            }
            OnDispose();
            // The flag is set only after OnDispose returns, so if OnDispose throws, a later call
            // runs it again.
            disposed = true;
        }
        #endregion
    }
}
