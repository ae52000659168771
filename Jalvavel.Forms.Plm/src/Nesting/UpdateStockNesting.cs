/*
 * Recalculates and saves the stock tables of nestings inside a background worker's DoWork handler,
 * either for the single nesting held in OptimizeCuttingViewTable or for every nesting of the MEF
 * ids in BradavanMef. For each nesting it loads the bar, stock, item, detail, DorrevikRab,
 * tracking, grugeage and bundle tables by NES_ID, running UpdateMef first when reject-remain bars
 * exist. It then wraps these tables in a fresh OptimizeCuttingViewTable and registers them with a
 * new SP_Database whose dependencies govern the save. NeedExport is raised when the rebuilt
 * Dorrevik table changed or holds current Disponible/NonDisponible rows, and it only ever goes
 * from false to true. The profile, material, treatment and workstation tables are passed into each
 * OptimizeCuttingViewTable exactly as the properties hold them, so they must be assigned before
 * the worker runs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Base.Location;
using NormeLin.Base.Storage;
using NormeLin.Plm;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Fabjob;
using Jalvavel.Processes.Plm.Nesting;
using ValvoNia.Base.Collections;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Plm.Link;
using NormeLin.Base.Treatment;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.Ws;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.PlateBizLen;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Base.MaterialEquality;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class UpdateStockNesting
    {
        /// <summary>
        /// Worker form that every UI-facing step goes through. Its InvokMethod runs the delegates,
        /// its Invoker is handed to the info saving and to the link imports, and
        /// UpdateTransfertMessage shows progress.
        /// </summary>
        private BackGroundWorkerForm bgwForm;

        /// <summary>
        /// In single-nesting mode the NestingRow is read from this table, and then the field is
        /// replaced by a rebuilt table. In batch mode SaveResult rebuilds it for each row, then
        /// disposes it and sets it to null, so after a batch run the property returns null.
        /// </summary>
        private OptimizeCuttingViewTable optimizeCuttingViewTable;
        public OptimizeCuttingViewTable OptimizeCuttingViewTable
        {
            get
            {
                return optimizeCuttingViewTable;
            }
            set
            {
                optimizeCuttingViewTable = value;
            }
        }

        /// <summary>
        /// Link id passed to the constructor. Its sign alone decides withLink.
        /// </summary>
        private int lnkId;

        private Profile_Table profileTable;
        public Profile_Table ProfileTable
        {
            get
            {
                return profileTable;
            }
            set
            {
                profileTable = value;
            }
        }

        private Material_Table materialTable;
        public Material_Table MaterialTable
        {
            get
            {
                return materialTable;
            }
            set
            {
                materialTable = value;
            }
        }

        private Treatment_Table treatmentTable;
        public Treatment_Table TreatmentTable
        {
            get
            {
                return treatmentTable;
            }
            set
            {
                treatmentTable = value;
            }
        }

        private ProfileBizLength_Table profileBizLengthTable;
        public ProfileBizLength_Table ProfileBizLengthTable
        {
            get
            {
                return profileBizLengthTable;
            }
            set
            {
                profileBizLengthTable = value;
            }
        }

        private PlateBizLen_Table plateBizLenTable;
        public PlateBizLen_Table PlateBizLenTable
        {
            get
            {
                return plateBizLenTable;
            }
            set
            {
                plateBizLenTable = value;
            }
        }

        private PlateOffcut_Table plateOffcutTable;
        public PlateOffcut_Table PlateOffcutTable
        {
            get
            {
                return plateOffcutTable;
            }
            set
            {
                plateOffcutTable = value;
            }
        }

        /// <summary>
        /// A non-null list switches BackgroundWorker_DoWork to batch mode, which ignores the
        /// OptimizeCuttingViewTable input entirely.
        /// </summary>
        private List<int> bradavanMef;
        /// <summary>
        /// Liste des mefs pour le calcul des stocks
        /// </summary>
        public List<int> BradavanMef
        {
            get
            {
                return bradavanMef;
            }
            set
            {
                bradavanMef = value;
            }
        }

        /// <summary>
        /// Progress text rebuilt by SaveResult for each nesting: the translated "Calcul du nesting"
        /// followed by the NES_BON number, e.g. a nesting with NES_BON 42 shows the translation, a
        /// space, then 42.
        /// </summary>
        private string transfertMessage = string.Empty;

        private Ws_Table wsTable;
        public Ws_Table WsTable
        {
            get
            {
                return wsTable;
            }
            set
            {
                wsTable = value;
            }
        }

        private WsCutParamset_Table wsCutParamSetTable;
        public WsCutParamset_Table WsCutParamSetTable
        {
            get
            {
                return wsCutParamSetTable;
            }
            set
            {
                wsCutParamSetTable = value;
            }
        }

        private WsHoleParamset_Table wsHoleParamSetTable;
        public WsHoleParamset_Table WsHoleParamSetTable
        {
            get
            {
                return wsHoleParamSetTable;
            }
            set
            {
                wsHoleParamSetTable = value;
            }
        }

        private WSPARAM_Table wsParamTable;
        public WSPARAM_Table WsParamTable
        {
            get
            {
                return wsParamTable;
            }
            set
            {
                wsParamTable = value;
            }
        }

        /// <summary>
        /// Read-only from outside. The code only sets it when it is still false, and each setting
        /// can only make it true, so once raised it stays true for the rest of this object's life,
        /// across all rows of a batch.
        /// </summary>
        private bool needExport;
        public bool NeedExport
        {
            get
            {
                return needExport;
            }
        }

        private bool isProcessing;

        private ExportThreadingManager exportThreadingManager;

        private Storage_Table storageTable;
        public Storage_Table StorageTable
        {
            get
            {
                return storageTable;
            }
            set
            {
                storageTable = value;
            }
        }
        private Location_Table locationTable;
        public Location_Table LocationTable
        {
            get
            {
                return locationTable;
            }
            set
            {
                locationTable = value;
            }
        }

        private bool refreshStock = true;
        public bool RefreshStock
        {
            get
            {
                return refreshStock;
            }
            set
            {
                refreshStock = value;
            }
        }

        private bool savingNest;
        public bool SavingNest
        {
            get
            {
                return savingNest;
            }
            set
            {
                savingNest = value;
            }
        }

        /// <summary>
        /// Cleared at the start of every SaveResult call, so no nesting sees the value left by the
        /// previous one.
        /// </summary>
        private DataTable nestdetExeClassTable;
        public DataTable NestdetExeClassTable
        {
            get
            {
                return nestdetExeClassTable;
            }
            set
            {
                nestdetExeClassTable = value;
            }
        }

        /// <summary>
        /// Derived in the constructor. In batch mode it chooses SaveResult (true) or
        /// UpdateGestAnomaly (false), and its negation is passed to GetByMefIdsSansProvisoire.
        /// </summary>
        private bool withLink = true;

        private bool deleteNotUsed;
        public bool DeleteNotUsed
        {
            get
            {
                return deleteNotUsed;
            }
            set
            {
                deleteNotUsed = value;
            }
        }

        private bool exportWorkstation = true;
        /// <summary>
        /// Indique si il faut exporter en workstation
        /// </summary>
        public bool ExportWorkstation
        {
            get
            {
                return exportWorkstation;
            }
            set
            {
                exportWorkstation = value;
            }
        }

        private bool gestAnomaly = true;
        public bool GestAnomaly
        {
            get
            {
                return gestAnomaly;
            }
            set
            {
                gestAnomaly = value;
            }
        }

        private List<int> bradavanNestingAppro;
        public List<int> BradavanNestingAppro
        {
            get
            {
                return bradavanNestingAppro;
            }
            set
            {
                bradavanNestingAppro = value;
            }
        }

        private bool stockChanged;

        /// <summary>
        /// Set back to null before each batch row is handled, so every nesting starts without the
        /// value from the previous iteration.
        /// </summary>
        private Fabjob_Table fabjobTable;

        /// <summary>
        /// A new SP_Database is created for every save. SaveResult drops it to null afterwards,
        /// while the single-nesting path leaves the last instance in the field.
        /// </summary>
        private SP_Database database;

        private List<string> bradavanReservedProject;
        public List<string> BradavanReservedProject
        {
            get
            {
                return bradavanReservedProject;
            }
            set
            {
                bradavanReservedProject = value;
            }
        }

        private MaterialEquality_Table materialEqualityTable;
        /// <summary>
        /// Lazy-loaded from MaterialEquality_Factory.GetAll on the first get while the field is
        /// null. Setting null forces a reload on the next read.
        /// </summary>
        public MaterialEquality_Table MaterialEqualityTable
        {
            get
            {
                if (materialEqualityTable == null)
                {
                    materialEqualityTable = MaterialEquality_Factory.GetAll();
                }
                return materialEqualityTable;
            }
            set
            {
                materialEqualityTable = value;
            }
        }

        private MaterialEqualityList bradavanMaterialEquality;
        /// <summary>
        /// Built on first read from whatever MaterialEqualityTable returns at that moment.
        /// Assigning a new MaterialEqualityTable later does not rebuild this list unless this
        /// property is also set to null.
        /// </summary>
        public MaterialEqualityList BradavanMaterialEquality
        {
            get
            {
                if (bradavanMaterialEquality == null)
                {
                    bradavanMaterialEquality = new MaterialEqualityList(MaterialEqualityTable);
                }
                return bradavanMaterialEquality;
            }
            set
            {
                bradavanMaterialEquality = value;
            }
        }

        /// <summary>
        /// Any id greater than zero turns link mode on; zero or a negative id turns it off.
        /// </summary>
        public UpdateStockNesting(int lnkId)
        {
            this.lnkId = lnkId;
            this.withLink = this.lnkId > 0;
        }

        /// <summary>
        /// Runs in one of two modes. When BradavanMef is set, every matching nesting is processed
        /// one by one. Otherwise the single nesting in OptimizeCuttingViewTable is reloaded and
        /// saved, which requires that table and its NestingRow to be assigned.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.bradavanMef != null)
            {
                ((BackGroundWorkerForm)sender).TradStatusText = false;

                // The flag passed here is the inverse of withLink, so link mode and non-link mode
                // query the nestings differently.
                SortableBindingList<Nesting_Row> nestTable = Nesting_Factory.GetByMefIdsSansProvisoire(this.BradavanMef.ToArray(), !withLink);

                // Each row is handled on its own. SaveResult builds and saves its own database for
                // that nesting, so one row's save does not wait for the others.
                foreach (Nesting_Row nestRow in nestTable)
                {
                    fabjobTable = null;
                    if (this.withLink)
                        SaveResult(sender, nestRow);
                    else
                        UpdateGestAnomaly(sender, nestRow);
                }
            }
            else if (!Param.DrawingStatus || ObjectExtensions.ToInt32(optimizeCuttingViewTable.NestingRow.NES_STA) != 10)
            {
                // The entire load-and-save sequence is handed to InvokMethod as one delegate,
                // unlike SaveResult, which delegates only the message update. Every step below
                // therefore runs inside that single call, in this order.
                this.bgwForm.InvokMethod(delegate ()
                {
                    bgwForm.TradStatusText = false;
                    bgwForm.Clear();

                    // Running information is recorded only when DrawingStatus is off. When it is
                    // on, the nesting reaches this point only because its NES_STA is not 10.
                    if (!Param.DrawingStatus)
                    {
                        int nesId = ObjectExtensions.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID, 0);

                        // The calculator is shared by the three info getters, and its Now value is
                        // stored on the InfoSaveManager singleton as the saving info before any
                        // getter is saved.
                        NestDorrevikRefsLastColsDefaultValueCalculator calculator = new NestDorrevikRefsLastColsDefaultValueCalculator() { IsWaterjet = false, NestingId = nesId };
                        InfoSaveManager infoSaveManager = InfoSaveManager.GetInstance();
                        infoSaveManager.savingInfo = calculator.Now;

                        NestingInfoGetter nestingOnInfoGetter = new NestingOptimCalculReason_INFO_Getter(calculator);
                        NestingInfoGetter nestingBarSerieInfoGetter = new NestingBarSerie_INFO_Getter(calculator);
                        NestingInfoGetter nestingBarLocationInfoGetter = new NestingBarLocation_INFO_Getter(calculator);
                        // Getters must be registered before BeginExecute. Each one is then saved
                        // between BeginExecute and EndExecute on the same Invoker, in the order
                        // registered.
                        infoSaveManager.SetInfoGetters(new NestingInfoGetter[] 
                            { 
                                nestingOnInfoGetter,
                                nestingBarSerieInfoGetter,
                                nestingBarLocationInfoGetter
                            });

                        this.bgwForm.Invoker.BeginExecute(infoSaveManager);

                        infoSaveManager.SaveRunningInfo(nestingOnInfoGetter, this.bgwForm.Invoker);
                        infoSaveManager.SaveRunningInfo(nestingBarSerieInfoGetter, this.bgwForm.Invoker);
                        infoSaveManager.SaveRunningInfo(nestingBarLocationInfoGetter, this.bgwForm.Invoker);

                        this.bgwForm.Invoker.EndExecute();

                        this.bgwForm.Clear(); // to deassign threadlocal resources
                    }
                    // When the nesting has reject-remain bars, UpdateMef is run for its MEF. The
                    // bars are then reloaded, so every later step works on the bars as they stand
                    // after that run.
                    NestBar_Table oldNestBarTable = NestBar_Factory.GetByNesId(Convert.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));
                    if (oldNestBarTable.SelectDataRows("NSB_TYP = '" + NestBar_Type.RejectRemain + "'").Length > 0)
                    {
                        UpdateMef updateMef = new UpdateMef() { BradavanMefNesting = new List<int>() { ObjectExtensions.ToInt32(optimizeCuttingViewTable.NestingRow.MEF_ID) } };
                        // The handler is attached only for the duration of Run and removed right
                        // after, so SaveStock_DataExport reacts to this run alone and repeated
                        // calls do not stack subscriptions.
                        updateMef.DataExport += SaveStock_DataExport;
                        updateMef.Run();
                        updateMef.DataExport -= SaveStock_DataExport;

                        oldNestBarTable = NestBar_Factory.GetByNesId(Convert.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));
                    }
                    // All related tables are fetched by the same NES_ID. The stock table is read
                    // with gestStorage off.
                    Neststk_Table oldNeststkTable = Neststk_Factory.GetByNesId(Convert.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID), gestStorage: false);
                    NestItem_Table oldNestItemTable = NestItem_Factory.GetByNesId(Convert.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));
                    Nestdet_Table oldNestdetTable = Nestdet_Factory.GetByNesId(Convert.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));
                    // The detail table is given a named stored procedure for its consumption
                    // select, a step this path takes and SaveResult does not, since SaveResult
                    // loads the details through another overload.
                    oldNestdetTable.SetSelectConsumptionProcedure("Nestdet_GetOrderNumberByNesIdResult");
                    Nestwspart_Table oldNestwspartTable = Nestwspart_Factory.GetByNesId(Convert.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));

                    NestDorrevikRab_Table oldNsrTable = NestDorrevikRab_Factory.GetByNesId(ObjectExtensions.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));

                    NestBar_Pb_Suivi_Table nestbarPbSuiviTable = NestBar_Pb_Suivi_Factory.GetByNesId(ObjectExtensions.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));
                    NestBar_Pb_Grugeage_Table nestbarPbGrugeageTable = NestBar_Pb_Grugeage_Factory.GetByNesId(ObjectExtensions.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));
                    Bundle_Table bndTable = Bundle_Factory.GetByNesId(ObjectExtensions.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));

                    // buid table for optim cut
                    optimizeCuttingViewTable = new OptimizeCuttingViewTable(optimizeCuttingViewTable.NestingRow, oldNestBarTable, oldNeststkTable, oldNestItemTable, oldNestdetTable, this.wsParamTable, profileTable, materialTable, treatmentTable, wsTable, wsCutParamSetTable, wsHoleParamSetTable, false, nestbarPbSuiviTable, nestbarPbGrugeageTable, bndTable);

                    // The rebuilt table keeps the NestingRow of the table it replaces. The tool
                    // and DorrevikRab tables are attached as properties afterwards because the
                    // constructor arguments do not include them.
                    optimizeCuttingViewTable.NestbarToolTable = NestBar_Tool_Factory.GetByNesId(Convert.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID));

                    optimizeCuttingViewTable.NestDorrevikRabTable = oldNsrTable;
                    
                    // A fresh database object in DataSetMode, with OnSaveOK wired to
                    // Database_SaveOK before any table is added.
                    database = new SP_Database(null);
                    database.DataSetMode = true;
                    database.OnSaveOK += new SP_Database.SaveOK(Database_SaveOK);

                    // for reject nesting
                    database.Add(oldNestBarTable);
                    database.Add(oldNeststkTable);
                    database.AddDependency(oldNestItemTable, "NIT_ID", oldNestBarTable, "NIT_ID", SP_Database.TypeDependance.AcceptChild);
                    database.AddDependency(oldNestBarTable, "NSB_NUM", oldNeststkTable, "NSB_NUM", SP_Database.TypeDependance.AcceptChild);

                    // nestbar columns has an FK on nesting.nes_id but nestbar are created before nesting, so set the second dependency to accept DBConcurrency exception
                    database.AddDependency(oldNestBarTable, "NES_ID", this.optimizeCuttingViewTable.NestingRow.Table, "NES_ID", SP_Database.TypeDependance.NA);
                    // Bundles get the same NA dependency on the nesting table's NES_ID as the bars
                    // above.
                    database.AddDependency(bndTable, "NES_ID", this.optimizeCuttingViewTable.NestingRow.Table, "NES_ID", SP_Database.TypeDependance.NA);

                    // Item, detail, tracking, grugeage and offcut tables are registered only when
                    // the cutting view has rows. this.plateOffcutTable is used as it stands, since
                    // this path does not load it: it holds whatever the PlateOffcutTable property
                    // or an earlier SaveResult call left there.
                    if (this.optimizeCuttingViewTable.Count > 0)
                    {
                        this.UpdatePlateOffcutVolume(this.bgwForm);
                        database.Add(oldNestItemTable);
                        database.Add(oldNestdetTable);
                        database.AddDependency(oldNestItemTable, "NIT_ID", oldNestBarTable, "NIT_ID", SP_Database.TypeDependance.AcceptChild);
                        database.AddDependency(oldNestItemTable, "POF_ID", oldNestdetTable, "POF_ID", SP_Database.TypeDependance.AcceptChild);
                        database.Add(nestbarPbSuiviTable);
                        database.Add(nestbarPbGrugeageTable);

                        database.Add(this.plateOffcutTable);
                        database.AddDependency(oldNestItemTable, "POF_ID", this.plateOffcutTable, "POF_ID", SP_Database.TypeDependance.NA);
                        database.AddDependency(oldNsrTable, "POF_ID", oldNeststkTable, "NES_ID", SP_Database.TypeDependance.NA);

                        database.AddDependency(oldNestBarTable, "NSB_NUM", oldNestdetTable, "NSB_NUM", SP_Database.TypeDependance.AcceptChild);
                        database.AddDependency(nestbarPbSuiviTable, "NIT_ID", oldNestBarTable, "NIT_ID", SP_Database.TypeDependance.AcceptChild);
                        database.AddDependency(nestbarPbGrugeageTable, "NIT_ID", oldNestBarTable, "NIT_ID", SP_Database.TypeDependance.AcceptChild);
                        database.AddDependency(bndTable, "NBN_ID", optimizeCuttingViewTable.NestingRow.Table, "NBN_ID", SP_Database.TypeDependance.NA);
                    }

                    // dependences between tables
                    database.AddDependency(oldNsrTable, "PRO_ID", oldNeststkTable, "PRO_ID", SP_Database.TypeDependance.AcceptChild);
                    database.AddDependency(nestbarPbSuiviTable, "MEF_ID", oldNestBarTable, "MEF_ID", SP_Database.TypeDependance.AcceptChild);
                    database.AddDependency(nestbarPbGrugeageTable, "MEF_ID", oldNestBarTable, "MEF_ID", SP_Database.TypeDependance.AcceptChild);
                    database.AddDependency(bndTable, "MEF_ID", optimizeCuttingViewTable.NestingRow.Table, "MEF_ID", SP_Database.TypeDependance.NA);

                    database.Add(oldNestdetTable);
                    database.Add(oldNsrTable);
                    database.AddDependency(oldNestItemTable, "NIT_ID", oldNestBarTable, "NIT_ID");
                    database.AddDependency(oldNestItemTable, "MEF_ID", oldNestdetTable, "MEF_ID");
                    database.AddDependency(oldNestdetTable, "NSB_NUM", oldNestBarTable, "NSB_NUM", SP_Database.TypeDependance.AcceptChild);
                    database.AddDependency(oldNestdetTable, "NSB_NUM", oldNeststkTable, "NSB_NUM", SP_Database.TypeDependance.AcceptChild);
                    database.AddDependency(oldNsrTable, "NSR_ID", oldNestdetTable, "NSD_ETA", SP_Database.TypeDependance.AcceptChild);

                    // The export flag is first raised if the rebuilt Dorrevik table has any
                    // pending change. Failing that, it is raised if any row has NST_COD equal to
                    // Actuel and NST_STA equal to Disponible or NonDisponible, with the enum
                    // values written into the filter as integers.
                    if (!this.needExport)
                    {
                        this.needExport = this.optimizeCuttingViewTable.NestDorrevikTable.GetChanges(true) != null;
                        if (!this.needExport)
                        {
                            this.needExport = this.optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows("NST_COD = " + Convert.ToInt32(NestingStatus.ENUM.Actuel) + " AND NST_STA IN (" + Convert.ToInt32(NestingStatus.ENUM.Disponible) + ", " + Convert.ToInt32(NestingStatus.ENUM.NonDisponible) + ")").Length != 0;
                        }
                    }
                    // When nest items changed, the command from
                    // GetCommandForAcceptOrderModificationForNesting for this nesting is queued in
                    // dbcExecAfterLastTable. It therefore runs after the last registered table is
                    // saved, not before.
                    if (oldNestItemTable.GetTableChanges().Rows.Count > 0)
                    {
                        this.database.dbcExecAfterLastTable.Add(NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(
                                                                new List<int>() { Convert.ToInt32(optimizeCuttingViewTable.NestingRow.NES_ID) }));
                    }
                    // The status is set before Save so it is part of the same save call.
                    optimizeCuttingViewTable.NestingRow.NES_DORREVIK = NestingStatus.ENUM.Brouillon;
                    this.database.Save();
                });
            }
        }

        /// <summary>
        /// Only failures are reported. An exception thrown in DoWork arrives here as e.Error, and a
        /// successful run leaves this handler with nothing to do.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.MessageBox.Show(e.Error);
            }
        }

        /// <summary>
        /// Batch-mode handler for one nesting. It follows the same load, rebuild and save steps as
        /// the single-nesting path, but it loads its own offcuts, includes the nesting table in the
        /// save, and cleans up after itself.
        /// </summary>
        private void SaveResult(object sender, Nesting_Row nestRow)
        {
            // The sender form is used for the offcut volume update, while the progress message
            // goes through the bgwForm field.
            BackGroundWorkerForm bgwf = (BackGroundWorkerForm)sender;
            // Same skip rule as single-nesting mode: nothing at all is done for a row when
            // DrawingStatus is on and NES_STA is 10.
            if (!Param.DrawingStatus || ObjectExtensions.ToInt32(nestRow.NES_STA) != 10)
            {
                nestdetExeClassTable = null;
                this.transfertMessage = Traduction.TradWord("Calcul du nesting") + " " + ObjectExtensions.ToInt32(nestRow.NES_BON, 0).ToString();
                // Only the form reset and the progress text are delegated through InvokMethod; the
                // loading and saving below run directly in the worker.
                this.bgwForm.InvokMethod(delegate ()
                {
                    this.bgwForm.Clear();
                    this.bgwForm.UpdateTransfertMessage(this.transfertMessage);
                });

                // A nesting with reject-remain bars first goes through UpdateMef for its MEF, and
                // its bars are reloaded afterwards, just as in single-nesting mode.
                NestBar_Table oldNestBarTable = NestBar_Factory.GetByNesId(System.Convert.ToInt32(nestRow.NES_ID));
                if (oldNestBarTable.SelectDataRows("NSB_TYP = '" + NestBar_Type.RejectRemain + "'").Length > 0)
                {
                    UpdateMef updateMef = new UpdateMef() { BradavanMefNesting = new List<int>() { ObjectExtensions.ToInt32(nestRow.MEF_ID) } };
                    updateMef.DataExport += SaveStock_DataExport;
                    updateMef.Run();
                    updateMef.DataExport -= SaveStock_DataExport;

                    oldNestBarTable = NestBar_Factory.GetByNesId(System.Convert.ToInt32(nestRow.NES_ID));
                }
                Neststk_Table oldNeststkTable = Neststk_Factory.GetByNesId(System.Convert.ToInt32(nestRow.NES_ID), gestStorage: false);
                NestItem_Table oldNestItemTable = NestItem_Factory.GetByNesId(Convert.ToInt32(nestRow.NES_ID));
                Nestdet_Table oldNestdetTable = Nestdet_Factory.GetByNesId(System.Convert.ToInt32(nestRow.NES_ID), true, true);
                Nestwspart_Table oldNestwspartTable = Nestwspart_Factory.GetByNesId(System.Convert.ToInt32(nestRow.NES_ID));

                NestDorrevikRab_Table oldNsrTable = NestDorrevikRab_Factory.GetByNesId(ObjectExtensions.ToInt32(nestRow.NES_ID));

                NestBar_Pb_Suivi_Table nestbarPbSuiviTable = NestBar_Pb_Suivi_Factory.GetByNesId(ObjectExtensions.ToInt32(nestRow.NES_ID));
                NestBar_Pb_Grugeage_Table nestbarPbGrugeageTable = NestBar_Pb_Grugeage_Factory.GetByNesId(ObjectExtensions.ToInt32(nestRow.NES_ID));
                Bundle_Table bndTable = Bundle_Factory.GetByNesId(ObjectExtensions.ToInt32(nestRow.NES_ID));
                // The offcuts are loaded here for every row, using the current company and this
                // nesting id. This replaces the shared field that UpdatePlateOffcutVolume and the
                // database registration below both use.
                this.plateOffcutTable = PlateOffcut_Factory.GetForNestingAndAvailableOffcuts(CurrentCompany.ID, ObjectExtensions.ToInt32(nestRow.NES_ID, 0), false, "");

                // The workstation parts are attached to the detail table before
                // UpdateNestDetTableSubstitutions runs on it with the current MaterialTable, so
                // the substitution update sees them.
                oldNestdetTable.NestwsPartTable = oldNestwspartTable;

                oldNestdetTable.UpdateNestDetTableSubstitutions(this.MaterialTable);

                NestBar_Tool_Table nestbarToolTable = NestBar_Tool_Factory.GetByNesId(Convert.ToInt32(nestRow.NES_ID));

                // A separate database for this nesting, with OnSaveOK wired before tables are
                // added. The handler is detached again at the end of the method.
                database = new SP_Database(null);
                database.DataSetMode = true;
                database.OnSaveOK += new SP_Database.SaveOK(Database_SaveOK);

                // Unlike single-nesting mode, the nesting row's own table and the bundles are
                // registered, so the NES_DORREVIK change below is saved together with the stock
                // tables.
                database.Add(nestRow.Table);
                database.Add(bndTable);

                // for reject nesting
                database.Add(oldNestBarTable);
                database.Add(oldNeststkTable);
                database.Add(oldNestItemTable);
                database.Add(this.plateOffcutTable);
                database.Add(oldNestdetTable);
                database.Add(oldNsrTable);
                database.Add(nestbarPbSuiviTable);
                database.Add(nestbarPbGrugeageTable);

                database.AddDependency(oldNestItemTable, "NIT_ID", oldNestBarTable, "NIT_ID", SP_Database.TypeDependance.AcceptChild);
                database.AddDependency(oldNestItemTable, "POF_ID", oldNestdetTable, "POF_ID", SP_Database.TypeDependance.AcceptChild);
                database.AddDependency(oldNestItemTable, "NIT_ID", oldNestBarTable, "NIT_ID", SP_Database.TypeDependance.AcceptChild);
                // Bars and stock are linked on NES_ID here, where single-nesting mode links them
                // on NSB_NUM.
                database.AddDependency(oldNestBarTable, "NES_ID", oldNeststkTable, "NES_ID", SP_Database.TypeDependance.AcceptChild);
                database.AddDependency(oldNeststkTable, "POF_ID", this.plateOffcutTable, "POF_ID", SP_Database.TypeDependance.NA);
                database.AddDependency(oldNsrTable, "POF_ID", oldNeststkTable, "NES_ID", SP_Database.TypeDependance.NA);

                // dependences between tables
                database.AddDependency(oldNsrTable, "NES_ID", oldNeststkTable, "NES_ID", SP_Database.TypeDependance.AcceptChild);
                database.AddDependency(nestbarPbSuiviTable, "NIT_ID", oldNestBarTable, "NIT_ID", SP_Database.TypeDependance.AcceptChild);
                database.AddDependency(nestbarPbGrugeageTable, "NIT_ID", oldNestBarTable, "NIT_ID", SP_Database.TypeDependance.AcceptChild);
                database.AddDependency(bndTable, "MEF_ID", nestRow.Table, "MEF_ID", SP_Database.TypeDependance.NA);
                database.AddDependency(oldNestBarTable, "NBN_ID", bndTable, "NBN_ID", SP_Database.TypeDependance.NA);

                optimizeCuttingViewTable = new OptimizeCuttingViewTable(nestRow, oldNestBarTable, oldNeststkTable, oldNestItemTable, oldNestdetTable, wsParamTable, profileTable, materialTable, treatmentTable, wsTable, wsCutParamSetTable, wsHoleParamSetTable, false, nestbarPbSuiviTable, nestbarPbGrugeageTable, bndTable);

                optimizeCuttingViewTable.NestbarToolTable = nestbarToolTable;

                optimizeCuttingViewTable.NestDorrevikRabTable = oldNsrTable;

                // With no rows in the cutting view, nothing is saved and the export flag is not
                // touched for this nesting, but the cleanup below still runs.
                if (this.optimizeCuttingViewTable.Count > 0)
                {
                    this.UpdatePlateOffcutVolume(bgwf);

                    if (!this.needExport)
                    {
                        this.needExport = (this.optimizeCuttingViewTable.NestDorrevikTable.GetChanges(true) != null);
                        if (!this.needExport)
                        {
                            // Same NestingStatus enum values as the other path; both paths check
                            // the current stock rows for the export flag.
                            this.needExport = (this.optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows("NST_COD = " + Convert.ToInt32(NestingStatus.ENUM.Actuel) + " AND NST_STA IN (" + Convert.ToInt32(NestingStatus.ENUM.Disponible) + ", " + Convert.ToInt32(NestingStatus.ENUM.NonDisponible) + ")").Length != 0);
                        }
                    }
                    // When nest items changed, the order-modification command for this nesting id
                    // is queued to run after the last table is saved.
                    if (oldNestItemTable.GetTableChanges().Rows.Count > 0)
                    {
                        this.database.dbcExecAfterLastTable.Add(NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(
                                                                new List<int>() { Convert.ToInt32(nestRow.NES_ID) }));
                    }
                    // NES_DORREVIK is reset to 0 here, while single-nesting mode assigns
                    // NestingStatus.ENUM.Brouillon.
                    nestRow.NES_DORREVIK = 0;

                    this.database.Save();
                }

                // Removing a newly built delegate works because delegate removal matches on target
                // and method, not on instance, so the handler added above is the one detached.
                database.OnSaveOK -= new SP_Database.SaveOK(Database_SaveOK);

                // The nesting table is taken out of the database before the database is dropped.
                database.Remove(nestRow.Table);

                // The cutting view table is disposed and both fields are cleared so the next row
                // starts from nothing.
                optimizeCuttingViewTable.Dispose();
                optimizeCuttingViewTable = null;
                database = null;
            }
        }

        /// <summary>
        /// Handler for UpdateMef.DataExport. It first runs link imports when the event names an
        /// export link, then optionally updates workstations for nestings that were deleted.
        /// </summary>
        private void SaveStock_DataExport(object sender, DataExportEventArgs e)
        {
            if (e.LnkIdExport > 0)
            {
                // The import manager is built from the first link returned for the export id. Both
                // imports below share it.
                LinkImportManager linkImportMgr = new LinkImportManager(Link_Factory.GetById(e.LnkIdExport).GetFirst());
                // Updated nestings and deleted nestings are imported independently, each with its
                // own parameter object, so a single event can trigger both imports, in this order.
                if (e.OptimizeCuttingViewTable != null)
                {
                    NestDorrevikExportImportParameters nestDorrevikExportImportParam = new NestDorrevikExportImportParameters(
                        this.bgwForm.Invoker,
                        e.OptimizeCuttingViewTable,
                        e.LnkIdExport,
                        e.ProfileTable,
                        e.MaterialTable,
                        e.TreatmentTable);
                    linkImportMgr.RunImport(nestDorrevikExportImportParam, null, LinkHelper.GetFormImportInitializer(), null);
                }
                if (e.NestingTableDelete != null)
                {
                    NestDorrevikExportImportParameters nestDorrevikExportImportParam = new NestDorrevikExportImportParameters(
                        this.bgwForm.Invoker,
                        e.NestingTableDelete);
                    linkImportMgr.RunImport(nestDorrevikExportImportParam, null, LinkHelper.GetFormImportInitializer(), null);
                }
            }

            // The workstation update needs the ProductionManager module,
            // Param.MefRemovedUpdateWorkstation, and a non-empty list of deleted nestings. This
            // part does not depend on LnkIdExport.
            if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                if (Param.MefRemovedUpdateWorkstation)
                {
                    if (e.NestingTableDelete != null)
                    {
                        if (e.NestingTableDelete.Count > 0)
                        {
                            // MEF ids are de-duplicated while NES ids are not. For example,
                            // deleted rows (MEF 5, NES 1), (MEF 5, NES 2) and (MEF 7, NES 3) give
                            // MEF list [5, 7] and NES list [1, 2, 3].
                            List<int> mefIdList = new List<int>();
                            List<int> nesIdList = new List<int>();
                            foreach (Nesting_Row nestRow in e.NestingTableDelete)
                            {
                                if (mefIdList.IndexOf(ObjectExtensions.ToInt32(nestRow.MEF_ID)) < 0)
                                {
                                    mefIdList.Add(ObjectExtensions.ToInt32(nestRow.MEF_ID));
                                }
                                nesIdList.Add(ObjectExtensions.ToInt32(nestRow.NES_ID));
                            }

                            // Both lists are handed to one updater, and one Update call covers
                            // every deleted nesting in the event.
                            MefWsUpdater updMef = new MefWsUpdater(mefIdList, nesIdList);
                            updMef.Update();
                        }
                    }
                }
            }
        }
    }
}
