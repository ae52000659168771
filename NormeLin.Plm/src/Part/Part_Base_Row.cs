/*
 * Wraps a part's data row as typed properties and ties the row to a CAM 3D manager that holds its
 * model and graphics. Most properties read and write the column of the same name. A few add rules:
 * the product setter clears the dependent columns, the weight and surface setters clamp negatives
 * to zero, and the execution class getter falls back through several sources. GetManager owns the
 * manager's lifecycle, choosing between a manager supplied by the table and one owned by the row.
 * Property change notifications, UpdateManager, RefreshManager and DisposeMetaData all go through
 * that state.
 */
using Data = NormeLin;
using System;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using Core = ValvoNia;

namespace NormeLin.Plm.Part
{
    public abstract partial class Part_Base_Row : Row, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region Properties

        /// <summary>
        /// Plain accessors like this one pass the object straight through the row indexer, with no
        /// conversion or validation, so callers must supply values the column accepts.
        /// </summary>
        public System.Object PCE_ID
        { get { return this[SCH.PCE_ID]; } set { this[SCH.PCE_ID] = value; } }
        public System.Object COM_ID
        { get { return this[SCH.COM_ID]; } set { this[SCH.COM_ID] = value; } }
        public System.Object PCE_NAM
        { get { return this[SCH.PCE_NAM]; } set { this[SCH.PCE_NAM] = value; } }
        public System.Object PCE_DATC
        { get { return this[SCH.PCE_DATC]; } set { this[SCH.PCE_DATC] = value; } }
        public virtual System.Object PRF_ID
        { get { return this[SCH.PRF_ID]; } set { this[SCH.PRF_ID] = value; } }
        public System.Object MAT_ID
        { get { return this[SCH.MAT_ID]; } set { this[SCH.MAT_ID] = value; } }
        public System.Object TRT_ID
        { get { return this[SCH.TRT_ID]; } set { this[SCH.TRT_ID] = value; } }
        public System.Object PNT_ID
        { get { return this[SCH.PNT_ID]; } set { this[SCH.PNT_ID] = value; } }
        public System.Object PRD_ID
        {
            get { return this[SCH.PRD_ID]; }
            set
            {
                // Both sides are compared as integers, with -1 as the fallback, so only a real
                // change of id writes. For example, going from 4 to 7 writes and clears, while
                // setting 7 again when it is already 7 does nothing.
                if (value.ToInt32(-1) != ((Object)this[SCH.PRD_ID]).ToInt32(-1))
                {
                    this[SCH.PRD_ID] = value;

                    // The dependent columns are cleared only when the new product id is non-null,
                    // so setting the product to null keeps the current profile, material,
                    // treatment and paint.
                    if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(this[SCH.PRD_ID]))
                    {
                        // The profile, material, treatment and paint go through their property
                        // setters, so an override of the virtual PRF_ID also runs. The optional
                        // columns are guarded with ContainProperty because not every table carries
                        // them, and QTE is reset to 1 rather than cleared.
                        this.PRF_ID = System.DBNull.Value;
                        if (base.ContainProperty(SCH.ALB_ID)) { this[SCH.ALB_ID] = System.DBNull.Value; }
                        this.MAT_ID = System.DBNull.Value;
                        if (base.ContainProperty(SCH.CLR_ID)) { this[SCH.CLR_ID] = System.DBNull.Value; }
                        this.TRT_ID = System.DBNull.Value;
                        if (base.ContainProperty(SCH.TRT_ALB_ID)) { this[SCH.TRT_ALB_ID] = System.DBNull.Value; }
                        this.PNT_ID = System.DBNull.Value;
                        if (base.ContainProperty(SCH.PNT_If_ID)) { this[SCH.PNT_If_ID] = System.DBNull.Value; }
                        if (base.ContainProperty(SCH.QTE)) { this[SCH.QTE] = 1; }
                    }
                }
            }
        }
        public System.Object PCE_MAJO
        { get { return this[SCH.PCE_MAJO]; } set { this[SCH.PCE_MAJO] = value; } }
        public System.Object PCE_PRD_UTL
        { get { return this[SCH.PCE_PRD_UTL]; } set { this[SCH.PCE_PRD_UTL] = value; } }
        public System.Object FAM_DIM_COUNT
        { get { return this[SCH.FAM_DIM_COUNT]; } set { this[SCH.FAM_DIM_COUNT] = value; } }
        public virtual System.Object PCE_LEN
        { get { return this[SCH.PCE_LEN]; } set { this[SCH.PCE_LEN] = value; } }
        public virtual System.Object PCE_WDT
        { get { return this[SCH.PCE_WDT]; } set { this[SCH.PCE_WDT] = value; } }
        public System.Object PCE_DES
        { get { return this[SCH.PCE_DES]; } set { this[SCH.PCE_DES] = value; } }
        public System.Object PCE_CMT1
        { get { return this[SCH.PCE_CMT1]; } set { this[SCH.PCE_CMT1] = value; } }
        public System.Object PCE_CMT2
        { get { return this[SCH.PCE_CMT2]; } set { this[SCH.PCE_CMT2] = value; } }
        public System.Object PCE_CMT3
        { get { return this[SCH.PCE_CMT3]; } set { this[SCH.PCE_CMT3] = value; } }
        public System.Object GRP_ID
        { get { return this[SCH.GRP_ID]; } set { this[SCH.GRP_ID] = value; } }
        public System.Object PCE_APP
        { get { return this[SCH.PCE_APP]; } set { this[SCH.PCE_APP] = value; } }
        public System.Object PCE_UNI
        { get { return this[SCH.PCE_UNI]; } set { this[SCH.PCE_UNI] = value; } }
        public System.Object PCE_MAN
        { get { return this[SCH.PCE_MAN]; } set { this[SCH.PCE_MAN] = value; } }
        public System.Object PCE_CAT
        { get { return this[SCH.PCE_CAT]; } set { this[SCH.PCE_CAT] = value; } }
        /// <summary>
        /// Negative values are stored as zero. For example, setting -2.5 stores 0 and setting 3.0
        /// stores 3.0. The other weight and surface setters below follow the same rule.
        /// </summary>
        public virtual System.Object PCE_PDS
        { get { return this[SCH.PCE_PDS]; } set { if (value.ToDouble() >= 0) { this[SCH.PCE_PDS] = value; } else { this[SCH.PCE_PDS] = 0; } } }
        public System.Object PCE_PDS_BRUT
        { get { return this[SCH.PCE_PDS_BRUT]; } set { if (value.ToDouble() >= 0) { this[SCH.PCE_PDS_BRUT] = value; } else { this[SCH.PCE_PDS_BRUT] = 0; } } }
        public System.Object PCE_PDS_CAD
        { get { return this[SCH.PCE_PDS_CAD]; } set { if (value.ToDouble() >= 0) { this[SCH.PCE_PDS_CAD] = value; } else { this[SCH.PCE_PDS_CAD] = 0; } } }
        public System.Object PCE_PDS_CUST
        { get { return this[SCH.PCE_PDS_CUST]; } set { if (value.ToDouble() >= 0) { this[SCH.PCE_PDS_CUST] = value; } else { this[SCH.PCE_PDS_CUST] = 0; } } }
        public System.Object PCE_SUR
        { get { return this[SCH.PCE_SUR]; } set { if (value.ToDouble() >= 0) { this[SCH.PCE_SUR] = value; } else { this[SCH.PCE_SUR] = 0; } } }
        public System.Object PCE_CAM
        { get { return this[SCH.PCE_CAM]; } set { this[SCH.PCE_CAM] = value; } }
        public System.Object PCE_PERI_EXT
        { get { return this[SCH.PCE_PERI_EXT]; } set { this[SCH.PCE_PERI_EXT] = value; } }
        public System.Object PCE_PERI_INT
        { get { return this[SCH.PCE_PERI_INT]; } set { this[SCH.PCE_PERI_INT] = value; } }
        public System.Object PCE_DORREVIK
        { get { return this[SCH.PCE_DORREVIK]; } set { this[SCH.PCE_DORREVIK] = value; } }
        /// <summary>
        /// Caches the id returned by the execution class factory, so the factory is queried at most
        /// once until EXC_CLS_ID is assigned again.
        /// </summary>
        private object _ExecutionClass_Id;
        /// <summary>
        /// Cannot access the execution class related to the part type if the Add.RowState is not yet added into the table because will generate an exception when fill the cache of the execution class
        /// Now managed
        /// </summary>
        public System.Object EXC_CLS_ID
        {
            get
            {
                // Resolution order: the row's own EXC_CLS_ID column if set, then the part type's
                // PCE_TYP_EXC_CLS_ID column, and only then the factory lookup by PCE_ID.
                if (this[SCH.EXC_CLS_ID].IsNullOrDbNull())
                {
                    if (this[SCH.PCE_TYP_EXC_CLS_ID].IsNullOrDbNull())
                    {
                        if (this.DataRow.RowState == DataRowState.Added) { return System.DBNull.Value; }
                        // The lookup runs only while the cache is null. Its result is kept even if
                        // it is DBNull, because DBNull is not a C# null.
                        if (_ExecutionClass_Id == null) { _ExecutionClass_Id = Data.Base.ExecutionClass.ExecutionClass_Factory.GetPartExecutionClassId(this.PCE_ID.ToInt32()); }
                        return _ExecutionClass_Id;
                    }
                    return this[SCH.PCE_TYP_EXC_CLS_ID];
                }
                return this[SCH.EXC_CLS_ID];
            }
            // Assigning clears the cache, so if the column is later read as null, the next get
            // repeats the factory lookup.
            set { this[SCH.EXC_CLS_ID] = value; _ExecutionClass_Id = null; }
        }
        public System.Object PCE_GRAPHICS
        { get { return this[SCH.PCE_GRAPHICS]; } set { this[SCH.PCE_GRAPHICS] = value; } }
        public System.Object PCE_BOO_GUID
        { get { return this[SCH.PCE_BOO_GUID]; } set { this[SCH.PCE_BOO_GUID] = value; } }
        public System.Object PCE_REF_X
        { get { return this[SCH.PCE_REF_X]; } set { this[SCH.PCE_REF_X] = value; } }
        public System.Object PCE_REF_Y
        { get { return this[SCH.PCE_REF_Y]; } set { this[SCH.PCE_REF_Y] = value; } }
        public System.Object PCE_COD
        { get { return this[SCH.PCE_COD]; } set { this[SCH.PCE_COD] = value; } }
        public System.Object PCE_ANL
        { get { return this[SCH.PCE_ANL]; } set { this[SCH.PCE_ANL] = value; } }
        public System.Object PCE_DOC_FLG
        { get { return this[SCH.PCE_DOC_FLG]; } set { this[SCH.PCE_DOC_FLG] = value; } }
        public System.Object BPR_ID
        { get { return this[SCH.BPR_ID]; } set { this[SCH.BPR_ID] = value; } }
        public System.Object PCE_TYP_ID
        { get { return this[SCH.PCE_TYP_ID]; } set { this[SCH.PCE_TYP_ID] = value; } }
        public System.Object PCE_REF
        { get { return this[SCH.PCE_REF]; } set { this[SCH.PCE_REF] = value; } }
        /// <summary>
        /// PCE_ANL is read as an integer with a default of 0, so a null value makes both IsComplex
        /// and IsCustomProfile false. A value of 5 makes only IsComplex true.
        /// </summary>
        public bool IsComplex { get { return this.PCE_ANL.ToInt32(0) == 5; } }
        public bool IsCustomProfile { get { return this.PCE_ANL.ToInt32(0) == 6; } }

        public System.Object PCE_CAM3D
        { get { return this[SCH.PCE_CAM3D]; } set { this[SCH.PCE_CAM3D] = value; } }
        /// <summary>
        /// This property is read-only and returns DBNull when the table has no USR_LOGM column,
        /// instead of reading a missing column.
        /// </summary>
        public System.Object USR_LOGM
        { get { if (base.ContainProperty(SCH.USR_LOGM)) return this[SCH.USR_LOGM]; return System.DBNull.Value; } }
        public System.Object PCE_TYP_NAM
        { get { return this[SCH.PCE_TYP_NAM]; } set { this[SCH.PCE_TYP_NAM] = value; } }
        
        #endregion

        #region SPP SPECIFIC

        #region Manager
        /// <summary>
        /// The manager currently bound to this row. It is either created by the row or obtained
        /// from the table's last table manager, and GetManager resets it when it has been disposed.
        /// </summary>
        protected Cam3D.Cam3DPartRowManager manager;
        /// <summary>
        /// Three states: null means no binding has been chosen yet (or the table manager gave
        /// none), false means the row owns the manager, and true means the manager comes from a
        /// table manager.
        /// </summary>
        protected bool? managerModeTable;

        /// <summary>
        /// The base notification runs first. After that, only a change to PCE_ID, PCE_GRAPHICS,
        /// PCE_COD or PRF_ID rebuilds the CAM 3D data, and it does so synchronously unless updating
        /// is suspended.
        /// </summary>
        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);

            if (sProp == SCH.PCE_ID || sProp == SCH.PCE_GRAPHICS || sProp == SCH.PCE_COD || sProp == SCH.PRF_ID)
            {
                Cam3D.Cam3DPartRowManager manager = this.GetManager();
                if (!manager.Context.SuspendUpdating)
                {
                    // The toolings source is set and the context cleared before the update, so the
                    // update rebuilds from a blank context instead of merging with stale data.
                    manager.Context.ToolingsSource = NormeLin.Cam3DUpdateToolingsSource.SolinestToolingsEvenIfLinked;
                    manager.Context.Clear();
                    this.UpdateManager(NormeLin.Cam3DUpdateMode.DataRowSynchronously, NormeLin.Cam3DUpdateLevel.DataAndGraphics);
                }
            }
        }

        /// <summary>
        /// Renvoi true si lemanager est en cours de mise à jour de données, 
        /// le plus souvent à cause du fait que le modèle est en cours de changement.
        /// </summary>
        public bool SuspendManagerUpdating
        {
            get { return this.GetManager().Context.SuspendUpdating; }
            set { this.GetManager().Context.SuspendUpdating = value; }
        }

        /// <summary>
        /// Renvoi le modèle CAM 3D
        /// </summary>
        public Core.Cad.Cam3D.Cam3D Cam3D
        { get { return this.GetManager().Cam3D; } }

        /// <summary>
        /// Renvoi le Graphics si le row est de type Part
        /// </summary>
        public Jalvavel.Graphics.PartObject Graphics
        {
            // Returns null both when the manager has no graphics and when its graphics object is
            // not a PartObject.
            get
            {
                Jalvavel.Graphics.GraphicsObject go = this.GetManager().Graphics;
                if (go != null)
                {
                    if(go is Jalvavel.Graphics.PartObject) return (Jalvavel.Graphics.PartObject)go;
                }
                return null;
            }
        }

        /// <summary>
        /// Renvoi le GraphicData du Cam3D
        /// </summary>
        public new Core.Cad.Graphics.GraphicsData GraphicsData
        { get { return this.GetManager().GraphicsData; } }

        /// <summary>
        /// Renvoi le manager sous format Core.
        /// </summary>
        public NormeLin.SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
        {
            return this.GetManager();
        }

        /// <summary>
        /// Renvoi le manager (du row ou de la table)
        /// </summary>
        public new NormeLin.Plm.Cam3D.Cam3DPartRowManager GetManager(bool checkUpdate = false)
        {
            // A disposed manager is dropped and the mode reset to null, so the code below picks a
            // new binding instead of returning a dead object.
            if (this.manager != null)
            {
                if (this.manager.Disposed)
                {
                    this.manager = null;
                    this.managerModeTable = null;
                }
            }

            // The table manager is looked up on every call. It stays null when the row is detached
            // or its table does not implement SOLVEVAN_Cam3DTableItem.
            SOLVEVAN_Cam3DTableItem table = this.ItemTable;
            SOLVEVAN_Cam3DTableManager tableManager = null;
            if (table != null)
            {
                if (table.Managers != null)
                {
                    tableManager = table.Managers.GetLastTableManager();
                }
            }

            //pas de modification dans le table manager
            if (this.managerModeTable == null)
            {
                //crée des row manager propre
                if (tableManager != null)
                {
                    // First binding: a table manager, when present, supplies the row manager.
                    // Otherwise the row builds its own and marks the mode false.
                    this.manager = (Cam3D.Cam3DPartRowManager)tableManager.GetRowManager<Part.Part_Base_Row>(this);

                    //la manager de table existe alors met le mode a true, on utilise le manager de la table
                    if (this.manager != null)
                    {
                        this.managerModeTable = true;
                    }
                    else
                    {
                        // The mode stays null when the table manager returns nothing, so the next
                        // call tries the binding again.
                        this.managerModeTable = null;
                    }
                }
                else
                {
                    this.manager = new Cam3D.Cam3DPartRowManager(this);
                    this.managerModeTable = false;
                }
                // With checkUpdate, a newly bound manager is refreshed only when PCE_GRAPHICS
                // converts to 3. A missing value converts to 1 and skips the refresh.
                if (checkUpdate)
                {
                    if (this.PCE_GRAPHICS.ToInt32(1) == 3)
                    {
                        this.UpdateManager(NormeLin.Cam3DUpdateMode.DataRowSynchronously, NormeLin.Cam3DUpdateLevel.DataAndGraphics);
                    }
                }
            }
            //manager de table mis à jour
            else
            {
                // An existing binding is re-checked against the current table manager. When it is
                // in table mode and a table manager still exists, it keeps the manager it already
                // holds, even if the last table manager has changed.
                if (this.managerModeTable != null)
                {
                    if (!this.managerModeTable.Value)
                    {
                        if (tableManager != null)
                        {
                            if (this.manager != null)
                            {
                                if (!this.manager.Disposed) this.manager.Dispose();
                            }
                            // Switching from a row-owned manager to a table-supplied one: the
                            // row's own manager is disposed first, so two managers never stay
                            // alive for the same row.
                            this.manager = (Cam3D.Cam3DPartRowManager)tableManager.GetRowManager<Part.Part_Base_Row>(this);

                            //la manager de table existe alors met le mode a true, on utilise le manager de la table
                            if (this.manager != null)
                            {
                                this.managerModeTable = true;
                            }
                            else
                            {
                                this.managerModeTable = null;
                            }
                            if (checkUpdate)
                            {
                                if (this.PCE_GRAPHICS.ToInt32(1) == 3)
                                {
                                    this.UpdateManager(NormeLin.Cam3DUpdateMode.DataRowSynchronously, NormeLin.Cam3DUpdateLevel.DataAndGraphics);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The table manager has disappeared, so the table-supplied manager is
                        // disposed and replaced by one owned by the row, in mode false.
                        if (tableManager == null)
                        {
                            if (this.manager != null)
                            {
                                if (!this.manager.Disposed) this.manager.Dispose();
                            }
                            this.manager = new Cam3D.Cam3DPartRowManager(this);
                            this.managerModeTable = false;
                        }
                    }
                }
            }

            // Every call raises the Loaded status, including calls that only return the
            // already-bound manager. The returned manager can be null when the table manager
            // supplied none.
            this.OnMetaDataLoaded(NormeLin.MetaData.MetaDataRowStatus.Loaded);
            return this.manager;
        }

        /// <summary>
        /// Met à jour le manager si un n'est pas connecter directement dans une table de manager.<br/>
        /// Si une table de manager intègre le row, la mise à jour est automatique.
        /// Ceci permet de gagner beaucoup de temps lorsqu'on modifie beaucoup de cadres
        /// </summary>
        public void UpdateManager(NormeLin.Cam3DUpdateMode updateMode = NormeLin.Cam3DUpdateMode.DataRowSynchronously, NormeLin.Cam3DUpdateLevel level = NormeLin.Cam3DUpdateLevel.DataAndGraphics)
        {
            // While the table is rejecting changes, the update is flagged as not coming from a row
            // edit. A row without a table always counts as a row update.
            bool isRowUpdate = true;
            if (this.Table != null) isRowUpdate = !this.Table.IsRejectChanges;
            Cam3D.Cam3DPartRowManager manager = this.GetManager();
            manager.Context.Mode = updateMode;
            manager.Context.Level = level;
            // The mode and level are stored in the context before Update reads them. The first
            // argument tells Update whether the manager is attached to a part table manager.
            manager.Update(manager.PartTableManager != null, isRowUpdate);
        }

        /// <summary>
        /// Does nothing when no manager is bound. Otherwise it disposes the manager and clears both
        /// fields, so the next GetManager starts a fresh binding.
        /// </summary>
        public void DisposeManager()
        {
            if (this.manager != null)
            {
                this.manager.Dispose();
                this.managerModeTable = null;
                this.manager = null;
            }
        }

        /// <summary>
        /// Only acts when a manager already exists, so calling it on a row that never created a
        /// manager leaves the row unbound.
        /// </summary>
        public void RefreshManager()
        {
            if (this.manager != null)
            {
                // DisposeManager resets managerModeTable to null, so after this call the new
                // manager is owned by the row and the mode is set to false, letting the next
                // GetManager call switch to a table manager if one appears.
                this.DisposeManager();
                //crée des row manager propre
                this.manager = new Cam3D.Cam3DPartRowManager(this);
                this.managerModeTable = false;
            }
        }
        #endregion Manager

        #region Constructors
        //Constructor
        public Part_Base_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        //Constructor
        public Part_Base_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Crée une copie d'une ligne
        /// </summary>
        public Part_Base_Row(System.Data.DataTable dt, Part_Base_Row obj) : base(dt) 
        {
            // Copies the source row's Original version, so pending edits on the source are
            // ignored, and the source must have an Original version (an Added row without one
            // makes DataRow throw). The values go through the property setters, so their rules
            // apply.
            this.PCE_ID = obj.DataRow[SCH.PCE_ID, DataRowVersion.Original];
            this.PCE_DATC = obj.DataRow[SCH.PCE_DATC, DataRowVersion.Original];
            // PRD_ID is assigned before the profile, material, treatment and paint, so its setter
            // cannot clear the values copied after it.
            this.PRD_ID = obj.DataRow[SCH.PRD_ID, DataRowVersion.Original];
            this.PRF_ID = obj.DataRow[SCH.PRF_ID, DataRowVersion.Original];
            this.MAT_ID = obj.DataRow[SCH.MAT_ID, DataRowVersion.Original];
            this.TRT_ID = obj.DataRow[SCH.TRT_ID, DataRowVersion.Original];
            this.PNT_ID = obj.DataRow[SCH.PNT_ID, DataRowVersion.Original];
            // Because these go through the weight setters, a negative original weight is copied as
            // zero.
            this.PCE_PDS_CUST = obj.DataRow[SCH.PCE_PDS_CUST, DataRowVersion.Original];
            this.PCE_REF = obj.DataRow[SCH.PCE_REF, DataRowVersion.Original];
            // Going through the EXC_CLS_ID setter also clears this new row's cached execution
            // class id.
            this.EXC_CLS_ID = obj.DataRow[SCH.EXC_CLS_ID, DataRowVersion.Original];
            this.PCE_BOO_GUID = obj.DataRow[SCH.PCE_BOO_GUID, DataRowVersion.Original];
            this.PCE_CAT = obj.DataRow[SCH.PCE_CAT, DataRowVersion.Original];
            this.PCE_PDS = obj.DataRow[SCH.PCE_PDS, DataRowVersion.Original];
            this.GRP_ID = obj.DataRow[SCH.GRP_ID, DataRowVersion.Original];
            this.PCE_APP = obj.DataRow[SCH.PCE_APP, DataRowVersion.Original];
            this.PCE_PDS_BRUT = obj.DataRow[SCH.PCE_PDS_BRUT, DataRowVersion.Original];
            this.PCE_SUR = obj.DataRow[SCH.PCE_SUR, DataRowVersion.Original];
            this.PCE_COD = obj.DataRow[SCH.PCE_COD, DataRowVersion.Original];
            this.PCE_ANL = obj.DataRow[SCH.PCE_ANL, DataRowVersion.Original];
            this.PCE_DES = obj.DataRow[SCH.PCE_DES, DataRowVersion.Original];
            this.PCE_CMT1 = obj.DataRow[SCH.PCE_CMT1, DataRowVersion.Original];
            this.PCE_PRD_UTL = obj.DataRow[SCH.PCE_PRD_UTL, DataRowVersion.Original];
            this.PCE_DORREVIK = obj.DataRow[SCH.PCE_DORREVIK, DataRowVersion.Original];
            this.PCE_DOC_FLG = obj.DataRow[SCH.PCE_DOC_FLG, DataRowVersion.Original];
            this.PCE_PDS_CAD = obj.DataRow[SCH.PCE_PDS_CAD, DataRowVersion.Original];
            this.PCE_LEN = obj.DataRow[SCH.PCE_LEN, DataRowVersion.Original];
            this.PCE_WDT = obj.DataRow[SCH.PCE_WDT, DataRowVersion.Original];
            this.PCE_CMT2 = obj.DataRow[SCH.PCE_CMT2, DataRowVersion.Original];
            this.PCE_CMT3 = obj.DataRow[SCH.PCE_CMT3, DataRowVersion.Original];
            this.COM_ID = obj.DataRow[SCH.COM_ID, DataRowVersion.Original];
            this.PCE_NAM = obj.DataRow[SCH.PCE_NAM, DataRowVersion.Original];
            this.PCE_UNI = obj.DataRow[SCH.PCE_UNI, DataRowVersion.Original];
            this.PCE_MAN = obj.DataRow[SCH.PCE_MAN, DataRowVersion.Original];
            this.PCE_PERI_INT = obj.DataRow[SCH.PCE_PERI_INT, DataRowVersion.Original];
            this.PCE_PERI_EXT = obj.DataRow[SCH.PCE_PERI_EXT, DataRowVersion.Original];
            return;
        }
        #endregion

        #region Setting
        /// <summary>
        /// Values are written through the indexer directly, bypassing the property setters and
        /// their clamping and clearing rules. Neither PRD_ID nor EXC_CLS_ID is touched.
        /// </summary>
        public override void SetDefaultValue()
        {
            this[SCH.PCE_ID] = -1;
            this[SCH.PCE_PDS_CUST] = 0d;
            this[SCH.PCE_REF] = 0;
            this[SCH.PCE_CAT] = 0;
            this[SCH.PCE_PDS] = 0d;
            this[SCH.GRP_ID] = 0;
            this[SCH.PCE_PDS_BRUT] = 0d;
            this[SCH.PCE_SUR] = 0d;
            this[SCH.PCE_COD] = 0;
            this[SCH.PCE_ANL] = 0;
            this[SCH.PCE_DORREVIK] = 0;
            this[SCH.PCE_DOC_FLG] = 0;
            this[SCH.PCE_PDS_CAD] = 0d;
            this[SCH.PCE_UNI] = 1;
            this[SCH.PCE_MAN] = 1;
            this[SCH.PCE_GRAPHICS] = 1;

            // The creation date is the local machine time at the moment the defaults are applied,
            // not a UTC value.
            this[SCH.PCE_DATC] = DateTime.Now;
        }
        #endregion

        #region Execution Class
        /// <summary>
        /// ContainProperty is checked first, so a table without the part type column returns false
        /// instead of reading a missing column. That column is also the second source used by the
        /// EXC_CLS_ID getter.
        /// </summary>
        public bool IsAssignedExecutionClassId()
        {
            return base.ContainProperty(SCH.PCE_TYP_EXC_CLS_ID) && !this[SCH.PCE_TYP_EXC_CLS_ID].IsNullOrDbNull();
        }
        #endregion Execution Class

        #region Preparation degree
        protected object calcDegPrep;

        /// <summary>
        /// Same pattern as IsAssignedExecutionClassId: true only when the part type's preparation
        /// degree column exists and holds a value.
        /// </summary>
        public bool IsAssignedPreparationDegree()
        {
            return base.ContainProperty(SCH.PCE_TYP_PREP_DEG_ID) && !this[SCH.PCE_TYP_PREP_DEG_ID].IsNullOrDbNull();
        }
        #endregion Preparation degree

        #region Weight
        /// <summary>
        /// Récupère le poids selon les manager de calcul de poids.
        /// </summary>
        public double GetWeightAccordingWithSetup()
        {
            double pds = 0;
            try
            {
                // The weight source comes from a global company setting, not from the row. A
                // weight type with no matching case returns 0, and any exception during conversion
                // also returns 0.
                Core.Base.Enums.WeightType t = Core.Base.Param.CpyWeightType;
                switch (t)
                {
                    // Each case converts with a default of 0 before ZeroSiNull, so a null or
                    // DBNull column yields 0 rather than throwing.
                    case Core.Base.Enums.WeightType.FromCustom: pds = Core.Base.Tools.ConversionFunctions.ZeroSiNull(this.PCE_PDS_CUST.ToDouble(0)); break;
                    case Core.Base.Enums.WeightType.FromRaw: pds = Core.Base.Tools.ConversionFunctions.ZeroSiNull(this.PCE_PDS_BRUT.ToDouble(0)); break;
                    case Core.Base.Enums.WeightType.FromCAD: pds = Core.Base.Tools.ConversionFunctions.ZeroSiNull(this.PCE_PDS_CAD.ToDouble(0)); break;
                    case Core.Base.Enums.WeightType.FromSettings: pds = Core.Base.Tools.ConversionFunctions.ZeroSiNull(this.PCE_PDS.ToDouble(0)); break;
                }
            }
            catch { return 0; }
            return pds;
        }
        #endregion Weight

        #region Dispose Manager
        
        /// <summary>
        /// The base metadata is released first, then the manager is disposed, and the Unloaded
        /// status is raised last, so listeners see it only after the manager is gone.
        /// </summary>
        protected override void DisposeMetaData()
        {
             base.DisposeMetaData();
            if (this.manager != null)
            {
                this.DisposeManager();
            }
            this.OnMetaDataUnloaded();
        }
        #endregion Dispose Manager
        #endregion

        #region Core Interface Implementation

        #region Core.Cad.Cam3D.SOLVEVAN_Cam3DRowItem
        public Core.Cad.Cam3D.Cam3DItemType Type { get { return Core.Cad.Cam3D.Cam3DItemType.Part; } }
        SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table { get { return this.Table; } }
        /// <summary>
        /// Returns null when the row is detached or its table does not implement
        /// SOLVEVAN_Cam3DTableItem. GetManager then falls back to a manager owned by the row.
        /// </summary>
        public SOLVEVAN_Cam3DTableItem ItemTable { get { if (this.Table != null && this.Table is SOLVEVAN_Cam3DTableItem) return (SOLVEVAN_Cam3DTableItem)this.Table; return null; } }
        #endregion Core.Cad.Cam3D.SOLVEVAN_Cam3DRowItem

        #region Core.Cad.SOLVEVAN_CamItemRow
        public Row Row { get { return this; } }
        /// <summary>
        /// The notification goes through the overridden NotifyPropertyChanged, so it reaches the
        /// same listeners as any column change.
        /// </summary>
        public void NotifyCam3DPropertyChanged() { this.NotifyPropertyChanged(SCH.Cam3D_Chan); }
        public void NotifyCam3DManagerUpdated()
        {
            // Raises Reloaded, which lets listeners tell a manager that was rebuilt apart from the
            // Loaded status GetManager raises on every access.
            this.OnMetaDataLoaded(NormeLin.MetaData.MetaDataRowStatus.Reloaded);
        }
        #endregion Core.Cad.Cam3D.SOLVEVAN_Cam3DRowItem
        #endregion
    }
}
