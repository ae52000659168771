/*
 * Handles input, repainting, equality and the modeling lifecycle of an abstract Eyeshot-based
 * viewport control. Keyboard and mouse handlers record state, send each mouse button to an
 * overridable per-button hook and then raise viewport events carrying GetEventArgs. UpdateViewport
 * passes new GraphicsData through SetData, either at once or through a timer when useTimer is set.
 * StartModeler, RunModeler and EndModeler move status through its stages, and AbortModeler pumps
 * Windows messages until status returns to zero. InitializeViewport must run first, because
 * UpdateViewport ignores every call until isInitialized is set.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Graphics;
using DevComponents.DotNetBar;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad.Viewports.Tabs;
using ValvoNia.UI.Cad.WorkUnits;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Events;
using System.Drawing;
using ValvoNia.UI.Cad.Engines;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
  public abstract partial class ViewportEyeshot :
    Engines.Eyeshot,
    IGraphicEvents,
    IGraphicModeler,
    IGraphicViewport,
    IGraphicEngine,
    IDisposable,
    IEquatable<IGraphicViewport>,
    IGraphicEyeshotModeler,
    IGraphicEyeshotViewport
  {
    /// <summary>
    /// Runs only once after isResized is set. The flag is cleared whether or not the rebuild
    /// happens.
    /// </summary>
    private void PaintAllHandler(object b, PaintEventArgs d)
    {
      if (isResized)
      {
        // Only a viewport docked directly in a PanelDockContainer and not hardware accelerated is
        // rebuilt. It is taken out of the container, its window handle is recreated, pending
        // messages are handled, and it is sized to the container before being added back.
        if (Parent != null && Parent is PanelDockContainer && !IsHardwareAccelerated)
        {
          PanelDockContainer pdc = (PanelDockContainer)Parent;
          pdc.Controls.Remove(this);
          RecreateHandle();
          Application.DoEvents();
          Size = pdc.Size;
          pdc.Controls.Add(this);
        }
        isResized = false;
      }
    }
    protected virtual void ViewportKeyDownHandler(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Only one key is tracked: a later key down replaces the earlier one, and any key up resets
      // it to None.
      currentPressedKey = e.KeyCode;
      if (jl != null)
        jl(this, new ValvoNia.UI.Cad.Events.ViewportKeyEventArgs(e, GetEventArgs()));
    }
    protected virtual void ViewportKeyUpHandler(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      currentPressedKey = System.Windows.Forms.Keys.None;
      if (jm != null)
        jm(this, new ValvoNia.UI.Cad.Events.ViewportKeyEventArgs(e, GetEventArgs()));
    }
    protected virtual void ViewportKeyPressHandler(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (jn != null)
        jn(this, new ValvoNia.UI.Cad.Events.ViewportKeyPressEventArgs(e, GetEventArgs()));
    }
    protected virtual void ViewportMouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      System.Windows.Forms.MouseButtons mb = e.Button;
      // The per-button hook runs before the ViewportMouseDown event is raised. Other buttons, such
      // as the extra buttons, skip the hooks but still raise the event.
      if (mb == System.Windows.Forms.MouseButtons.Left)
        ViewportLeftMouseDownHandler(sender, e);
      else if (mb == System.Windows.Forms.MouseButtons.Right)
        ViewportRightMouseDownHandler(sender, e);
      else if (mb == System.Windows.Forms.MouseButtons.Middle)
        ViewportMiddleMouseDownHandler(sender, e);
      if (ViewportMouseDown != null)
        ViewportMouseDown(this, new ValvoNia.UI.Cad.Events.ViewportMouseEventArgs(e, GetEventArgs()));
    }
    protected virtual void ViewportLeftMouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      ActiveViewport.ToolBar.Contains(e.Location);
    }
    protected virtual void ViewportMiddleMouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      ActiveViewport.ToolBar.Contains(e.Location);
    }
    protected virtual void ViewportRightMouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      ActiveViewport.ToolBar.Contains(e.Location);
    }
    protected virtual void ViewportMouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      System.Windows.Forms.MouseButtons mb = e.Button;
      if (mb == System.Windows.Forms.MouseButtons.Left)
        ViewportLeftMouseUpHandler(sender, e);
      else if (mb == System.Windows.Forms.MouseButtons.Right)
        ViewportRightMouseUpHandler(sender, e);
      else if (mb == System.Windows.Forms.MouseButtons.Middle)
        ViewportMiddleMouseUpHandler(sender, e);
      if (ViewportMouseUp != null)
        ViewportMouseUp(this, new ValvoNia.UI.Cad.Events.ViewportMouseEventArgs(e, GetEventArgs()));
    }
    protected virtual void ViewportLeftMouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
    }
    protected virtual void ViewportMiddleMouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
    }
    protected virtual void ViewportRightMouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
    }
    protected virtual void ViewportMouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      System.Windows.Forms.MouseButtons mb = default(System.Windows.Forms.MouseButtons);
      // mouseLocation is updated before the button hooks and subscribers run, so they all see the
      // current position.
      mouseLocation = e.Location;
      mb = e.Button;
      if (mb == System.Windows.Forms.MouseButtons.Left)
        ViewportLeftMouseMoveHandler(sender, e);
      else if (mb == System.Windows.Forms.MouseButtons.Right)
        ViewportRightMouseMoveHandler(sender, e);
      else if (mb == System.Windows.Forms.MouseButtons.Middle)
        ViewportMiddleMouseMoveHandler(sender, e);
      if (ViewportMouseMove != null)
        ViewportMouseMove(this, new ValvoNia.UI.Cad.Events.ViewportMouseEventArgs(e, GetEventArgs()));
      // Every mouse move paints the back buffer and swaps it, whether or not a button is held.
      base.PaintBackBuffer();
      base.SwapBuffers();
    }
    protected virtual void ViewportLeftMouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
    }
    protected virtual void ViewportMiddleMouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
    }
    protected virtual void ViewportRightMouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
    }
    protected virtual void ViewportMouseWheelHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (ViewportMouseWheel != null)
        ViewportMouseWheel(this, new ValvoNia.UI.Cad.Events.ViewportMouseEventArgs(e, GetEventArgs()));
    }
    protected virtual void ViewportMouseClickHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Taking focus on click lets the key handlers above receive the keys that follow.
      Focus();
      if (ViewportMouseClick != null)
        ViewportMouseClick(this, new ValvoNia.UI.Cad.Events.ViewportMouseEventArgs(e, GetEventArgs()));
    }
    protected virtual void ViewportMouseDoubleClickHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (jk != null)
        jk(this, new ValvoNia.UI.Cad.Events.ViewportMouseEventArgs(e, GetEventArgs()));
    }
    protected virtual void ModelerStartedHandler(object sender, ValvoNia.UI.Cad.Events.ViewportEventArgs e)
    {
    }
    protected virtual void ModelerCompletedHandler(object sender, ValvoNia.UI.Cad.Events.ViewportEventArgs e)
    {
    }
    public static bool operator ==(ViewportEyeshot left, ViewportEyeshot right)
    {
      // Both null gives true, exactly one null gives false. Otherwise two viewports are equal when
      // EngineType and Modeller match, whatever their data or state.
      if (((object)left == null ? 0 : 1) == 0)
      {
        if (((object)right == null ? 0 : 1) == 0)
          return true;
      }
      if (((object)left == null ? 0 : 1) == 0)
        return false;
      if (((object)right == null ? 0 : 1) == 0)
        return false;
      if (left.EngineType == right.EngineType && left.Modeller == right.Modeller)
        return true;
      else
        return false;
    }
    public static bool operator !=(ViewportEyeshot left, ViewportEyeshot right) => !(left == right);
    /// <summary>
    /// An argument that is not a ViewportEyeshot becomes null through the cast. It then never
    /// equals this non-null instance.
    /// </summary>
    public bool Equals(IGraphicViewport other) => this == (other as ViewportEyeshot);
    public override bool Equals(object other) => other is ViewportEyeshot && this == (ViewportEyeshot)other;
    /// <summary>
    /// Hashes the same two fields that == compares, so equal viewports hash alike. unchecked lets
    /// the multiply by 397 wrap on overflow instead of throwing.
    /// </summary>
    public override int GetHashCode() => unchecked((EngineType.GetHashCode() * 397) ^ Modeller.GetHashCode());
    public GraphicsData Data => data;
    public ModelerStatus Status => status;
    public bool IsAborting => isAborting;
    /// <summary>
    /// True for any status whose underlying value is not zero.
    /// </summary>
    public bool IsModeling => status != 0;
    public GraphicException Exception => exception;
    /// <summary>
    /// Order matters here. An uninitialized viewport ignores the call, and a hidden one is cleared
    /// and keeps the data without redrawing. A null value clears a visible viewport. Otherwise the
    /// data is applied at once, or handed to the timer.
    /// </summary>
    public void UpdateViewport(GraphicsData data)
    {
      if (!isInitialized)
        return;
      if (!Visible)
      {
        ClearViewport(false);
        SetData(data, false);
        return;
      }
      if (data == null)
      {
        ClearViewport(true);
        return;
      }
      if (!useTimer)
      {
        SetData(data, true);
        return;
      }
      // Only the latest data is kept on the timer. While it is running, each call stops and starts
      // it again, so a burst of calls ends in one update.
      timer.Data = data;
      if (!timer.Enabled)
      {
        timer.Start();
        return;
      }
      timer.Stop();
      timer.Start();
      return;
    }
    public virtual void SetData(GraphicsData data, bool update = true)
    {
      this.data = data;
      if (update)
      {
        UpdateViewport(false, true);
      }
    }
    public void StartModeler()
    {
      // Moves to Initializing and makes this the manager's active viewport. RunModeler then moves
      // to Starting.
      status = ModelerStatus.Initializing;
      manager.Control.SetActiveViewport(this);
    }
    public void EndModeler() {
      // An exception already recorded takes priority. A work unit's failure is wrapped only when
      // none exists.
      if (exception == null) {
        if (workUnit != null) {
          if (workUnit.Exception != null) {
            exception = new GraphicException(ModelingErrorType.ModelingError, workUnit.Exception);
          }
        }
      }
      RefreshViewport(doZoomFit);
      // doZoomFit is cleared after the refresh, so a requested zoom fit happens once only.
      if (doZoomFit) {
        doZoomFit = false;
      }
      // ResetModeler then leaves status at Idle and clears isAborting.
      status = ModelerStatus.Updated;
      ResetModeler();
    }
    public void RunModeler()
    {
      status = ModelerStatus.Starting;
    }
    public void AbortModeler()
    {
      bool waiting = default(bool);
      try
      {
        // The first caller sets isAborting and pumps messages until status returns to zero. It
        // aborts the work unit and cancels the base work once, the first time status is Modelling.
        if (IsModeling)
        {
          if (!isAborting)
          {
            isAborting = true;
            while (status != 0)
            {
              if (!waiting && status == ModelerStatus.Modelling)
              {
                if (WorkUnit != null)
                  WorkUnit.Abort();
                base.CancelWork();
                waiting = true;
              }
              System.Windows.Forms.Application.DoEvents();
            }
          }
          else
          {
            // A call made while an abort is already running, including one made from inside the
            // pumped messages, waits up to 1000 message pumps. If status is still nonzero after
            // that, it forces EndModeler.
            int i = 0;
            while (status != 0 && i < 1000)
            {
              System.Windows.Forms.Application.DoEvents();
              ++i;
            }
            if (status != 0)
              EndModeler();
          }
        }
      }
      catch
      {
      }
      // isAborting is cleared here even when the body threw, because any exception is caught and
      // discarded above.
      isAborting = false;
    }
    public void ResetModeler()
    {
      isAborting = false;
      status = ModelerStatus.Idle;
    }
    public System.Windows.Forms.Control Control => this;
    public ModellerType Modeller => modeller;
    public bool IsInitialized => isInitialized;
    public string Name
    {
      get
      {
        // A set name wins. Otherwise the name joins the enum names of engineType, modeller and
        // displayType, and any value not defined in its enum adds nothing.
        if (!string.IsNullOrEmpty(name))
        {
          return name;
        }
        return Enum.GetName(typeof(EngineType), engineType) + Enum.GetName(typeof(ModellerType), modeller) +
               Enum.GetName(typeof(DisplayType), displayType);
      }
    }
    public bool IsVisible => Visible;
    public bool IsActivated => isActivated;
    /// <summary>
    /// Setting this to true schedules the container rebuild in PaintAllHandler on the next paint.
    /// </summary>
    public bool IsResized { get { return isResized; } set { isResized = value; } }
    public GraphicTab Tab => tab;
    public virtual void InitializeViewport()
    {
      // Repeat calls do nothing once initialized.
      if (isInitialized)
        return;
      SetViews();
      Dock = System.Windows.Forms.DockStyle.Fill;
      base.SetAutoSizeMode(System.Windows.Forms.AutoSizeMode.GrowAndShrink);
      // The viewport starts hidden, so until it is shown UpdateViewport stores data without
      // drawing it.
      Visible = false;
      Margin = new Padding(0);
      Padding = new Padding(0);
      UpdateControlStyle();
      SetSettings();
      SetTimer();
      // Events are hooked last, and isInitialized is set only after all the setup above has run.
      HandleEvents();
      isInitialized = true;
    }
  }
}
