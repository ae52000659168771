/*
 * Builds a Cam3D cutting model for one nest bar row, or for a cutting row that points at one,
 * using rows gathered in a shared update context. OnLoad picks the CAM text and registers the
 * tables the current update level needs, then derives the nesting type and whether subbars exist.
 * UpdateCam3D then creates one bar or plate cutting and fills it in order: it merges the stock
 * model, copies bar settings and the BAR_LOC beam result, loads the nesting, walks the nest items
 * recursively into subbars and merges each item's part model. The cam object and its text
 * camString are cached side by side, and replacing either calls the base Clear. Update writes the
 * CAM text back into BAR_CAM, and virtual bars get CAM text generated from database rows instead
 * of the stored bytes.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Part;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam;
using Jalvavel.Graphics;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using NormeLin.Plm.LinearNesting.Result;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Stl;
using NormeLin.Base.Project;
using NestingType = ValvoNia.Base.Enums.NestingType;

namespace NormeLin.Plm.Cam3D
{
    using PartContour = ValvoNia.Cad.Cam3D.Toolings.PartContour;
    using PlateNesting = ValvoNia.Cad.Cam3D.Optimizing.PlateNesting;
    /// <summary>
    /// Row manager for one bar cutting; the debugger display reads BAR_ID and NES_ID through a
    /// NestBar_Row cast of the underlying row, so it shows an error instead of values for any other
    /// row type.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("BAR_ID={((NormeLin.Plm.NestBar.NestBar_Row)this.row).BAR_ID}, NES_ID={((NormeLin.Plm.NestBar.NestBar_Row)this.row).NES_ID}")]
    public sealed class Cam3DNestBarRowManager : Cam3DRowManager
    {
        /// <summary>
        /// Bar or plate nesting type, set by OnLoad from the cutting item, from the Nesting context
        /// table or from a NES_TYP column on the row itself; when none of these applies it keeps
        /// its previous value, and UpdateCam3D adds a cutting only for Barre or Plate.
        /// </summary>
        private NestingType nestingType;
        /// <summary>
        /// Parsed CAM object, filled through the CamString setter (which parses text with Lire) or
        /// the Cam setter, and set back to null on dispose.
        /// </summary>
        private ValvoNia.Cad.Cam.CCam cam;
        /// <summary>
        /// Text form of the CAM as last stored by the CamString setter; it starts empty, and the
        /// Cam setter compares against it without refreshing it.
        /// </summary>
        private string camString = string.Empty;
        /// <summary>
        /// Set only when the manager is built from a CuttingItem row; when present it switches
        /// OnLoad, LoadStock and the subbar rule to the branches that use the cutting item's own
        /// rows instead of context tables.
        /// </summary>
        private NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting;
        /// <summary>
        /// Manager of the stock row, set by LoadStock either from the cutting item or from the
        /// Neststk context table, and read by AddStockCam3D.
        /// </summary>
        private Cam3DNeststkRowManager stockManager;
        /// <summary>
        /// Decides whether LoadBarItems descends into subbars; the cutting branch of OnLoad can set
        /// it to true or false, while the nest item branch only ever sets it to true.
        /// </summary>
        private bool hasSubbars;

        /// <summary>
        /// Holds the value set by the most recent OnLoad run.
        /// </summary>
        public NestingType NestingType
        {
            get { return nestingType; }
        }

        /// <summary>
        /// A hard cast, so a Row of another type throws InvalidCastException here, while NestBarRow
        /// below returns null for the same row.
        /// </summary>
        public NestBar_Base_Row NestBarBaseRow
        {
            get { return (NestBar_Base_Row)Row; }
        }

        public NestBar_Row NestBarRow
        {
            get { return Row as NestBar_Row; }
        }

        /// <summary>
        /// Returns null when the manager has no parent table; a parent of any other manager type
        /// makes the cast throw.
        /// </summary>
        public Cam3DNestBarTableManager PartTableManager
        {
            get { return Table != null ? (Cam3DNestBarTableManager)Table : null; }
        }

        public OptimizeCutting OptimizeCutting
        {
            get { return optimizeCutting; }
        }

        public Cam3DNeststkRowManager StockManager
        {
            // The stock manager is filled only as a side effect of building the 3D model, so the
            // first read triggers UpdateCam3D.
            get
            {
                if (stockManager == null)
                    UpdateCam3D();
                // The value can still be null after the build, for example when the context level
                // loads no stock, no stock row matches NST_ID, or the nesting type is neither
                // Barre nor Plate.
                return stockManager;
            }
        }

        public ValvoNia.Cad.Cam.CCam Cam
        {
            get
            {
                // Reading Cam forces the context level to Cam before loading, which can lower a
                // level that was set higher.
                if (cam == null)
                {
                    Context.Level = Cam3DUpdateLevel.CAM;
                    // OnLoad sets CamString, and with it cam, only when the context is at least at
                    // CAM level and can add tables.
                    Load();
                }
                // Stays null when the load did not reach the CAM branch, for example when the
                // context cannot add tables.
                return cam;
            }
            set
            {
                // Cam is compared by its written text. A value equal to the current text leaves
                // the state untouched, unless no cam was held yet. camString itself is not
                // refreshed by this setter.
                string toCompare = string.Empty;
                // A null value compares as empty text, so setting null while camString is empty
                // leaves cam as it is; with camString non-empty, null replaces cam and calls
                // Clear.
                if (value != null)
                    value.Ecrire(ref toCompare);
                // Example: with camString empty and no cam held, any non-null value is taken even
                // when it writes as empty text, because the second test is true.
                if (camString != toCompare || (cam == null && value != null))
                {
                    cam = value;
                    Clear();
                }
            }
        }

        public string CamString
        {
            get
            {
                // Returns camString only when a cam object exists after the load attempt;
                // otherwise the result is empty even if camString holds text.
                string cammie = string.Empty;

                // Load runs at whatever level the context already has, unlike the Cam getter,
                // which first forces the level to CAM.
                if (cam == null)
                    Load();
                if (cam != null)
                    cammie = camString;

                return cammie;
            }
            set
            {
                // A changed string rebuilds cam and clears the cached state. An equal empty string
                // still makes sure an empty cam exists.
                if (camString != value)
                {
                    // A fresh CCam is parsed from the new text, so any change made on the previous
                    // cam object is dropped.
                    cam = new Core.Cad.Cam.CCam();
                    cam.Lire(value);
                    camString = value;
                    Clear();
                    return;
                }

                // Reached only when the value equals camString, so here both are empty; an equal
                // non-empty value changes nothing at all.
                if (value == string.Empty)
                {
                    if (cam == null)
                        cam = new Core.Cad.Cam.CCam();

                    cam.Lire(value);
                }
            }
        }

        /// <summary>
        /// Leaves Row, optimizeCutting and the nesting type unset; they must be provided before a
        /// load.
        /// </summary>
        public Cam3DNestBarRowManager()
                : base()
        {
        }

        public Cam3DNestBarRowManager(SOLVEVAN_Cam3DRowItem row)
                : base(row)
        {
            // A cutting row is unwrapped to its NestBar row. Any other type besides Nestbar is
            // rejected.
            if (row.Type == Cam3DItemType.CuttingItem)
            {
                // The cutting item is kept for OnLoad and LoadStock, while Row is pointed at its
                // NestBar row so NestBarBaseRow reads bar columns.
                optimizeCutting = (OptimizeCutting)row;
                Row = optimizeCutting.NestBarRow;
            }
            else if (row.Type != Cam3DItemType.Nestbar)
                throw new ArgumentException("missmatch");
        }

        /// <summary>
        /// Same unwrapping of a cutting row as the one-argument constructor, with the parent table
        /// manager passed on to the base.
        /// </summary>
        public Cam3DNestBarRowManager(SOLVEVAN_Cam3DRowItem row, Cam3DNestBarTableManager parent)
                : base(row, parent)
        {
            if (row.Type == Cam3DItemType.CuttingItem)
            {
                optimizeCutting = (OptimizeCutting)row;
                Row = optimizeCutting.NestBarRow;
            }
            else if (row.Type != Cam3DItemType.Nestbar)
                throw new ArgumentException("missmatch");
        }

        protected override void OnDispose()
        {
            // Only the cam reference is dropped before the base dispose; camString keeps its text.
            cam = null;
            base.OnDispose();
        }

        /// <summary>
        /// Works in three phases: register the context tables the level needs, taken from the
        /// cutting item's rows or queried by NST_ID, NES_ID and BAR_ID; derive nestingType and
        /// hasSubbars from what the context holds; add a computed weight column to the nest item
        /// table. The queries are passed to AddLoadingTable as lambdas rather than run here.
        /// </summary>
        protected override void OnLoad()
        {
            // Cutting rows take their tables straight from the rows the cutting item already
            // references, with no factory queries.
            if (optimizeCutting != null)
            {
                if (Context.CanAddTables())
                {
                    if (Context.IsMinimumLevel(Cam3DUpdateLevel.CAM))
                    {
                        // The cutting item's text is set first and cleared afterwards for
                        // non-Standard states, so both assignments go through the CamString setter
                        // and its Clear.
                        CamString = optimizeCutting.GetStringCam(true);
                        // Cutting rows that are not in the Standard state get no CAM text at all.
                        // This differs from the branch below, where only Virtual rows get special
                        // handling.
                        if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_STATE)
                                    && (BarState)Enum.Parse(typeof(BarState), NestBarBaseRow.BAR_STATE.ToString()) != BarState.Standard
                                )
                        {
                            CamString = string.Empty;
                        }
                    }

                    // A context at exactly the Graphics level also registers the stock table,
                    // whatever IsMinimumLevel reports for Texture.
                    if (Context.Level == Cam3DUpdateLevel.Graphics || Context.IsMinimumLevel(Cam3DUpdateLevel.Texture))
                    {
                        // The stock table is the table that owns the cutting item's
                        // NestDorrevikRow, not a new query.
                        if (optimizeCutting.NestDorrevikRow != null)
                            Context.AddLoadingTable(Cam3DUpdateContextSource.Table_Neststk, () =>
                                {
                                    return (Neststk_Table)optimizeCutting.NestDorrevikRow.Table;
                                });
                    }

                    if (Context.Level == Cam3DUpdateLevel.Graphics || Context.IsMinimumLevel(Cam3DUpdateLevel.Alarm))
                    {
                        // The NestItem and Nestdet tables are taken from the first child's rows,
                        // so one table of each is registered however many children exist.
                        if (optimizeCutting.ChildRows != null)
                        {
                            Collection<OptimizeCuttingItem> childRows = optimizeCutting.ChildRows;
                            if (childRows != null && childRows.Count > 0)
                            {
                                OptimizeCuttingItem firstChild = childRows[0];
                                Context.AddLoadingTable(Cam3DUpdateContextSource.Table_NestItem, () =>
                                    {
                                        return (NestItem_Table)firstChild.NestItemRow.Table;
                                    });
                                Context.AddLoadingTable(Cam3DUpdateContextSource.Table_Nestdet, () =>
                                    {
                                        return (Nestdet_Table)firstChild.NestDetRow.Table;
                                    });
                            }
                        }
                        // The NestBar table is the one that already holds the cutting item's
                        // NestBar row.
                        if (optimizeCutting.NestBarRow != null)
                            Context.AddLoadingTable(Cam3DUpdateContextSource.Table_NestBar, () =>
                                {
                                    return (NestBar_Table)optimizeCutting.NestBarRow.Table;
                                });

                        if (optimizeCutting.OptimizeCuttingViewTable != null)
                        {
                            if (optimizeCutting.OptimizeCuttingViewTable.NestingRow != null)
                                Context.AddLoadingTable(Cam3DUpdateContextSource.Table_Nesting, () =>
                                    {
                                        return (Nesting_Table)optimizeCutting.OptimizeCuttingViewTable.NestingRow.Table;
                                    });
                        }
                    }
                }
            }
            else if (Context.CanAddTables())
            {
                // Stored bars read their CAM text from the BAR_CAM byte column; a missing
                // NestBarRow or a null BAR_CAM gives empty text.
                if (Context.IsMinimumLevel(Cam3DUpdateLevel.CAM))
                {
                    if (NestBarRow != null && !CompareFunctions.NullOrDbNull(NestBarRow.BAR_CAM))
                    {
                        CamString = CamHelper.GetCamString((byte[])NestBarRow.BAR_CAM);

                        // Virtual bars replace the stored CAM with text generated from the
                        // database, which makes several factory queries.
                        if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_STATE) && (BarState)Enum.Parse(typeof(BarState), NestBarBaseRow.BAR_STATE.ToString()) == BarState.Virtual)
                            CamString = CreateFiction_Virtual();
                    }
                    else
                    {
                        CamString = string.Empty;
                    }
                }

                if (Context.Level == Cam3DUpdateLevel.Graphics || Context.IsMinimumLevel(Cam3DUpdateLevel.Texture))
                {
                    // The -1 default makes an id that does not convert fail the test, so only ids
                    // of 0 or more are queried; subbars, whose NST_ID is null, register no stock
                    // table.
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.NST_ID) && ObjectExtensions.ToInt32(NestBarBaseRow.NST_ID, -1) > -1)
                        Context.AddLoadingTable(Cam3DUpdateContextSource.Table_Neststk, () =>
                            {
                                return Neststk_Factory.GetById(ObjectExtensions.ToInt32(NestBarBaseRow.NST_ID, 0));
                            });
                }
                if (Context.Level == Cam3DUpdateLevel.Graphics || Context.IsMinimumLevel(Cam3DUpdateLevel.Alarm))
                {
                    // Nestdet rows are loaded by nesting id, so AddNestingItem can find the part
                    // detail of any item of the nesting by NED_ID.
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.NES_ID) && ObjectExtensions.ToInt32(NestBarBaseRow.NES_ID, -1) > -1)
                        Context.AddLoadingTable(Cam3DUpdateContextSource.Table_Nestdet, () =>
                            {
                                return Nestdet_Factory.GetByNestingId(ObjectExtensions.ToInt32(NestBarBaseRow.NES_ID, 0), true);
                            });
                    // LoadBarItems later looks up subbar rows in this table by BAR_ID, and their
                    // items in the NestItem table registered below.
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_ID) && ObjectExtensions.ToInt32(NestBarBaseRow.BAR_ID, -1) > -1)
                        Context.AddLoadingTable(Cam3DUpdateContextSource.Table_NestBar, () =>
                            {
                                NestBar_Table barTable = NestBar_Factory.GetBarAndSubbarsById(ObjectExtensions.ToInt32(NestBarBaseRow.BAR_ID, 0));
                                // The key is set so that Rows.Find by BAR_ID works on this table.
                                barTable.SetPrimaryKey(new string[] { "BAR_ID" });
                                return barTable;
                            });
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_ID) && ObjectExtensions.ToInt32(NestBarBaseRow.BAR_ID, -1) > -1)
                        Context.AddLoadingTable(Cam3DUpdateContextSource.Table_NestItem, () =>
                            {
                                return NestItem_Factory.GetBarAndSubbarsById(ObjectExtensions.ToInt32(NestBarBaseRow.BAR_ID, 0));
                            });
                    // The nesting row is read below to set nestingType, and again by LoadNesting
                    // through Rows.Find.
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.NES_ID) && ObjectExtensions.ToInt32(NestBarBaseRow.NES_ID, -1) > -1)
                        Context.AddLoadingTable(Cam3DUpdateContextSource.Table_Nesting, () =>
                            {
                                return Nesting_Factory.GetById(ObjectExtensions.ToInt32(NestBarBaseRow.NES_ID, 0));
                            });
                }
            }

            // nestingType is taken from the cutting item when there is one, else from the Nesting
            // context table, else from a NES_TYP column on the row.
            if (optimizeCutting != null)
            {
                nestingType = optimizeCutting.GetNestingType();
            }
            else if (Context.ContainTable(Cam3DUpdateContextSource.Table_Nesting))
            {
                // A NES_ID that does not convert becomes 0 in the filter, so it can only match a
                // nesting whose id is 0.
                DataRow[] resNesting = Context.GetTable(Cam3DUpdateContextSource.Table_Nesting).Select(string.Format("NES_ID={0}", ObjectExtensions.ToInt32(NestBarBaseRow.NES_ID, 0)));
                if (resNesting != null && resNesting.Length > 0)
                {
                    // Only the first matching row is used, and NES_TYP is cast to NestingType by
                    // its integer value, with 0 when it does not convert.
                    Nesting_Row rowNesting = resNesting[0].ToSpRow<Nesting_Row>();
                    nestingType = (NestingType)Enum.ToObject(typeof(NestingType), ObjectExtensions.ToInt32(rowNesting.NES_TYP, 0));
                }
            }
            else if (NestBarBaseRow.ContainProperty("NES_TYP"))
            {
                //peut être stocké dans le row par certains d'entre eux
                nestingType = (NestingType)Enum.ToObject(typeof(NestingType), ObjectExtensions.ToInt32(NestBarBaseRow["NES_TYP"], 0));
            }

            // hasSubbars comes from the cutting item's BAR_STATE when there is a cutting item,
            // else from stump items in the NestItem context table; otherwise it keeps its current
            // value.
            if (optimizeCutting != null)
            {
                if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_STATE))
                {
                    BarState state = (BarState)Enum.Parse(typeof(BarState), NestBarBaseRow.BAR_STATE.ToString());
                    // For cutting rows, any state other than Standard is treated as having
                    // subbars.
                    hasSubbars = (state != BarState.Standard);
                }
            }
            else if (Context.ContainTable(Cam3DUpdateContextSource.Table_NestItem))
            {
                // The 0 default differs from the -1 used elsewhere, so a null BAR_ID cannot reach
                // here because of the null check.
                if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_ID) && ObjectExtensions.ToInt32(NestBarBaseRow.BAR_ID, 0) > -1)
                {
                    // Stumps are the items of other bars whose BAR_IDS points back at this bar
                    // with BAR_STATE 1. Finding any of them enables subbar descent.
                    DataRow[] resStump = Context.GetTable(Cam3DUpdateContextSource.Table_NestItem).Select("BAR_IDS=" + ObjectExtensions.ToInt32(NestBarBaseRow.BAR_ID, 0).ToString() + " AND BAR_STATE=1");
                    if (resStump != null && resStump.Length > 0)
                        hasSubbars = true;
                }
            }

            if (Context.ContainTable(Cam3DUpdateContextSource.Table_NestItem))
            {
                // A computed column is added only once per table, ITM_QTY times PCE_WEI typed as
                // int; it is shared by every manager that uses the context table.
                if (!Context.GetTable(Cam3DUpdateContextSource.Table_NestItem).Columns.Contains("ITM_TOT_PCE_WEI"))
                {
                    // Typed as int, so the ITM_QTY times PCE_WEI product is stored as an integer
                    // value rather than a fraction.
                    DataColumn dc = new DataColumn("ITM_TOT_PCE_WEI");
                    dc.DataType = typeof(int);
                    dc.Expression = "ITM_QTY*PCE_WEI";
                    Context.GetTable(Cam3DUpdateContextSource.Table_NestItem).Columns.Add(dc);
                }
            }
        }

        /// <summary>
        /// Steps run in dependency order. The stock must exist before FillCuttingNesting reads the
        /// stock profile item, and the nesting must be loaded before the bar items copy NestingId.
        /// CreateBarPart relies on Order set from BAR_IDT. The work is serialized by lockUpdate3D,
        /// and a nesting type other than Bar or Plate yields a model with no cutting.
        /// </summary>
        public override void UpdateCam3D(bool forceUpdate = false)
        {
            lock (lockUpdate3D)
            {
                // The model is rebuilt only when none exists or a rebuild is forced; otherwise the
                // call leaves the existing cam3D untouched.
                if (cam3D == null || forceUpdate)
                {
                    // A null row leaves cam3D as it was, possibly still null.
                    if (NestBarBaseRow != null)
                    {
                        // Load runs before the model is created so that nestingType, hasSubbars
                        // and the context tables are ready for the steps below.
                        Load();
                        // A new model replaces any earlier one, so a forced rebuild drops all
                        // cuttings, items and parts added before.
                        cam3D = new ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.Cutting);

                        CuttingNesting cuttingNesting = null;
                        // Any other nesting type leaves cuttingNesting null, and the model is then
                        // kept with no cutting at all.
                        if (nestingType == NestingType.Barre)
                            cuttingNesting = new BarNesting();
                        else if (nestingType == NestingType.Plate)
                            cuttingNesting = new PlateNesting();

                        if (cuttingNesting != null)
                        {
                            // The cutting is added first, so every later step reaches it as the
                            // root bar through Cuttings.GetFirst.
                            cam3D.Optimizing.Cuttings.Add(cuttingNesting);

                            if (Context.Level == Cam3DUpdateLevel.Graphics || Context.IsMinimumLevel(Cam3DUpdateLevel.Texture))
                                LoadStock();

                            if (Context.IsMinimumLevel(Cam3DUpdateLevel.Data))
                                FillCuttingNesting();

                            // The CAM text is handed to the bar nesting only when cam is a bar
                            // entity; plate nestings never receive it.
                            if (Context.IsMinimumLevel(Cam3DUpdateLevel.CAM) && nestingType == NestingType.Barre)
                            {
                                if (cam != null && cam.type == CamEntitee.Bar)
                                    ((BarNesting)cuttingNesting).CamString = CamString;
                            }

                            // UpdateConstructionProfile comes after LoadNestItems because it reads
                            // the part of the first nesting item.
                            if (Context.Level == Cam3DUpdateLevel.Graphics || Context.IsMinimumLevel(Cam3DUpdateLevel.Alarm))
                            {
                                LoadNesting();
                                LoadNestItems();
                                UpdateConstructionProfile();
                            }

                            // CreateBarPart builds its part only when the root cutting has a
                            // StockId above -1, which AddStockCam3D sets during LoadStock.
                            if (Context.IsMinimumLevel(Cam3DUpdateLevel.Graphics) && nestingType == NestingType.Barre)
                                CreateBarPart();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds graphics from the root cutting, building the model first when needed; a failure
        /// in either step leaves graphics null without rethrowing.
        /// </summary>
        public override void UpdateGraphics(bool forceUpdate = false)
        {
            if (graphics == null || forceUpdate)
            {
                if (NestBarBaseRow != null)
                {
                    // A plain Graphics level is raised to Complete, or to Full when forced, so
                    // that the model build loads enough data for drawing.
                    if (Context.Level == Cam3DUpdateLevel.Graphics)
                    {
                        // The raised level is written to the shared Context and is not restored
                        // when this method returns.
                        Context.Level = Cam3DUpdateLevel.Complete;
                        if (forceUpdate)
                            Context.Level = Cam3DUpdateLevel.Full;
                    }

                    if (forceUpdate || cam3D == null)
                    {
                        // A failed model build leaves cam3D null, so graphics stay null rather
                        // than the exception escaping.
                        try
                        {
                            UpdateCam3D(forceUpdate);
                        }
                        catch
                        {
                            cam3D = null;
                        }
                    }

                    // Only the first cutting, the root bar, is asked for graphics.
                    if (cam3D != null && cam3D.Optimizing.Cuttings != null && cam3D.Optimizing.Cuttings.Count > 0)
                    {
                        try
                        {
                            CuttingNesting cuttingNesting = cam3D.Optimizing.Cuttings.GetFirst();
                            graphics = cuttingNesting.GetGraphics(false);
                        }
                        catch
                        {
                            graphics = null;
                        }
                    }
                }
            }
        }

        public override void Update(bool updateTable = false, bool initCheckingState = true, bool updateWeight = false)
        {
            if (!Context.SuspendUpdating)
            {
                // Checking state is always reinitialized and weight is never updated here,
                // whatever the caller passes. The CAM text is written back as bytes.
                base.Update(updateTable, true, false);
                // Reading CamString here can itself trigger Load when cam is null, before the
                // bytes are written back.
                if (NestBarBaseRow != null)
                    NestBarBaseRow.BAR_CAM = CamHelper.GetCamBytes(CamString);
            }
        }

        /// <summary>
        /// Copies bar row settings onto the root cutting: order, quantity, validity, subbar flag
        /// and a profile item from the stock, then either the bar cutting parameters and the
        /// BAR_LOC beam result or, for plates, the GUID. Each value is copied only when its column
        /// is not null, so missing columns leave the cutting's own defaults.
        /// </summary>
        private void FillCuttingNesting()
        {
            if (cam3D != null && NestBarBaseRow != null && cam3D.Optimizing.Cuttings != null && cam3D.Optimizing.Cuttings.Count > 0)
            {
                CuttingNesting cuttingNesting = cam3D.Optimizing.Cuttings.GetFirst();

                // Order comes from BAR_IDT; CreateBarPart later builds the hidden part's name from
                // it.
                if (NestBarRow != null && !CompareFunctions.NullOrDbNull(NestBarRow.BAR_IDT))
                    cuttingNesting.Order = ObjectExtensions.ToInt32(NestBarRow.BAR_IDT, 0);

                // The null check uses the base row but the value is read from NestBarRow, so a
                // base row that is not a NestBar_Row throws here.
                if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_QTY))
                    cuttingNesting.Quantity = ObjectExtensions.ToInt32(NestBarRow.BAR_QTY, 0);

                // A bar is valid only when BAR_NEED_RECALC is 0 or less and BAR_LOC holds a value;
                // for example BAR_NEED_RECALC 1 gives IsValid false whatever BAR_LOC holds.
                if (NestBarRow != null && !CompareFunctions.NullOrDbNull(NestBarRow.BAR_NEED_RECALC))
                    cuttingNesting.IsValid = ObjectExtensions.ToInt32(NestBarRow.BAR_NEED_RECALC, 0) <= 0 && !CompareFunctions.NullOrDbNull(NestBarRow.BAR_LOC);

                // A bar without NST_ID is treated as a subbar; LoadBarItems later gives such
                // cuttings a copy of the root profile item.
                if (NestBarRow != null)
                    cuttingNesting.IsSubbar = CompareFunctions.NullOrDbNull(NestBarRow.NST_ID);

                // The cutting gets its own copy of the stock's profile item, added to the model
                // list and linked by its Id.
                NestingStock stock = cuttingNesting.GetStock();
                if (stock != null)
                {
                    CuttingProfileItem cuttingProfileItem = new CuttingProfileItem(stock.GetProfileItem());
                    cam3D.ProfileItems.CuttingProfileItems.Add(cuttingProfileItem);
                    cuttingNesting.ProfileItemId = cuttingProfileItem.Id;
                }

                // The bar parameters below map one BAR_ column each; numbers fall back to 0.0 and
                // booleans to false when a non-null value does not convert.
                if (nestingType == NestingType.Barre)
                {
                    BarNesting barNesting = (BarNesting)cuttingNesting;
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_STATE))
                        barNesting.State = (BarState)Enum.Parse(typeof(BarState), NestBarBaseRow.BAR_STATE.ToString());
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_CHU))
                        barNesting.ScrapLength = ObjectExtensions.ToDouble(NestBarRow.BAR_CHU, 0.0);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_SC))
                        barNesting.FirstCut = ObjectExtensions.ToDouble(NestBarRow.BAR_SC, 0.0);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_SP))
                        barNesting.EndScrap = ObjectExtensions.ToDouble(NestBarRow.BAR_SP, 0.0);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_SL))
                        barNesting.SawThickness = ObjectExtensions.ToDouble(NestBarRow.BAR_SL, 0.0);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_SRS))
                        barNesting.CutsDistance = ObjectExtensions.ToDouble(NestBarRow.BAR_SRS, 0.0);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_ASL))
                        barNesting.SawInFirstCut = ObjectExtensions.ToBoolean(NestBarRow.BAR_ASL, false);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_TEC))
                        barNesting.ScrapOnLeadingEdge = ObjectExtensions.ToBoolean(NestBarRow.BAR_TEC, false);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_R90))
                        barNesting.Rotation = ObjectExtensions.ToBoolean(NestBarRow.BAR_R90, false);
                    // UManagement falls back to FaceWeb when the stored value does not convert to
                    // the enum.
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_U_MGT))
                        barNesting.UManagement = ObjectExtensions.ToEnumType<UManagement>(NestBarRow.BAR_U_MGT, UManagement.FaceWeb);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_CHK_ANG))
                        barNesting.CheckAngle = ObjectExtensions.ToBoolean(NestBarRow.BAR_CHK_ANG, false);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_ANG_MAX))
                        barNesting.AngleMax = ObjectExtensions.ToDouble(NestBarRow.BAR_ANG_MAX, 0.0);
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_ANG_MIN))
                        barNesting.AngleMin = ObjectExtensions.ToDouble(NestBarRow.BAR_ANG_MIN, 0.0);

                    // BAR_LOC holds a serialized beam result; its position, length, end breaks and
                    // remains are copied onto the bar nesting.
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_LOC))
                    {
                        BeamResult beamResult = BeamResult.Deserialize(ObjectExtensions.ToString(NestBarBaseRow.BAR_LOC, string.Empty));
                        if (beamResult != null)
                        {
                            // The position is rounded to 0.01.
                            barNesting.LinearPosition = ValvoNia.Base.Tools.Math.Round(beamResult.LinearLocation, 0.01, false);

                            // The profile item length is taken from the beam result as is, without
                            // the 0.01 rounding applied to the position.
                            CuttingProfileItem barProfileItem = barNesting.GetCuttingProfileItem();
                            if (barProfileItem != null)
                                barProfileItem.Length = beamResult.Length;

                            // Each end break is copied field by field, with its type converted
                            // from the integer value stored in the beam result.
                            if (beamResult.FrontBreak != null)
                            {
                                NestingBreak frontBreak = new NestingBreak();
                                frontBreak.Type = (PartBreakType)Enum.ToObject(typeof(PartBreakType), beamResult.FrontBreak.Type);
                                frontBreak.Side = PartBreakSide.Front;
                                frontBreak.WebAngle = beamResult.FrontBreak.WebAngle;
                                frontBreak.FlangeAngle = beamResult.FrontBreak.FlangeAngle;
                                barNesting.NestingBreaks.Add(frontBreak);
                            }

                            if (beamResult.BackBreak != null)
                            {
                                NestingBreak backBreak = new NestingBreak();
                                backBreak.Type = (PartBreakType)Enum.ToObject(typeof(PartBreakType), beamResult.BackBreak.Type);
                                backBreak.Side = PartBreakSide.Back;
                                backBreak.WebAngle = beamResult.BackBreak.WebAngle;
                                backBreak.FlangeAngle = beamResult.BackBreak.FlangeAngle;
                                barNesting.NestingBreaks.Add(backBreak);
                            }

                            // Only Remain items become nesting remains here; Part items are turned
                            // into linear positions per nest item in AddNestingItem.
                            if (beamResult.Items != null)
                            {
                                foreach (BeamItem item in beamResult.Items)
                                {
                                    if (item.ItemType == BeamItemType.Remain)
                                    {
                                        RemainBeamItem remainItem = (RemainBeamItem)item;
                                        BarNestingRemain remain = new BarNestingRemain();
                                        remain.CuttingNestingId = cuttingNesting.Id;
                                        // The remain type is mapped by enum name, so RemainType
                                        // and NestingRemainType must share member names or Parse
                                        // throws.
                                        remain.Type = (NestingRemainType)Enum.Parse(typeof(NestingRemainType), Enum.GetName(typeof(RemainType), remainItem.RemainType));
                                        remain.IsScrap = remainItem.IsScrap;
                                        remain.LinearPosition = remainItem.LinearLocation;

                                        // Remains go into the model-wide NestingRemains list,
                                        // tagged with this cutting's Id, and are skipped when that
                                        // list is null.
                                        NestingRemains remains = cam3D.Optimizing.NestingRemains;
                                        if (remains != null)
                                            remains.Add(remain);
                                    }
                                }
                            }
                        }
                    }

                    // The embedded model is read only when BAR_IMA, BAR_ISO and BAR_IMA_FMT are
                    // all set and the format is above 0.
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_IMA)
                        && !CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_ISO)
                        && !CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_IMA_FMT)
                        && ObjectExtensions.ToInt32(NestBarBaseRow.BAR_IMA_FMT, 0) > 0)
                    {
                        try
                        {
                            // BAR_IMA is unzipped and turned into text before the format is
                            // checked, so the decode also runs for formats other than 1.
                            string stlContent = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])NestBarBaseRow.BAR_IMA));
                            // Only format 1, STL, is loaded. Unzip or decode errors are ignored
                            // and leave no CAD file.
                            if (ObjectExtensions.ToInt32(NestBarBaseRow.BAR_IMA_FMT, 0) == 1)
                                barNesting.CadFile = new StlFile(NestBarBaseRow.BAR_ID.ToString(), stlContent);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (nestingType == NestingType.Plate)
                {
                    // Plates carry only the GUID; none of the bar cutting parameters apply to
                    // them.
                    PlateNesting plateNesting = (PlateNesting)cuttingNesting;
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_GUID))
                        plateNesting.Guid = NestBarRow.BAR_GUID.ToString();
                }
            }
        }

        /// <summary>
        /// Finds the stock row manager, either from the cutting item's NestDorrevikRow or by NST_ID
        /// in the Neststk context table, and merges its model; when neither applies, stockManager
        /// keeps its previous value and nothing is merged.
        /// </summary>
        private void LoadStock()
        {
            if (cam3D != null && NestBarBaseRow != null && cam3D.Optimizing.Cuttings != null && cam3D.Optimizing.Cuttings.Count > 0)
            {
                //correspondance direct, donc le plus simple à utiliser
                if (optimizeCutting != null && optimizeCutting.NestDorrevikRow != null)
                {
                    stockManager = optimizeCutting.NestDorrevikRow.GetManager();
                    AddStockCam3D();
                    return;
                }

                if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.NST_ID) && Context.ContainTable(Cam3DUpdateContextSource.Table_Neststk))
                {
                    // Rows.Find requires the context table to have a primary key; the id is passed
                    // as an int, with 0 when NST_ID does not convert.
                    DataRow resPart = Context.GetTable(Cam3DUpdateContextSource.Table_Neststk).Rows.Find(ObjectExtensions.ToInt32(NestBarBaseRow.NST_ID, 0));
                    if (resPart != null)
                    {
                        // Context rows are SP_DataRow wrappers, and the typed row is read from
                        // their Row property.
                        Neststk_Row rowStock = (Neststk_Row)((SP_DataRow)resPart).Row;
                        if (rowStock != null)
                        {
                            stockManager = rowStock.GetManager();
                            AddStockCam3D();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the stock's model into this one and links the root cutting to it through the
        /// index returned by the merge.
        /// </summary>
        private void AddStockCam3D()
        {
            if (stockManager != null)
            {
                if (cam3D != null)
                {
                    // The stock model is requested at this context's level, and its graphics are
                    // updated only at Graphics level or above, which is what gives the clone below
                    // something to copy.
                    ValvoNia.Cad.Cam3D.Cam3D stockCam3D = stockManager.GetCam3D(Context.Level);
                    if (Context.IsMinimumLevel(Cam3DUpdateLevel.Graphics))
                    {
                        stockManager.UpdateGraphics();
                    }

                    // Stock and parts are merged into this model by AddCam3D, which returns an
                    // index, or -1 when nothing was added.
                    int stockNum = Cam3DManager.AddCam3D(cam3D, stockCam3D);
                    if (stockNum > -1)
                    {
                        CuttingNesting cuttingNesting = cam3D.Optimizing.Cuttings.GetFirst();
                        // StockId is the index returned by AddCam3D; GetStock and CreateBarPart
                        // depend on it.
                        cuttingNesting.StockId = stockNum;

                        NestingStock stock = cuttingNesting.GetStock();
                        if (stock != null)
                        {
                            if (stockManager.Graphics != null)
                            {
                                // The graphics are cloned so this model does not share its stock
                                // drawing object with the stock manager.
                                NestingStockObject stockGraphics = (NestingStockObject)stockManager.Graphics.Clone();
                                stock.SetGraphics(stockGraphics);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the Nesting row found by NES_ID into a model nesting and links the root cutting to
        /// it; a missing row or table leaves the cutting unlinked.
        /// </summary>
        private void LoadNesting()
        {
            if (cam3D != null)
            {
                if (NestBarBaseRow != null)
                {
                    if (cam3D.Optimizing.Cuttings != null)
                    {
                        if (cam3D.Optimizing.Cuttings.Count > 0)
                        {
                            CuttingNesting cuttingNesting = cam3D.Optimizing.Cuttings.GetFirst();
                            if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.NES_ID) && Context.ContainTable(Cam3DUpdateContextSource.Table_Nesting))
                            {
                                // Same Rows.Find lookup as for the stock, so the Nesting context
                                // table needs a primary key.
                                DataRow resNesting = Context.GetTable(Cam3DUpdateContextSource.Table_Nesting).Rows.Find(ObjectExtensions.ToInt32(NestBarBaseRow.NES_ID, 0));
                                if (resNesting != null)
                                {
                                    Nesting_Row nestingRow = (Nesting_Row)((SP_DataRow)resNesting).Row;
                                    if (nestingRow != null)
                                    {
                                        ValvoNia.Cad.Cam3D.Optimizing.Nesting nesti = (ValvoNia.Cad.Cam3D.Optimizing.Nesting)nestingRow.ToCam3D();
                                        if (nesti != null)
                                        {
                                            // An existing nesting slot is replaced in place;
                                            // otherwise the nesting is appended and linked to the
                                            // cutting.
                                            if (cuttingNesting.NestingId > -1)
                                            {
                                                // On reload the existing NestingId is used as the
                                                // index into Nestings, and the new nesting's own Id
                                                // is not copied onto the cutting.
                                                cam3D.Optimizing.Nestings[cuttingNesting.NestingId] = nesti;
                                                return;
                                            }

                                            cam3D.Optimizing.Nestings.Add(nesti);
                                            cuttingNesting.NestingId = nesti.Id;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the item walk only when both the NestItem and NestBar tables are in the context;
        /// the call with no upper row handles the root bar.
        /// </summary>
        private void LoadNestItems()
        {
            if (cam3D != null)
            {
                if (NestBarBaseRow != null)
                {
                    if (cam3D.Optimizing.Cuttings != null)
                    {
                        if (cam3D.Optimizing.Cuttings.Count > 0 && Context.ContainTable(Cam3DUpdateContextSource.Table_NestItem))
                        {
                            if (Context.ContainTable(Cam3DUpdateContextSource.Table_NestBar))
                            {
                                LoadBarItems(null, -1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is recursive. The top-level call, with aUpperRow null, walks the root bar's
        /// items in BAR_IDT order and adds plain items directly. Items that carry BAR_IDS recurse
        /// into their subbar. The subbar is added as its own cutting, its items are attached, and
        /// the item that points to it is added to the parent cutting with the subbar id.
        /// </summary>
        private void LoadBarItems(NestItem_Row aUpperRow = null, int aCuttingId = -1)
        {
            // Every call, recursive ones included, tests this manager's root BAR_ID, not the
            // subbar's.
            if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_ID))
            {
                if (cam3D != null)
                {
                    if (NestBarBaseRow != null)
                    {
                        if (cam3D.Optimizing.Cuttings != null)
                        {
                            if (cam3D.Optimizing.Cuttings.Count > 0)
                            {
                                // cuttingNesting is the root bar at every depth, because subbar
                                // cuttings are appended after it and never become the first.
                                CuttingNesting cuttingNesting = cam3D.Optimizing.Cuttings.GetFirst();
                                if (aUpperRow == null)
                                {
                                    BeamResult br = null;
                                    // Only bar nestings read the beam result; for plates br stays
                                    // null and AddNestingItem adds no linear positions.
                                    if (nestingType == NestingType.Barre)
                                    {
                                        if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_LOC))
                                            br = BeamResult.Deserialize(ObjectExtensions.ToString(NestBarBaseRow.BAR_LOC, string.Empty));
                                    }
                                    // Items are read in BAR_IDT order, so nesting items are added
                                    // to the cutting in that order.
                                    DataRow[] resNestItems = Context.GetTable(Cam3DUpdateContextSource.Table_NestItem).Select(
                                        "BAR_ID=" + ObjectExtensions.ToInt32(NestBarBaseRow.BAR_ID, 0).ToString()
                                        , "BAR_IDT ASC");
                                    if (resNestItems != null)
                                    {
                                        if (resNestItems.Length > 0)
                                        {
                                            for (int i = 0; i < resNestItems.Length; i++)
                                            {
                                                NestItem_Row rowNestItem = resNestItems[i].ToSpRow<NestItem_Row>();
                                                // A non-null BAR_IDS marks an item that stands for a
                                                // subbar; it is passed down with the root cutting id
                                                // instead of being added here.
                                                if (rowNestItem.BAR_IDS != DBNull.Value)
                                                {
                                                    LoadBarItems(rowNestItem, cuttingNesting.Id);
                                                }
                                                else
                                                {
                                                    AddNestingItem(rowNestItem, cuttingNesting, br);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (hasSubbars && !CompareFunctions.NullOrDbNull(aUpperRow.BAR_IDS))
                                {
                                    if (Context.ContainTable(Cam3DUpdateContextSource.Table_NestBar))
                                    {
                                        // The subbar row is the NestBar row whose BAR_ID equals
                                        // the item's BAR_IDS, found with Select rather than
                                        // Rows.Find.
                                        DataRow resPart = Context.GetTable(Cam3DUpdateContextSource.Table_NestBar).Select("BAR_ID=" + ObjectExtensions.ToInt32(aUpperRow.BAR_IDS, 0).ToString()).FirstOrDefault();
                                        if (resPart != null)
                                        {
                                            NestBar_Row rowStumpBar = (NestBar_Row)((SP_DataRow)resPart).Row;
                                            if (rowStumpBar != null)
                                            {
                                                // The subbar becomes a separate cutting, converted
                                                // with the root's nesting type.
                                                CuttingNesting stumpCuttingNesting = (CuttingNesting)rowStumpBar.ToCam3D(this.nestingType);
                                                if (stumpCuttingNesting != null)
                                                {
                                                    // It takes the root cutting's NestingId, the only
                                                    // nesting LoadNesting links.
                                                    stumpCuttingNesting.NestingId = cuttingNesting.NestingId;
                                                    cam3D.Optimizing.Cuttings.Add(stumpCuttingNesting);

                                                    CuttingProfileItem stumpProfileItem = null;
                                                    // A subbar has no stock (NST_ID is null), so it gets
                                                    // a copy of the root bar's profile item. Its length
                                                    // is then replaced by its own beam result length.
                                                    if (stumpCuttingNesting.IsSubbar)
                                                    {
                                                        CuttingNesting cuttingNestingRoot = cuttingNesting.GetRootBar();
                                                        if (cuttingNestingRoot != null)
                                                        {
                                                            CuttingProfileItem rootProfileItem = cuttingNestingRoot.GetCuttingProfileItem();
                                                            if (rootProfileItem != null)
                                                            {
                                                                stumpProfileItem = new CuttingProfileItem(rootProfileItem);
                                                                cam3D.ProfileItems.CuttingProfileItems.Add(stumpProfileItem);
                                                                stumpCuttingNesting.ProfileItemId = stumpProfileItem.Id;
                                                            }
                                                        }
                                                    }

                                                    BeamResult stumpBeamResult = null;
                                                    if (nestingType == NestingType.Barre)
                                                    {
                                                        if (!CompareFunctions.NullOrDbNull(rowStumpBar.BAR_LOC))
                                                        {
                                                            stumpBeamResult = BeamResult.Deserialize(ObjectExtensions.ToString(rowStumpBar.BAR_LOC, string.Empty));
                                                            // When a subbar's BAR_LOC does not deserialize,
                                                            // stumpBeamResult is null and reading its Length
                                                            // throws.
                                                            if (stumpProfileItem != null)
                                                                stumpProfileItem.Length = stumpBeamResult.Length;
                                                        }
                                                    }

                                                    // Only the first level of recursion passes
                                                    // aCuttingId. Deeper subbars reached from the call
                                                    // below get -1, so their pointing items are not
                                                    // added to a parent cutting.
                                                    if (aCuttingId > -1)
                                                    {
                                                        BeamResult parentBeamResult = null;
                                                        // The parent beam result comes from the bar named by
                                                        // the pointing item's BAR_ID, so the item's
                                                        // positions are read from the bar that holds it.
                                                        DataRow resParent = Context.GetTable(Cam3DUpdateContextSource.Table_NestBar).Select("BAR_ID=" + ObjectExtensions.ToInt32(aUpperRow.BAR_ID, 0).ToString()).FirstOrDefault();
                                                        if (resParent != null)
                                                        {
                                                            NestBar_Row rowParentBar = (NestBar_Row)((SP_DataRow)resParent).Row;
                                                            if (rowParentBar != null)
                                                            {
                                                                if (!CompareFunctions.NullOrDbNull(rowParentBar.BAR_LOC))
                                                                    parentBeamResult = BeamResult.Deserialize(ObjectExtensions.ToString(rowParentBar.BAR_LOC, string.Empty));
                                                            }
                                                        }

                                                        // The parent is found by the cutting id passed in,
                                                        // which at the first level is the root cutting's Id.
                                                        CuttingNesting parentCuttingNesting = cam3D.Optimizing.Cuttings.GetItemById(aCuttingId);
                                                        if (parentCuttingNesting != null)
                                                        {
                                                            // The pointing item is added to the parent with the
                                                            // subbar's cutting id, which becomes its
                                                            // CuttingSubbarId.
                                                            AddNestingItem(aUpperRow, parentCuttingNesting, parentBeamResult, stumpCuttingNesting.Id);
                                                        }
                                                    }

                                                    if (!CompareFunctions.NullOrDbNull(rowStumpBar.BAR_ID))
                                                    {
                                                        // All items of the subbar are added to the subbar
                                                        // cutting, including those that point to deeper
                                                        // subbars.
                                                        DataRow[] resNestItems = Context.GetTable(Cam3DUpdateContextSource.Table_NestItem).Select(
                                                            string.Format("BAR_ID={0}", ObjectExtensions.ToInt32(rowStumpBar.BAR_ID, 0))
                                                            , "BAR_IDT ASC");
                                                        if (resNestItems != null)
                                                        {
                                                            if (resNestItems.Length > 0)
                                                            {
                                                                for (int j = 0; j < resNestItems.Length; j++)
                                                                {
                                                                    NestItem_Row rowNestItemChild = resNestItems[j].ToSpRow<NestItem_Row>();
                                                                    if (rowNestItemChild != null)
                                                                    {
                                                                        AddNestingItem(rowNestItemChild, stumpCuttingNesting, stumpBeamResult);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //descend les subbar
                                                        if (hasSubbars)
                                                        {
                                                            // The same items are selected again to find those
                                                            // with BAR_IDS and recurse one level deeper.
                                                            DataRow[] resNestBars = Context.GetTable(Cam3DUpdateContextSource.Table_NestItem).Select(
                                                                string.Format("BAR_ID={0}", ObjectExtensions.ToInt32(rowStumpBar.BAR_ID, 0))
                                                                , "BAR_IDT ASC");
                                                            if (resNestBars != null)
                                                            {
                                                                if (resNestBars.Length > 0)
                                                                {
                                                                    for (int j = 0; j < resNestBars.Length; j++)
                                                                    {
                                                                        NestItem_Row rowNestItemsWithBar = resNestBars[j].ToSpRow<NestItem_Row>();
                                                                        if (rowNestItemsWithBar.BAR_IDS != DBNull.Value)
                                                                        {
                                                                            // This recursive call passes no cutting id, so see
                                                                            // the note above about deeper subbars.
                                                                            LoadBarItems(rowNestItemsWithBar);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts one nest item row into a nesting item on the given cutting, sets its linear
        /// positions from the beam result for bar nestings, and merges the part model of its
        /// Nestdet row. A null row or cutting throws ArgumentNullException.
        /// </summary>
        private void AddNestingItem(NestItem_Row aRow, CuttingNesting aCuttingNesting, BeamResult aBeamResult = null, int aCuttingSubbarId = -1)
        {
            if (aRow == null)
                throw new ArgumentNullException("aRow");

            if (aCuttingNesting == null)
                throw new ArgumentNullException("aCuttingNesting");
            Nestdet_Row rowOriginalOne = null;

            // The Nestdet row is found by NED_ID with Rows.Find on the context table; without
            // NED_ID or the table no part is merged.
            if (!CompareFunctions.NullOrDbNull(aRow.NED_ID) && Context.ContainTable(Cam3DUpdateContextSource.Table_Nestdet))
            {
                DataRow res = Context.GetTable(Cam3DUpdateContextSource.Table_Nestdet).Rows.Find(ObjectExtensions.ToInt32(aRow.NED_ID, 0));
                if (res != null)
                    rowOriginalOne = (Nestdet_Row)((SP_DataRow)res).Row;
            }

            //sert à faire mentir le Cam3DManager quand il s'agit d'un profil en chant
            bool liesliesDonCroyezPas = false;
            // The flag stays false unless BOO_HAUNCH is true on this item's Nestdet row and an
            // item on the opposite flange exists in the same bar.
            if (rowOriginalOne != null)
            {
                if (ObjectExtensions.ToBoolean(rowOriginalOne.BOO_HAUNCH, false))
                {
                    // ITM_SUP is flipped to find the opposite flange: Right becomes Left, and
                    // every other value becomes Right.
                    NestingItemFlangePosition stupidPositionit = (NestingItemFlangePosition)Enum.Parse(typeof(NestingItemFlangePosition), aRow.ITM_SUP.ToString());
                    if (stupidPositionit == NestingItemFlangePosition.Right)
                    {
                        stupidPositionit = NestingItemFlangePosition.Left;
                    }
                    else
                    {
                        stupidPositionit = NestingItemFlangePosition.Right;
                    }

                    // The opposite item is searched in the same bar by BAR_FEL holding the flipped
                    // position's integer value, and the first one in BAR_IDT order is used.
                    DataRow[] resCahcahcherche = Context.GetTable(Cam3DUpdateContextSource.Table_NestItem).Select(string.Format("BAR_ID={0} AND BAR_FEL='{1}'", ObjectExtensions.ToInt32(aRow.BAR_ID, 0), (int)stupidPositionit), "BAR_IDT ASC");
                    if (resCahcahcherche != null && resCahcahcherche.Length > 0)
                    {
                        NestItem_Row rowCa = resCahcahcherche[0].ToSpRow<NestItem_Row>();

                        Nestdet_Row rowNestdet = null;
                        if (!CompareFunctions.NullOrDbNull(rowCa.NED_ID))
                        {
                            // The Nestdet lookup uses aRow.NED_ID, not rowCa.NED_ID. rowCa only
                            // has to have a non-null NED_ID for the lookup to run.
                            DataRow resNede = Context.GetTable(Cam3DUpdateContextSource.Table_Nestdet).Rows.Find(ObjectExtensions.ToInt32(aRow.NED_ID, 0));
                            if (resNede != null)
                                rowNestdet = (Nestdet_Row)((SP_DataRow)resNede).Row;
                        }

                        if (rowNestdet != null)
                        {
                            if (ObjectExtensions.ToBoolean(rowNestdet.BOO_HAUNCH, false))
                            {
                                liesliesDonCroyezPas = true;
                            }
                        }
                    }
                }
            }

            // The nesting type and the flag decide how ToCam3D builds the item; a null result
            // skips the add and is also skipped later by AddPartCam3D.
            NestingItem nestingItem = (NestingItem)aRow.ToCam3D(nestingType, liesliesDonCroyezPas);
            if (nestingItem != null)
            {
                // Abs(-1) is 1, so a missing BAR_IDS also passes this test. The subbar id is
                // copied only when one was passed in as greater than zero.
                if (System.Math.Abs(ObjectExtensions.ToInt32(aRow.BAR_IDS, -1)) > -1)
                {
                    if (aCuttingSubbarId > 0)
                        nestingItem.CuttingSubbarId = aCuttingSubbarId;
                }

                aCuttingNesting.NestingItems.Add(nestingItem);
            }

            // Under a bar nesting this cast expects the item to be a BarNestingItem. If ToCam3D
            // returned null, barItem is null, and any beam result that holds a part item fails
            // when barItem.Order is read.
            if (nestingType == NestingType.Barre)
            {
                BarNestingItem barItem = (BarNestingItem)nestingItem;

                if (aBeamResult != null)
                {
                    if (aBeamResult.Items != null)
                    {
                        foreach (BeamItem item in aBeamResult.Items)
                        {
                            // Each matching Part entry adds one rounded position; for example, an
                            // item with Order 2 collects every part whose NestItemOrder is 2 and
                            // whose flange value equals the item's.
                            if (item.ItemType == BeamItemType.Part)
                            {
                                NormeLin.Plm.LinearNesting.Result.PartBeamItem partItem = (NormeLin.Plm.LinearNesting.Result.PartBeamItem)item;
                                // A beam part belongs to this item when both its NestItemOrder and
                                // its flange match the item's.
                                if (partItem.NestItemOrder == barItem.Order && (int)partItem.NestItemFlange == (int)barItem.Flange)
                                {
                                    // Positions use the same 0.01 rounding as the bar's own linear
                                    // position.
                                    barItem.LinearPositions.Add(ValvoNia.Base.Tools.Math.Round(partItem.LinearLocation, 0.01, false));
                                    // An item can never hold more positions than its Quantity;
                                    // going over throws ArithmeticException.
                                    if (barItem.LinearPositions.Count > barItem.Quantity)
                                        throw new ArithmeticException();
                                }
                            }
                        }
                    }
                }
            }

            // The part model is merged after the item is on the cutting, so the merge can set the
            // item's NestingPartId.
            if (rowOriginalOne != null)
            {
                AddPartCam3D(rowOriginalOne, nestingItem);
            }
        }

        /// <summary>
        /// Merges the Nestdet part's model into this model and links the nesting item to it by the
        /// returned index, cloning the part graphics at Graphics level and above.
        /// </summary>
        private void AddPartCam3D(Nestdet_Row aRow, NestingItem aNestingItem)
        {
            if (aRow != null)
            {
                if (cam3D != null)
                {
                    if (aNestingItem != null)
                    {
                        Cam3DNestdetRowManager rowManager = aRow.GetManager();

                        // The part's graphics are updated right after its model is requested, so
                        // they are ready to be cloned once the merge succeeds.
                        ValvoNia.Cad.Cam3D.Cam3D partCam3D = rowManager.GetCam3D(Context.Level);
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.Graphics))
                        {
                            rowManager.UpdateGraphics();
                        }

                        // A result of -1 means nothing was merged, and NestingPartId then keeps
                        // its earlier value.
                        int partNum = Cam3DManager.AddCam3D(cam3D, partCam3D);
                        if (partNum > -1)
                        {
                            aNestingItem.NestingPartId = partNum;
                            if (Context.IsMinimumLevel(Cam3DUpdateLevel.Graphics))
                            {
                                NestingPart nestingPart = aNestingItem.GetNestingPart();
                                if (nestingPart != null)
                                {
                                    if (rowManager.Graphics != null)
                                    {
                                        // The clone keeps the part row manager's own graphics
                                        // object apart from the one attached to this model.
                                        NestingPartObject partGraphics = (NestingPartObject)rowManager.Graphics.Clone();
                                        nestingPart.SetGraphics(partGraphics);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void CreateBarPart()
        {
            // One hidden part per root bar, named from its order, for example "BARRE-3". It spans
            // the full stock length and carries an InternalAndExternal contour on each face the
            // profile has. An existing name is not added twice.
            string stupidweirdname = "BARRE-" + cam3D.Optimizing.Cuttings.GetFirst().Order.ToString();
            if (cam3D.ProjectStructure.Parts.FindByName(stupidweirdname) == null)
            {
                // FirstOrDefault returns the same root cutting whose Order was used for the name
                // above.
                CuttingNesting cuttingNesting = cam3D.Optimizing.Cuttings.FirstOrDefault();
                if (cuttingNesting != null)
                {
                    // Subbars never get the hidden part, only a root bar that has a stock.
                    if (!cuttingNesting.IsSubbar)
                    {
                        //création fictif du CAM de la pièce temporaire
                        if (cuttingNesting.StockId > -1)
                        {
                            NestingStock stock = cuttingNesting.GetStock();
                            // A null stock or stock profile item leaves the model without the
                            // part.
                            StockProfileItem stockProfileItem = stock?.GetStockProfileItem();

                            if (stockProfileItem != null)
                            {
                                //a fictif part profileitem on the border of the stock
                                PartProfileItem newInvisibleProfileItem = new PartProfileItem()
                                {
                                    ProfileId = stockProfileItem.ProfileId,
                                    Length = stockProfileItem.Length,
                                    Type = ProfileItemType.Part,
                                    ProfileType = ProfileType.Simple
                                };

                                // The profile item is added to the model before the part, so the
                                // part can refer to it by Id.
                                cam3D.ProfileItems.PartProfileItems.Add(newInvisibleProfileItem);
                                ValvoNia.Cad.Cam3D.ProjectStructure.Part newInvisiblePart = new ValvoNia.Cad.Cam3D.ProjectStructure.Part();

                                newInvisiblePart.Name = stupidweirdname;
                                newInvisiblePart.ProfileItemId = newInvisibleProfileItem.Id;
                                cam3D.ProjectStructure.Parts.Add(newInvisiblePart);
                                // Faces are checked one by one; a profile lacking a face gets no
                                // contour on it, so the part can have fewer than four toolings.
                                if (newInvisiblePart.GetPartProfileItem() != null)
                                {
                                    if (newInvisiblePart.GetProfile().HasFace(PartPlane._0X_90Y_0Z))
                                    {
                                        Path3D o1_contour = newInvisiblePart.GetProfileItem().GetFace(PartPlane._0X_90Y_0Z).Outline;
                                        PartContour o1TooIsACadModel = new PartContour(PartContourType.InternalAndExternal, PartPlane._0X_90Y_0Z, o1_contour);
                                        newInvisiblePart.AddTooling(o1TooIsACadModel);
                                    }

                                    if (newInvisiblePart.GetProfile().HasFace(PartPlane._90X_0Y_0Z))
                                    {
                                        Path3D o3_contour = newInvisiblePart.GetProfileItem().GetFace(PartPlane._90X_0Y_0Z).Outline;
                                        PartContour o3TooIsACadModel = new PartContour(PartContourType.InternalAndExternal, PartPlane._90X_0Y_0Z, o3_contour);
                                        newInvisiblePart.AddTooling(o3TooIsACadModel);
                                    }

                                    if (newInvisiblePart.GetProfile().HasFace(PartPlane._90X_90Y_0Z))
                                    {
                                        Path3D o4_contour = newInvisiblePart.GetProfileItem().GetFace(PartPlane._90X_90Y_0Z).Outline;
                                        PartContour o4TooIsACadModel = new PartContour(PartContourType.InternalAndExternal, PartPlane._90X_90Y_0Z, o4_contour);
                                        newInvisiblePart.AddTooling(o4TooIsACadModel);
                                    }

                                    if (newInvisiblePart.GetProfile().HasFace(PartPlane._0X_0Y_90Z))
                                    {
                                        Path3D o2_contour = newInvisiblePart.GetProfileItem().GetFace(PartPlane._0X_0Y_90Z).Outline;
                                        PartContour o2TooIsACadModel = new PartContour(PartContourType.InternalAndExternal, PartPlane._0X_0Y_90Z, o2_contour);
                                        newInvisiblePart.AddTooling(o2TooIsACadModel);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the nest items are loaded because it reads the part of the first nesting
        /// item; plate nestings and other control codes leave all profiles unchanged.
        /// </summary>
        private void UpdateConstructionProfile()
        {
            if (NestBarBaseRow != null)
            {
                if (nestingType == NestingType.Barre)
                {
                    // Control code 4 makes the stock and the bar take the profile of the first
                    // item's part, and the stock graphics are redrawn.
                    if (!CompareFunctions.NullOrDbNull(NestBarBaseRow.BAR_CTL) && ObjectExtensions.ToInt32(NestBarRow.BAR_CTL, 0) == 4)
                    {
                        if (cam3D != null)
                        {
                            CuttingNestings listcuttingnestings = cam3D.Optimizing.Cuttings;
                            if (listcuttingnestings != null && listcuttingnestings.Count > 0)
                            {
                                CuttingNesting trueCuttingNesting = cam3D.Optimizing.Cuttings.GetFirst();
                                if (trueCuttingNesting != null)
                                {
                                    // When there is no item, no part or no profile, the chain
                                    // yields null and nothing is changed.
                                    NestingItem nestingItem = trueCuttingNesting.NestingItems.FirstOrDefault();
                                    var part = nestingItem?.GetNestingPart()?.GetPart();
                                    var profile = part?.GetProfile();
                                    if (profile != null)
                                    {
                                        // The cutting's profile item and the stock's profile item
                                        // both take the part profile's Id.
                                        trueCuttingNesting.GetProfileItem().ProfileId = profile.Id;
                                        // GetStock is assumed non-null here, with no check.
                                        trueCuttingNesting.GetStock().GetProfileItem().ProfileId = profile.Id;
                                        trueCuttingNesting.GetStock().UpdateGraphics();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds CAM text for a virtual bar from the database rather than from BAR_CAM: a CamBar
        /// header built from the stock, profile and bar row, followed by the stored CAM of each
        /// subbar part. It returns an empty string when the stock, profile, item table or project
        /// row is missing, or when no part matches.
        /// </summary>
        private string CreateFiction_Virtual()
        {
            string result = string.Empty;
            // posIndex runs across all items and starts at -1, so the first increment gives piece
            // index 0.
            int posIndex = -1;

            // An NST_ID that does not convert becomes -1 for the factory query.
            Neststk_Row objStock = Neststk_Factory.GetById(ObjectExtensions.ToInt32(NestBarRow.NST_ID, -1)).GetFirst();
            // The profile is fetched only when a stock row was found, by the stock's PRF_ID.
            Profile_Row objProfile = objStock != null ? Profile_Factory.GetById(ObjectExtensions.ToInt32(objStock.PRF_ID, -1)).GetFirst() : null;
            // The items come from a direct factory query by BAR_ID, not from the context tables
            // used by the model build.
            NestItem_Table objNestItemTable = NestItem_Factory.GetByBarId(ObjectExtensions.ToInt32(NestBarRow.BAR_ID, -1));
            List<Part_Row> listPart = new List<Part_Row>();
            if (!(NestBarBaseRow is null) && !(objStock is null) && !(objProfile is null) && !(objNestItemTable is null) && objNestItemTable.Count > 0)
            {
                CamBar camBar = new CamBar();

                camBar.Encoder = new ExportEncoder();
                // The bar length comes from the stock's NST_LEN, not from the bar row.
                camBar.BarLen = ObjectExtensions.ToDouble(objStock.NST_LEN, 0.0);
                camBar.BarPro = objProfile.PRF_NAM.ToString().Trim();
                // The category is the first character of PRF_CAT, so an empty or all-blank PRF_CAT
                // throws here.
                camBar.BarCat = (Profile_Category)objProfile.PRF_CAT.ToString().Trim()[0];
                // Bar columns are read through the row indexer by name, each with its own fallback
                // when the value does not convert.
                camBar.BarQty = ObjectExtensions.ToInt32(NestBarBaseRow["BAR_QTY"], 0);
                camBar.BarTyp = (Core.Base.Enums.StockType)ObjectExtensions.ToInt32(objStock.NST_TYP, 0);
                camBar.BarChu = ObjectExtensions.ToDouble(NestBarBaseRow["BAR_CHU"], 0.0);
                camBar.BarSc = ObjectExtensions.ToDouble(NestBarBaseRow["BAR_SC"], 0.0);
                camBar.BarSp = ObjectExtensions.ToDouble(NestBarBaseRow["BAR_SP"], 0.0);
                camBar.BarSl = ObjectExtensions.ToDouble(NestBarBaseRow["BAR_SL"], 0.0);
                camBar.BarSrs = ObjectExtensions.ToDouble(NestBarBaseRow["BAR_SRS"], 0.0);
                // BAR_ASL falls back to true here, while FillCuttingNesting uses false for the
                // same column.
                camBar.BarAsl = ObjectExtensions.ToBoolean(NestBarBaseRow["BAR_ASL"], true);
                camBar.BarAmp = ObjectExtensions.ToInt32(NestBarBaseRow["BAR_AMP"], 0);
                // BAR_TEC falls back to Standard when it does not convert.
                camBar.BarTec = (Core.Base.Enums.LinearNestingTec)ObjectExtensions.ToEnumType(NestBarBaseRow["BAR_TEC"], typeof(LinearNestingTec), LinearNestingTec.Standard);

                // Categories D and L never get a 90° rotation, whatever BAR_R90 holds.
                if (camBar.BarCat == (Profile_Category)'D' || camBar.BarCat == (Profile_Category)'L')
                    camBar.BarR90 = false;
                else
                    camBar.BarR90 = ObjectExtensions.ToBoolean(NestBarBaseRow["BAR_R90"], false);

                // UManagement is set only for categories A, T and N; the other categories keep the
                // CamBar default.
                if (camBar.BarCat == (Profile_Category)'A' || camBar.BarCat == (Profile_Category)'T' || camBar.BarCat == (Profile_Category)'N')
                    camBar.BarUManagement = ObjectExtensions.ToEnumType<UManagement>(NestBarBaseRow["BAR_U_MGT"], UManagement.FaceWeb);

                // BarIdt carries the bar's BAR_IDT order, 0 when missing.
                camBar.BarIdt = ObjectExtensions.ToInt32(NestBarBaseRow["BAR_IDT"], 0);

                camBar.BarNum = ObjectExtensions.ToInt32(NestBarBaseRow["BAR_OAI"], 0);
                // The lot fields go through EmptySiNull before Trim, unlike the stock fields
                // below, which call ToString and Trim directly.
                camBar.BarLot = ConversionFunctions.EmptySiNull(NestBarBaseRow["BAR_LOT"]).Trim();
                camBar.BarLotOrd = ConversionFunctions.EmptySiNull(NestBarBaseRow["BAR_LOT_ORD"]).Trim();
                camBar.BarLotTot = ConversionFunctions.EmptySiNull(NestBarBaseRow["BAR_LOT_TOT"]).Trim();
                camBar.BarSta = objStock.NST_LOC.ToString().Trim();
                camBar.BarStr = objStock.NST_STR.ToString().Trim();
                camBar.BarCod = objStock.NST_CST.ToString().Trim();
                camBar.BarDorrevik = ObjectExtensions.ToDouble(NestBarBaseRow["BAR_DORREVIK"], 0.0);
                // The stock number is BAR_OAI written in base 36.
                camBar.BarDorrevikN = ConversionFunctions.ConvertToBase(ObjectExtensions.ToInt32(NestBarBaseRow["BAR_OAI"], 0), 36);
                camBar.BarCnc = ConversionFunctions.EmptySiNull(NestBarBaseRow["BAR_TYP_U"]).Trim();
                // Priority falls back to Param.MefDefaultPriority and is stored as text.
                camBar.BarPri = Convert.ToString(ObjectExtensions.ToInt32(NestBarBaseRow["BAR_PRI"], Param.MefDefaultPriority));

                // The subbar parts are looked up in the project returned by GetProjectBarre; with
                // no such row the result stays empty.
                Project_Row rowProject = Project_Factory.GetProjectBarre().GetFirst();
                if (!(rowProject is null))
                {
                    int idPartProjet = ObjectExtensions.ToInt32(rowProject.COM_ID, 0);
                    // A COM_ID that does not convert becomes 0 and still passes this test.
                    if (idPartProjet > -1)
                    {
                        // Items are read in table order, and i becomes the PosId of both the
                        // CamItem and its positions.
                        for (int i = 0; i < objNestItemTable.Count; i++)
                        {
                            NestItem_Row barre = objNestItemTable[i];
                            // Subbar parts are looked up by name: the item's BAR_IDS, trimmed, is
                            // used as PCE_NAM inside the bar project.
                            Part_Row line = Part_Factory.GetByPceNamAndComId(barre.BAR_IDS.ToString().Trim(), idPartProjet).GetFirst();
                            if (line != null)
                            {
                                CamItem information = new CamItem();

                                // ComNam is always the subbar project name from Param, not the
                                // project row's own name.
                                information.ComNam = Param.ProjectNameSubBar;
                                information.PceNam = line.PCE_NAM.ToString().Trim();
                                information.PceLen = ObjectExtensions.ToDouble(line.PCE_LEN, 0.0);
                                // Quantity and return state come from the nest item, and the
                                // length from the matched part row.
                                information.Quantity = ObjectExtensions.ToInt32(barre.ITM_QTY, 0);
                                information.RetState = (PartRetState)ObjectExtensions.ToInt32(barre.ITM_RET, 0);
                                camBar.Item.Add(information);
                                information.PosId = i;

                                // BAR_LOC is deserialized again for every matched item; a null
                                // result leaves that item without positions, but the item is still
                                // added.
                                BeamResult result2 = BeamResult.Deserialize(ObjectExtensions.ToString(NestBarBaseRow["BAR_LOC"], string.Empty));
                                NormeLin.Plm.LinearNesting.Result.PartBeamItem[] pieces = null;
                                if (!(result2 is null))
                                    pieces = result2.GetParts();

                                if (!(pieces is null))
                                {
                                    // One position per unit of ITM_QTY, numbered across all items
                                    // by posIndex. For example, with two items of quantity 3 and
                                    // 2, the positions take pieces 0 to 2 and then pieces 3 and 4.
                                    // When there are fewer pieces than positions, the extra
                                    // positions keep their default LinearLocation.
                                    for (int m = 0; m < ObjectExtensions.ToInt32(barre.ITM_QTY, 0); m++)
                                    {
                                        posIndex++;
                                        CamPosItem item2 = new CamPosItem();
                                        item2.PosId = i;
                                        item2.Order = m;

                                        // A piece location is relative to the bar, so the bar's
                                        // own LinearLocation is added to give the absolute
                                        // position.
                                        if (pieces.Length > posIndex)
                                            item2.LinearLocation = pieces[posIndex].LinearLocation + result2.LinearLocation;

                                        // Each position is added whether or not a piece was found
                                        // for its index.
                                        camBar.PosItem.Add(item2);
                                    }
                                }

                                // Parts are collected in item order for the CAM text appended
                                // below.
                                listPart.Add(line);
                            }
                        }

                        // Text is produced only when at least one part was found; the header is
                        // then followed by each part's CAM in item order.
                        if (!(listPart is null) && listPart.Count > 0)
                        {
                            // camBar.ToString gives the header text, and each part's PCE_CAM bytes
                            // are decoded and appended after it.
                            result = camBar.ToString();
                            foreach (Part_Row piecita in listPart)
                            {
                                result += CamHelper.GetCamString((byte[])piecita.PCE_CAM);
                            }
                        }
                    }
                }
            }
            // Empty when any lookup failed or no item matched a part in the bar project.
            return result;
        }
    }
}
