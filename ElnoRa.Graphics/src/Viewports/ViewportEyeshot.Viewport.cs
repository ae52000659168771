using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// The IGraphicViewport and IGraphicModeler members of the Eyeshot viewport, whose bodies did not
    /// come with the commit: written after ViewportGdi's and ValvoNia.UI.Cad's versions of the same
    /// members and what the pieces of this class and its subclasses call.
    /// </summary>
    public abstract partial class ViewportEyeshot
    {
        #region IGraphicViewport

        /// <summary>
        /// Runs only once: builds the viewports of the layout, docks the control hidden in its parent,
        /// applies the settings and the timer, then attaches the handlers.
        /// </summary>
        public virtual void InitializeViewport()
        {
            if (isInitialized)
                return;
            SetViewportLayout();
            Dock = DockStyle.Fill;
            Visible = false;
            Margin = new Padding(0);
            Padding = new Padding(0);
            UpdateControlStyle();
            SetTimer();
            HandleEvents();
            isInitialized = true;
        }

        /// <summary>
        /// Redraws the control and its viewports once it is created and initialized; zoomFit fits the
        /// entities first.
        /// </summary>
        public void RefreshViewport(bool zoomFit = false)
        {
            if (Created && isInitialized)
            {
                if (zoomFit)
                    ZoomFit();
                Invalidate();
                // viewportRefreshed is the store of the ViewportRefreshed event (ViewportEyeshot.ViewportToolbarClick.cs).
                viewportRefreshed?.Invoke(this, GetEventArgs());
            }
        }

        /// <summary>
        /// Removes the entities, blocks and labels; clearModel also drops the graphics the viewport holds.
        /// Any failure while clearing is swallowed.
        /// </summary>
        public virtual void ClearViewport(bool clearModel = false)
        {
            try
            {
                if (Entities != null && Entities.Count > 0)
                    Entities.Clear();
                if (Blocks != null && Blocks.Count > 0)
                    Blocks.Clear();
                if (Viewports != null)
                {
                    foreach (Viewport viewport in Viewports)
                    {
                        if (viewport.Labels != null && viewport.Labels.Count > 0)
                            viewport.Labels.Clear();
                    }
                }
                if (clearModel)
                    graphics = null;
                exception = null;
                RefreshViewport();
            }
            catch { }
        }

        public void ShowViewport()
        {
            if (tab != null)
            {
                Control panel = tab.GetPanel();
                if (panel != null && !Visible)
                {
                    if (!panel.Visible)
                        panel.Parent.Visible = true;
                    // Parented before it becomes visible, so it docks to fill the panel when first shown.
                    panel.Controls.Add(this);
                    Visible = true;
                }
            }
        }

        public void HideViewport()
        {
            if (tab != null)
            {
                Control panel = tab.GetPanel();
                if (panel != null)
                {
                    if (Visible)
                    {
                        // Cleared while still parented, so the refresh runs on a created control.
                        ClearViewport();
                        panel.Controls.Remove(this);
                        Visible = false;
                    }
                    else if (panel.Controls.Contains(this))
                    {
                        panel.Controls.Remove(this);
                        Visible = false;
                    }
                }
            }
        }

        /// <summary>Manager events are attached once the tab is known, because GetEventArgs reads the tab.</summary>
        public void SetTab(GraphicTab tab)
        {
            UnhandleManagerEvents();
            this.tab = tab;
            HandleManagerEvents();
        }

        /// <summary>The subclasses set their own camera; the base keeps the current one.</summary>
        public virtual void SetDefaultView(int vptIndex)
        {
        }

        /// <summary>Rotation only in 3D display, when that viewport lets the user rotate.</summary>
        public bool CanRotate(int vptIndex)
        {
            if (Viewports != null && vptIndex >= 0 && Viewports.Count > vptIndex)
                return (displayType & DisplayType.Display3D) != 0 && Viewports[vptIndex].Rotate.Enabled;
            return false;
        }

        public int GetActiveView()
        {
            return ActiveViewportIndex;
        }

        public IGraphicModeler GetModeler()
        {
            return this;
        }

        public void SetFocus()
        {
            Focus();
            isActivated = true;
        }

        public ViewportEventArgs GetEventArgs()
        {
            ViewportEventArgs args = new ViewportEventArgs();
            if (tab != null)
            {
                args.TabName = tab.Name;
                args.TabType = tab.Type;
            }
            args.ViewportName = name;
            args.ViewportType = type;
            args.ActiveViewport = this;
            args.DisplayType = displayType;
            if (manager != null)
            {
                args.ManagerType = manager.ManagerType;
                args.ControlType = manager.ControlType;
            }
            return args;
        }

        public void CopyToClipboard(Size size)
        {
            if (size.Width > 0 && size.Height > 0)
            {
                Bitmap bitmap = new Bitmap(size.Width, size.Height);
                DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                Clipboard.SetImage(bitmap);
                bitmap.Dispose();
            }
        }

        #endregion IGraphicViewport

        #region IGraphicModeler

        /// <summary>
        /// Does nothing before InitializeViewport. A hidden viewport is cleared; a visible one takes the
        /// graphics (through the timer when it is on, so only the last of a quick burst is drawn), and
        /// null clears it.
        /// </summary>
        public virtual void UpdateViewport(GraphicsObject graphics)
        {
            if (!isInitialized)
                return;
            if (!Visible)
            {
                ClearViewport();
                return;
            }
            if (graphics == null)
            {
                ClearViewport(true);
                return;
            }
            if (!useTimer || timer == null)
            {
                SetGraphics(graphics);
                return;
            }
            timer.Graphics = graphics;
            timer.Stop();
            timer.Start();
        }

        public virtual void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;
            if (update)
                UpdateViewport();
        }

        /// <summary>
        /// Reads the graphics into the work unit and starts it; without a work unit or graphics the
        /// viewport is cleared and the modeling ends at once.
        /// </summary>
        public virtual void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                if (IsModeling)
                {
                    AbortModeler();
                    force = true;
                }
                StartModeler();
                if (isAborting)
                {
                    ResetModeler();
                    return;
                }
                if (graphics != null && workUnit != null)
                {
                    RunModeler();
                    // False means no work was started, so no completion callback will close the modeler.
                    if (!workUnit.WorkAsync(graphics, force))
                    {
                        status = ModelerStatus.Completed;
                        EndModeler();
                    }
                }
                else
                {
                    ClearViewport(graphics == null);
                    status = ModelerStatus.Completed;
                    EndModeler();
                }
            }
            catch (Exception ex)
            {
                exception = new GraphicException(EntityErrorType.Unknown, ex);
                ClearViewport(true);
                status = ModelerStatus.Completed;
                EndModeler();
            }
        }

        /// <summary>Reads what the viewport draws from its graphics object; the CAD viewports override it.</summary>
        public virtual void GetGraphicsData()
        {
        }

        public void StartModeler()
        {
            status = ModelerStatus.Initializing;
            manager.Control.SetActiveViewport(Name);
        }

        /// <summary>Refreshes the viewport, raises ModelerCompleted and returns the status to Waiting.</summary>
        public void EndModeler()
        {
            RefreshViewport();
            OnModelerCompleted();
            ResetModeler();
        }

        public void RunModeler()
        {
            status = ModelerStatus.Modeling;
        }

        /// <summary>
        /// Blocks the UI thread, pumping messages, until the running job gives the status back; the
        /// job is cancelled once while it is modeling. A failed wait cannot leave the flag set.
        /// </summary>
        public void AbortModeler()
        {
            bool cancelled = false;
            try
            {
                if (IsModeling && !isAborting)
                {
                    isAborting = true;
                    while (status != ModelerStatus.Waiting)
                    {
                        if (!cancelled && status == ModelerStatus.Modeling)
                        {
                            CancelWork();
                            cancelled = true;
                        }
                        Application.DoEvents();
                    }
                }
            }
            catch { }
            isAborting = false;
        }

        public void ResetModeler()
        {
            isAborting = false;
            status = ModelerStatus.Waiting;
        }

        public virtual void SelectItem(Item item)
        {
        }

        public virtual void SelectItems(List<Item> items)
        {
        }

        public virtual void UnselectItems()
        {
        }

        #endregion IGraphicModeler

        #region Access rights

        /// <summary>The snap point under the mouse; null when there is none.</summary>
        protected Tuple<devDept.Geometry.Point3D, SnapPointType> CurrentSnapPoint => currentSnapPoint;

        protected devDept.Geometry.Point3D CurrentSnapPointLocation => currentSnapPoint?.Item1;

        /// <summary>The kind of the snap point under the mouse; Undefined when there is none.</summary>
        protected SnapPointType CurrentSnapPointType => currentSnapPoint != null ? currentSnapPoint.Item2 : SnapPointType.Undefined;

        /// <summary>The snap points of each kind that InitializeAnalysis sets up and the analysis fills.</summary>
        protected List<devDept.Geometry.Point3D> SnapEndPoints => snapPoints[SnapPointType.End];

        protected List<devDept.Geometry.Point3D> SnapMidPoints => snapPoints[SnapPointType.Mid];

        protected List<devDept.Geometry.Point3D> SnapCenterPoints => snapPoints[SnapPointType.Center];

        protected List<devDept.Geometry.Point3D> SnapPerpendicularPoints => snapPoints[SnapPointType.Perpendicular];

        protected List<devDept.Geometry.Point3D> SnapFreePoints => snapPoints[SnapPointType.Free];

        /// <summary>Whether snapping onto points of the kind is turned on.</summary>
        protected bool GetSnapPointTypeActivated(SnapPointType type)
        {
            switch (type)
            {
                case SnapPointType.End:
                    return ActivateSnapPointsEnd;
                case SnapPointType.Mid:
                    return ActivateSnapPointsMid;
                case SnapPointType.Center:
                    return ActivateSnapPointsCenter;
                case SnapPointType.Perpendicular:
                    return ActivateSnapPointsPerpendicular;
                case SnapPointType.Free:
                    return ActivateSnapPointsFree;
                default:
                    return false;
            }
        }

        /// <summary>Whether the points of the kind are shown; free points have no show option of their own and follow their activation.</summary>
        protected bool GetSnapPointTypeDisplayed(SnapPointType type)
        {
            switch (type)
            {
                case SnapPointType.End:
                    return ShowSnapPointsEnd;
                case SnapPointType.Mid:
                    return ShowSnapPointsMid;
                case SnapPointType.Center:
                    return ShowSnapPointsCenter;
                case SnapPointType.Perpendicular:
                    return ShowSnapPointsPerpendicular;
                case SnapPointType.Free:
                    return ActivateSnapPointsFree;
                default:
                    return false;
            }
        }

        // The 3D options by default; ViewportEyeshot2D reads and writes the 2D ones. Turning a snap
        // kind off drops the current snap point of that kind.

        public virtual bool AnalysisActivated
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Analysis; }
        }

        public virtual bool ActivateSnapPointsEnd
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsEnd; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsEnd = value;
                if (CurrentSnapPointType == SnapPointType.End && value == false)
                    currentSnapPoint = null;
            }
        }

        public virtual bool ShowSnapPointsEnd
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowSnapPointsEnd; }
            set { manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowSnapPointsEnd = value; }
        }

        public virtual bool ActivateSnapPointsMid
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsMid; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsMid = value;
                if (CurrentSnapPointType == SnapPointType.Mid && value == false)
                    currentSnapPoint = null;
            }
        }

        public virtual bool ShowSnapPointsMid
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowSnapPointsMid; }
            set { manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowSnapPointsMid = value; }
        }

        public virtual bool ActivateSnapPointsCenter
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsCenter; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsCenter = value;
                if (CurrentSnapPointType == SnapPointType.Center && value == false)
                    currentSnapPoint = null;
            }
        }

        public virtual bool ShowSnapPointsCenter
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowSnapPointsCenter; }
            set { manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowSnapPointsCenter = value; }
        }

        public virtual bool ActivateSnapPointsPerpendicular
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsPerpendicular; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsPerpendicular = value;
                if (CurrentSnapPointType == SnapPointType.Perpendicular && value == false)
                    currentSnapPoint = null;
            }
        }

        public virtual bool ShowSnapPointsPerpendicular
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowSnapPointsPerpendicular; }
            set { manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowSnapPointsPerpendicular = value; }
        }

        public virtual bool ActivateSnapPointsFree
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsFree; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSnapPointsFree = value;
                if (CurrentSnapPointType == SnapPointType.Free && value == false)
                    currentSnapPoint = null;
            }
        }

        #endregion Access rights
    }
}
