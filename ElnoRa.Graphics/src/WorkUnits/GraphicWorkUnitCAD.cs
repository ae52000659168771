/*
 * Loads CAD data into an Eyeshot viewport as a work unit and reports how each run ends through
 * events. WorkAsync or WorkSync start a run only when none is active and the graphics data changed
 * or force is set, then hand the unit to the viewport. DoWork resets state, runs the base work and
 * chains ReadGraphicsData, LoadGraphicsData, CheckGraphicsData and RunModeling, each gated on the
 * previous returning true; the base ReadGraphicsData returns false, so modeling happens only when
 * an override returns true and fills cadFile. RunModeling copies the file's styles, line types,
 * materials, layers, blocks and entities into the viewport, advancing shared progress counters and
 * checking for cancel or abort between items. WorkCompleted, WorkCancelled and WorkFailed clear
 * isRunning and raise one outcome event.
 */
using System;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Material = devDept.Graphics.Material;

using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Threading;
using ValvoNia.Cad;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Graphics;
using Jalvavel.Fnc;

using ThreadPool = ValvoNia.Base.Threading.ThreadPool;
using Thread = System.Threading.Thread;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;


namespace ElnoRa.Graphics.WorkUnits
{
    public abstract class GraphicWorkUnitCAD : devDept.Eyeshot.WorkUnit, IGraphicWorkUnitCAD, IGraphicWorkUnit, IDisposable
    {
        #region Attributes

        protected ViewportEyeshotCAD viewport;
        /// <summary>
        /// The graphics data of the last started run. Work stores it before starting, and
        /// GraphicsChanged compares new data against it to decide whether a redraw is needed.
        /// </summary>
        protected GraphicsObject graphics;
        /// <summary>
        /// Set to true by Work. DoWork only marks the run as running, captures the worker and its
        /// arguments, and runs the base work while it is true.
        /// </summary>
        protected bool work;
        /// <summary>
        /// Set by Abort and read by IsCanceled, so every cancel check also stops on an abort. Only
        /// the aborted branch of WorkCompleted clears it.
        /// </summary>
        protected bool isAborting;
        /// <summary>
        /// Set in DoWork when work is true and cleared by the completed, cancelled and failed
        /// callbacks. Work refuses to start a new run while it is true.
        /// </summary>
        protected bool isRunning;
        /// <summary>
        /// Kept together with doWorkEventArgs so that IsCanceled and RefreshProgressBar can reach
        /// the running worker from methods that don't receive it as a parameter.
        /// </summary>
        protected BackgroundWorker worker;
        protected DoWorkEventArgs doWorkEventArgs;
        protected MultiThreading multiThreading;

        /// <summary>
        /// Holds the exception caught in DoWork. WorkCompleted raises WorkUnitFailed instead of
        /// WorkUnitCompleted when it is non-null and no abort is pending.
        /// </summary>
        protected Exception exception;

        /// <summary>
        /// Progress state shared by the modeling steps: the current count, the total and the text
        /// sent with each report through RefreshProgressBar.
        /// </summary>
        protected int pgbCurrent;
        protected int pgbTotal;
        protected string pgbText;

        /// <summary>
        /// This class only clears it, in InitializeData. RunModeling does nothing while it is null
        /// or its GraphicsResult is false.
        /// </summary>
        protected ICadGraphicsFile cadFile;
        protected int entityIndex;

        #endregion

        #region Events

        public event EventHandler WorkUnitCompleted;

        public event EventHandler WorkUnitCancelled;

        public event EventHandler WorkUnitFailed;

        public event EventHandler WorkUnitAborted;

        public event EventHandler WorkUnitStarted;

        public event EventHandler CadFileRead;

        public event EventHandler CadFileLoaded;

        #endregion

        #region Properties

        internal ViewportEyeshotCAD Viewport => viewport;

        internal GraphicsObject Graphics => graphics;

        public Exception Exception => exception;

        internal bool IsRunning => isRunning;


        public ICadGraphicsFile CadFile => cadFile;

        public int EntityIndex => entityIndex;

        #endregion

        #region Constructor

