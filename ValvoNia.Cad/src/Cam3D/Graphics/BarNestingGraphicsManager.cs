/*
 * Builds the display model for one bar nesting: a stock bar, the main bar with its cuts, remains
 * and angles, any subbars, and the nested parts placed on them. GetGraphicsObject drives
 * everything in a fixed order. It builds the stock graphics first, then the main-bar pass
 * (GetGraphicsEntity and the recursive RetriveMainBarNestingGraphicsEntity), then the part-nesting
 * pass (RetriveNestingObjectGraphicsEntity with RetrivePartGraphics), and finally
 * RemapPartGraphics. Each step leaves its results in private fields, which the next step reads and
 * which are finally copied into the returned BarNestingObject. Errors do not throw out of the
 * manager; they are recorded as ErrorType and ErrorDetails on the stock or main-bar graphics and
 * turned into an error graphics item at the end.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    /// <summary>
    /// The fields are created only when they are null and are never cleared. A second
    /// GetGraphicsObject call on the same instance therefore reuses the main-bar graphics and
    /// dictionaries from the first call. The ContainsKey guards keep the dictionaries from throwing
    /// on ids that are already present.
    /// </summary>
    internal sealed class BarNestingGraphicsManager : GraphicsManager
    {
        #region Fields
        /// <summary>
        /// The nesting this manager renders, set once by the constructor; every builder method
        /// returns null or does nothing when it is null.
        /// </summary>
        private BarNesting _barNesting;

		/// <summary>
		/// Stock fetched at the start of GetGraphicsObject; the stock graphics builder and the
		/// root-bar branch read its Id and matrix.
		/// </summary>
		private NestingStock _stock;
		
		/// <summary>
		/// Result object under construction. Its Stock must be assigned before GetGraphicsEntity or
		/// either recursive pass runs, because they all read _barNestingGraphics.Stock.
		/// </summary>
		private BarNestingObject _barNestingGraphics;

		/// <summary>
		/// Stock graphics produced by RetriveStockGraphicsEntity; it is a fresh instance per call
		/// and may be empty or carry only an error.
		/// </summary>
		private StockProfileItemGraphics _stockingObjectGraphics;
		/// <summary>
		/// Graphics of the root bar, created by the root call of the main-bar pass. Subbar calls
		/// add items to it and both passes record errors on it, so an error here stops later subbar
		/// and part processing.
		/// </summary>
		private MainBarNestingGraphics _mainBarNestingGraphics;
		/// <summary>
		/// Graphics for each subbar, keyed by the subbar's id; it is filled by the main-bar pass
		/// and copied into BarNestings after the root entry.
		/// </summary>
		private Dictionary<int, BarNestingGraphics> _subbarNestingGraphics;
		/// <summary>
		/// Graphics for each nested part, keyed by NestingPart id. It holds the first graphics
		/// built for that id, and RemapPartGraphics may replace an entry with graphics for a
		/// re-profiled copy.
		/// </summary>
		private Dictionary<int, NestingPartGraphics> _partNestingGraphics;
		/// <summary>
		/// For each NestingPart id whose profile had to be swapped to the bar's profile, holds the
		/// regenerated part graphics and the Y offset that RemapPartGraphics writes into the
		/// placement matrices.
		/// </summary>
		private Dictionary<int, Tuple<PartObject, double>> _remapPartGraphics;

		/// <summary>
		/// Stock id and stock bar matrix. It is first set from the stock graphics, then replaced in
		/// the root-bar branch by _stock.GetMatrix for the root id, and finally copied to
		/// StockMatrix.
		/// </summary>
		private StockItemData _stockItemData;
		/// <summary>
		/// Placement data for the root bar and each subbar, keyed by cutting id, with the parent id
		/// linking a subbar to the bar that contains it (-1 for the root).
		/// </summary>
		private Dictionary<int, CuttingItemData> _cuttingItems;
		/// <summary>
		/// Nesting placements keyed first by bar id, then by nesting item id, with one
		/// NestingItemData per item Guid; an item without Guids still gets an empty list.
		/// </summary>
		private Dictionary<int, Dictionary<int, List<NestingItemData>>> _nestingItems;

		#endregion

		#region Constructors
		/// <summary>
		/// Only stores the nesting; all graphics are built later by GetGraphicsObject.
		/// </summary>
		internal BarNestingGraphicsManager(BarNesting barNesting)
        {
            _barNesting = barNesting;
        }
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns null when there is no nesting, no ItemCam3D or no stock. Otherwise it always
		/// returns a BarNestingObject, even when parts of it failed, with the failure carried as an
		/// error item on the main bar.
		/// </summary>
		internal override GraphicsObject GetGraphicsObject()
        {
            if (_barNesting != null)
            {
                if (_barNesting.ItemCam3D != null)
                {
                    // Kept in a field because RetriveStockGraphicsEntity and the root-bar branch
                    // of the main-bar pass both read it.
                    _stock = _barNesting.GetStock();
                    if (_stock != null)
                    {
                        // This has to come first, because GetGraphicsEntity, both recursive passes
                        // and the final error item all read _barNestingGraphics.Stock.
                        _barNestingGraphics = new BarNestingObject((StockProfileItemGraphics)RetriveStockGraphicsEntity());

                        if (_barNestingGraphics.Stock != null)
                        {
                            if (_barNestingGraphics.Stock.ErrorType == EntityErrorType.None)
                            {
                                // A stock with no reported error still counts as empty when it
                                // lacks either the fast solid or the mesh, and the final error
                                // item then reports EmptyGraphics.
                                if (_barNestingGraphics.Stock.FastProfileItemSolid == null || _barNestingGraphics.Stock.Mesh == null)
                                    _barNestingGraphics.Stock.ErrorType = EntityErrorType.EmptyGraphics;
                            }
                        }

                        // Runs the main-bar pass, which fills _mainBarNestingGraphics,
                        // _cuttingItems, _subbarNestingGraphics and the root's _stockItemData as
                        // side effects.
                        MainBarNestingGraphics mainBarNestingGraphics = (MainBarNestingGraphics)GetGraphicsEntity();

                        // The result is null when the root bar has no nesting items or is not
                        // flagged IsRootBar. In that case no main graphics exist, and the returned
                        // object carries only the stock and any stock error item.
                        if (mainBarNestingGraphics != null)
                        {
                            // The root entry goes in first under the nesting's own id, so the
                            // guarded subbar copy below can never replace it.
                            _barNestingGraphics.BarNestings.Add(_barNesting.Id, mainBarNestingGraphics);

                            // MainBar gets the same empty-graphics check as Stock, but only when
                            // no error has been recorded yet.
                            if (_barNestingGraphics.MainBar != null)
                            {
                                if (_barNestingGraphics.MainBar.ErrorType == EntityErrorType.None)
                                {
                                    if (_barNestingGraphics.MainBar.FastProfileItemSolid == null || _barNestingGraphics.MainBar.Mesh == null)
                                        _barNestingGraphics.MainBar.ErrorType = EntityErrorType.EmptyGraphics;
                                }
                            }

                            // These writes swap the Y and Z rows with one sign flip, a quarter
                            // turn about X. Only these five entries are written; the rest of
                            // CuttingMatrix keeps its values.
                            if (_barNesting.Rotation)
                            {
                                _barNestingGraphics.CuttingMatrix[0, 0] = 1;

                                _barNestingGraphics.CuttingMatrix[1, 1] = 0;
                                _barNestingGraphics.CuttingMatrix[2, 2] = 0;

                                _barNestingGraphics.CuttingMatrix[1, 2] = 1;
                                _barNestingGraphics.CuttingMatrix[2, 1] = -1;
                            }

                            // The FlangeUp case uses cos(PI) = -1 and sin(PI), which is about 1.2e-16
                            // rather than exactly 0. The result is a half turn about the X axis.
                            // When Rotation is also set, this block runs second and overwrites the
                            // quarter turn.
                            if (_barNesting.UManagement == UManagement.FlangeUp)
                            {
                                _barNestingGraphics.CuttingMatrix[0, 0] = 1;

                                _barNestingGraphics.CuttingMatrix[1, 1] = Math.Cos(Math.PI);

                                _barNestingGraphics.CuttingMatrix[2, 2] = Math.Cos(Math.PI);

                                _barNestingGraphics.CuttingMatrix[1, 2] = Math.Sin(Math.PI);

                                _barNestingGraphics.CuttingMatrix[2, 1] = -Math.Sin(Math.PI);
                            }

                            // If the root profile was built without error, this is the matrix from
                            // _stock.GetMatrix(rootId); otherwise it is the matrix the stock
                            // graphics carried.
                            if (_stockItemData != null)
                            {
                                _barNestingGraphics.StockMatrix = _stockItemData.StockBarMatrix;
                            }

                            // Adds every subbar graphics the main-bar pass registered; ids already
                            // present are skipped.
                            if (_subbarNestingGraphics != null)
                            {
                                if (_subbarNestingGraphics.Count > 0)
                                {
                                    foreach (int id in _subbarNestingGraphics.Keys)
                                    {
                                        if (!_barNestingGraphics.BarNestings.ContainsKey(id))
                                            _barNestingGraphics.BarNestings.Add(id, _subbarNestingGraphics[id]);
                                    }
                                }
                            }

                            // Copies the cutting placements; an entry exists only for bars whose
                            // main-pass call finished with no error recorded on the main graphics.
                            if (_cuttingItems != null)
                            {
                                if (_cuttingItems.Count > 0)
                                {
                                    foreach (int id in _cuttingItems.Keys)
                                    {
                                        if (!_barNestingGraphics.CuttingItems.ContainsKey(id))
                                            _barNestingGraphics.CuttingItems.Add(id, _cuttingItems[id]);
                                    }
                                }
                            }

                            // Must follow the main-bar pass, because it does nothing unless
                            // _mainBarNestingGraphics exists and neither it nor the stock has an
                            // error; -1 marks the root as having no parent.
                            RetriveNestingObjectGraphicsEntity(_barNesting, -1);

                            // Runs before the parts are copied, so the re-profiled graphics and
                            // adjusted placement offsets are what end up in the result.
                            RemapPartGraphics();

                            if (_barNestingGraphics.MainBar != null)
                            {
                                // A null part dictionary means the nesting pass never reached its
                                // root branch, for example because of an earlier error. The main
                                // bar is then flagged EmptyGraphics, which also replaces any
                                // earlier error type.
                                if (_partNestingGraphics == null)
                                {
                                    _barNestingGraphics.MainBar.ErrorType = EntityErrorType.EmptyGraphics;
                                }
                                else
                                {
                                    // Nesting placements are copied only when the part dictionary
                                    // exists, so placements are never handed over without their
                                    // part graphics.
                                    foreach (int id in _partNestingGraphics.Keys)
                                    {
                                        if (!_barNestingGraphics.Parts.ContainsKey(id))
                                            _barNestingGraphics.Parts.Add(id, _partNestingGraphics[id]);
                                    }

                                    if (_nestingItems != null)
                                    {
                                        if (_nestingItems.Count > 0)
                                        {
                                            foreach (int id in _nestingItems.Keys)
                                            {
                                                if (!_barNestingGraphics.NestingItems.ContainsKey(id))
                                                    _barNestingGraphics.NestingItems.Add(id, _nestingItems[id]);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Built after every step, so it reflects the last error recorded anywhere
                        // above. A non-null item is returned only when MainBar is non-null, so the
                        // AddItem call has a target.
                        GraphicsItem graphicsItem = GetCuttingDataGraphicsItemData();

                        if (graphicsItem != null)
                            _barNestingGraphics.MainBar.AddItem(graphicsItem);

                        return _barNestingGraphics;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Reads _barNestingGraphics.Stock, so it is only usable after GetGraphicsObject has
        /// created _barNestingGraphics. It runs the main-bar pass from the root and returns
        /// whatever main graphics that pass produced, possibly null.
        /// </summary>
        internal override EntityGraphics GetGraphicsEntity()
        {
            if (_barNesting != null)
            {
	            if (_barNestingGraphics.Stock != null)
                {
                    // Starts the recursion at the root with the default parent id -1.
                    RetriveMainBarNestingGraphicsEntity(_barNesting);

                    return _mainBarNestingGraphics;
                }
            }

            return null;
        }
		#endregion

		#region Private Methods
		/// <summary>
		/// Clones each graphics item of the stock's profile item so that retagging and recoloring
		/// do not touch the stock's own graphics. It returns a new StockProfileItemGraphics
		/// whenever a stock exists, even an empty one when the stock has no graphics.
		/// </summary>
		private EntityGraphics RetriveStockGraphicsEntity()
        {
            if (_barNesting != null)
            {
                if (_stock != null)
                {
                    // The false argument is passed through as is to the stock's GetGraphics.
                    NestingStockObject stockGraphics = _stock.GetGraphics(false);
                    _stockingObjectGraphics = new StockProfileItemGraphics();

                    if (stockGraphics != null)
                    {
                        if (stockGraphics.StockProfileItem != null)
                        {
                            if (stockGraphics.StockProfileItem.ErrorType == EntityErrorType.None)
                            {
                                // One clone per graphics type; every clone is tagged as a stock
                                // profile item of a bar nesting with the stock's id.
                                foreach (GraphicsType gType in stockGraphics.StockProfileItem.GraphicsItems.Keys)
                                {
                                    GraphicsItem graphicsItem = (GraphicsItem)stockGraphics.StockProfileItem.GraphicsItems[gType].Clone();
                                    GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                                    if (graphicsData.ItemData != null)
                                    {
                                        graphicsData.ItemData.ObjectType = ObjectType.BarNesting;

                                        graphicsData.ItemData.EntityType = EntityType.StockProfileItem;

                                        graphicsData.ItemData.Id = _stock.Id;
                                    }

                                    // Only the fast and real profile solids are recolored green;
                                    // other graphics types keep their own colors.
                                    if (graphicsItem.GraphicsType == GraphicsType.FastProfileItemSolid || graphicsItem.GraphicsType == GraphicsType.RealProfileItemSolid)
                                    {
                                        graphicsItem.GetSolidData().ElementData.Color = Color.Green;
                                    }

                                    _stockingObjectGraphics.AddItem(graphicsItem);
                                }

                                // Set only when nothing has filled it yet; the root-bar branch of
                                // the main-bar pass later overwrites it unconditionally.
                                if (_stockItemData == null)
                                    _stockItemData = new StockItemData() { StockId = _stock.Id, StockBarMatrix = stockGraphics.StockMatrix };

                            }

                            else
                            {
                                // On a stock error no items are copied; only the error type and
                                // details are carried over, and the main-bar pass then skips its
                                // whole body.
                                _stockingObjectGraphics.ErrorType = stockGraphics.StockProfileItem.ErrorType; _stockingObjectGraphics.ErrorDetails = stockGraphics.StockProfileItem.ErrorDetails;
                            }
                        }
                    }
                    return _stockingObjectGraphics;
                }
            }

            return null;
        }

        #region RetriveMainBarNestingGraphicsEntity
        /// <summary>
        /// Processes one bar and recurses into its subbars with that bar's id as parentId. Nothing
        /// happens for a bar without nesting items, so subbars under such a bar are never visited.
        /// </summary>
        private void RetriveMainBarNestingGraphicsEntity(BarNesting barNesting, int parentId = -1)
        {
            if (barNesting != null)
            {
	            if (_barNestingGraphics.Stock != null)
                {
                    #region Barnestings
                    if (barNesting.NestingItems != null)
                    {
                        if (barNesting.NestingItems.Count > 0)
                        {
                            // The root call creates the main graphics and the cutting dictionary,
                            // and subbar calls rely on both. Subbars are reached only through this
                            // recursion from the root, so they already exist when a subbar is
                            // processed.
                            if (barNesting.IsRootBar)
                            {
                                if (_mainBarNestingGraphics == null)
                                    _mainBarNestingGraphics = new MainBarNestingGraphics();

                                if (_cuttingItems == null)
                                    _cuttingItems = new Dictionary<int, CuttingItemData>();

                            }

                            else if (barNesting.IsSubbar)
                            {
                                if (_subbarNestingGraphics == null)
                                    _subbarNestingGraphics = new Dictionary<int, BarNestingGraphics>();

                                // Each subbar gets its own graphics container keyed by its id; if
                                // the id is already present, the new container is discarded and
                                // items go to the existing one.
                                BarNestingGraphics subbarNestingGraphics = new BarNestingGraphics();

                                if (!_subbarNestingGraphics.ContainsKey(barNesting.Id))
                                    _subbarNestingGraphics.Add(barNesting.Id, subbarNestingGraphics);
                            }

                            // Once the stock or the main graphics carries an error, every further
                            // call, including calls for remaining subbars, skips all work.
                            if (_barNestingGraphics.Stock.ErrorType == EntityErrorType.None)
                            {
                                if (_mainBarNestingGraphics.ErrorType == EntityErrorType.None)
                                {
                                    // Each recursion level has its own try. An exception in one
                                    // subbar is caught there and sets ModelingError, so the parent
                                    // loop continues, but the error check skips the remaining
                                    // subbars.
                                    try
                                    {
                                        if (barNesting.IsRootBar)
                                        {
                                            #region RootBarNesting

                                            #region No Modeling Data

                                            // The three root-only items (CAM string, Cam3D data,
                                            // CAD file) come from _barNesting; each builder
                                            // returns null when it has nothing to add, and then
                                            // nothing is added.
                                            GraphicsItem graphicsItem = GetNoModelingDataGraphicsItemData();

                                            if (graphicsItem != null)
                                                _mainBarNestingGraphics.AddItem(graphicsItem);

                                            #endregion

                                            #region Cam3D Data

                                            GraphicsItem cam3DGraphics = GetCam3DDataGraphicsItemData();

                                            if (cam3DGraphics != null)
                                                _mainBarNestingGraphics.AddItem(cam3DGraphics);

                                            #endregion

                                            #region Geometry Data

                                            GraphicsItem geometryGraphics = GetGeometryDataPositionGraphicsItemData();

                                            if (geometryGraphics != null)
                                                _mainBarNestingGraphics.AddItem(geometryGraphics);

                                            #endregion

                                            #endregion
                                        }

                                        #region Profile Section

                                        // The cutting profile drives this bar's own solids; when
                                        // the profile or its graphics is missing, the branch is
                                        // skipped silently and no error is recorded.
                                        CuttingProfileItem profile = barNesting.GetCuttingProfileItem();

                                        if (profile != null)
                                        {
                                            ProfileItemObject profileGraphics = profile.GetGraphics(false);

                                            if (profileGraphics != null)
                                            {
                                                if (profileGraphics.ProfileItem != null)
                                                {
                                                    if (profileGraphics.ProfileItem.ErrorType == EntityErrorType.None)
                                                    {
                                                        // Clones each profile graphics item and tags it with
                                                        // this bar's id, so root and subbar solids can be
                                                        // told apart when picked.
                                                        foreach (GraphicsType gType in profileGraphics.ProfileItem.GraphicsItems.Keys)
                                                        {
                                                            GraphicsItem graphicsItem = (GraphicsItem)profileGraphics.ProfileItem.GraphicsItems[gType].Clone();
                                                            GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                                                            if (graphicsData.ItemData != null)
                                                            {
                                                                graphicsData.ItemData.ObjectType = ObjectType.BarNesting;

                                                                graphicsData.ItemData.EntityType = EntityType.BarNesting;

                                                                graphicsData.ItemData.Id = barNesting.Id;
                                                            }

                                                            // Bar solids are red, in contrast to the green stock
                                                            // solids built by RetriveStockGraphicsEntity.
                                                            if (graphicsItem.GraphicsType == GraphicsType.FastProfileItemSolid || graphicsItem.GraphicsType == GraphicsType.RealProfileItemSolid)
                                                            {
                                                                graphicsItem.GetSolidData().ElementData.Color = Color.Red;
                                                            }

                                                            // Routing rule used throughout this method: items go
                                                            // to the main graphics for any bar not flagged
                                                            // IsSubbar, and to the subbar's own container
                                                            // otherwise.
                                                            if (!barNesting.IsSubbar)
                                                            {
                                                                _mainBarNestingGraphics.AddItem(graphicsItem);
                                                            }

                                                            else
                                                            {
                                                                if (_subbarNestingGraphics.ContainsKey(barNesting.Id))
                                                                {
                                                                    _subbarNestingGraphics[barNesting.Id].AddItem(graphicsItem);
                                                                }
                                                            }
                                                        }

                                                        if (barNesting.IsRootBar)
                                                        {
                                                            #region Front Cut Troncament

                                                            // The two end-cut items both come from
                                                            // _barNesting.GetEndCutSolid: the first at low
                                                            // precision as a fast solid, the second at high
                                                            // precision as a real solid.
                                                            GraphicsItem breakStartGraphics = GetBreakStartGraphicsItemData();

                                                            if (breakStartGraphics != null)
                                                            {
                                                                if (!barNesting.IsSubbar)
                                                                {
                                                                    _mainBarNestingGraphics.AddItem(breakStartGraphics);
                                                                }

                                                                else
                                                                {
                                                                    if (_subbarNestingGraphics.ContainsKey(barNesting.Id))
                                                                    {
                                                                        _subbarNestingGraphics[barNesting.Id].AddItem(breakStartGraphics);
                                                                    }
                                                                }
                                                            }

                                                            #endregion

                                                            #region End Cut Troncament

                                                            GraphicsItem breakFinishGraphics = GetBreakFinishGraphicsItemData();

                                                            if (breakFinishGraphics != null)
                                                            {
                                                                if (!barNesting.IsSubbar)
                                                                {
                                                                    _mainBarNestingGraphics.AddItem(breakFinishGraphics);
                                                                }

                                                                else
                                                                {
                                                                    if (_subbarNestingGraphics.ContainsKey(barNesting.Id))
                                                                    {
                                                                        _subbarNestingGraphics[barNesting.Id].AddItem(breakFinishGraphics);
                                                                    }
                                                                }
                                                            }

                                                            #endregion
                                                        }

                                                        // Remains and cut-angle limits are shown only for
                                                        // the root and always go to the main graphics.
                                                        if (barNesting.IsRootBar)
                                                        {
                                                            #region Stock Remains

                                                            GraphicsItem frontRemainGraphics = GetFrontRemainGraphicsItemData();

                                                            if (frontRemainGraphics != null)
                                                                _mainBarNestingGraphics.AddItem(frontRemainGraphics);

                                                            GraphicsItem backRemainGraphics = GetBackRemainGraphicsItemData();

                                                            if (backRemainGraphics != null)
                                                                _mainBarNestingGraphics.AddItem(backRemainGraphics);

                                                            #endregion

                                                            #region Cut Angles

                                                            GraphicsItem minCutAngleGraphics = GetMinCutAngleGraphicsItemData();

                                                            if (minCutAngleGraphics != null)
                                                                _mainBarNestingGraphics.AddItem(minCutAngleGraphics);

                                                            GraphicsItem maxCutAngleGraphics = GetMaxCutAngleGraphicsItemData();

                                                            if (maxCutAngleGraphics != null)
                                                                _mainBarNestingGraphics.AddItem(maxCutAngleGraphics);

                                                            #endregion
                                                        }

                                                        // All break tooling solids of this bar (root or
                                                        // subbar) are bundled into one item; it is null when
                                                        // the bar has no breaks or none of them yields a
                                                        // solid.
                                                        GraphicsItem breakToolingSolids = GetBreakToolingSolidGraphicsItemData(barNesting);

                                                        if (breakToolingSolids != null)
                                                        {
                                                            if (!barNesting.IsSubbar)
                                                            {
                                                                _mainBarNestingGraphics.AddItem(breakToolingSolids);
                                                            }

                                                            else
                                                            {
                                                                if (_subbarNestingGraphics.ContainsKey(barNesting.Id))
                                                                {
                                                                    _subbarNestingGraphics[barNesting.Id].AddItem(breakToolingSolids);
                                                                }
                                                            }

                                                        }

                                                        // Replaces the stock data from the stock graphics
                                                        // with the matrix the stock reports for this root
                                                        // bar; this happens only when the root profile had
                                                        // no error.
                                                        if (barNesting.IsRootBar)
                                                        {
                                                            _stockItemData = new StockItemData();

                                                            _stockItemData.StockId = _stock.Id;
                                                            _stockItemData.StockBarMatrix = _stock.GetMatrix(barNesting.Id);

                                                        }
                                                    }

                                                    else
                                                    {
                                                        // A profile error is copied onto the main graphics
                                                        // even when the bar is a subbar; the check below
                                                        // then skips the cutting entry, and the next call
                                                        // stops at the error check.
                                                        _mainBarNestingGraphics.ErrorType = profileGraphics.ProfileItem.ErrorType; _mainBarNestingGraphics.ErrorDetails = profileGraphics.ProfileItem.ErrorDetails;
                                                    }
                                                }
                                            }
                                        }

                                        #endregion

                                        #region Modeling Info

                                        // A cutting entry is recorded only while no error is
                                        // present. Example: root id 10 gets parent -1, and its
                                        // subbar 11 gets parent 10. A repeated id keeps its first
                                        // entry.
                                        if (_mainBarNestingGraphics.ErrorType == EntityErrorType.None)
                                        {
                                            CuttingItemData cuttingItemData = new CuttingItemData();

                                            cuttingItemData.CuttingId = barNesting.Id;
                                            cuttingItemData.IsSubbar = barNesting.IsSubbar;
                                            cuttingItemData.CuttingItemMatrix = barNesting.GetBarGlobalMatrix();
                                            cuttingItemData.ParentCuttingId = parentId;

                                            if (!_cuttingItems.ContainsKey(cuttingItemData.CuttingId))
                                                _cuttingItems.Add(cuttingItemData.CuttingId, cuttingItemData);
                                        }

                                        // The recursion passes this bar's id down as each subbar's
                                        // parentId.
                                        var subbars = barNesting.GetSubbars();

                                        if (subbars != null)
                                        {
                                            if (subbars.Count > 0)
                                            {
                                                foreach (BarNesting subbar in subbars)
                                                {
                                                    RetriveMainBarNestingGraphicsEntity(subbar, barNesting.Id);
                                                }
                                            }
                                        }

                                        #endregion
                                    }

                                    catch (Exception ex)
                                    {
                                        _mainBarNestingGraphics.ErrorType = EntityErrorType.ModelingError;
                                        // The message combines the exception type name and its
                                        // message, so the viewer can show which failure occurred.
                                        _mainBarNestingGraphics.ErrorDetails = ex.GetType() + ", " + "Error Message: " + ex.Message;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Second recursive pass, run after the main-bar pass. It fills _nestingItems,
        /// _partNestingGraphics and _remapPartGraphics for this bar and then for its subbars, and
        /// does nothing once the stock or the main graphics carries an error.
        /// </summary>
        private void RetriveNestingObjectGraphicsEntity(BarNesting barNesting, int parentId = -1)
        {
            if (barNesting != null)
            {
                if (_barNestingGraphics.Stock != null)
                {
                    if (_mainBarNestingGraphics != null)
                    {
                        if (_barNestingGraphics.Stock.ErrorType == EntityErrorType.None)
                        {
                            if (_mainBarNestingGraphics.ErrorType == EntityErrorType.None)
                            {
                                try
                                {
                                    //Creates the Nesting objects of the nested bar in the current subnesting 

                                    if (barNesting.IsRootBar)
                                    {
                                        // The three dictionaries are created only by the root
                                        // call; subbar calls assume they exist, which holds
                                        // because subbars are reached only through this recursion.
                                        if (_nestingItems == null)
                                            _nestingItems = new Dictionary<int, Dictionary<int, List<NestingItemData>>>();

                                        if (_partNestingGraphics == null)
                                            _partNestingGraphics = new Dictionary<int, NestingPartGraphics>();

                                        if (_remapPartGraphics == null)
                                            _remapPartGraphics = new Dictionary<int, Tuple<PartObject, double>>();
                                    }

                                    if (barNesting.NestingItems != null)
                                    {
                                        if (barNesting.NestingItems.Count > 0)
                                        {
                                            // The outer key is the bar id, so placements from
                                            // different bars (root and subbars) stay apart even
                                            // when nesting item ids repeat.
                                            if (!_nestingItems.ContainsKey(barNesting.Id))
                                                _nestingItems.Add(barNesting.Id, new Dictionary<int, List<NestingItemData>>());

                                            foreach (BarNestingItem nestingItem in barNesting.NestingItems)
                                            {
                                                if (!_nestingItems[barNesting.Id].ContainsKey(nestingItem.Id))
                                                    _nestingItems[barNesting.Id].Add(nestingItem.Id, new List<NestingItemData>());

                                                if (nestingItem.Guids != null)
                                                {
                                                    // Each Guid is one placed copy of the part, and
                                                    // every copy keeps the item's part id, order, flange
                                                    // position and subbar id along with its own global
                                                    // matrix.
                                                    foreach (NestingItemGuid itemGuid in nestingItem.Guids)
                                                    {
                                                        NestingItemData nestingItemData = new NestingItemData();

                                                        nestingItemData.SubbarId = nestingItem.CuttingSubbarId;
                                                        nestingItemData.PartItemId = itemGuid.Id;
                                                        nestingItemData.NestingItemMatrix = itemGuid.GetItemGlobalMatrix();
                                                        nestingItemData.PartId = nestingItem.NestingPartId;
                                                        nestingItemData.IncludeMacros = nestingItem.NestMacros;
                                                        nestingItemData.ItemOrder = nestingItem.Order;
                                                        // The flange value is stored as its integer enum
                                                        // value.
                                                        nestingItemData.Position = (int)nestingItem.Flange;
                                                        nestingItemData.BarId = barNesting.Id;

                                                        _nestingItems[barNesting.Id][nestingItem.Id].Add(nestingItemData);
                                                    }
                                                }

                                                // Virtual items still produce placement data above
                                                // but get no part graphics.
                                                if (!nestingItem.IsVirtualItem)
                                                {
                                                    NestingPart nestingPart = nestingItem.GetNestingPart();

                                                    if (nestingPart != null)
                                                    {
                                                        // The first nesting item for a given part builds its
                                                        // graphics; later items with the same part id reuse
                                                        // that entry. A part with no graphics gets no entry,
                                                        // and RemapPartGraphics then skips it.
                                                        if (!_partNestingGraphics.ContainsKey(nestingPart.Id))
                                                        {   
                                                            PartObject partGraphics = nestingPart.GetPart()?.GetGraphics(false);

                                                            if (partGraphics != null)
                                                            {
                                                                NestingPartGraphics partItemGraphics = new NestingPartGraphics();

                                                                if (partGraphics != null)
                                                                {
                                                                    if (partGraphics.Part != null)
                                                                    {
                                                                        // Clones each of the part's graphics items and tags
                                                                        // it as a nesting part with the NestingPart id,
                                                                        // which RemapPartGraphics uses to find the
                                                                        // placements of that part.
                                                                        foreach (GraphicsType gType in partGraphics.Part.GraphicsItems.Keys)
                                                                        {
                                                                            GraphicsItem graphicsItem = (GraphicsItem)partGraphics.Part.GraphicsItems[gType].Clone();
                                                                            GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                                                                            if (graphicsData.ItemData != null)
                                                                            {
                                                                                graphicsData.ItemData.ObjectType = ObjectType.BarNesting;

                                                                                graphicsData.ItemData.EntityType = EntityType.NestingPart;

                                                                                graphicsData.ItemData.Id = nestingPart.Id;
                                                                            }

                                                                            partItemGraphics.AddItem(graphicsItem);
                                                                        }

                                                                        // A part error is copied onto the main graphics.
                                                                        // Because the error check is done only at the start
                                                                        // of this call, the rest of this bar still runs, but
                                                                        // every later recursive call stops.
                                                                        if (partGraphics.Part.ErrorType != EntityErrorType.None)
                                                                        {
                                                                            _mainBarNestingGraphics.ErrorType = partGraphics.Part.ErrorType; _mainBarNestingGraphics.ErrorDetails = partGraphics.Part.ErrorDetails;
                                                                        }
                                                                    }
                                                                }

                                                                _partNestingGraphics.Add(nestingPart.Id, partItemGraphics);
                                                            }
                                                        }

                                                        //Remaps partsGraphics
                                                        RetrivePartGraphics(barNesting, nestingPart);
                                                    }
                                                }
                                            }

                                            //Builds the subNesting
                                            var subbars = barNesting.GetSubbars();

                                            if (subbars != null)
                                            {
                                                if (subbars.Count > 0)
                                                {
                                                    foreach (BarNesting subbar in subbars)
                                                    {
                                                        RetriveNestingObjectGraphicsEntity(subbar, barNesting.Id);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                catch (Exception ex)
                                {
                                    _mainBarNestingGraphics.ErrorType = EntityErrorType.ModelingError;
                                    _mainBarNestingGraphics.ErrorDetails = ex.GetType() + ", " + "Error Message: " + ex.Message;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the bar and part profiles differ, this method builds a copy of the part on a
        /// profile matched to the bar and records that copy's graphics and a Y offset in
        /// _remapPartGraphics. Only the first call per NestingPart id does this. It returns the
        /// remapped graphics if built in this call, otherwise the part's own graphics.
        /// </summary>
        private PartObject RetrivePartGraphics(BarNesting barNesting, NestingPart nestingPart)
        {
            PartObject partGraphics = null;

            if (barNesting != null)
            {
                if (nestingPart != null)
                {
                    // The dictionary exists only after the root call of the nesting pass, so
                    // outside that pass no remap is recorded.
                    if (_remapPartGraphics != null)
                    {
                        if (!_remapPartGraphics.ContainsKey(nestingPart.Id))
                        {
                            Part part = nestingPart.GetPart();

                            if (part != null)
                            {
                                Profile barProfile = barNesting.GetProfile();
                                Profile partProfile = part.GetProfile();

                                // Profiles that are the same by this comparison need no remap. An
                                // exception here, such as one from a missing profile, is caught by
                                // the calling pass and becomes ModelingError on the main graphics.
                                if (barProfile != partProfile)
                                {
                                    #region Canvi del pfofile del tooling

                                    // Same section type but different dimensions: the part is
                                    // rebuilt on a clone of the bar's profile. Type pairs other
                                    // than this case and the I-bar with T-part case are left
                                    // unchanged.
                                    if (barProfile.Type == partProfile.Type)
                                    {
                                        if(!barProfile.IsEqual(partProfile))
                                        {
                                            // The copies go into a fresh Cam3D container, so the
                                            // clone's profile item and profile ids resolve inside
                                            // it and the part's original project is not modified.
                                            Cam3D cam3D = new Cam3D(Cam3DType.Part);

                                            Part newPart = part.Clone() as Part;

                                            PartProfileItem newPartProfileItem = part.GetPartProfileItem().Clone() as PartProfileItem;

                                            Profile newBarProfile = barProfile.Clone() as Profile;

                                            cam3D.BaseData.Profiles.Add(newBarProfile);

                                            newPartProfileItem.ProfileId = newBarProfile.Id;

                                            cam3D.ProfileItems.PartProfileItems.Add(newPartProfileItem);

                                            newPart.ProfileItemId = newPartProfileItem.Id;

                                            cam3D.ProjectStructure.Parts.Add(newPart);

                                            // Toolings are cloned one by one onto the new part, so
                                            // UpdateGraphics regenerates the part's machining on
                                            // the bar's profile.
                                            foreach (PartTooling tooling in part.GetToolings())
                                            {
                                                newPart.AddTooling(tooling.Clone() as PartTooling);
                                            }

                                            newPart.UpdateGraphics();

                                            partGraphics = newPart.GetGraphics(false);

                                            if (partGraphics != null)
                                            {
                                                if (_remapPartGraphics != null)
                                                {
                                                    if (!_remapPartGraphics.ContainsKey(nestingPart.Id))
                                                    {
                                                        // The offset is half the bar height minus half the
                                                        // new profile height. Because the new profile is a
                                                        // clone of the bar profile, it comes out as 0 unless
                                                        // their GetHeight values differ. Example: both 200
                                                        // gives -100 + 100 = 0.
                                                        double yOffset = -newBarProfile.GetHeight() / 2 + barProfile.GetHeight() / 2;

                                                        // The entry is added with null and then assigned,
                                                        // which leaves the same final entry as adding the
                                                        // tuple directly.
                                                        _remapPartGraphics.Add(nestingPart.Id, null);

                                                        _remapPartGraphics[nestingPart.Id] = new Tuple<PartObject, double>(partGraphics, yOffset);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    else if (barProfile.Type == SectionType.I && partProfile.Type == SectionType.T)
                                    {
                                        I_Profile barProfileI = barProfile as I_Profile;
                                        T_Profile partProfileT = partProfile as T_Profile;

                                        if (!barProfileI.IsEqualToProfileT(partProfileT))
                                        {
                                            Cam3D cam3D = new Cam3D(Cam3DType.Part);

                                            Part newPart = part.Clone() as Part;

                                            PartProfileItem newPartProfileItem = part.GetPartProfileItem().Clone() as PartProfileItem;

                                            T_Profile newPartProfileT = barProfileI.GetEquivalentTProfile();

                                            // The derived T keeps the part's own H.
                                            newPartProfileT.H = partProfileT.H;
                                            newPartProfileT.E += 0.01;//New Version Addded to prevent the error in the hole positon being so close to the endCuts

                                            cam3D.BaseData.Profiles.Add(newPartProfileT);

                                            newPartProfileItem.ProfileId = newPartProfileT.Id;

                                            cam3D.ProfileItems.PartProfileItems.Add(newPartProfileItem);

                                            newPart.ProfileItemId = newPartProfileItem.Id;

                                            cam3D.ProjectStructure.Parts.Add(newPart);

                                            foreach (PartTooling tooling in part.GetToolings())
                                            {
                                                newPart.AddTooling(tooling.Clone() as PartTooling);
                                            }

                                            newPart.UpdateGraphics();

                                            partGraphics = newPart.GetGraphics(false);

                                            if (partGraphics != null)
                                            {
                                                if (_remapPartGraphics != null)
                                                {
                                                    if (!_remapPartGraphics.ContainsKey(nestingPart.Id))
                                                    {
                                                        double yOffset = -newPartProfileT.GetHeight() / 2 + barProfile.GetHeight() / 2;

                                                        _remapPartGraphics.Add(nestingPart.Id, null);

                                                        _remapPartGraphics[nestingPart.Id] = new Tuple<PartObject, double>(partGraphics, yOffset);
                                                    }
                                                }
                                            }
                                        }

                                    }

                                    #endregion
                                }
                            }

                        }
                    }
                }
            }

            // Fallback when no remap was built in this call, including when one already existed
            // for this id: return the part's own graphics.
            if (partGraphics == null)
            {
                Part part = nestingPart.GetPart();

                if (part != null)
                    partGraphics = part.GetGraphics(false);
            }

            return partGraphics;
        }
        #endregion RetriveMainBarNestingGraphicsEntity

        /// <summary>
        /// For every remapped part id that already has an entry in _partNestingGraphics, replaces
        /// that entry's graphics with the regenerated ones. It then rewrites the Y translation of
        /// every placement of that part in every bar.
        /// </summary>
        private void RemapPartGraphics()
        {
            if (_partNestingGraphics != null)
            {
                if (_remapPartGraphics != null)
                {
                    foreach (int id in _remapPartGraphics.Keys)
                    {
                        if (_partNestingGraphics.ContainsKey(id))
                        {
                            if (_remapPartGraphics[id] != null)
                            {
                                PartObject partGraphics = _remapPartGraphics[id].Item1;

                                // A new container is built for each remapped id; it replaces the
                                // existing entry only when the remapped PartObject has a Part.
                                NestingPartGraphics partItemGraphics = new NestingPartGraphics();

                                if (partGraphics != null)
                                {
                                    if (partGraphics.Part != null)
                                    {
                                        foreach (GraphicsType gType in partGraphics.Part.GraphicsItems.Keys)
                                        {
                                            GraphicsItem graphicsItem = (GraphicsItem)partGraphics.Part.GraphicsItems[gType].Clone();
                                            GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                                            if (graphicsData.ItemData != null)
                                            {
                                                graphicsData.ItemData.ObjectType = ObjectType.BarNesting;

                                                graphicsData.ItemData.EntityType = EntityType.NestingPart;

                                                // Items are tagged with the NestingPart id from the
                                                // dictionary key, the same id the original graphics
                                                // used, so selection keeps matching the part.
                                                graphicsData.ItemData.Id = id;
                                            }

                                            partItemGraphics.AddItem(graphicsItem);
                                        }

                                        // An error on the regenerated part is copied onto the main
                                        // graphics, and the final error item then reports it.
                                        if (partGraphics.Part.ErrorType != EntityErrorType.None)
                                        {
                                            _mainBarNestingGraphics.ErrorType = partGraphics.Part.ErrorType; _mainBarNestingGraphics.ErrorDetails = partGraphics.Part.ErrorDetails;
                                        }

                                        _partNestingGraphics[id] = partItemGraphics;
                                    }
                                }

                                if (_nestingItems != null)
                                {
                                    // Scans all bars and items, because one part can be placed on
                                    // the root and on several subbars.
                                    foreach (int barId in _nestingItems.Keys)
                                    {
                                        foreach (int itemId in _nestingItems[barId].Keys)
                                        {
                                            foreach (NestingItemData nestingItemData in _nestingItems[barId][itemId])
                                            {
                                                if (nestingItemData.PartId == id)
                                                {
                                                    // Keeps the sign of the existing value and replaces
                                                    // its magnitude with the offset. Example: offset 75
                                                    // turns -40 into -75 and 0 into 75. Because the
                                                    // value is assigned, not added, running this again
                                                    // gives the same result.
                                                    int sign = 1;

                                                    if (nestingItemData.NestingItemMatrix[1, 3] < 0)
                                                        sign = -1;

                                                    nestingItemData.NestingItemMatrix[1, 3] = sign * _remapPartGraphics[id].Item2;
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
        /// Returns an error item for the stock error if there is one, otherwise for a main-bar
        /// error, otherwise null. A stock error therefore hides a main-bar error.
        /// </summary>
        private GraphicsItem GetCuttingDataGraphicsItemData()
        {
            if (_barNestingGraphics != null)
            {
                if (_barNestingGraphics.MainBar != null)
                {
                    if (_barNestingGraphics.Stock.ErrorType == EntityErrorType.None)
                    {
                        if (_barNestingGraphics.MainBar.ErrorType != EntityErrorType.None)
                        {
                            GraphicsItem errorGraphics = new GraphicsItem(GraphicsType.ProfileItemError);

                            // ErrorData carries the main bar's error type and details, including
                            // EmptyGraphics set by GetGraphicsObject.
                            ErrorData errorData = new ErrorData(_barNestingGraphics.MainBar.ErrorType,
                             _barNestingGraphics.MainBar.ErrorDetails);

                            if (errorData != null)
                            {
                                if (errorGraphics.SetGraphicsData(errorData)) return errorGraphics;
                            }
                        }
                    }

                    else
                    {
                        // On a stock error, the stock's type and details are used and the main
                        // bar's state is not looked at.
                        ErrorData errorData = new ErrorData(_barNestingGraphics.Stock.ErrorType,
                         _barNestingGraphics.Stock.ErrorDetails);

                            GraphicsItem errorGraphics = new GraphicsItem(GraphicsType.ProfileItemError);

                            if (errorData != null)
                            {
                                if (errorGraphics.SetGraphicsData(errorData)) return errorGraphics;
                            }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Builds the root bar's CAM-string item, tagged with the nesting id and no precision; it
        /// is null only when there is no nesting or no main graphics, or when SetGraphicsData
        /// rejects the data.
        /// </summary>
        private GraphicsItem GetNoModelingDataGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    GraphicsItem camGraphics = new GraphicsItem(GraphicsType.BarCam);

                    Profile profile = _barNesting.GetProfile();

                    // If the bar has no profile, the category defaults to Null.
                    Profile_Category profileCategory = Profile_Category.Null;

                    if (profile != null)
                    {
                        profileCategory = profile.GetProfileCategory();
                    }

                    // The CAM string is passed together with the profile category, which falls
                    // back to Null as set above.
                    CamData camData = new CamData(_barNesting.CamString, profileCategory);

                    camData.ItemData.Id = _barNesting.Id;
                    camData.ItemData.Precision = PrecisionType.None;
                    camData.ItemData.EntityType = EntityType.BarNesting;
                    camData.ItemData.ObjectType = ObjectType.BarNesting;

                    if (camGraphics.SetGraphicsData(camData))
                        return camGraphics;

                }
            }

            return null;
        }

        /// <summary>
        /// Wraps the nesting's ItemCam3D, which GetGraphicsObject has already checked is non-null,
        /// as a BarCam3D item tagged with the nesting id.
        /// </summary>
        private GraphicsItem GetCam3DDataGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    GraphicsItem cam3DGraphics = new GraphicsItem(GraphicsType.BarCam3D);

                    Cam3DData cam3DData = new Cam3DData(_barNesting.ItemCam3D);

                    cam3DData.ItemData.Id = _barNesting.Id;
                    cam3DData.ItemData.Precision = PrecisionType.None;
                    cam3DData.ItemData.EntityType = EntityType.BarNesting;
                    cam3DData.ItemData.ObjectType = ObjectType.BarNesting;

                    if (cam3DGraphics.SetGraphicsData(cam3DData))
                        return cam3DGraphics;

                }
            }

            return null;
        }

        /// <summary>
        /// Produces a CAD geometry item only when the nesting has a CAD file with non-empty
        /// content; otherwise it returns null and the main graphics gets no geometry.
        /// </summary>
        private GraphicsItem GetGeometryDataPositionGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    GraphicsItem cadGraphics = new GraphicsItem(GraphicsType.BarCad);

                    CadFileData cadData = null;

                    if (_barNesting.CadFile != null)
                    {
                        if (!string.IsNullOrEmpty(_barNesting.CadFile.FileContent))
                        {
                            cadData = new CadFileData(_barNesting.CadFile, -1);

                            // STL files are tagged StlBarNesting; any other file type falls back
                            // to BarNesting through the check below.
                            cadData.ItemData.EntityType = EntityType.StlBarNesting;

                            cadData.ItemData.ObjectType = ObjectType.BarNesting;

                            if (_barNesting.CadFile.FileType != CadFileType.STL)
                                cadData.ItemData.EntityType = EntityType.BarNesting;

                            cadData.ItemData.Precision = PrecisionType.None;

                            // The id is -1, the same value passed to the CadFileData constructor,
                            // instead of the nesting id used by the other items.
                            cadData.ItemData.Id = -1;

                            if (cadGraphics.SetGraphicsData(cadData))
                                return cadGraphics;
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Builds the low-precision end-cut solid of the nesting as a fast end-cut item; the data
        /// comes from GetEndCutSolid and is retagged with the nesting id.
        /// </summary>
        private GraphicsItem GetBreakStartGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    GraphicsItem frontEndCutGraphics = new GraphicsItem(GraphicsType.FastBarEndCut);

                    SolidData frontEndCutData;

                    frontEndCutData = _barNesting.GetEndCutSolid(PrecisionType.Low);

                    frontEndCutData.ItemData.Id = _barNesting.Id;
                    frontEndCutData.ItemData.Precision = PrecisionType.Low;
                    frontEndCutData.ItemData.ObjectType = ObjectType.BarNesting;
                    frontEndCutData.ItemData.EntityType = EntityType.BarNesting;

                    if(frontEndCutGraphics.SetGraphicsData(frontEndCutData))
                        return frontEndCutGraphics;

                }
            }

            return null;
        }

        /// <summary>
        /// Same as the low-precision end cut but requests the solid at high precision and wraps it
        /// as a real end-cut item.
        /// </summary>
        private GraphicsItem GetBreakFinishGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    GraphicsItem backEndCutGraphics = new GraphicsItem(GraphicsType.RealBarEndCut);

                    SolidData backEndCutData;

                    backEndCutData = _barNesting.GetEndCutSolid(PrecisionType.High);

                    backEndCutData.ItemData.Id = _barNesting.Id;
                    backEndCutData.ItemData.Precision = PrecisionType.High;
                    backEndCutData.ItemData.ObjectType = ObjectType.BarNesting;
                    backEndCutData.ItemData.EntityType = EntityType.BarNesting;

                    if (backEndCutGraphics.SetGraphicsData(backEndCutData))
                        return backEndCutGraphics;

                }
            }

            return null;
        }
        /// <summary>
        /// Returns an item for the first remain of type Front only; later front remains are
        /// ignored, and null is returned when there is none.
        /// </summary>
        private GraphicsItem GetFrontRemainGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    NestingRemains remains = _barNesting.GetNestingRemains();

                    if (remains != null)
                    {
                        if (remains.Count > 0)
                        {
                            foreach (NestingRemain nestingRemain in remains)
                            {
                                if (nestingRemain.Type == NestingRemainType.Front)
                                {
                                    GraphicsItem frontBarRemain = new GraphicsItem(GraphicsType.FrontBarRemain);

                                    BooleanData remainData = new BooleanData(nestingRemain.IsScrap);

                                    remainData.ElementData.Type = ElementType.MainBar;
                                    remainData.ElementData.Subtype = ElementSubtype.BarRemain;
                                    // Scrap remains are drawn red and usable remains green, and
                                    // the scrap flag itself is the item's boolean data.
                                    remainData.ElementData.Color = nestingRemain.IsScrap ? Color.Red : Color.Green;

                                    remainData.ItemData.Id = _barNesting.Id;
                                    remainData.ItemData.Precision = PrecisionType.None;
                                    remainData.ItemData.EntityType = EntityType.BarNesting;
                                    remainData.ItemData.ObjectType = ObjectType.BarNesting;

                                    if (frontBarRemain.SetGraphicsData(remainData))
                                        return frontBarRemain;

                                }
                            }
                        }
                    }

                }
            }

            return null;
        }
        /// <summary>
        /// Mirror of the front-remain builder for the first remain of type Back, with the same
        /// scrap coloring.
        /// </summary>
        private GraphicsItem GetBackRemainGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    NestingRemains remains = _barNesting.GetNestingRemains();

                    if (remains != null)
                    {
                        if (remains.Count > 0)
                        {
                            foreach (NestingRemain nestingRemain in remains)
                            {
                                if (nestingRemain.Type == NestingRemainType.Back)
                                {
                                    GraphicsItem remainBarBack = new GraphicsItem(GraphicsType.BackBarRemain);

                                    BooleanData remainData = new BooleanData(nestingRemain.IsScrap);

                                    remainData.ElementData.Type = ElementType.MainBar;

                                    remainData.ElementData.Subtype = ElementSubtype.BarRemain;
                                    remainData.ElementData.Color = nestingRemain.IsScrap ? Color.Red : Color.Green;

                                    remainData.ItemData.Id = _barNesting.Id;
                                    remainData.ItemData.Precision = PrecisionType.None;
                                    remainData.ItemData.EntityType = EntityType.BarNesting;
                                    remainData.ItemData.ObjectType = ObjectType.BarNesting;

                                    if (remainBarBack.SetGraphicsData(remainData))
                                        return remainBarBack;

                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Produces the minimum cut-angle item only when CheckAngle is set; it carries AngleMin as
        /// its value and is drawn green.
        /// </summary>
        private GraphicsItem GetMinCutAngleGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    if (_barNesting.CheckAngle)
                    {
                        GraphicsItem remainBarBack = new GraphicsItem(GraphicsType.MinCutAngle);

                        DoubleData angleMinData = new DoubleData(_barNesting.AngleMin);

                        angleMinData.ElementData.Type = ElementType.MainBar;

                        angleMinData.ElementData.Subtype = ElementSubtype.BarRemain;

                        angleMinData.ElementData.Color = Color.Green;

                        angleMinData.ItemData.Id = _barNesting.Id;
                        angleMinData.ItemData.Precision = PrecisionType.None;
                        angleMinData.ItemData.EntityType = EntityType.BarNesting;
                        angleMinData.ItemData.ObjectType = ObjectType.BarNesting;

                        if (remainBarBack.SetGraphicsData(angleMinData))
                            return remainBarBack;

                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same as the minimum-angle builder, using AngleMax and a MaxCutAngle item.
        /// </summary>
        private GraphicsItem GetMaxCutAngleGraphicsItemData()
        {
            if (_barNesting != null)
            {
                if (_mainBarNestingGraphics != null)
                {
                    if (_barNesting.CheckAngle)
                    {
                        GraphicsItem remainBarBack = new GraphicsItem(GraphicsType.MaxCutAngle);

                        DoubleData angleMaxData = new DoubleData(_barNesting.AngleMax);

                        angleMaxData.ElementData.Type = ElementType.MainBar;

                        angleMaxData.ElementData.Subtype = ElementSubtype.BarRemain;

                        angleMaxData.ElementData.Color = Color.Green;

                        angleMaxData.ItemData.Id = _barNesting.Id;
                        angleMaxData.ItemData.Precision = PrecisionType.None;
                        angleMaxData.ItemData.EntityType = EntityType.BarNesting;
                        angleMaxData.ItemData.ObjectType = ObjectType.BarNesting;

                        if (remainBarBack.SetGraphicsData(angleMaxData))
                            return remainBarBack;

                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Wraps every solid of every break in its own item and stamps the bar's id on the
        /// SolidData it wraps. It returns null when the bar has no breaks and an empty list when
        /// the breaks yield no solids.
        /// </summary>
        private List<GraphicsItem> GetBreakToolingSolidsGraphicsItemData(BarNesting barNesting)
        {
            GraphicsItem graphicsItem;

            if (barNesting != null)
            {
                if (barNesting.NestingBreaks != null)
                {
                    if (barNesting.NestingBreaks.Count > 0)
                    {
                        List<GraphicsItem> reslts = new List<GraphicsItem>();

                        foreach (NestingBreak nestingBreak in barNesting.NestingBreaks)
                        {
                            List<SolidData> solids = nestingBreak.GetSolids();

                            if (solids != null)
                            {
                                if (solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solids)
                                    {
                                        graphicsItem = new GraphicsItem(GraphicsType.BreakToolingSolid);
                                        graphicsItem.GraphicsData = solidData;

                                        solidData.ItemData.Id = barNesting.Id;
                                        solidData.ItemData.Precision = PrecisionType.None;
                                        solidData.ItemData.ObjectType = ObjectType.BarNesting;
                                        solidData.ItemData.EntityType = EntityType.BarNesting;

                                        reslts.Add(graphicsItem);
                                    }
                                }
                            }
                        }

                        return reslts;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Collects the solids from the per-solid items into one SolidCollectionData and returns it
        /// as a single item; both the null and the empty-list results of the helper give null here.
        /// </summary>
        private GraphicsItem GetBreakToolingSolidGraphicsItemData(BarNesting barNesting)
        {
            if (barNesting != null)
            {
                List<GraphicsItem> graphicsItems = GetBreakToolingSolidsGraphicsItemData(barNesting);

                if (graphicsItems != null)
                {
                    if (graphicsItems.Count > 0)
                    {
                        GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.BreakToolingSolids);
                        SolidCollectionData solidCollectionData = new SolidCollectionData();

                        solidCollectionData.ItemData.ObjectType = ObjectType.BarNesting;
                        solidCollectionData.ItemData.EntityType = EntityType.BarNesting;

                        solidCollectionData.ItemData.Precision = PrecisionType.None;
                        solidCollectionData.ItemData.Id = barNesting.Id;

                        foreach (GraphicsItem gItem in graphicsItems)
                        {
                            solidCollectionData.Solids.Add(gItem.GetSolidData());
                        }

                        graphicsItem.GraphicsData = solidCollectionData;

                        return graphicsItem;
                    }
                }
            }

            return null;
        }
		#endregion
	}
}
