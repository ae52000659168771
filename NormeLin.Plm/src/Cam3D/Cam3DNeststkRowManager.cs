/*
 * Builds a Cam3D optimizing model for one nesting-stock database row and derives its graphics from
 * that model. OnLoad registers deferred loaders for the profile, material, treatment and nesting
 * tables, keyed by the row's ids and gated by the context's update level. UpdateCam3D then calls
 * Load, creates a fresh model holding a single NestingStock, and fills it through private helpers.
 * Each helper reads the first stock, finds the related row in the context's loaded table and
 * converts it with ToCam3D. The model lives in the inherited cam3D field and is rebuilt only when
 * it is null or a forced update is asked for. UpdateGraphics builds the model first when needed
 * and then asks the stock for its graphics.
 */
#region Usings directives

using System;
using System.Diagnostics;

using Jalvavel.Logic.Objects;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Optimizing;

using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;

using Unite = ValvoNia.Base.Enums.Unite;
using Material = ValvoNia.Cad.Cam3D.BaseData.Material;
using Profile = ValvoNia.Cad.Cam3D.BaseData.Profile;

#endregion
namespace NormeLin.Plm.Cam3D
{
    /// <summary>
    /// Shows the row's NST_ID_ID, PRF_ID and NES_ID in the debugger, casting the inherited row
    /// field to Neststk_Base_Row so any row subtype displays the same way.
    /// </summary>
    [DebuggerDisplay("NEST_ID={((NormeLin.Plm.Neststk.Neststk_Base_Row)this.row).NST_ID_ID}, PRF_ID={((NormeLin.Plm.Neststk.Neststk_Base_Row)this.row).PRF_ID}, NES_ID={((NormeLin.Plm.Neststk.Neststk_Base_Row)this.row).NES_ID}")]
    public sealed class Cam3DNeststkRowManager : Cam3DRowManager
    {
        #region Micro row managers

        /// <summary>
        /// Direct cast of the inherited Row: a null Row yields null, but a Row of an unrelated type
        /// throws InvalidCastException instead of returning null.
        /// </summary>
        public Neststk_Base_Row NeststkBaseRow
        {
            get { return (Neststk_Base_Row)Row; }
        }

        /// <summary>
        /// Pattern-checked cast: yields the row only when it is a Neststk_Row and null otherwise,
        /// so this getter never throws on a mismatched row type.
        /// </summary>
        public Neststk_Row Neststkow
        {
            get { return (Row is Neststk_Row) ? (Neststk_Row)Row : default; }
        }

        /// <summary>
        /// Resolves the stock's profile through the context rather than the database, so it returns
        /// a row only after OnLoad has registered the Profiles table and the context has loaded it.
        /// A null, DBNull or negative PRF_ID, a missing table or a missing key all give null. For
        /// example, PRF_ID 12 with Profiles loaded looks up key 12 and unwraps the found SP_DataRow
        /// to its Profile_Row.
        /// </summary>
        public Profile_Row ProfileRow
        {
            get
            {
                if (!(NeststkBaseRow is null))
                {
                    if (!NeststkBaseRow.PRF_ID.NullOrDbNull() && NeststkBaseRow.PRF_ID.ToInt32(0) > -1 && Context.ContainTable(global::NormeLin.Cam3DUpdateContextSource.Profiles))
                    {
                        // The same PRF_ID guard and lookup appear in
                        // UpdateCam3D_ProfileItemAndProfile, so both resolve the same profile row.
                        var row = Context.GetTable(global::NormeLin.Cam3DUpdateContextSource.Profiles).Rows.Find(NeststkBaseRow.PRF_ID.ToInt32(0));
                        if (!(row is null))
                        {
                            return (Profile_Row)((SP_DataRow)row).Row;
                        }
                    }
                }
                return default;
            }
        }

