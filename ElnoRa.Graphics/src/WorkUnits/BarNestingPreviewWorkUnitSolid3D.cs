/*
 * Runs the background 3D preview for bar nesting and keeps the resulting bar, stock, remains, part
 * and nesting solids and entities for other code to read through internal read-only properties.
 * DoWork names and registers its thread in the pool, runs the base work, then calls SetMode,
 * InitializeData, LoadGraphicsData and CheckGraphicsData in that order before choosing a modeling
 * path from the mode. Partial modeling takes two runs: the first step sets partialView to true and
 * the last step sets it back to false. InitializeData resets cached state only for None, Full and
 * PartialFirstStep, so a PartialLastStep run keeps what the first step built. Errors raised after
 * the base work are stored in the exception field instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Threading;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Fnc.Properties;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;
using Thread = System.Threading.Thread;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        #region Properties

        /// <summary>
        /// InitializeData sets most of these fields to null at the start of every run except
        /// PartialLastStep, so they hold results only for the current modeling pass.
        /// </summary>
        private SolidCollectionData _beamStockSolidCollectionData;
        private Dictionary<Int32, SolidCollectionData> _cornerSolidCollection;
        private Dictionary<Int32, SolidCollectionData> _endCutStockSolidCollections;
        private Dictionary<Int32, SolidCollectionData> _endCutSolidCollections;
        private Dictionary<Int32, SolidCollectionData> _endCutRemainSolidCollections;
        private Dictionary<Int32, SolidCollectionData> _isoMarkingCollections;
        private Dictionary<Int32, SolidCollectionData> _macroStockSolidCollectionDatas;
        private Dictionary<Int32, SolidCollectionData> _macroSolidCollection;
        private Dictionary<Int32, SolidCollectionData> _machinableSolidCollection;
        private Dictionary<Int32, SolidCollectionData> _cutRemainsSolidCollections;
        private Dictionary<Int32, SolidCollectionData> _nestingBarCollection;
        private Dictionary<Int32, SolidCollectionData> _nestingBarCollections;
        private Dictionary<Int32, CuttingItemData> _cuttingItems;
        /// <summary>
        /// Two levels of integer keys, each ending in a list of nesting items.
        /// </summary>
        private Dictionary<Int32, Dictionary<Int32, List<NestingItemData>>> _nestingItems;
        private BooleanData _unionData;
        private BooleanData _differenceData;
        private SolidData _solidProfilePath;
        private Matrix _barMatrix;
        private Matrix _stockMatrix;
        private List<Solid> _stock;
        private List<Solid> _remains;
        private Entity _endCut;
        private Dictionary<Int32, List<Solid>> _bars;
        private Dictionary<Int32, List<Solid>> _mainBars;
        private List<Solid> _cutScraps;
        private List<Solid> _macroScraps;
        private Dictionary<Int32, List<Solid>> _barRemains;
        private Dictionary<Int32, List<Solid>> _parts;
        /// <summary>
        /// Set to null together with the part collections by InitializeData.
        /// </summary>
        private Dictionary<Int32, Boolean> _showParts;
        private Dictionary<Int32, List<Entity>> _scribings;
        private Dictionary<Int32, List<Entity>> _leadcuts;
        private Dictionary<Int32, List<Entity>> _toolpaths;
        private Dictionary<Int32, List<Entity>> _holes;
        private Dictionary<Int32, List<Entity>> _millings;
        private Dictionary<Int32, List<Entity>> _markings;
        private Dictionary<Int32, List<Entity>> _macros;
        private Dictionary<Int32, Tuple<Int32, Int32, Int32, Int32>> _nestingPartItems;
        private Dictionary<Int32, List<Solid>> _nestingParts;
        private Dictionary<Int32, Matrix> _nestingPartMatrixes;
        private Dictionary<Int32, List<Entity>> _nestingScribings;
        private Dictionary<Int32, List<Entity>> _nestingLeadcuts;
        private Dictionary<Int32, List<Entity>> _nestingToolpaths;
        private Dictionary<Int32, List<Entity>> _nestingHoles;
        private Dictionary<Int32, List<Entity>> _nestingMillings;
        private Dictionary<Int32, List<Entity>> _nestingMarkings;
        private Dictionary<Int32, List<Entity>> _nestingMacros;
        private Dictionary<Int32, List<PartHole>> _partholes;
        /// <summary>
        /// InitializeData never resets these three fields, so their contents carry over from one
        /// run to the next.
        /// </summary>
        private List<GraphicsItem> _holesItems;
        private List<PartHoleProperties> _partHolesProperties;
        private List<GraphicLegendItem> _holesGraphicLegendItems;



        internal List<Solid> Stock
        {
            get { return _stock; }
        }

        internal Matrix BarMatrix
        {
            get { return _barMatrix; }
        }

        internal Matrix StockMatrix
        {
            get { return _stockMatrix; }
        }

        internal List<Solid> Remains
        {
            get { return _remains; }
        }

        internal Dictionary<Int32, List<Solid>> Bars
        {
            get { return _bars; }
        }

        /// <summary>
        /// Returns the first list among the Bars values in the dictionary's enumeration order;
        /// returns null when Bars is null or empty, or when that first list is null.
        /// </summary>
        internal List<Solid> MainBar
        {
            get
            {
                var plist = Bars;
                if (plist != null && plist.Count > 0)
                {
                    // The Count > 0 check above guarantees that this single MoveNext lands on an
                    // element, so its result is not tested.
                    IEnumerator<List<Solid>> enumerator = plist.Values.GetEnumerator();
                    enumerator.MoveNext();
                    if (enumerator.Current != null)
                        return enumerator.Current;
                }

                return null;
            }
        }

        internal Entity EndCut
        {
            get { return _endCut; }
        }

        internal List<Solid> CutScraps
        {
            get { return _cutScraps; }
        }

        internal List<Solid> MacroScraps
        {
            get { return _macroScraps; }
        }

        internal Dictionary<Int32, List<Solid>> Parts
        {
            get { return _parts; }
        }

        internal Dictionary<Int32, Tuple<Int32, Int32, Int32, Int32>> NestingPartItems
        {
            get { return _nestingPartItems; }
        }

        internal Dictionary<Int32, List<Solid>> NestingParts
        {
            get { return _nestingParts; }
        }

        internal Dictionary<Int32, List<Entity>> NestingScribings
        {
            get { return _nestingScribings; }
        }

        internal Dictionary<Int32, List<Entity>> NestingLeadcuts
        {
            get { return _nestingLeadcuts; }
        }

        internal Dictionary<Int32, List<Entity>> NestingToolpaths
        {
            get { return _nestingToolpaths; }
        }

        internal Dictionary<Int32, List<Entity>> NestingHoles
        {
            get { return _nestingHoles; }
        }

        internal Dictionary<Int32, List<Entity>> NestingMillings
        {
            get { return _nestingMillings; }
        }

        internal Dictionary<Int32, List<Entity>> NestingMarkings
        {
            get { return _nestingMarkings; }
        }

        internal Dictionary<Int32, List<Entity>> NestingMacros
        {
            get { return _nestingMacros; }
        }

        internal List<GraphicLegendItem> HolesLegends
        {
            get { return _holesGraphicLegendItems; }
        }
        #endregion

        /// <summary>
        /// Adds no state of its own; every field stays null until a run fills it.
        /// </summary>
        public BarNestingPreviewWorkUnitSolid3D(ViewportEyeshot3D viewport) : base(viewport)
        {
        }

        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // The thread is named and registered only when it has no name yet and the pool
                // keeps a thread list, so an already named thread is left alone.
                if (String.IsNullOrEmpty(Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
                {
                    Thread.CurrentThread.Name = "Bar nesting work unit solid 3D";
                    ThreadPool.AddThread(Thread.CurrentThread, ThreadType.PreviewWorkUnit);
                }
            }
            catch
            {
            }

            // Any exception thrown while naming or registering is swallowed above so that
            // registration can never stop the preview.
            try
            {
                base.DoWork(worker, doWorkEventArgs);
            }
            catch
            {
                // Unregisters the thread only if it carries the name set above, then rethrows; the
                // finally block further down is outside this try and does not run for this
                // failure.
                if (Thread.CurrentThread.Name == "Bar nesting work unit solid 3D")
                    ThreadPool.RemoveThread(Thread.CurrentThread);
                throw;
            }

            try
            {
                // SetMode must run first because InitializeData and the switch below both read
                // mode.
                SetMode();

                //Initialize all collections
                InitializeData();

                //Load each graphics data to their respectives collections
                if (LoadGraphicsData())
                {

                    //Check graphics data validity
                    if (CheckGraphicsData())
                    {

                        //Modeling performed
                        switch (mode)
                        {
                            // None runs no modeling at all, but the progress text is still set to
                            // the loaded message.
                            case ModelingMode.None:
                                break;

                            case ModelingMode.Full:
                                RunModeling();
                                break;

                            // Only this first step builds the partial model, and partialView stays
                            // true until a later PartialLastStep run clears it.
                            case ModelingMode.PartialFirstStep:
                                RunStartPartialModeling();
                                partialView = true;
                                break;

                            // The last step relies on the state kept from the first step, because
                            // InitializeData does not reset anything in this mode.
                            case ModelingMode.PartialLastStep:
                                RunEndPartialModeling();
                                partialView = false;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Invalid data and failed loading both throw the same error type with an
                        // empty message, and partialView is cleared so no half-finished partial
                        // view remains.
                        partialView = false;
                        throw new GraphicException(Jalvavel.Graphics.EntityErrorType.GraphicsDatatypeNotMatched, "");
                    }
                }
                else
                {
                    partialView = false;
                    throw new GraphicException(Jalvavel.Graphics.EntityErrorType.GraphicsDatatypeNotMatched, "");
                }

                // Reached only when no exception occurred; the text goes through
                // Traduction.TradWord before it is shown.
                SetProgressBarText(Traduction.TradWord("Preview loaded"));
                RefreshProgressBar();
            }
            catch (Exception ex)
            {
                // The exception is kept in the field for the caller instead of being rethrown, so
                // DoWork returns normally after a modeling failure.
                exception = ex;
            }
            finally
            {
                // The name check limits removal to a thread this method registered; a thread that
                // already had another name was never added here.
                if (Thread.CurrentThread.Name == "Bar nesting work unit solid 3D")
                    ThreadPool.RemoveThread(Thread.CurrentThread);
            }
        }

        /// <summary>
        /// Reports a change when the base comparison does; otherwise, if both the current and the
        /// new graphics are BarNestingObject, the result comes from that type's != operator, which
        /// is reference inequality unless the type overloads it.
        /// </summary>
        protected internal override bool GraphicsChanged(GraphicsObject graphics)
        {
            bool flag;
            flag = base.GraphicsChanged(graphics);
            // This check compares the field this.graphics with the parameter graphics, which share
            // a name.
            if (!flag && this.graphics is BarNestingObject && graphics is BarNestingObject)

            {
                BarNestingObject  graphic = (BarNestingObject)this.graphics;
                BarNestingObject barNestingObject = (BarNestingObject)graphics;
                return graphic != barNestingObject;
            }
            return flag;
        }

        /// <summary>
        /// Calls the base reset first and then clears this class's cached collections for the modes
        /// that begin a new model.
        /// </summary>
        protected internal override void InitializeData()
        {
            base.InitializeData();

            #region Full modeling mode
            // PartialLastStep is left out so the collections built by PartialFirstStep survive
            // into the second run.
            if (mode == ModelingMode.None || mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
            {
                //Initialize collections
                _beamStockSolidCollectionData = null;
                _cornerSolidCollection = null;
                _endCutStockSolidCollections = null;

                _isoMarkingCollections = null;
                _macroStockSolidCollectionDatas = null;
                _macroSolidCollection = null;
                _machinableSolidCollection = null;
                _cutRemainsSolidCollections = null;
                _solidProfilePath = null;

                _nestingBarCollection = null;
                _nestingBarCollections = null;

                _cuttingItems = null;
                _nestingItems = null;

                _unionData = null;
                _differenceData = null;

                #region Bar modeling

                _barMatrix = null;
                _stockMatrix = null;
                _stock = null;
                _endCut = null;
                _holes = null;

                _bars = null;
                _cutScraps = null;
                _barRemains = null;

                _endCutSolidCollections = null;
                _endCutRemainSolidCollections = null;
                #endregion

                #region Signs marking data
                _mainBars = null;
                _remains = null;
                _parts = null;
                _scribings = null;
                _leadcuts = null;
                _toolpaths = null;
                _millings = null;
                _markings = null;
                _macros = null;
                _macroScraps = null;
                _showParts = null;

                _nestingPartItems = null;

                _nestingParts = null;
                _nestingPartMatrixes = null;
                _nestingScribings = null;
                _nestingLeadcuts = null;
                _nestingToolpaths = null;
                _nestingHoles = null;
                _nestingMillings = null;
                _nestingMarkings = null;
                _nestingMacros = null;

                // The hole graphics items, hole properties and legend items are not cleared here.
                _partholes = null;
                #endregion
            }
            #endregion
        }
    }
}
