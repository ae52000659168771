/*
 * Wraps one part row for 3D CAM display. It exposes the part's database row, its profile lookup
 * and its CAM definition, and when loading it tells the shared update context which related tables
 * to fetch for the current update level. The CAM lives in partCam and is reached lazily through
 * Cam and CamString: both getters force a ClosedForm-level Load when nothing is held, and both
 * setters replace the CAM and call Clear only when its serialized form changes. OnLoad decodes the
 * stored CAM and 3D CAM bytes, then queues loaders keyed by the part, profile, material, treatment
 * and painting ids. Update rebuilds graphics and sectors and then notifies the row.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Services.Cad;
using NormeLin.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartLeadcut;
using NormeLin.Plm.PartChamfer;
using NormeLin.Plm.FoldingParameters;
using NormeLin.Plm.PartPbGeometry;
using NormeLin.Plm.PartHole;
using NormeLin.Plm.PartMilling;
using NormeLin.Plm.PartGraphics;
using NormeLin.Plm.PartFold;
using NormeLin.Plm.PartMarking;
using NormeLin.Plm.PartMacro;
using NormeLin.Plm.PartScribing;
using NormeLin.Plm.PartContour;
using NormeLin.Plm.PartBreak;
using NormeLin.Plm.PartDeformation;
using NormeLin.Plm.PartDeformationItem;
using NormeLin.Plm.PartHoleOptions;
using NormeLin.Plm.PartToolPath;
using NormeLin.Plm.PartBlockTooling;
using NormeLin.Plm.PartDraft;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using NormeLin.Plm.Production;
using NormeLin.Base.Painting;
using NormeLin.Base.Material_Typ;


namespace NormeLin.Plm.Cam3D
{
    [DebuggerDisplay("PCE_ID={((NormeLin.Plm.Part.Part_Base_Row)this.row).PCE_ID}, PCE_NAM={((NormeLin.Plm.Part.Part_Base_Row)this.row).PCE_NAM}")]
    public sealed partial class Cam3DPartRowManager : Cam3DRowManager
    {

        /// <summary>
        /// Cached CAM definition, filled by the CamString setter during OnLoad or assigned through
        /// Cam; null until the first load and again after OnDispose.
        /// </summary>
        private CCam partCam;

        #region Properties

        public Part_Base_Row PartBaseRow
        {
            get
            {
                // A direct cast, so a row of another type throws InvalidCastException rather than
                // returning null.
                return (Part_Base_Row)this.Row;
            }
        }

        public Part_Row PartRow
        {
            get
            {
                // Returns null rather than throwing when the row is only a Part_Base_Row, so
                // callers such as IsComplex must check for null.
                if (this.Row is Part_Row)
                    return (Part_Row)this.Row;
                return null;
            }
        }

        public Profile_Row ProfileRow
        {
            get
            {
                if (this.PartBaseRow != null)
                {
                    // The profile is resolved only from the context's Profile table, which OnLoad
                    // queues only at Profile level or higher; below that level this property is
                    // always null.
                    if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.Profile))
                    {
                        // Ids that are null, DBNull or negative mean no profile, so no lookup is
                        // attempted.
                        if (!this.PartBaseRow.PRF_ID.NullOrDbNull() && this.PartBaseRow.PRF_ID.ToInt32() > -1)
                        {
                            if (this.Context.ContainTable(Cam3DUpdateContextSource.Profile))
                            {
                                // Rows.Find searches by the table's primary key, so the table must
                                // be keyed on the profile id; each row is wrapped in SP_DataRow,
                                // and the typed row is unwrapped from it.
                                DataRow dr = this.Context.GetTable(Cam3DUpdateContextSource.Profile).Rows.Find(this.PartBaseRow.PRF_ID.ToInt32());
                                if (dr != null)
                                    return (Profile_Row)((SP_DataRow)dr).Row;
                            }
                        }
                    }
                }
                return null;
            }
        }

        public Cam3DPartTableManager PartTableManager
        {
            get
            {
                // A direct cast, so a parent of another manager type throws InvalidCastException.
                if (Table != null)
                    return (Cam3DPartTableManager)Table;
                return null;
            }
        }

        public CCam Cam
        {
            get
            {
                // Lazy load: the level is forced to ClosedForm so that the CAM branch of OnLoad,
                // which needs at least that level, runs. If loading still leaves partCam null,
                // null is returned.
                if (this.partCam == null)
                {
                    Context.Level = Cam3DUpdateLevel.ClosedForm;
                    Load();
                }
                return this.partCam;
            }
            set
            {
                #region Comparaison

                // Both CAMs are serialized with Ecrire, and a null CAM counts as an empty string.
                // Assigning an equivalent CAM, for example the same instance again, yields equal
                // strings and neither replaces the field nor calls Clear.
                string s_1 = string.Empty;
                if (this.partCam != null)
                    this.partCam.Ecrire(ref s_1);

                string s_2 = string.Empty;
                if (value != null)
                    value.Ecrire(ref s_2);

                if (s_1 != s_2)
                {
                    if (this.partCam != null || value != null)
                    {
                        // Clear runs only on a real change, so derived display data is rebuilt
                        // only when the CAM content differs.
                        this.partCam = value;
                        Clear();
                        return;
                    }
                }

                #endregion
            }
        }

        public string CamString
        {
            get
            {
                string s = string.Empty;
                // Same lazy ClosedForm load as the Cam getter. If no CAM results, an empty string
                // is returned.
                if (this.partCam == null)
                {
                    Context.Level = Cam3DUpdateLevel.ClosedForm;
                    Load();
                }
                if (this.partCam != null)
                {
                    this.partCam.Ecrire(ref s);
                    return s;
                }
                return s;
            }
            set
            {
                string dim = string.Empty;
                string dim2 = string.Empty;

                #region Comparaison

                string s = string.Empty;

                // A null value leaves both dim and dim2 empty, so the incoming side compares as an
                // empty CAM.
                if (value != null)
                {
                    dim = (string)value.Clone();
                    // The incoming text is parsed into a temporary CCam so that both sides are
                    // compared in the same normalized form, ToStringWithoutInputBloc, rather than
                    // as raw text.
                    CCam cam = new CCam();
                    cam.Lire(dim);
                    dim2 = cam.ToStringWithoutInputBloc();
                }

                // After this setter partCam is never null, even when value is null or empty.
                if (this.partCam == null)
                    this.partCam = new CCam();
                this.partCam.Ecrire(ref s);

                // A difference only in the input block does not count as a change, so the current
                // CAM and its derived data are kept. When the normalized strings differ, a fresh
                // CCam replaces the old one, is filled only if text was given, and Clear discards
                // derived data.
                if (this.partCam.ToStringWithoutInputBloc() != dim2)
                {
                    this.partCam = new CCam();
                    if (dim != string.Empty)
                        this.partCam.Lire(dim);
                    Clear();
                    return;
                }

                #endregion
            }
        }

        public bool IsComplex
        {
            get
            {
                Part_Row pr = this.PartRow;
                if (pr == null)
                    return false;
                // True only when PCE_ANL converts to 5; false for a base row that is not a
                // Part_Row.
                return pr.PCE_ANL.ToInt32() == 5;
            }
        }

        public bool IsCustomProfile
        {
            get
            {
                Part_Row pr = this.PartRow;
                if (pr == null)
                    return false;
                // True only when PCE_ANL converts to 6; false for a base row that is not a
                // Part_Row.
                return pr.PCE_ANL.ToInt32() == 6;
            }
        }

        #endregion

        #region Constructors

        public Cam3DPartRowManager() : base() { }

        /// <summary>
        /// No update context is passed here, and the row must be of Part type or an
        /// ArgumentException is thrown.
        /// </summary>
        public Cam3DPartRowManager(SOLVEVAN_Cam3DRowItem row) : base(row, (Cam3DUpdateContext)null)
        {
            if (row.Type != Cam3DItemType.Part)
                throw new ArgumentException(lm.iwe(1930358));
        }

        /// <summary>
        /// Same Part-type check, with the parent table manager passed to the base.
        /// </summary>
        public Cam3DPartRowManager(SOLVEVAN_Cam3DRowItem row, Cam3DPartTableManager parent) : base(row, parent)
        {
            if (row.Type != Cam3DItemType.Part)
                throw new ArgumentException(lm.iwe(1930314));
        }

        #endregion

        #region Handlers

        protected override void OnLoad()
        {
            #region Cam

            // The CAM is read at ClosedForm level or higher, and also when the level is Undefined
            // while updating is suspended. A missing row or a null PCE_CAM sets an empty string,
            // and through the CamString setter that replaces any non-empty CAM with an empty one.
            if (Context.IsMinimumLevel(Cam3DUpdateLevel.ClosedForm) || (Context.Level == Cam3DUpdateLevel.Undefined && Context.SuspendUpdating))
            {
                if (this.PartBaseRow != null)
                {
                    if (!this.PartBaseRow.PCE_CAM.NullOrDbNull())
                        this.CamString = CamHelper.GetCamString((byte[])this.PartBaseRow.PCE_CAM);
                    else
                        this.CamString = string.Empty;
                }
                else
                    this.CamString = string.Empty;
            }

            // 3D CAM bytes are used only at Models level or higher when B-reps are enabled. An
            // existing cam3D is kept rather than decoded again. When PCE_CAM3D is absent it is
            // dropped, except for complex parts, which keep theirs.
            if (Context.IsMinimumLevel(Cam3DUpdateLevel.Models) && Param.Display3DUseBReps)
            {
                if (this.PartBaseRow != null && !this.PartBaseRow.PCE_CAM3D.NullOrDbNull())
                {
                    if (this.cam3D == null)
                        this.cam3D = Cam3DHelper.GetCam3DFromBytes((byte[])this.PartBaseRow.PCE_CAM3D);
                }
                else if (!this.IsComplex)
                    this.cam3D = null;
            }
            else
                this.cam3D = null;

            #endregion

            #region Base

            // This section only registers loaders with the context. Each lambda reads its id from
            // PartBaseRow when it runs, not when it is registered. Unlike the CAM section, it
            // dereferences PartBaseRow without a null check.
            if (Context.CanAddTables())
            {
                // ProfileRow
                if (Context.IsMinimumLevel(Cam3DUpdateLevel.Profile))
                    if (!this.PartBaseRow.PRF_ID.NullOrDbNull() && this.PartBaseRow.PRF_ID.ToInt32() > -1)
                        Context.AddLoadingTable<NormeLin.Base.Profile.Profile_Table>(Cam3DUpdateContextSource.Profile, () => NormeLin.Base.Profile.Profile_Factory.GetById(this.PartBaseRow.PRF_ID.ToInt32()));

                // Material
                if (Context.IsMinimumLevel(Cam3DUpdateLevel.Strips) && Context.Level != Cam3DUpdateLevel.Sectors)
                {
                    // Material and MaterialTyp are both fetched by MAT_ID. This block runs at
                    // Strips level or higher but never at the Sectors level.
                    if (!this.PartBaseRow.MAT_ID.NullOrDbNull() && this.PartBaseRow.MAT_ID.ToInt32() > -1)
                        Context.AddLoadingTable<NormeLin.Base.Material.Material_Table>(Cam3DUpdateContextSource.Material, () => NormeLin.Base.Material.Material_Factory.GetById(this.PartBaseRow.MAT_ID.ToInt32()));
                    if (!this.PartBaseRow.MAT_ID.NullOrDbNull() && this.PartBaseRow.MAT_ID.ToInt32() > -1)
                        Context.AddLoadingTable<Material_Typ_Table>(Cam3DUpdateContextSource.MaterialTyp, () => Material_Typ_Factory.GetById(this.PartBaseRow.MAT_ID.ToInt32()));
                    if (!this.PartBaseRow.TRT_ID.NullOrDbNull() && this.PartBaseRow.TRT_ID.ToInt32() > -1)
                        Context.AddLoadingTable<Treatment_Table>(Cam3DUpdateContextSource.Treatment, () => Treatment_Factory.GetById(this.PartBaseRow.TRT_ID.ToInt32()));
                    if (!this.PartBaseRow.PNT_ID.NullOrDbNull() && this.PartBaseRow.PNT_ID.ToInt32() > -1)
                        Context.AddLoadingTable<Painting_Table>(Cam3DUpdateContextSource.Painting, () => Painting_Factory.GetById(this.PartBaseRow.PNT_ID.ToInt32()));
                }

                // Every part-keyed table below needs a non-null, non-negative PCE_ID.
                if (!this.PartBaseRow.PCE_ID.NullOrDbNull() && this.PartBaseRow.PCE_ID.ToInt32() > -1)
                {
                    // PartContentTable
                    if (Context.IsMinimumLevel(Cam3DUpdateLevel.BlockLink) && Context.Level != Cam3DUpdateLevel.Sectors)
                    {
                        // At exactly BlockLink or NestbarLink, only the part content table is
                        // queued. Other qualifying levels also consider the process table.
                        if (this.Context.Level == Cam3DUpdateLevel.BlockLink || this.Context.Level == Cam3DUpdateLevel.NestbarLink)
                        {
                            Context.AddLoadingDataTable(Cam3DUpdateContextSource.PartContentTable, () =>
                            {
                                return NormeLin.Plm.Part.Part_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()).GetTable();
                            });
                        }
                        else
                        {
                            Context.AddLoadingDataTable(Cam3DUpdateContextSource.PartContentTable, () =>
                            {
                                return NormeLin.Plm.Part.Part_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()).GetTable();
                            });
                            // The process table is added below Nestbar level, or at exactly
                            // Process level.
                            if (!this.Context.IsMinimumLevel(Cam3DUpdateLevel.Nestbar) || this.Context.Level == Cam3DUpdateLevel.Process)
                            {
                                Context.AddLoadingDataTable(Cam3DUpdateContextSource.PartProcessTable, () =>
                                {
                                    return NormeLin.Plm.PartProcess.PartProcess_Factory.GetByActKeyAndPcePcsIds(this.PartBaseRow.PCE_ID.ToInt32(), null);
                                });
                            }
                        }
                    }

                    if (this.Context.IsMinimumLevel(Cam3DUpdateLevel.BlockLink))
                    {
                        // Tooling tables are loaded per part only when the context sources its
                        // toolings from part content.
                        if (this.Context.ToolingsSource == Cam3DUpdateToolingsSource.PartContent)
                        {
                            // Tooling tables
                            Context.AddLoadingTable<NormeLin.Plm.PartBlockTooling.PartBlockTooling_Table>(Cam3DUpdateContextSource.PartBlockTooling, () => { return NormeLin.Plm.PartBlockTooling.PartBlockTooling_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartContour.PartContour_Table>(Cam3DUpdateContextSource.PartContour, () => { return NormeLin.Plm.PartContour.PartContour_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartBreak.PartBreak_Table>(Cam3DUpdateContextSource.PartBreak, () => { return NormeLin.Plm.PartBreak.PartBreak_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartHole.PartHole_Table>(Cam3DUpdateContextSource.PartHole, () => { return NormeLin.Plm.PartHole.PartHole_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartHoleOptions.PartHoleOptions_Table>(Cam3DUpdateContextSource.PartHoleOptions, () => { return NormeLin.Plm.PartHoleOptions.PartHoleOptions_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartMarking.PartMarking_Table>(Cam3DUpdateContextSource.PartMarking, () => { return NormeLin.Plm.PartMarking.PartMarking_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartScribing.PartScribing_Table>(Cam3DUpdateContextSource.PartScribing, () => { return NormeLin.Plm.PartScribing.PartScribing_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });

                            Context.AddLoadingTable<NormeLin.Plm.PartLeadcut.PartLeadcut_Table>(Cam3DUpdateContextSource.PartLeadcut, () => { return NormeLin.Plm.PartLeadcut.PartLeadcut_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartMacro.PartMacro_Table>(Cam3DUpdateContextSource.PartMacro, () => { return NormeLin.Plm.PartMacro.PartMacro_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartChamfer.PartChamfer_Table>(Cam3DUpdateContextSource.PartChamfer, () => { return NormeLin.Plm.PartChamfer.PartChamfer_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });

                            Context.AddLoadingTable<NormeLin.Plm.PartMilling.PartMilling_Table>(Cam3DUpdateContextSource.PartMilling, () => { return NormeLin.Plm.PartMilling.PartMilling_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartFold.PartFold_Table>(Cam3DUpdateContextSource.PartFold, () => { return NormeLin.Plm.PartFold.PartFold_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartToolPath.PartToolPath_Table>(Cam3DUpdateContextSource.PartToolPath, () => { return NormeLin.Plm.PartToolPath.PartToolPath_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartDraft.PartDraft_Table>(Cam3DUpdateContextSource.PartDraft, () => { return NormeLin.Plm.PartDraft.PartDraft_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });

                            Context.AddLoadingTable<NormeLin.Plm.PartDeformation.PartDeformation_Table>(Cam3DUpdateContextSource.PartDeformation, () => { return NormeLin.Plm.PartDeformation.PartDeformation_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                            Context.AddLoadingTable<NormeLin.Plm.PartDeformationItem.PartDeformationItem_Table>(Cam3DUpdateContextSource.PartDeformationItem, () => { return NormeLin.Plm.PartDeformationItem.PartDeformationItem_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()); });
                        }

                        // Folding parameters are queued at BlockLink level or higher whatever the
                        // tooling source, and are keyed by the current company, not by the part.
                        Context.AddLoadingTable<FoldingParameters_Table>(Cam3DUpdateContextSource.FoldingParameters, () => { return FoldingParameters_Factory.GetByCpyId(CurrentCompany.ID); });
                    }

                    // Press-brake geometry is loaded at Nestbar level or higher.
                    if (Context.IsMinimumLevel(Cam3DUpdateLevel.Nestbar))
                        Context.AddLoadingTable < NormeLin.Plm.PartPbGeometry.PartPbGeometry_Table>(Cam3DUpdateContextSource.PartPbGeometry, () => NormeLin.Plm.PartPbGeometry.PartPbGeometry_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()));

                    // Graphics are loaded only at these four exact levels, not at every level
                    // above them.
                    if (this.Context.Level == Cam3DUpdateLevel.Models || this.Context.Level == Cam3DUpdateLevel.NestbarLink || this.Context.Level == Cam3DUpdateLevel.Boundings || this.Context.Level == Cam3DUpdateLevel.Nestbar)
                    {
                        Context.AddLoadingTable < NormeLin.Plm.PartGraphics.PartGraphics_Table>(Cam3DUpdateContextSource.PartGraphics, () => NormeLin.Plm.PartGraphics.PartGraphics_Factory.GetById(this.PartBaseRow.PCE_ID.ToInt32()));
                    }
                }
            }

            #endregion
        }

        protected override void OnDispose()
        {
            // The CAM reference is released before the base class disposes the rest.
            this.partCam = null;
            base.OnDispose();
        }

        public override void Update(bool updateTable = false, bool initCheckingState = true, bool updateWeight = false)
        {
            // While updating is suspended the call does nothing at all, including the
            // notifications at the end.
            if (!this.Context.SuspendUpdating)
            {
                // Cached data is cleared first so that the graphics and sector rebuilds below
                // start from the current CAM.
                Clear();

                // Only one graphics path runs, chosen by the B-rep display setting: plain graphics
                // without B-reps, the model path with them.
                if (!Param.Display3DUseBReps)
                    UpdateGraphics(true);
                else
                    UpdateGraphicsModel(true);

                UpdateSectors(initCheckingState, updateWeight);

                // Table registration is skipped in BmCopy mode.
                if (this.Context.Mode != Cam3DUpdateMode.BmCopy)
                {
                    if (updateTable)
                    {
                        if (this.Row.ItemTable != null)
                        {
                            // The Contains check keeps the manager from being added twice, and the
                            // manager-updated notification fires only when it is newly added.
                            if (!this.Row.ItemTable.Managers.Contains(this))
                            {
                                this.Row.ItemTable.Managers.Add(this);
                                this.Row.NotifyCam3DManagerUpdated();
                            }
                        }
                    }
                }
                // This property-change notification fires after every update that is not
                // suspended, whether or not the table was touched.
                this.Row.NotifyCam3DPropertyChanged();
            }
        }

        #endregion

    }

}