        public GraphicWorkUnitCAD(ViewportEyeshotCAD viewport)
            : base()
        {
            this.viewport = viewport;

            pgbCurrent = 0;
            pgbTotal = 0;
            pgbText = string.Empty;

            doWorkEventArgs = null;
            worker = null;
            graphics = null;
            exception = null;
            isRunning = false;
            work = false;
            isAborting = false;

            // The helper is bound to the same viewport. Every addition to the viewport during
            // modeling goes through it.
            multiThreading = new MultiThreading(viewport);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Dispose the work unit
        /// </summary>
        public void Dispose()
        {
            // Drops the references to the viewport, worker, arguments and graphics.
            // RefreshProgressBar and RunModeling check viewport for null and skip their viewport
            // work without it.
            viewport = null;

            doWorkEventArgs = null;
            worker = null;
            graphics = null;
        }

        /// <summary>
        /// Calls the <see cref="ViewportEyeshotCAD.StartWork"/> method to run the work unit with data from the graphics object.
        /// </summary>
        /// <param name="graphics">the graphics data</param>
        /// <param name="force">force the work unit in case of the same graphics data</param>
        public bool WorkAsync(GraphicsObject graphics, bool force = false) { return Work(true, graphics, force); }

        /// <summary>
        /// Calls the <see cref="ViewportEyeshotCAD.DoWork"/> method to run the work unit with data from the graphics object.
        /// </summary>
        /// <param name="graphics">the graphics data</param>
        /// <param name="force">force the work unit in case of the same graphics data</param>
        public bool WorkSync(GraphicsObject graphics, bool force = false) { return Work(false, graphics, force); }

        /// <summary>
        /// Clears the graphics data for the work unit
        /// </summary>
        /// <param name="clearModel">Clears the model too.</param>
        public void Clear(bool clearModel = false)
        {
            // With graphics null, the next Work call sees a change in GraphicsChanged (null
            // against non-null) and starts even without force.
            graphics = null;
            exception = null;
        }

        /// <summary>
        /// Abort the worker thread
        /// </summary>
        public void Abort()
        {
            // Only raises the flag. The run stops at the next IsCanceled check: in DoWork around
            // the base work, between the RunModeling sections, and on each progress refresh.
            isAborting = true;
        }

        public virtual Transformation GetRevertedTransformation(ElementFace face, bool includeEntityTransform)
        {
            // Returns null here, so callers get no transformation unless a derived class overrides
            // this.
            return null;
        }

        #endregion

        #region Public WorkUnit Methods

        /// <inheritdoc/>
        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            // Names and registers the worker thread only once, when it has no name yet and the
            // pool list exists. Failures here are ignored so that registration can't stop the
            // work.
            try
            {
                if (string.IsNullOrEmpty(Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
                {
                    Thread.CurrentThread.Name = "GraphicWorkUnitGenerator";
                    ThreadPool.AddThread(Thread.CurrentThread, ThreadType.WorkUnit);
                }
            }
            catch { }

            try
            {
                InitializeData();

                // Without work the run skips the base work and the culture setting but still goes
                // through the read, load, check and model chain below.
                if (work)
                {
                    isRunning = true;

                    // Applies the application culture to this thread so that the translated
                    // progress texts and any culture-dependent parsing match the UI.
                    Thread.CurrentThread.CurrentCulture = Variables.Culture;

                    //RESETEA INFO DE LA EXCEPCIÓN
                    exception = null;

                    this.doWorkEventArgs = doWorkEventArgs;
                    this.worker = worker;

                    // An early return here still runs the finally block, so the thread is
                    // unregistered, but the closing progress text is skipped.
                    if (IsCanceled())
                        return;

                    base.DoWork(worker, doWorkEventArgs);

                    if (IsCanceled())
                        return;
                }

                // Each step runs only if the previous one returned true. With the base
                // ReadGraphicsData returning false, nothing is modeled.
                if (ReadGraphicsData())
                {
                    if (LoadGraphicsData())
                    {
                        if (CheckGraphicsData())
                        {
                            //Attaching graphics object
                            RunModeling();
                        }
                    }
                }

                /* SET FINISHED PROGRESS */
                SetProgressBarText(Traduction.TradWord("Finalizando..."));
                RefreshProgressBar();
            }
            catch (Exception exception)
            {
                // The exception is stored instead of rethrown, so the run ends normally and
                // WorkCompleted chooses between the failed and aborted events from this field.
                this.exception = exception;
            }
            finally
            {
                // Only threads named in the first block were registered, so only they are removed
                // here, including after an early return or an exception.
                if (Thread.CurrentThread.Name == "GraphicWorkUnitGenerator")
                    ThreadPool.RemoveThread(Thread.CurrentThread);
            }
        }

        /// <inheritdoc/>
        public override void WorkCompleted(object sender)
        {
            base.WorkCompleted(sender);

            isRunning = false;

            // An abort keeps its flag until this point. When
            // there is no abort and no exception, the run is completed, even if the modeling steps
            // returned early.
            if (!isAborting && exception == null)
            {
                OnWorkUnitCompleted();
                return;
            }

            // An abort takes priority over a stored exception: with both set, WorkUnitAborted is
            // raised and WorkUnitFailed is not.
            if (isAborting)
            {
                OnWorkUnitAborted();
                isAborting = false;
                return;
            }

            OnWorkUnitFailed();
        }

        /// <inheritdoc/>
        public override void WorkCancelled(object sender)
        {
            base.WorkCancelled(sender);

            isRunning = false;

            OnWorkUnitCancelled();
        }

        /// <inheritdoc/>
        public override void WorkFailed(object sender)
        {
            base.WorkFailed(sender);

            // The failed event is raised before isRunning is cleared, so its handlers still see
            // IsRunning as true.
            OnWorkUnitFailed();

            isRunning = false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each raiser invokes its event only when it has subscribers, with this unit as the sender
        /// and empty event arguments.
        /// </summary>
        private void OnWorkUnitStarted()
        {
            WorkUnitStarted?.Invoke(this, new EventArgs());
        }

        private void OnWorkUnitCompleted()
        {
            WorkUnitCompleted?.Invoke(this, new EventArgs());
        }

        private void OnWorkUnitAborted()
        {
            WorkUnitAborted?.Invoke(this, new EventArgs());
        }

        private void OnWorkUnitCancelled()
        {
            WorkUnitCancelled?.Invoke(this, new EventArgs());
        }

        private void OnWorkUnitFailed()
        {
            WorkUnitFailed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Triggered after the cad file is read
        /// </summary>
        protected void OnCadFileRead()
        {
            CadFileRead?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Triggered after the cad file is drawn
        /// </summary>
        protected void OnCadFileLoaded()
        {
            CadFileLoaded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Verifica si la unidad de trabajo está cancelada o abortada
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsCanceled()
        {
            // This leaves isAborting set as it reports the abort. A later WorkCompleted then sees
            // isAborting true, raises WorkUnitAborted and clears the flag.
            if (base.Cancelled(worker, doWorkEventArgs) || isAborting)
            {
                return true;
            }

            return false;
        }

        protected virtual bool Work(bool isASync, GraphicsObject graphics, bool force = false)
        {
            // Returns false without doing anything when a run is active, graphics is null, or the
            // data is unchanged and force is false. For example, calling WorkSync twice with the
            // same PartObject starts only the first call unless force is true.
            if (!isRunning)
            {
                if (graphics != null)
                {
                    var graphicsChanged = GraphicsChanged(graphics);

                    if (force || graphicsChanged)
                    {
                        // Listeners are told before the viewport is cleared, and the new graphics
                        // are stored before the viewport starts the run, so DoWork and later
                        // GraphicsChanged calls see the new data.
                        OnWorkUnitStarted();

                        viewport.ClearViewport(false);

                        work = true;

                        this.graphics = graphics;

                        // StartWork runs the unit in the background; DoWork runs it on the calling
                        // thread. Both lead to this class's DoWork and completion callbacks
                        // through the viewport.
                        if (isASync)
                            viewport.StartWork(this);
                        else
                            viewport.DoWork(this);

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Inicializa la barra de progreso
        /// </summary>
        /// <param name="total"></param>
        protected void InitializeProgressBar(int total)
        {
            // Resets the count to zero, so the next RefreshProgressBar skips its report until
            // UpdateProgressBar advances the count, unless the total is also zero.
            pgbCurrent = 0;
            pgbTotal = total;
            pgbText = string.Empty;
        }

        /// <summary>
        /// Asigna el texto de la barra de progreso
        /// </summary>
        /// <param name="text"></param>
        protected void SetProgressBarText(string text)
        {
            pgbText = text;
        }

        /// <summary>
        /// Inicializa la barra de progreso
        /// </summary>
        /// <param name="total"></param>
        /// <param name="text"></param>
        protected void InitializeProgressBar(int total, string text)
        {
            InitializeProgressBar(total);

            SetProgressBarText(text);
        }

        /// <summary>
        /// Incrementa y actualiza la barra de progreso
        /// </summary>
        protected bool UpdateProgressBar()
        {
            // Advances the count by one item before reporting. The modeling loops call it once per
            // item, including null or skipped items, so the count reaches the total computed in
            // RunModeling.
            pgbCurrent++;
            return RefreshProgressBar();
        }

        /// <summary>
        /// Actualiza la barra de progresso
        /// </summary>
        /// <returns></returns>
        protected bool RefreshProgressBar()
        {
            try
            {
                // Without a captured worker or a viewport, nothing is reported and only the cancel
                // state is returned.
                if (worker != null && viewport != null)
                {
                    // Reports only when the total is positive and at least one item is done, or
                    // when both are zero. With a total of 16 and a count of 0 the report is
                    // skipped; with 16 and 1 it is sent; with 0 and 3 it is skipped.
                    if ((pgbTotal > 0 && pgbCurrent > 0) || (pgbTotal == 0 && pgbCurrent == 0))
                    {
                        /* REPORTA EL PROGRESO*/
                        return UpdateProgressAndCheckCancelled(pgbCurrent, pgbTotal, pgbText, worker, doWorkEventArgs, false) && !IsCanceled();
                    }
                }
            }
            catch { }

            // Errors during the report are swallowed, and the result falls back to the cancel
            // state alone.
            return !IsCanceled();
        }

        /// <summary>
        /// Verifica si los datos de la forma son diferentes a los actuales
        /// el objetivo es que no dibuje si los datos de la forma son iguales
        /// </summary>
        /// <param name="graphics"></param>
        /// <returns></returns>
        protected internal virtual bool GraphicsChanged(GraphicsObject graphics)
        {
            // A change from no data to data, or from data to none, always counts as a change.
            if ((this.graphics == null && graphics != null) || (this.graphics != null && graphics == null))
            {
                return true;
            }

            if (this.graphics is PartObject && graphics is PartObject)
            {
                // Two PartObjects are compared with the != operator of PartObject. Any other pair
                // of non-null objects counts as unchanged, so such data is redrawn only when force
                // is set.
                var actual = (PartObject)this.graphics;
                var other = (PartObject)graphics;

                return actual != other;
            }

            return false;
        }

        /// <summary>
        /// Inicializa los datos necesarios para procesar la unidad de trabajo
        /// </summary>
        protected internal virtual void InitializeData()
        {
            // Runs at the start of every DoWork, so each run starts with no file, no exception and
            // empty progress, while the graphics stored by Work are kept.
            pgbCurrent = 0;
            pgbText = string.Empty;

            cadFile = null;
            exception = null;
            pgbTotal = 0;
        }

        /// <summary>
        /// Carga la información de graphics para ser modelada
        /// </summary>
        protected virtual bool ReadGraphicsData()
        {
            // Returning false stops DoWork before loading, checking and modeling. An override must
            // return true and fill cadFile for anything to be drawn.
            return false;
        }

        /// <summary>
        /// Carga la información de graphics para ser modelada
        /// </summary>
        protected virtual bool LoadGraphicsData()
        {
            return true;
        }

        /// <summary>
        /// Cheque si hay data en graphics para ser modelada
        /// </summary>
        protected virtual bool CheckGraphicsData()
        {
            return true;
        }

        /// <summary>
        /// Adds the text styles, line types, materials, layers, blocks and entities of the cad file to the viewport
        /// </summary>
        protected virtual void RunModeling()
        {
            //INITIALIZE PROGRESS BAR
            if (!RefreshProgressBar()) return;

            // The first refresh happens before these guards, so a cancel is seen even when there
            // is no viewport or file.
            if (viewport == null) return;

            if (cadFile == null) return;

            if (!cadFile.GraphicsResult) return;

            //CALCULANDO EL TOTAL DE ELEMENTOS PARA ACTUALIZAR LA BARRA
            pgbTotal += cadFile.GraphicsTextStyles?.Count > 0 ? cadFile.GraphicsTextStyles.Count : 0;
            pgbTotal += cadFile.GraphicsLineTypes?.Count > 0 ? cadFile.GraphicsLineTypes.Count : 0;
            pgbTotal += cadFile.GraphicsMaterials?.Count > 0 ? cadFile.GraphicsMaterials.Count : 0;
            pgbTotal += cadFile.GraphicsLayers?.Count > 0 ? cadFile.GraphicsLayers.Count : 0;
            pgbTotal += cadFile.GraphicsBlocks?.Count > 0 ? cadFile.GraphicsBlocks.Count : 0;
            pgbTotal += cadFile.GraphicsEntities?.Count > 0 ? cadFile.GraphicsEntities.Count : 0;

            //INICIA LA BARRA DE PROGRESO
            InitializeProgressBar(pgbTotal);

            // Maps the file's numeric unit directly to linearUnitsType. Enum.ToObject does not
            // check that the value is a defined member.
            viewport.ModelUnits = (linearUnitsType)Enum.ToObject(typeof(linearUnitsType), cadFile.GraphicsUnit);

            // Styles, line types, materials, layers and blocks are added before the entities that
            // can refer to them by name. A cancel between sections skips the rest, and
            // OnCadFileLoaded is raised only after all sections finish.
            AddTextStyles();

            if (IsCanceled()) { return; }
            
            AddLineTypes();

            if (IsCanceled()) { return; }
            
            AddMaterials();

            if (IsCanceled()) { return; }

            AddLayers();

            if (IsCanceled()) { return; }

            AddBlocks();

            if (IsCanceled()) { return; }

            AddEntities();

            if (IsCanceled()) { return; }
            
            OnCadFileLoaded();
        }

        private void AddTextStyles()
        {
            if (cadFile == null) return;

            if (cadFile.GraphicsTextStyles != null && cadFile.GraphicsTextStyles.Count > 0)
            {
                // In the first non-empty section the count is still zero, so the refresh below
                // skips its report and this text first appears with the first item's update.
                SetProgressBarText(Traduction.TradWord("Creando estilos de texto..."));

                if (!RefreshProgressBar()) { return; }

                try
                {
                    // The lambda captures the loop variable, which is a new variable for each
                    // iteration, so each call adds its own style even if the helper runs it later.
                    foreach (var style in cadFile.GraphicsTextStyles)
                    {
                        if (style != null)
                            if (style is TextStyle)
                                multiThreading.InvokeMethod(() => viewport.TextStyles.AddOrReplace(style as TextStyle));

                        // A false result ends the section early, and the following IsCanceled
                        // check in RunModeling ends the modeling.
                        if (UpdateProgressBar() == false) { return; }
                    }
                }
                catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "xj()", "En", false); }
            }
        }

        private void AddLineTypes()
        {
            if (cadFile == null) return;

            if (cadFile.GraphicsLineTypes != null && cadFile.GraphicsLineTypes.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("Creando estilos de líneas..."));

                if (!RefreshProgressBar()) { return; }

                try
                {
                    foreach (var pattern in cadFile.GraphicsLineTypes)
                    {
                        // Items that are null or not LineType are skipped but still counted, so
                        // the progress total stays consistent.
                        if (pattern != null)
                            if (pattern is LineType)
                                multiThreading.InvokeMethod(() => viewport.LineTypes.AddOrReplace(pattern as LineType));

                        // A false result ends the line types here, and RunModeling's next
                        // IsCanceled check stops the later sections.
                        if (UpdateProgressBar() == false) { return; }
                    }
                }
                catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "xk()", "En", false); }
            }
        }

        private void AddMaterials()
        {
            if (cadFile == null) return;

            if (cadFile.GraphicsMaterials != null && cadFile.GraphicsMaterials.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("Creando estilos de materiales..."));

                if (!RefreshProgressBar()) { return; }

                try
                {
                    foreach (var material in cadFile.GraphicsMaterials)
                    {
                        // Only Eyeshot graphics materials, taken from the alias at the top, are
                        // added. AddOrReplace means a material with an existing name replaces the
                        // viewport's one.
                        if (material != null)
                            if (material is Material)
                                multiThreading.InvokeMethod(() => viewport.Materials.AddOrReplace(material as Material));

                        // Each material, whether added or skipped, advances the count by one,
                        // keeping the bar in step with the total.
                        if (UpdateProgressBar() == false) { return; }
                    }
                }
                catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "xl()", "En", false); }
            }
        }

        private void AddLayers()
        {
            if (cadFile == null) return;

            if (cadFile.GraphicsLayers != null && cadFile.GraphicsLayers.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("Creando capas..."));

                if (!RefreshProgressBar()) { return; }

                try
                {
                    foreach (var layer in cadFile.GraphicsLayers)
                    {
                        if (layer != null)
                            if (layer is Layer)
                            {
                                // inverts the layer color when it is the background color

                                var color = (layer as Layer).Color;
                                {
                                    // color and bgColor both hold the layer's own color. It is
                                    // inverted only when it equals the first viewport's top
                                    // background color in ARGB, so a white layer on a white
                                    // background becomes black with full alpha (255 - 255 = 0 per
                                    // channel).
                                    var bgColor = ((Layer)layer).Color;

                                    if (color.ToArgb() == viewport.Viewports[0].Background.TopColor.ToArgb())
                                        ((Layer)layer).Color = Color.FromArgb(255 - bgColor.R, 255 - bgColor.G, 255 - bgColor.B);
                                }

                                // The layer object from the file is changed before it is added, so
                                // the inverted color is kept in cadFile as well as in the
                                // viewport.
                                multiThreading.InvokeMethod(() => viewport.Layers.AddOrReplace(layer as Layer));
                            }

                        // Every layer, added or skipped, advances the count by one before the
                        // cancel check.
                        if (UpdateProgressBar() == false) { return; }
                    }
                }
                catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "xm()", "En", false); }
            }
        }

