/*
 * Runs a 3D modelling job for one item of type T, with preview controls hosted on a dedicated STA
 * thread. The constructor that takes a flag starts that thread. The thread builds the preview
 * control, applies graphic options and builds viewports, then signals an event and runs a message
 * loop. OnRun reads the item from its arguments and waits for that signal. Under a lock, it then
 * marshals option setup, graphics and the subclass action onto the workspace's thread, checking
 * for cancellation between steps. Dispose takes the same lock to tear down both preview controls
 * on that thread before aborting it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot.Control;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;
using Jalvavel.Processes;
using LocalSettings = ValvoNia.Cad.LocalSettings;

namespace ValvoNia.Services.Cad.Modeler
{
    internal abstract class Modelling3DProcess<T> : ApplicationProcess where T : ICam3DItem
    {
        /// <summary>
        /// Item being modelled; filled by ReadParams or the Row setter, and OnRun refuses to
        /// proceed while it is null.
        /// </summary>
        protected T row;

        protected abstract void BuildViewports();

        protected PreviewControl control;
        protected ValvoNia.UI.Cad.Preview.PreviewControl brepPreviewControl;

        protected abstract void SetGraphics();
        protected abstract GraphicEntityErrorType CheckGraphics(GraphicsObject graphics);
        protected abstract void DoAction();

        public override string Name => "Modelling 3D";
        public override string Text => "Usinage 3D";

        public T Row
        {
            get => row;
            set => row = value;
        }

        /// <summary>
        /// Starts unsignalled; the modeler thread sets it once viewports exist or when it stops
        /// early on cancel.
        /// </summary>
        private readonly ManualResetEvent _event = new ManualResetEvent(false);
        private Thread thread;
        /// <summary>
        /// Shared by OnRun and Dispose so controls cannot be torn down while the action is running
        /// on them.
        /// </summary>
        private readonly object _syncObject = new object();
        protected bool BrepModeling;

        internal Modelling3DProcess()
        {
            BrepModeling = false;
        }

        internal Modelling3DProcess(bool brepModeling)
        {
            BrepModeling = brepModeling;
            InitModeler();
        }

        protected IGraphicViewport Viewport => control?.GetViewports()?.FirstOrDefault();

        protected ValvoNia.UI.Cad.Viewports.IGraphicViewport BrepViewport =>
            brepPreviewControl?.GetViewports()?.FirstOrDefault();

        /// <summary>
        /// With BrepModeling true the B-rep viewport is used, otherwise the preview control's first
        /// viewport; a viewport that is not a Workspace yields null and OnRun skips the work.
        /// </summary>
        private Workspace useWorkspace => BrepModeling ? BrepViewport as Workspace : Viewport as Workspace;

        /// <summary>
        /// Any exception, including cancellation and a missing item, is logged and reported through
        /// OnAborted instead of propagating; UpdateParams runs only when every step finished.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            try
            {
                OnLog(LogEventType.Info, "Démarrage du programme", "");

                ReadParams(param);

                OnStarted(Traduction.TradWord("Modelisation"));

                if (Cancel) throw new OperationCanceledException();

                if (row == null) throw new ArgumentNullException();

                SetRowType();

                // Blocks until the modeler thread has built the preview and viewports and set the
                // event. On cancel that thread sets the event and ends without a message loop.
                _event.WaitOne();

                if (Cancel) throw new OperationCanceledException();

                lock (_syncObject)
                {
                    Workspace mWorkspace = useWorkspace;
                    if (mWorkspace != null)
                    {
                        // Invoke runs the steps on the thread owning the workspace, which is the
                        // modeler thread pumping messages in Application.Run.
                        mWorkspace.Invoke(new Jalvavel.Processes.MethodInvoker(() =>
                        {
                            SetControlOptions();
                            // Each cancel check throws so the remaining steps are skipped and the
                            // outer catch reports the abort.
                            if (Cancel) throw new OperationCanceledException();
                            SetGraphics();
                            if (Cancel) throw new OperationCanceledException();
                            DoAction();
                            if (Cancel) throw new OperationCanceledException();
                            // Clearing after DoAction leaves the preview control empty once the
                            // action is done.
                            if (control != null) control.ClearGraphics();
                        }));
                    }
                }

                UpdateParams(param);
            }
            catch (Exception ex)
            {
                OnLog(ex, "Erreur");
                OnAborted(ex);
            }
        }

        public override void Dispose()
        {
            // Waits for any OnRun work in progress before releasing the controls.
            lock (_syncObject)
            {
                Workspace mWorkspace = (Workspace)Viewport;
                if (mWorkspace != null)
                {
                    mWorkspace.Invoke(new Jalvavel.Processes.MethodInvoker(() =>
                    {
                        if (control != null) control.ClearGraphics();
                        if (control != null) control.Deactivate();

                        if (control != null) control.Dispose();
                        control = null;

                        if (brepPreviewControl != null) brepPreviewControl.ClearDataSource();
                        if (brepPreviewControl != null) brepPreviewControl.Deactivate();

                        if (brepPreviewControl != null) brepPreviewControl.Dispose();
                        brepPreviewControl = null;
                    }));
                }
            }

            // Stopped only after the controls are released on it, since the Invoke above needs its
            // message loop.
            thread.Abort();
            base.Dispose();
            _event.Dispose();
        }

        protected virtual void BuildPreviewControls()
        {
            // Created on the calling thread, which is the modeler thread, so the control's handle
            // belongs to that thread.
            control = new PreviewControl();
            if (control != null)
            {
                control.Initialize();
                control.CreateControl();
                control.Size = new Size(300, 300);
            }
        }

        protected virtual void SetControlOptions()
        {
        }

        protected virtual void SetRowType()
        {
        }

        protected virtual void ReadParams(RunParam<object, object> param)
        {
            if (param == null) return;
            if (param.Args == null) return;
            // Only a List<object> is searched; any other argument shape leaves row unchanged.
            if (!(param.Args is List<object> bradavanArgs)) return;

            foreach (object parameter in bradavanArgs)
            {
                // The last matching argument wins, e.g. arguments [a, 5, b] with a and b of type T
                // leave row = b.
                if (parameter is T tiItem)
                    row = tiItem;
            }
        }

        protected virtual void UpdateParams(RunParam<object, object> param)
        {
        }

        protected void InitModeler()
        {
            thread = new Thread(RunModelerThread);
            thread.IsBackground = true;
            // WinForms controls need a single-threaded apartment; as a background thread it does
            // not keep the process alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        protected void SetBaseGraphicOptions()
        {
            if (control != null)
            {
                GraphicOptions graphicOptions = new GraphicOptions();
                GraphicControlOptions graphicUse = new GraphicControlOptions();
                graphicOptions.UseHardwareAcceleration = false;
                graphicOptions.ForceHardwareAcceleration = false;
                // The shared setting is filled only when absent, but this control always gets the
                // software-rendering options built here.
                if (LocalSettings.GraphicOptions == null) LocalSettings.GraphicOptions = graphicOptions;

                control.Options.SetOptions(graphicUse, graphicOptions, false);
                control.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous = false;
            }
        }

        private void RunModelerThread()
        {
            BuildPreviewControls();

            // The event is still set on cancel so OnRun does not wait forever; OnRun then throws
            // at its own cancel check.
            if (Cancel)
            {
                _event.Set();
                return;
            }

            SetBaseGraphicOptions();

            BuildViewports();

            if (Cancel)
            {
                _event.Set();
                return;
            }

            _event.Set();

            try
            {
                // With no form, this loop pumps the thread's messages so Invoke calls from OnRun
                // and Dispose can run here until the thread is stopped.
                Application.Run();
            }
            catch
            {
                // ignored
            }
        }
    }
}
