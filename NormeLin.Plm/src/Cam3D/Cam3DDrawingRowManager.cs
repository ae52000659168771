/*
 * Builds a Cam3D model and a preview graphics object for one drawing row. OnLoad registers loaders
 * on the shared update context for the drawing's part, part group, ventilation, part graphics,
 * main part and production monitor tables, keyed by DWG_ID and gated by the context's update
 * level. UpdateCam3D creates a new Cam3D under a lock, fills its project structure from part table
 * managers, marks each assembly's main part and, at GraphicsPreview level, adds production
 * feedback. UpdateGraphics builds the model when it is missing or forced, then
 * UpdateDrawingMainPartsSection turns parts, assembly items and part graphics rows into a
 * ProjectPreviewObject stored in the inherited graphics field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartGraphics;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.Cad.Cam3D.Index;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Production;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Math = System.Math;

namespace NormeLin.Plm.Cam3D
{
    using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
    /// <summary>
    /// Casts the inherited row field so the debugger shows the drawing's DWG_ID and DWG_NAM.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DWG_ID={((NormeLin.Plm.Drawing.Drawing_Base_Row)this.row).DWG_ID}, DWG_NAM={((NormeLin.Plm.Drawing.Drawing_Base_Row)this.row).DWG_NAM}")]
    public sealed class Cam3DDrawingRowManager : Cam3DRowManager
    {
        #region Chiusura Caricamento dati per Cam3D
        /// <summary>
        /// Set to true only when OnLoad gets past both its context check and its DWG_ID check, so
        /// for a row with a missing or negative DWG_ID it stays false and every update call runs
        /// Load again.
        /// </summary>
        bool isLoaded = false;
        #endregion  //Chiusura Caricamento dati per Cam3D

        #region Indexer
        /// <summary>
        /// A direct cast, so it throws if Row is some other row type; a null Row gives null, which
        /// the update methods test before doing any work.
        /// </summary>
        public Drawing_Base_Row DrawingBaseRow
        {
            get { return (Drawing_Base_Row)this.Row; }
        }
        /// <summary>
        /// Unlike DrawingBaseRow, this returns null instead of throwing when the row is only a
        /// Drawing_Base_Row.
        /// </summary>
        public Drawing_Row DrawingRow
        {
            get { return this.Row is Drawing_Row ? (Drawing_Row)this.Row : null; }
        }
        #endregion //Indexer

        #region DataTableManager
        /// <summary>
        /// Returns null when there is no parent table; a parent of another manager type makes the
        /// cast throw.
        /// </summary>
        public Cam3DDrawingTableManager DrawingTableManager
        {
            get { return this.Table != null ? (Cam3DDrawingTableManager)this.Table : null; }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Reading this property overwrites Context.Level with PieceParameters, which changes the
        /// level seen by every later level check on the same context; UpdateCam3D rebuilds only
        /// when cam3D is null, so an existing model is returned unchanged.
        /// </summary>
        public override ValvoNia.Cad.Cam3D.Cam3D Cam3D
        {
            get
            {
                this.Context.Level = Cam3DUpdateLevel.PieceParameters;
                this.UpdateCam3D();
                return cam3D;
            }
        }

        public Cam3DDrawingRowManager() : base() { }

        /// <summary>
        /// Passes a null context to the base constructor; rows whose Type is not Drawing are
        /// rejected so that the Drawing_Base_Row casts elsewhere hold.
        /// </summary>
        public Cam3DDrawingRowManager(SOLVEVAN_Cam3DRowItem row)
            : base(row, (Cam3DUpdateContext)null)
        {
            if (row.Type != Cam3DItemType.Drawing)
                throw new ArgumentException("Cam3DDrawingRowManager.Constructor(row) --> row type is not Drawing");
        }

        /// <summary>
        /// Same type check as the single-argument constructor, with the parent table manager handed
        /// to the base class.
        /// </summary>
        public Cam3DDrawingRowManager(SOLVEVAN_Cam3DRowItem row, Cam3DDrawingTableManager parent)
            : base(row, parent)
        {
            if (row.Type != Cam3DItemType.Drawing)
                throw new ArgumentException("Cam3DDrawingRowManager.Constructor(row, parent) --> row type is not Drawing");
        }

        /// <summary>
        /// Sets TableName on the factory's table and returns that same instance, so it can be used
        /// inline inside the loader lambdas; the names come from nameof, for example "PartGroup". A
        /// null table throws here.
        /// </summary>
        private static DataTable NameTable(DataTable table, string tableName)
        {
            table.TableName = tableName;
            return table;
        }

        /// <summary>
        /// Only registers delegates with the context; the factory calls inside the lambdas run when
        /// the context invokes them, not while OnLoad runs. The part table needs Grouping level;
        /// the other tables need DrawingMainPartsSection level.
        /// </summary>
        protected override void OnLoad()
        {
            // When the context refuses new tables nothing is registered and isLoaded stays false.
            if (Context.CanAddTables())
            {
                // A null, DBNull or negative DWG_ID skips all loaders, because every factory call
                // below is keyed by that id.
                if (!CompareFunctions.NullOrDbNull(DrawingBaseRow.DWG_ID) && DrawingBaseRow.DWG_ID.ToInt32() > -1)
                {
                    if (Context.IsMinimumLevel(Cam3DUpdateLevel.Grouping))
                        Context.AddLoadingTable<Part_Table>(Cam3DUpdateContextSource.Part,
                            () => Part_Factory.GetByDwgId(DrawingBaseRow.DWG_ID.ToInt32()));
                    if (Context.IsMinimumLevel(Cam3DUpdateLevel.DrawingMainPartsSection))
                    {
                        Context.AddLoadingDataTable(Cam3DUpdateContextSource.PartGroup,
                            () => NameTable(Drawing_Factory.GetDrawingAssemblyItems(DrawingBaseRow.DWG_ID.ToInt32()), nameof(Cam3DUpdateContextSource.PartGroup)));

                        Context.AddLoadingDataTable(Cam3DUpdateContextSource.ProjectVentilation,
                            () => NameTable(Drawing_Factory.GetProjectVentilation(DrawingBaseRow.DWG_ID.ToInt32()), nameof(Cam3DUpdateContextSource.ProjectVentilation)));

                        Context.AddLoadingTable<PartGraphics_Table>(Cam3DUpdateContextSource.PartGraphics,
                            () => PartGraphics_Factory.GetByDwgId(DrawingBaseRow.DWG_ID.ToInt32()));

                        Context.AddLoadingDataTable(Cam3DUpdateContextSource.DrawingMainPart,
                            () => NameTable(Drawing_Factory.GetDrawingMainParts(DrawingBaseRow.DWG_ID.ToInt32()), nameof(Cam3DUpdateContextSource.DrawingMainPart)));

                        // Requires the level to equal GraphicsPreview exactly rather than be at
                        // least some minimum, matching the equality checks in UpdateCam3D and
                        // UpdateDrawingMainPartsSection; this query also uses the drawing's COM_ID
                        // and takes the Table of the factory result.
                        if (Context.Level == Cam3DUpdateLevel.GraphicsPreview)
                            Context.AddLoadingDataTable(Cam3DUpdateContextSource.ProductionMonitor,
                                () => NameTable(Project_Factory.GetProductionMonitor(4, DrawingBaseRow.COM_ID.ToInt32(), DrawingBaseRow.DWG_ID.ToInt32(), -1).Table, nameof(Cam3DUpdateContextSource.ProductionMonitor)));
                    }

                    // Set even when the level checks registered no table, so a later call at a
                    // higher level does not add the missing loaders.
                    isLoaded = true;//Chiusura Caricamento dati per Cam3D
                }
            }
        }

        /// <summary>
        /// Does nothing without a drawing row or below DrawingMainPartsSection level. The model is
        /// rebuilt only when missing or forced, but the preview section is rebuilt on every call.
        /// </summary>
        public override void UpdateGraphics(bool forceUpdate = false)
        {
            if (DrawingBaseRow != null)
            {
                if (Context.IsMinimumLevel(Cam3DUpdateLevel.DrawingMainPartsSection))
                {
                    if (!isLoaded)
                        this.Load();

                    // UpdateCam3D repeats this test inside its lock, so this outer test only
                    // avoids taking the lock when a model already exists.
                    if (cam3D == null || forceUpdate)
                        this.UpdateCam3D(forceUpdate);

                    UpdateDrawingMainPartsSection();
                }
            }
        }

        /// <summary>
        /// The lock on the inherited lockUpdate3D keeps two threads from building and assigning
        /// cam3D at the same time. UpdateProjectStructure must run first, because UpdateCompanyData
        /// and UpdateProduction look up parts and assemblies by name in the structure it fills.
        /// </summary>
        public override void UpdateCam3D(bool forceUpdate = false)
        {
            lock (lockUpdate3D)
            {
                if (cam3D == null || forceUpdate)
                {
                    if (DrawingBaseRow != null)
                    {
                        if (!isLoaded)
                            this.Load();

                        // Replaces any previous model outright; nothing from the old instance is
                        // carried over.
                        cam3D = new ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.Drawing);

                        UpdateProjectStructure();

                        UpdateCompanyData();

                        if (Context.Level == Cam3DUpdateLevel.GraphicsPreview)
                            UpdateProduction();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the typed Part_Table by converting the first DataRow of the context's part table
        /// with ToSpRow and taking its Table. It wraps that table in a Cam3DPartTableManager that
        /// shares this Context, and merges each row's Cam3D, built at the current context level,
        /// into this drawing's model.
        /// </summary>
        private void UpdateProjectStructure()
        {
            if (cam3D != null)
            {
                if (DrawingBaseRow != null)
                {
                    Part_Table Part_Table = null;

                    if (Context.ContainTable(Cam3DUpdateContextSource.Part))
                    {
                        DataTable table = Context.GetTable(Cam3DUpdateContextSource.Part);

                        // An empty or absent part table leaves Part_Table null, so the model keeps
                        // an empty project structure.
                        if (table.Rows != null && table.Rows.Count > 0)
                        {
                            Part_Row row = table.Rows[0].ToSpRow<Part_Row>();
                            // The as cast gives null when the row's table is not a Part_Table,
                            // which also leaves the structure empty.
                            if (row != null)
                                Part_Table = row.Table as Part_Table;
                        }
                    }

                    if (Part_Table != null)
                    {
                        Cam3DPartTableManager cam3DPartTableManager = new Cam3DPartTableManager(Part_Table, this.Context);

                        // Load runs before Rows is read, so the part managers can register their
                        // own tables on the shared context.
                        cam3DPartTableManager.Load();

                        for (int i = 0; i < cam3DPartTableManager.Rows.Count; i++)
                        {
                            ValvoNia.Cad.Cam3D.Cam3D cam;
                            cam = cam3DPartTableManager.Rows[i].GetCam3D(this.Context.Level);
                            Cam3DManager.AddCam3D(cam3D, cam);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills assembly main parts, not company data: for each DrawingMainPart row it finds the
        /// assembly named by trimmed ASS_Assembly and the part named by trimmed PCE_NAM, and both
        /// must already exist in the model. For example, a row "A1 ","P7" sets assembly A1's
        /// MainPartId to part P7's Id; when several rows name the same assembly, the last match
        /// wins.
        /// </summary>
        private void UpdateCompanyData()
        {
            if (cam3D != null)
            {
                if (DrawingBaseRow != null)
                {
                    if (!CompareFunctions.NullOrDbNull(DrawingBaseRow.DWG_ID) && DrawingBaseRow.DWG_ID.ToInt32() > -1)
                    {
                        if (Context.ContainTable(Cam3DUpdateContextSource.DrawingMainPart))
                        {
                            foreach (DataRow rr in Context.GetTable(Cam3DUpdateContextSource.DrawingMainPart).Rows)
                            {
                                Assembly ASS_Assembly = cam3D.ProjectStructure.Assemblies.FindByName(rr["ASS_Assembly"].ToString().Trim());

                                if (ASS_Assembly != null)
                                {
                                    ValvoNia.Cad.Cam3D.ProjectStructure.Part MainPart = cam3D.ProjectStructure.Parts.FindByName(rr["PCE_NAM"].ToString().Trim());
                                    if (MainPart != null)
                                    {
                                        ASS_Assembly.MainPartId = MainPart.Id;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each database part whose trimmed PCE_NAM matches a model part, it selects that
        /// part's production monitor rows. The first row gives a feedback carrying the part's full
        /// quantity, and each further row gives a feedback with a quantity scaled from it. Feedback
        /// types are looked up by MJC_Name and created on first sight with the row's order and
        /// color under the current company.
        /// </summary>
        private void UpdateProduction()
        {
            if (cam3D != null)
            {
                if (DrawingBaseRow != null)
                {
                    if (!CompareFunctions.NullOrDbNull(DrawingBaseRow.DWG_ID) && DrawingBaseRow.DWG_ID.ToInt32() > -1)
                    {
                        if (Context.ContainTable(Cam3DUpdateContextSource.ProductionMonitor))
                        {
                            DataTable t = Context.GetTable(Cam3DUpdateContextSource.ProductionMonitor);
                            // Needs both a non-empty monitor table and the part table; without
                            // either, no feedback is added.
                            if (t.Rows != null && t.Rows.Count > 0 && Context.ContainTable(Cam3DUpdateContextSource.Part))
                            {
                                DataTable tPart = Context.GetTable(Cam3DUpdateContextSource.Part);

                                if (tPart.Rows != null && tPart.Rows.Count > 0)
                                {
                                    foreach (DataRow r in tPart.Rows)
                                    {
                                        Part_Row part = r.ToSpRow<Part_Row>();
                                        ValvoNia.Cad.Cam3D.ProjectStructure.Part p = cam3D.ProjectStructure.Parts.FindByName(part.PCE_NAM.ToString().Trim());
                                        if (p != null)
                                        {
                                            // Builds a filter such as "PCE_ID=12"; a null PCE_ID
                                            // becomes 0. The rows are handled in the order Select
                                            // returns them.
                                            DataRow[] rows = t.Select("PCE_ID=" + part.PCE_ID.ToInt32(0).ToString());
                                            if (rows != null && rows.Length > 0)
                                            {
                                                ProductionFeedback pf = null;
                                                for (int i = 0; i < rows.Length; i++)
                                                {
                                                    DataRow tr = rows[i];
                                                    // Applies only to the first row, since pf is still
                                                    // null there: a part whose first row has an
                                                    // MJC_Order other than 1 gets no feedback at all,
                                                    // while later rows are kept whatever their order.
                                                    if (pf == null && tr["MJC_Order"].ToInt32(0) != 1)
                                                        break;

                                                    FeedbackType ft = cam3D.CompanyData.FeedbackTypes.FindByName(tr["MJC_Name"].ToString().Trim());
                                                    if (ft == null)
                                                    {
                                                        ft = new FeedbackType
                                                        {
                                                            CompanyId = CurrentCompany.ID,
                                                            Name = tr["MJC_Name"].ToString().Trim(),
                                                            Order = tr["MJC_Order"].ToInt32(0),
                                                            Color = tr["MJC_Color"].ToInt32(0),
                                                        };
                                                        cam3D.CompanyData.FeedbackTypes.Add(ft);
                                                    }

                                                    if (pf == null)
                                                    {
                                                        // PCE_QtyScheduled replaces PCE_Qty only when that
                                                        // column exists and the value is not DBNull.
                                                        int quantity = tr["PCE_Qty"].ToInt32(0);
                                                        if (t.Columns.IndexOf("PCE_QtyScheduled") >= 0 && tr["PCE_QtyScheduled"] != DBNull.Value)
                                                            quantity = tr["PCE_QtyScheduled"].ToInt32(0);

                                                        pf = new ProductionFeedback
                                                        {
                                                            PartId = p.Id,
                                                            FeedbackTypeId = ft.Id,
                                                            Quantity = quantity
                                                        };
                                                        cam3D.Production.ProductionFeedbacks.Add(pf);
                                                    }
                                                    else
                                                    {
                                                        // Scales the first feedback's quantity, not the
                                                        // previous row's, by DTL_Qty/PCE_Qty in float and
                                                        // rounds down: with a quantity of 10, DTL_Qty 3 and
                                                        // PCE_Qty 4 this gives floor(7.5) = 7. A non-null
                                                        // PCE_QtyScheduled again replaces the result.
                                                        var pq = (int)Math.Floor((float)pf.Quantity * tr["DTL_Qty"].ToInt32(0) / tr["PCE_Qty"].ToInt32(0));
                                                        if (t.Columns.IndexOf("PCE_QtyScheduled") >= 0 && tr["PCE_QtyScheduled"] != DBNull.Value)
                                                            pq = tr["PCE_QtyScheduled"].ToInt32(0);

                                                        ProductionFeedback next = new ProductionFeedback
                                                        {
                                                            PartId = p.Id,
                                                            FeedbackTypeId = ft.Id,
                                                            Quantity = pq
                                                        };
                                                        cam3D.Production.ProductionFeedbacks.Add(next);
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
        /// Works in three passes. It collects AssemblyItemData for every part item and assembly
        /// item, grouped by part id. At GraphicsPreview level it then marks those items with
        /// feedback order and color. Finally it groups PartGraphics rows by model part id, converts
        /// them into Jalvavel PartGraphics, and feeds both into a new ProjectPreviewObject.
        /// </summary>
        private void UpdateDrawingMainPartsSection()
        {
            if (cam3D != null)
            {
                // Only the first project is used, and its Id is written into every assembly item
                // entry.
                Project project = cam3D.ProjectStructure.Projects.GetFirst();

                int pieceCount = 0;

                Dictionary<int, List<AssemblyItemData>> assemblyItemDictionary =
                    new Dictionary<int, List<AssemblyItemData>>();

                foreach (ValvoNia.Cad.Cam3D.ProjectStructure.Part p in cam3D.ProjectStructure.Parts)
                {
                    foreach (PartItem pi in p.PartItems)
                    {
                        // The assembly items come from the assembly that the part item belongs to,
                        // so one part item can yield several entries.
                        PartAssembly partAssembly = pi.GetPartAssembly();

                        foreach (AssemblyItem ai in cam3D.ProjectStructure.Assemblies[partAssembly.AssemblyId].AssemblyItems)
                        {
                            AssemblyDrawing ad = ai.GetAssemblyDrawing();
                            AssemblyItemData ass = new AssemblyItemData();
                            ass.AssemblyItemId = ai.Id;
                            ass.PartItemMatrix = pi.Matrix;
                            // Order takes pieceCount before it is incremented, so orders run 0, 1,
                            // 2 and so on across all parts in iteration order; a first part with
                            // two items, each in an assembly with three assembly items, takes
                            // orders 0 to 5.
                            ass.Order = pieceCount;
                            ass.DrawingId = ad.DrawingId;
                            ass.ProjectId = project.Id;
                            ass.PartId = p.Id;
                            ass.PartItemId = pi.Id;
                            ass.AssemblyId = partAssembly.AssemblyId;
                            pieceCount++;
                            ass.AssemblyItemMatrix = ai.Matrix;
                            if (assemblyItemDictionary.ContainsKey(p.Id) == false)
                                assemblyItemDictionary.Add(ass.PartId, new List<AssemblyItemData>());
                            if (assemblyItemDictionary.ContainsKey(p.Id))
                                assemblyItemDictionary[p.Id].Add(ass);
                        }
                    }

                    #region ProductionFeedback
                    if (this.Context.Level == Cam3DUpdateLevel.GraphicsPreview)
                    {
                        // Gets the production feedbacks recorded for this part, which
                        // UpdateProduction adds only at GraphicsPreview level.
                        List<ProductionFeedback> plist = cam3D.Production.ProductionFeedbacks.FindByIds(-1, -1, p.Id);
                        if (plist != null && plist.Count > 0)
                        {
                            if (assemblyItemDictionary != null)
                            {
                                if (assemblyItemDictionary.ContainsKey(p.Id))
                                {
                                    List<AssemblyItemData> assList = assemblyItemDictionary[p.Id];
                                    if (assList != null && assList.Count > 0)
                                    {
                                        foreach (ProductionFeedback ff in plist)
                                        {
                                            // A feedback is applied only when its quantity is
                                            // between 1 and the part's entry count. Each one
                                            // starts again at index 0, so later feedbacks
                                            // overwrite earlier ones: with six entries, a first
                                            // feedback of 6 colors all six and a second of 2
                                            // recolors entries 0 and 1.
                                            if (ff.Quantity > 0 && ff.Quantity <= assList.Count)
                                            {
                                                if (ff.GetFeedbackType() != null)
                                                {
                                                    for (int j = 0; j < ff.Quantity; j++)
                                                    {
                                                        assemblyItemDictionary[p.Id][j].FeedbackOrder = ff.GetFeedbackType().Order;
                                                        assemblyItemDictionary[p.Id][j].FeedbackColor = ff.GetFeedbackType().Color;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }

                        }

                    }
                    #endregion

                }
                // Keyed by the model part's Id, not by PCE_ID; graphics rows carry only PCE_ID, so
                // the mapping goes PCE_ID, then part row, then PCE_NAM, then model part.
                Dictionary<int, List<PartGraphics_Row>> _guidList = new Dictionary<int, List<PartGraphics_Row>>();

                foreach (DataRow rPG in this.Context.GetTable(Cam3DUpdateContextSource.PartGraphics).Rows)
                {
                    int pat = rPG["PCE_ID"].ToInt32();

                    DataRow[] rTEST =
                        Context.GetTable(Cam3DUpdateContextSource.Part).Select("PCE_ID=" + pat);

                    // Takes the first part row with that PCE_ID and expects both that row and a
                    // model part with its trimmed name to exist.
                    int pR = cam3D.ProjectStructure.Parts.FindByName(rTEST[0]["PCE_NAM"].ToString().Trim()).Id;


                    if (_guidList.ContainsKey(pR) == false)
                        _guidList.Add(pR, new List<PartGraphics_Row>());

                    _guidList[pR].Add(rPG.ToSpRow<PartGraphics_Row>());
                }

                Dictionary<int, Jalvavel.Graphics.PartGraphics> graphicsData =
                    new Dictionary<int, Jalvavel.Graphics.PartGraphics>();

                // Each part id gets one PartGraphics container holding all of that part's
                // converted graphics rows.
                foreach (int tablePartId in _guidList.Keys)
                {
                    List<PartGraphics_Row> imagesRow_Row = _guidList[tablePartId];

                    Jalvavel.Graphics.PartGraphics partGraphics = new Jalvavel.Graphics.PartGraphics();

                    if (graphicsData.ContainsKey(tablePartId) == false)
                    {
                        graphicsData.Add(tablePartId, partGraphics);

                        foreach (PartGraphics_Row imagesRow in imagesRow_Row)
                        {
                            GraphicsItem graphicsItem = imagesRow.ToCam3D();

                            GraphicsData graphicsData1 = graphicsItem.GetGraphicsData();

                            if (graphicsData1?.ItemData != null)
                            {
                                // Retags the item data as GraphicsData for a DrawingItem entity
                                // and gives it the owning container's Id, which links each item to
                                // its PartGraphics.
                                graphicsData1.ItemData.ObjectType = ObjectType.GraphicsData;
                                graphicsData1.ItemData.EntityType = EntityType.DrawingItem;
                                graphicsData1.ItemData.Id
                                    =
                                    partGraphics.Id;
                            }

                            partGraphics.AddItem(graphicsItem);
                        }
                    }
                }

                // The preview is replaced on every call, even when nothing is added to it.
                this.graphics = new ProjectPreviewObject();

                if (graphicsData.Count > 0)
                {
                    foreach (int pid in graphicsData.Keys)
                        ((ProjectPreviewObject)this.graphics).AddPartGraphics(pid, graphicsData[pid]);

                    // Assembly items are added only when some part graphics exist, so a drawing
                    // without graphics rows ends with an empty preview.
                    if (assemblyItemDictionary.Count > 0)
                    {
                        foreach (int pid in assemblyItemDictionary.Keys)
                        {
                            foreach (AssemblyItemData item in assemblyItemDictionary[pid])
                            {
                                ((ProjectPreviewObject)this.graphics).AddAssemblyItem(item);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