        private void AddBlocks()
        {
            if (cadFile == null) return;

            if (cadFile.GraphicsBlocks != null && cadFile.GraphicsBlocks.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("Creando bloques..."));

                if (!RefreshProgressBar()) { return; }

                try
                {
                    foreach (var block in CadFile.GraphicsBlocks)
                    {
                        // A block whose name is already in viewport.Blocks is skipped, so blocks
                        // present before this run are kept. This differs from the AddOrReplace
                        // used for the earlier sections.
                        if (block != null)
                            if (block is Block)
                                if (viewport.Blocks.Where(b => b.Name == (block as Block).Name).Count() == 0)
                                    multiThreading.InvokeMethod(() => viewport.Blocks.Add(block as Block));

                        // Skipped and duplicate blocks still advance the count by one.
                        if (UpdateProgressBar() == false) { return; }
                    }
                }
                catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "xn()", "En", false); }
            }
        }

        private void AddEntities()
        {
            if (cadFile == null) return;

            if (cadFile.GraphicsEntities != null && cadFile.GraphicsEntities.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("Creando entidades..."));

                if (!RefreshProgressBar()) { return; }

                try
                {
                    foreach (var entity in CadFile.GraphicsEntities)
                    {
                        if (entity != null)
                            if (entity is Entity)
                            {
                                // inverts the entity color when it is the background color

                                var color = (entity as Entity).Color;

                                {
                                    // Uses the same inversion as the layers, applied to the
                                    // entity's own color and changing the entity in cadFile. An
                                    // entity whose color differs from the background top color
                                    // keeps it.
                                    if (color.ToArgb() == viewport.Viewports[0].Background.TopColor.ToArgb())
                                    {
                                        var bgColor = ((Entity)entity).Color;
                                        ((Entity)entity).Color = Color.FromArgb(255 - bgColor.R, 255 - bgColor.G, 255 - bgColor.B);
                                    }
                                }

                                // Entities are added with Add rather than AddOrReplace, so every
                                // entity of the file is appended to the viewport.
                                multiThreading.InvokeMethod(() => viewport.Entities.Add(entity as Entity));
                            }

                        // Every entity, added or skipped, advances the count by one before the
                        // cancel check.
                        if (UpdateProgressBar() == false) { return; }
                    }

                    // Refreshes the viewport once after all entities are added. It is skipped when
                    // the loop returns early on cancel or an exception.
                    multiThreading.InvokeMethod(RefreshViewport);
                }
                catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "xo()", "En", false); }
            }
        }

        private void RefreshViewport()
        {
            // Delegates to the viewport's own refresh. AddEntities calls it through
            // multiThreading, like the additions before it.
            viewport.RefreshViewport(true);
        }

        /// <inheritdoc/>
        long IGraphicWorkUnit.ExecutionTime => ExecutionTime;
        #endregion
    }
}