        /// <summary>
        /// Casts the owning table manager; it is null when the manager was built without a parent,
        /// as the single-argument constructor does.
        /// </summary>
        public Cam3DNeststkTableManager NeststkTableManager
        {
            get { return (Table is null) ? default : (Cam3DNeststkTableManager)Table; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless constructor: leaves the row and context to the base class and performs no
        /// item-type check.
        /// </summary>
        public Cam3DNeststkRowManager()
            : base()
        { }

        /// <summary>
        /// Standalone constructor: passes a null context to the base and then rejects any item
        /// whose Type is not NestingStock. Because the check runs after the base constructor, base
        /// initialisation has already happened when the ArgumentException is thrown.
        /// </summary>
        public Cam3DNeststkRowManager(SOLVEVAN_Cam3DRowItem row)
            : base(row, (Cam3DUpdateContext)null)
        {
            if (((SOLVEVAN_Cam3DManagerItem)row).Type != Cam3DItemType.NestingStock)
            {
                throw new ArgumentException($"row type specified is {((SOLVEVAN_Cam3DManagerItem)row).Type}");
            }
        }

        /// <summary>
        /// Constructor used under a Cam3DNeststkTableManager parent; it applies the same
        /// NestingStock type check after base initialisation.
        /// </summary>
        public Cam3DNeststkRowManager(SOLVEVAN_Cam3DRowItem row, Cam3DNeststkTableManager parent)
            : base(row, parent)
        {
            if (((SOLVEVAN_Cam3DManagerItem)row).Type != Cam3DItemType.NestingStock)
            {
                throw new ArgumentException($"row type specified is {((SOLVEVAN_Cam3DManagerItem)row).Type}");
            }
        }

        #endregion

        #region Cam3DRowManager override methods

        /// <summary>
        /// Registers table loaders in the context instead of loading data here. Each lambda runs
        /// the factory, and reads the id from NeststkBaseRow, only when the context later invokes
        /// it. Each block rechecks CanAddTables so that no loader is added once the context stops
        /// accepting tables.
        /// </summary>
        protected override void OnLoad()
        {
            #region Loading argument

            // ============================================================
            // Profile table
            if (Context.CanAddTables() && Context.IsMinimumLevel(Cam3DUpdateLevel.BaseData))
            {
                // Uses the same id guard as the later lookup, so the Profiles table is requested
                // only when UpdateCam3D_ProfileItemAndProfile can use it. Profiles need only the
                // BaseData level.
                if (!NeststkBaseRow.PRF_ID.NullOrDbNull() && NeststkBaseRow.PRF_ID.ToInt32(0) > -1)
                {
                    Context.AddLoadingTable(global::NormeLin.Cam3DUpdateContextSource.Profiles, () => global::NormeLin.Base.Profile.Profile_Factory.GetById(NeststkBaseRow.PRF_ID.ToInt32(0)));
                }
            }

            // ============================================================
            // Others tables
            if (Context.CanAddTables() && Context.IsMinimumLevel(Cam3DUpdateLevel.Optimizing))
            {
                // Material, treatment and nesting tables need the Optimizing level, matching the
                // level at which UpdateCam3D calls the helpers that read them.
                if (!NeststkBaseRow.MAT_ID.NullOrDbNull() && NeststkBaseRow.MAT_ID.ToInt32(0) > -1)
                {
                    Context.AddLoadingTable(global::NormeLin.Cam3DUpdateContextSource.Materials, () => global::NormeLin.Base.Material.Material_Factory.GetById(NeststkBaseRow.MAT_ID.ToInt32(0)));
                }

                // A treatment loader is registered only for a set, non-negative TRT_ID, mirroring
                // the lookup in UpdateCam3D_Treatment.
                if (!NeststkBaseRow.TRT_ID.NullOrDbNull() && NeststkBaseRow.TRT_ID.ToInt32(0) > -1)
                {
                    Context.AddLoadingTable(global::NormeLin.Cam3DUpdateContextSource.Treatments, () => global::NormeLin.Base.Treatment.Treatment_Factory.GetById(NeststkBaseRow.TRT_ID.ToInt32(0)));
                }

                // A nesting loader is registered only for a set, non-negative NES_ID, mirroring
                // the lookup in UpdateCam3D_Nesting.
                if (!NeststkBaseRow.NES_ID.NullOrDbNull() && NeststkBaseRow.NES_ID.ToInt32(0) > -1)
                {
                    Context.AddLoadingTable(global::NormeLin.Cam3DUpdateContextSource.Nestings, () => global::NormeLin.Plm.Nesting.Nesting_Factory.GetById(NeststkBaseRow.NES_ID.ToInt32(0)));
                }
            }

            #endregion
        }

        /// <summary>
        /// Rebuilds the model under lockUpdate3D so that concurrent callers cannot interleave the
        /// steps below on the shared cam3D field. A row-less manager leaves cam3D unchanged.
        /// </summary>
        public override void UpdateCam3D(bool forceUpdate = false)
        {
            lock (lockUpdate3D)
            {
                if (cam3D == null | forceUpdate)
                {
                    if (!(NeststkBaseRow is null))
                    {
                        // Load must come first, because every helper below reads tables that
                        // OnLoad registered and the context loads.
                        Load();

                        // Replaces any previous model, so ids stored on an earlier stock or in
                        // earlier collections are discarded and each helper starts from this empty
                        // model.
                        cam3D = new(Cam3DType.Optimizing);

                        #region Optimizing

                        NestingStock stock = new();

                        // The stock is added before any helper runs, because each helper takes the
                        // first stock and does nothing when the collection is empty.
                        cam3D.Optimizing.Stocks.Add(stock);

                        #endregion

                        #region ProfileItem

                        // The profile item is built at exactly BaseData or at ProfileItem and
                        // above. It is built before UpdateCam3D_Optimizing, which needs the
                        // stock's profile item to apply length and width.
                        if (Context.Level == Cam3DUpdateLevel.BaseData || Context.IsMinimumLevel(Cam3DUpdateLevel.ProfileItem))
                        {
                            UpdateCam3D_ProfileItemAndProfile();
                        }

                        #endregion

                        #region Stock

                        // Copies unit, quantity, dimensions, comments and identifiers from the row
                        // onto the stock from the Basic level up.
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.Basic))
                        {
                            UpdateCam3D_Optimizing();
                        }

                        #endregion

                        #region BaseData

                        // Material, treatment and nesting are converted only at the Optimizing
                        // level, the only level at which OnLoad registers their tables.
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.Optimizing))
                        {
                            UpdateCam3D_Material();
                            UpdateCam3D_Treatment();

                            UpdateCam3D_Nesting();
                        }

                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Derives graphics from the first stock of the model and caches them in the graphics
        /// field. This method takes no lock itself; the model build is serialised inside
        /// UpdateCam3D.
        /// </summary>
        public override void UpdateGraphics(bool forceUpdate = false)
        {
            if (graphics == null | forceUpdate)
            {
                if (!(NeststkBaseRow is null))
                {
                    // Passes forceUpdate through, so a forced graphics refresh also forces a model
                    // rebuild.
                    if (forceUpdate || cam3D == null)
                    {
                        UpdateCam3D(forceUpdate);
                    }

                    if (cam3D != null)
                    {
                        if (cam3D != null)
                        {
                            if (cam3D != null)
                            {
                                if (!(NeststkBaseRow is null))
                                {
                                    if (cam3D.Optimizing.Stocks is not null)
                                    {
                                        if (cam3D.Optimizing.Stocks.Count > 0)
                                        {
                                            try
                                            {
                                                // Any exception while reading the stock or building
                                                // its graphics is swallowed and leaves graphics
                                                // null, so callers see null rather than an error.
                                                var stock = cam3D.Optimizing.Stocks.GetFirst();

                                                graphics = stock.GetGraphics();
                                            }
                                            catch { graphics = null; }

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
        /// Adds no cleanup of its own; disposal is left entirely to the base class.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
        }

        #endregion

        #region UpdateCam3D

        /// <summary>
        /// Links the stock to its profile. When the stock already has a profile item, the converted
        /// profile replaces the entry at that item's ProfileId. Otherwise the profile is added and
        /// a new StockProfileItem is created: Surface for SectionType.Profil, Contour for any other
        /// section type. The stock then points at the new item's Id.
        /// </summary>
        private void UpdateCam3D_ProfileItemAndProfile()
        {
            if (cam3D != null)
            {
                if (!(NeststkBaseRow is null))
                {
                    if (cam3D.Optimizing.Stocks is not null)
                    {
                        if (cam3D.Optimizing.Stocks.Count > 0)
                        {
                            var stock = cam3D.Optimizing.Stocks.GetFirst();

                            if (!NeststkBaseRow.PRF_ID.NullOrDbNull() && NeststkBaseRow.PRF_ID.ToInt32(0) > -1 && Context.ContainTable(global::NormeLin.Cam3DUpdateContextSource.Profiles))
                            {
                                var row = Context.GetTable(global::NormeLin.Cam3DUpdateContextSource.Profiles).Rows.Find(NeststkBaseRow.PRF_ID.ToInt32(0));
                                if (!(row is null))
                                {
                                    Profile_Row prfRow = (Profile_Row)((SP_DataRow)row).Row;

                                    if (prfRow is not null)
                                    {
                                        #region Convert Profile Row

                                        // ToCam3D is cast to the Cam3D Profile type; a null
                                        // conversion result skips all linking below.
                                        Profile prf = (Profile)prfRow.ToCam3D();

                                        if (prf != null)
                                        {
                                            if (stock.ProfileItemId > -1)
                                            {
                                                cam3D.BaseData.Profiles[stock.GetProfileItem().ProfileId] = prf;
                                            }
                                            else
                                            {
                                                // The profile is added before its id is read back,
                                                // because the id comes from the collection's key
                                                // lookup after the insert.
                                                cam3D.BaseData.Profiles.Add(prf);

                                                StockProfileItem profItem;
                                                if (prf.Type == SectionType.Profil)
                                                {
                                                    profItem = new();
                                                    profItem.ProfileType = ProfileType.Surface;
                                                    cam3D.ProfileItems.StockProfileItems.Add(profItem);
                                                    stock.ProfileItemId = profItem.Id;
                                                }
                                                else
                                                {
                                                    profItem = new();
                                                    profItem.ProfileType = ProfileType.Contour;
                                                    cam3D.ProfileItems.StockProfileItems.Add(profItem);
                                                    stock.ProfileItemId = profItem.Id;
                                                }

                                                // Finds the inserted profile by its Name key, so the
                                                // id is correct only when profile names are unique
                                                // within BaseData.Profiles.
                                                int profileId = cam3D.BaseData.Profiles.GetItemByKey(prf.Name).Id;

                                                // Targets the first stock profile item. On the fresh
                                                // model built by UpdateCam3D, that is the item
                                                // created just above.
                                                cam3D.ProfileItems.StockProfileItems.GetFirst().ProfileId = profileId;
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for material: an existing MaterialId replaces the entry stored under that
        /// id. Otherwise the material is added, its id is read back by Name and stored on the
        /// stock. For example, a fresh stock gets the id that the collection assigned to the added
        /// material.
        /// </summary>
        private void UpdateCam3D_Material()
        {
            #region Convert Material Row

            if (cam3D != null)
            {
                if (!(NeststkBaseRow is null))
                {
                    if (cam3D.Optimizing.Stocks is not null)
                    {
                        if (cam3D.Optimizing.Stocks.Count > 0)
                        {
                            var stock = cam3D.Optimizing.Stocks.GetFirst();

                            if (!NeststkBaseRow.MAT_ID.NullOrDbNull() && NeststkBaseRow.MAT_ID.ToInt32(0) > -1 && Context.ContainTable(global::NormeLin.Cam3DUpdateContextSource.Materials))
                            {
                                var row = Context.GetTable(global::NormeLin.Cam3DUpdateContextSource.Materials).Rows.Find(NeststkBaseRow.MAT_ID.ToInt32(0));
                                if (!(row is null))
                                {
                                    // The lookup key is MAT_ID from the nesting-stock row, and the
                                    // entry found is unwrapped from SP_DataRow to Material_Row
                                    // before conversion.
                                    Material_Row matRow = (Material_Row)((SP_DataRow)row).Row;

                                    if (matRow is not null)
                                    {
                                        #region Convert Material Row

                                        Material mat = (Material)matRow.ToCam3D();

                                        if (mat != null)
                                        {
                                            if (stock.MaterialId > -1)
                                            {
                                                cam3D.BaseData.Materials[stock.MaterialId] = mat;
                                            }
                                            else
                                            {
                                                cam3D.BaseData.Materials.Add(mat);

                                                // Reads the id back through the Name key, so two
                                                // materials with the same name would resolve to the
                                                // same entry.
                                                int newMatId = cam3D.BaseData.Materials.GetItemByKey(mat.Name).Id;
                                                stock.MaterialId = newMatId;
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Same pattern for treatment: an existing TreatmentId replaces the stored treatment.
        /// Otherwise the treatment is added and its id is recovered by Name and assigned to the
        /// stock.
        /// </summary>
        private void UpdateCam3D_Treatment()
        {
            #region Convert Treatment Row

            if (cam3D != null)
            {
                if (!(NeststkBaseRow is null))
                {
                    if (cam3D.Optimizing.Stocks is not null)
                    {
                        if (cam3D.Optimizing.Stocks.Count > 0)
                        {
                            var stock = cam3D.Optimizing.Stocks.GetFirst();

                            if (!NeststkBaseRow.TRT_ID.NullOrDbNull() && NeststkBaseRow.TRT_ID.ToInt32(0) > -1 && Context.ContainTable(global::NormeLin.Cam3DUpdateContextSource.Treatments))
                            {
                                var row = Context.GetTable(global::NormeLin.Cam3DUpdateContextSource.Treatments).Rows.Find(NeststkBaseRow.TRT_ID.ToInt32(0));
                                if (!(row is null))
                                {
                                    Treatment_Row trtRow = (Treatment_Row)((SP_DataRow)row).Row;

                                    if (trtRow is not null)
                                    {
                                        Treatment trt = (Treatment)trtRow.ToCam3D();

                                        if (trt != null)
                                        {
                                            if (stock.TreatmentId > -1)
                                            {
                                                cam3D.BaseData.Treatments[stock.TreatmentId] = trt;
                                            }
                                            else
                                            {
                                                cam3D.BaseData.Treatments.Add(trt);

                                                // Reads the id back through the Name key after the
                                                // insert, as the material and profile helpers do.
                                                int newTrtId = cam3D.BaseData.Treatments.GetItemByKey(trt.Name).Id;
                                                stock.TreatmentId = newTrtId;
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

        /// <summary>
        /// Copies the row's scalar columns onto the first stock. A null or DBNull column leaves the
        /// matching stock property unchanged.
        /// </summary>
        private void UpdateCam3D_Optimizing()
        {
            #region Optimizing

            if (cam3D != null)
            {
                if (!(NeststkBaseRow is null))
                {
                    if (cam3D.Optimizing.Stocks is not null)
                    {
                        if (cam3D.Optimizing.Stocks.Count > 0)
                        {
                            var stock = cam3D.Optimizing.Stocks.GetFirst();

                            #region Unit & Quantity

                            if (!NeststkBaseRow.NST_UNI.NullOrDbNull())
                            {
                                // Enum.Parse is case-sensitive and throws ArgumentException when
                                // the stored text names no Unite member, which aborts the rest of
                                // this model build.
                                stock.Unit = (Unite)(Enum.Parse(typeof(Unite), NeststkBaseRow.NST_UNI.ToString()));
                            }

                            if (!NeststkBaseRow.NST_QTY.NullOrDbNull())
                            {
                                // ToInt32(0) is given 0 as its fallback argument for the quantity.
                                stock.Quantity = NeststkBaseRow.NST_QTY.ToInt32(0);
                            }

                            #endregion

                            #region ProfileItem

                            // The stock's dimensions live on its profile item, so nothing is set
                            // here unless UpdateCam3D_ProfileItemAndProfile created or found one.
                            if (stock.GetProfileItem() != null)
                            {
                                ProfileType type = stock.GetProfileItem().ProfileType;

                                switch (type)
                                {
                                    // A contour item takes only a length, because the row's width
                                    // is not applied to it.
                                    case ProfileType.Contour:
                                        {
                                            var prfItem = stock.GetProfileItem();
                                            if (!NeststkBaseRow.NST_LEN.NullOrDbNull())
                                            {
                                                prfItem.Length = NeststkBaseRow.NST_LEN.ToDouble(0);
                                            }
                                            break;
                                        }
                                    // A surface item takes both length and width. Any other
                                    // ProfileType falls through the switch and keeps its
                                    // dimensions.
                                    case ProfileType.Surface:
                                        {
                                            var prfItem = stock.GetProfileItem();
                                            if (!NeststkBaseRow.NST_LEN.NullOrDbNull())
                                            {
                                                prfItem.Length = NeststkBaseRow.NST_LEN.ToDouble(0);
                                            }
                                            if (!NeststkBaseRow.NST_WDT.NullOrDbNull())
                                            {
                                                prfItem.Width = NeststkBaseRow.NST_WDT.ToDouble(0);
                                            }
                                            break;
                                        }
                                }
                            }

                            #endregion

                            #region Comment 1 & 2

                            if (!NeststkBaseRow.NST_CMT1.NullOrDbNull())
                            {
                                stock.Comment1 = NeststkBaseRow.NST_CMT1.ToString();
                            }

                            if (!NeststkBaseRow.NST_CMT2.NullOrDbNull())
                            {
                                stock.Comment2 = NeststkBaseRow.NST_CMT2.ToString();
                            }

                            #endregion

                            #region Guid

                            if (!NeststkBaseRow.NST_GUID.NullOrDbNull())
                            {
                                stock.Guid = NeststkBaseRow.NST_GUID.ToString();
                            }

                            #endregion

                            #region Filename

                            if (!NeststkBaseRow.NST_FILENAME.NullOrDbNull())
                            {
                                stock.Filename = NeststkBaseRow.NST_FILENAME.ToString();
                            }

                            #endregion

                            #region Tracking Id

                            // The stock's TrackingID is taken from the NST_CST column.
                            if (!NeststkBaseRow.NST_CST.NullOrDbNull())
                            {
                                stock.TrackingID = NeststkBaseRow.NST_CST.ToString();
                            }
                            #endregion
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Links the stock to its nesting. Unlike the profile, material and treatment helpers, a
        /// new nesting's id is taken straight from nesting.Id after Add, not through a Name lookup.
        /// An existing NestingId replaces the stored nesting.
        /// </summary>
        private void UpdateCam3D_Nesting()
        {
            #region Convert Nesting Row

            if (cam3D != null)
            {
                if (!(NeststkBaseRow is null))
                {
                    if (cam3D.Optimizing.Stocks is not null)
                    {
                        if (cam3D.Optimizing.Stocks.Count > 0)
                        {
                            var stock = cam3D.Optimizing.Stocks.GetFirst();

                            if (!NeststkBaseRow.NES_ID.NullOrDbNull() && NeststkBaseRow.NES_ID.ToInt32(0) > -1 && Context.ContainTable(global::NormeLin.Cam3DUpdateContextSource.Nestings))
                            {
                                var row = Context.GetTable(global::NormeLin.Cam3DUpdateContextSource.Nestings).Rows.Find(NeststkBaseRow.NES_ID.ToInt32(0));
                                if (!(row is null))
                                {
                                    Nesting_Row nestRow = (Nesting_Row)((SP_DataRow)row).Row;

                                    if (nestRow is not null)
                                    {
                                        // The fully qualified type keeps this Cam3D optimizing
                                        // Nesting apart from the NormeLin.Plm.Nesting namespace
                                        // imported above.
                                        global::ValvoNia.Cad.Cam3D.Optimizing.Nesting nesting = (global::ValvoNia.Cad.Cam3D.Optimizing.Nesting)nestRow.ToCam3D();

                                        if (nesting is not null)
                                        {
                                            if (stock.NestingId > -1)
                                            {
                                                cam3D.Optimizing.Nestings[stock.NestingId] = nesting;
                                            }
                                            else
                                            {
                                                cam3D.Optimizing.Nestings.Add(nesting);

                                                stock.NestingId = nesting.Id;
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
        #endregion
    }
}
