/*
 * Imports Fabtrol nesting files into fabrication jobs and nestings. BgwImportDoWork reads each
 * selected file with FabtrolFile and resolves every piece against project, drawing, assembly,
 * part, profile, material and, optionally, phase and job data. It then builds one fabjob with two
 * nesting rows, fabrication and nesting details, and, for bars, stock, bar and nest item rows.
 * prepareDataBase must run for each file first: it creates a fresh SP_Database to hold those rows
 * and declares their parent links. Lookups share per-file caches, and saveToDb writes everything
 * under the link's user id.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.Phase;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Interfaces.Job.Fabtrol;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Job.Fabtrol
{
    /// <summary>
    /// Background import for Fabtrol files; one instance keeps its options and license feature
    /// across runs, while the database container and work tables are rebuilt for each file.
    /// </summary>
    public class Import : BackgroundImport, IFabricationJobImport
    {
        public override bool HasOptions => true;

        // the other version's ToTrad() text extension on the class: its key is looked up by the class's name (nothing shows the key it read)
        public override string Name => typeof(Import).Name.TradWord();

        /// <summary>
        /// BgwImportDoWork loops over every path in filePath and saves each file on its own.
        /// </summary>
        public override bool SingleFile
        {
            get
            {
                return false;
            }
        }

        public override bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// The license feature is read only when Manager is already initialized; otherwise _feature
        /// stays null and CheckLicense returns false for this instance's lifetime, since nothing
        /// else sets it.
        /// </summary>
        public Import()
        {
            if (Manager.Initialized)
            {
               _feature = Manager.CompleteFeatureInfoList[Features.FABTROLInterface];
            }

            _importOptions = new ImportOptions();
        }


        private FeatureInfo _feature;

        /// <summary>
        /// Passed to FormImportOptionsManager so the options dialog can be opened read-only; only
        /// SetReadOnly sets it.
        /// </summary>
        private bool _isReadOnly;

        /// <summary>
        /// Never null after construction: the constructor and DeserializeOptions create a default
        /// instance, and SetOptions ignores null.
        /// </summary>
        private ImportOptions _importOptions = null;

        /// <summary>
        /// Created anew by prepareDataBase for each file; saveToDb saves it, and onAfterAddNesting
        /// queues extra commands on it.
        /// </summary>
        private SP_Database _Database = null;

        /// <summary>
        /// Initial work station id of each bar as it was built, or -1 when it had none;
        /// showDialogEditImbricationManager uses it to put the stations back on Cancel. It is
        /// created with the first bar and keeps growing across files.
        /// </summary>
        private Dictionary<NestBar_Row, int> _dicBarWayId = null;

        #region Caches

        /// <summary>
        /// Parts of every project that the current file's pieces resolved to, loaded by
        /// prepareWorkTables after the lookup pass; getPrfId returns -1 while it is null.
        /// </summary>
        private Part_Table _parts;


        private Fabjob_Table _fabjobs;
        /// <summary>
        /// Receives the current file's new fabjob row; it and the work tables below are recreated
        /// for each file by prepareDataBase and registered in _Database.
        /// </summary>
        private Fabjob_Table _fabjob;

        private Fabdet_Table _fabdets;

        private Nesting_Table _nestings;
        private Nestdet_Table _nestdets;



        private Project_Table _projects;

        /// <summary>
        /// The company's ways, loaded once on first use by findWsIdForMachinePrf and then
        /// refiltered for each group.
        /// </summary>
        private Grp_Ws_Way_Table _waysForMachinePrf;

        /// <summary>
        /// Keyed on PRF_NAM by prepareDataBase, so profile names read from the file can be looked
        /// up directly.
        /// </summary>
        private Profile_Table _profiles;

        /// <summary>
        /// Keyed on MAT_NAM by prepareDataBase, so grade names read from the file can be looked up
        /// directly.
        /// </summary>
        private Material_Table _materials;

        private Neststk_Table _neststks;

        private NestBar_Table _nestBars;

        private NestItem_Table _nestitems;


        /// <summary>
        /// Ventilation table per project, keyed by project id; getProjectVentilationInfo fills it
        /// lazily, and it is set to null after each file's lookup pass.
        /// </summary>
        private Dictionary<int, DataTable> _projectVentilationInfos;

        #endregion

        #region Events

        /// <summary>
        /// When SP_Database raises this inside Save, rethrowing makes the error leave Save, pass
        /// through saveToDb's finally and reach the per-file catch in BgwImportDoWork, where it is
        /// logged.
        /// </summary>
        private void onError(object sender, NormeLinBaseSaveErrorEventArgs e)
        {
            throw e.Exception;
        }

        /// <summary>
        /// Runs for every nesting row inserted in the database, including both rows created per
        /// file, and adds the command NestItem_Factory builds for that NES_ID to
        /// _Database.dbcExecAfterLastTable; rows of other types are ignored.
        /// </summary>
        private void onAfterAddNesting(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            if (e.Row is Nesting_Row row)
            {
                DbCommand cmd = NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(new List<int>() { Convert.ToInt32(row.NES_ID) });
                this._Database.dbcExecAfterLastTable.Add(cmd);
            }
        }

        #endregion

        #region Bussines Methodes

        /// <summary>
        /// Queries Project_Factory only the first time a project id is seen; the result is stored
        /// even when it is null, so that project is not asked for again until the cache is cleared.
        /// </summary>
        private DataTable getProjectVentilationInfo(int comId)
        {
            if (_projectVentilationInfos == null)
            {
                _projectVentilationInfos = new Dictionary<int, DataTable>();
            }

            if (!_projectVentilationInfos.ContainsKey(comId))
            {
                _projectVentilationInfos[comId] = Project_Factory.GetProjectVentilationInfos(comId);
            }

            return _projectVentilationInfos[comId];
        }

        /// <summary>
        /// Searches DWG_NAM in the project's cached ventilation table, with the name passed through
        /// StringToRowFilter before it goes into the quoted filter; returns the first match's
        /// DWG_ID, or -1 when the table is null or nothing matches.
        /// </summary>
        private int findDrawing(int comId, string drawingName)
        {
            int drawingId = -1;
            DataTable ventilationInfos = this.getProjectVentilationInfo(comId);
            if (ventilationInfos != null)
            {
                DataRow[] rows = ventilationInfos.Select(string.Format("DWG_NAM ='{0}'", drawingName.StringToRowFilter()));
                if (rows.Length > 0)
                {
                    drawingId = rows[0]["DWG_ID"].ToInt32();
                }
            }

            return drawingId;
        }

        /// <summary>
        /// Works like findDrawing but matches ASS_NAM and returns ASS_ID, or -1.
        /// </summary>
        private int findAssemblage(int comId, string assemblageName)
        {
            int assemblyId = -1;
            DataTable ventilationInfos = this.getProjectVentilationInfo(comId);
            if (ventilationInfos != null)
            {
                DataRow[] rows = ventilationInfos.Select(string.Format("ASS_NAM ='{0}'", assemblageName.StringToRowFilter()));
                if (rows.Length > 0)
                {
                    assemblyId = rows[0]["ASS_ID"].ToInt32();
                }
            }

            return assemblyId;
        }

        /// <summary>
        /// Works like findDrawing but matches PCE_MCH and returns PCE_ID, or -1.
        /// </summary>
        private int findPart(int comId, string pieceName)
        {
            int partId = -1;
            DataTable ventilationInfos = this.getProjectVentilationInfo(comId);
            if (ventilationInfos != null)
            {
                DataRow[] rows = ventilationInfos.Select(string.Format("PCE_MCH ='{0}'", pieceName.StringToRowFilter()));
                if (rows.Length > 0)
                {
                    partId = rows[0]["PCE_ID"].ToInt32();
                }
            }

            return partId;
        }

        /// <summary>
        /// Returns -1 when the project has no phase of that name; -1 is also the fallback for
        /// converting FAS_ID.
        /// </summary>
        private int findPhaseFab(int comId, string phaseName)
        {
            int fasId = -1;
            Phase_Row phase = Phase_Factory.GetByComIdAndName(comId, phaseName);
            if (phase != null)
            {
                fasId = phase.FAS_ID.ToInt32(-1);
            }

            return fasId;
        }

        /// <summary>
        /// Returns -1 when the project has no job of that name; -1 is also the fallback for
        /// converting JOB_ID.
        /// </summary>
        private int findJobFab(int comId, string lotName)
        {
            int jobId = -1;
            Job_Row job = Job_Factory.GetByComIdAndName(comId, lotName);
            if (job != null)
            {
                jobId = job.JOB_ID.ToInt32(-1);
            }

            return jobId;
        }

        /// <summary>
        /// Filters the job's detail rows on drawing and assembly and accepts only a single match;
        /// an empty job, no row or several rows all give -1.
        /// </summary>
        private int findLanId(int jobId, int drawingId, int assemblyId)
        {
            JobDet_Row[] rows;
            int lanId = -1;
            var jobInfos = JobDet_Factory.GetByJobId(jobId);
            if (jobInfos != null && jobInfos.Count > 0)
            {
                rows = jobInfos.Select(string.Format("DWG_ID = {0} and ASS_ID = {1}", drawingId, assemblyId));
                if (rows.Length == 1)
                {
                    lanId = rows[0]["LAN_ID"].ToInt32();
                }
            }

            return lanId;
        }

        /// <summary>
        /// True only when the project's ventilation table has exactly one row with this drawing,
        /// assembly and part; comId fills the unused {0} slot and only selects the cached table.
        /// </summary>
        private bool isPartUnique(int comId, int dwgId, int assId, int pceId)
        {
            DataTable dt = this.getProjectVentilationInfo(comId);

            return dt != null && dt.Select(string.Format("DWG_ID = {1} and ASS_ID = {2} and PCE_ID = {3}", comId, dwgId, assId, pceId)).Length == 1;
        }


        /// <summary>
        /// Loads the phase's jobs and requires exactly one of them to match both CPY_ID and JOB_ID;
        /// a null table or no unique match returns false.
        /// </summary>
        private bool isNameLotValid(int comId, int fasId, int jobId)
        {
            Job_Row[] rows;
            Job_Table jobs = Job_Factory.GetByFasId(fasId);
            if (jobs != null)
            {
                rows = jobs.Select(string.Format("CPY_ID = {0} and JOB_ID = {1}", comId, jobId));
                return jobs.Count > 0 && rows != null && rows.Length == 1;
            }

            return false;
        }

        /// <summary>
        /// Must run after the lookup pass, because comIdSet is filled there; the grouping step and
        /// getPrfId depend on the _parts it loads.
        /// </summary>
        private void prepareWorkTables(HashSet<int> comIdSet)
        {
            _parts = Part_Factory.GetByComIds(comIdSet, true);
        }


        /// <summary>
        /// Gives the PRF_ID of the piece's part from _parts, or -1 while _parts is not loaded; the
        /// piece's own Profil_Id comes from the file's profile name and may differ from it.
        /// </summary>
        private int getPrfId(EntityPiece element)
        {
            if (this._parts == null)
            {
                return -1;
            }

            return this._parts.FindPrimaryKey(element.PartId).PRF_ID.ToInt32();
        }


        #endregion








        /// <summary>
        /// Only the options' Format decides the filter, and any other format gives the text filter.
        /// </summary>
        public override string GetFileFilter()
        {
            switch (this._importOptions.Format)
            {
                // the other version's JSON format (Json_File), which this tree's FabtrolJobImportFileFormat does not hold: no
                // format of the options selects it
                case (FabtrolJobImportFileFormat)2:
                    return ".json|*.json";
                default:
                    return ".txt|*.txt";
            }
        }

        /// <summary>
        /// the method call when the imports start
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            this.bgwImport.LogEnabled = true;

            // Without a valid license the whole run stops before any file is read.
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            for (int i = 0; i < this.filePath.Length; i++)
            {
                // Cancellation is checked once per file, so a file already being processed is
                // finished before the run stops.
                if (this.bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                string fileNam = Path.GetFileName(this.filePath[i]);

                try
                {
                    FabtrolFile fabFile = new FabtrolFile(this.filePath[i], this._importOptions);

                    // Read returns an info text, which is logged only when it is not empty; the
                    // pieces are then taken from PieceCollection.
                    string info = fabFile.Read();

                    // show info message
                    if (info.Length > 0)
                    {
                        this.bgwImport.AddLogMessage(info);
                    }

                    // A new database container and new work tables are built for every file, so
                    // rows from a file that fails or is skipped are never saved with the next one.
                    this.prepareDataBase();

                    // A file without pieces only gets its progress report.
                    if (fabFile.PieceCollection.Count > 0)
                    {
                        // The link's user id is written as creator and modifier of every new row
                        // and is used again for the save.
                        object userId = this.LinkRow.GetUserId();

                        // from the first piece we are loades all data
                        var datum = fabFile.PieceCollection[0];

                        // Get or update compteur parametre
                        int nomJobNesting = NormeLin.Base.Param.Param_Factory.UpdateCompteurParam(CurrentCompany.ID, StandardLinksNames.FABTROL_NESTING);

                        // The counter value becomes both the fabjob name MEF_NAM and the typed
                        // nesting's NES_BON; UpdateCompteurParam is called before the existence
                        // check below, so a skipped file has still called it.
                        string strNomJobNesting = nomJobNesting.ToString();

                        // the fabjob name must not exist yet
                        var fabjob = Fabjob_Factory.GetByNam(strNomJobNesting, -1).GetFirst();
                        Nesting_Row nestingRow = null;
                        // An existing fabjob of that name skips the file; continue jumps to the
                        // next path, so this file's final ReportProgress is not reached.
                        if (fabjob is not null)
                        {
                            this.bgwImport.AddLogMessage(new ElementImportException(strNomJobNesting, "ErrorImportFdamFabjob"));
                            continue;
                        }

                        // Projname is cut to its first 31 characters before it is stored in
                        // MEF_CMT; the first piece's own value is changed.
                        if (datum.Projname.Length > 31)
                        {
                            datum.Projname = datum.Projname.Substring(0, 31);
                        }

                        // _fabjob was created by prepareDataBase above; only the first piece
                        // supplies the fabjob's description and comments.
                        fabjob = new Fabjob_Row(this._fabjob.GetTable());
                        fabjob.CPY_ID = CurrentCompany.ID;
                        fabjob.MEF_NAM = strNomJobNesting;
                        fabjob.USR_IDC = userId;
                        fabjob.USR_IDM = userId;
                        fabjob.MEF_DES = datum.Affaire;
                        fabjob.MEF_CMT = datum.Projname;
                        // Without phases and jobs, MEF_CMT2 gets the phase name and MEF_CMT3 the
                        // nest name; with them, MEF_CMT2 gets the nest name and MEF_CMT3 is left
                        // unset.
                        if (this._importOptions.UsePhasesAndJobs == false)
                        {
                            fabjob.MEF_CMT2 = datum.Pph_name;
                            fabjob.MEF_CMT3 = datum.Nestname;
                        }
                        else
                        {
                            fabjob.MEF_CMT2 = datum.Nestname;
                        }

                        fabjob.MEF_USI = 1;

                        this._fabjob.NewRow(fabjob);

                        // Nesting
                        Nesting_Row emptyNestingRow = new Nesting_Row(this._nestings.GetTable());
                        // Two nesting rows are added per fabjob: this one with type 0, status 0
                        // and no NES_BON, then the typed one below, which every nesting detail,
                        // stock and bar of the file is attached to.
                        emptyNestingRow.MEF_ID = fabjob.MEF_ID;
                        emptyNestingRow.NES_BON = DBNull.Value;
                        emptyNestingRow.NES_TYP = 0;
                        emptyNestingRow.NES_STA = 0;
                        emptyNestingRow.USR_IDC = userId;
                        emptyNestingRow.USR_IDM = userId;

                        this._nestings.NewRow(emptyNestingRow);

                        nestingRow = new Nesting_Row(this._nestings.GetTable());
                        nestingRow.MEF_ID = fabjob.MEF_ID;

                        // IsPlate decides the nesting type here; later it also skips the material
                        // lookup and the whole bar, stock and nest item step.
                        if (this._importOptions.IsPlate)
                        {
                            nestingRow.NES_TYP = (int)NestingType.Plate;
                        }
                        else
                        {
                            nestingRow.NES_TYP = (int)NestingType.Bar;
                        }

                        nestingRow.NES_STA = 50;
                        nestingRow.USR_IDC = userId;
                        nestingRow.USR_IDM = userId;

                        nestingRow.NES_BON = nomJobNesting;

                        this._nestings.NewRow(nestingRow);




                        List<string> profiles = null;
                        List<string> gradenames = null;

                        profiles = new List<string>();
                        gradenames = new List<string>();

                        this.bgwImport.ReportProgress(-1, "ImportProjectElementPiece".TradWord());

                        // add profile name and gradename check the equivalence with bdd
                        foreach (var item in fabFile.PieceCollection)
                        {
                            // Distinct names are collected first, so each profile and grade is
                            // looked up once however many pieces share it.
                            if (!profiles.Contains(item.Profil))
                            {
                                profiles.Add(item.Profil);
                            }

                            if (!gradenames.Contains(item.Gradename))
                            {
                                gradenames.Add(item.Gradename);
                            }
                        }

                        foreach (string profil in profiles)
                        {
                            // A profile name that is not found leaves Profil_Id unchanged on those
                            // pieces without a log; it is reported later only for pieces whose
                            // part cannot be resolved.
                            var profileRow = this._profiles.FindPrimaryKey(profil);
                            if (profileRow != null)
                            {
                                // find profile
                                foreach (var item in fabFile.PieceCollection)
                                {
                                    if (item.Profil == profil)
                                    {
                                        item.Profil_Id = profileRow.PRF_ID.ToInt32();
                                    }
                                }
                            }
                        }

                        if (!this._importOptions.IsPlate)
                        {
                            foreach (var gradename in gradenames)
                            {
                                // A missing grade is logged once and its pieces keep their
                                // Nuance_Id.
                                var materialRow = this._materials.FindPrimaryKey(gradename);
                                if (materialRow != null)
                                {
                                    // find material
                                    foreach (var item in fabFile.PieceCollection)
                                    {
                                        if (item.Gradename == gradename)
                                        {
                                            item.Nuance_Id = materialRow.MAT_ID.ToInt32();
                                        }
                                    }
                                }
                                else
                                {
                                    this.bgwImport.AddLogMessage(new ElementImportException(gradename, "ErrorCannotFind"));
                                }
                            }
                        }

                        //Step1 search drawing, assembly, part
                        this.bgwImport.ReportProgress(100, "ImportProjectElementPiece".TradWord());

                        // The counter rises only for pieces that get all their ids, so the bar can
                        // stop short of 100 when pieces fail; with 4 pieces, the first resolved
                        // one reports 1 * 100 / 4 = 25.
                        int percentageProgress = 0;
                        var comIdSet = new HashSet<int>();
                        this.bgwImport.ReportProgress(percentageProgress, "Searching...".TradWord());
                        foreach (var element in fabFile.PieceCollection)
                        {
                            // find corresponding element
                            var correspondingElement = fabFile.PieceCollection.Find(match => { return EntityPiece.IsSame(match, element) && match.IsValid(); });
                            // A piece that EntityPiece.IsSame matches to an entry whose IsValid
                            // holds copies that entry's project, drawing, assembly and part ids
                            // instead of repeating the lookups; FasId, JobId and LanId are not
                            // copied.
                            if (correspondingElement != null)
                            {
                                element.ProjectId = correspondingElement.ProjectId;
                                element.DrawingId = correspondingElement.DrawingId;
                                element.AssemblyId = correspondingElement.AssemblyId;
                                element.PartId = correspondingElement.PartId;

                                this.bgwImport.ReportProgress(++percentageProgress * 100 / fabFile.PieceCollection.Count, "UpdatingElementPiece".TradWord() + " : " + element);

                            }
                            else if (element.Affaire.Length > 0 && element.Piece.Length > 0)
                            {


                                // Unmatched pieces are looked up only when both Affaire and Piece
                                // are present. The project is searched first by company and name,
                                // then in the saved correspondences, compared case-insensitively
                                // through ToUpper, and last by asking the user.
                                var project = this._projects.FindPrimaryKey(CurrentCompany.ID, element.Affaire);
                                if (project != null)
                                {
                                    element.ProjectId = project.COM_ID.ToInt32();
                                }
                                else
                                {
                                    // search corespondence
                                    var corres = this._importOptions.ProjectCorrespondences.Find(p => p.ProjectFabtrol.ToUpper() == element.Affaire.ToUpper());
                                    if (corres != null)
                                    {
                                        element.ProjectId = corres.COM_ID;
                                    }
                                    else
                                    {
                                        // The delegate captures doContinue, which stays false
                                        // unless the user gives no usable project; the check after
                                        // InvokMethod relies on the delegate having run by then.
                                        bool doContinue = false;
                                        this.bgwImport.InvokMethod(new MethodInvoker(() =>
                                        {
                                            // ask for work
                                            using (FormProjectCorrespondenceManager manager = new FormProjectCorrespondenceManager(element.Affaire))
                                            {
                                                manager.Load();
                                                if (manager.ShowDialog() == DialogResult.OK)
                                                {
                                                    // Only a non-blank COM_ID that converts to a
                                                    // positive number is accepted; cancel, blank or zero
                                                    // falls through to the failure log.
                                                    if (string.IsNullOrWhiteSpace(manager.COM_ID) is false && manager.COM_ID.ToInt32() > 0)
                                                    {
                                                        element.ProjectId = manager.COM_ID.ToInt32();

                                                        corres = new ProjectCorrespondence()
                                                        {
                                                            ProjectFabtrol = element.Affaire,
                                                            COM_ID = manager.COM_ID.ToInt32()
                                                        };

                                                        // The answer is stored as a correspondence, so later
                                                        // pieces with the same Affaire are resolved by the
                                                        // Find above without another dialog, and
                                                        // SaveAfterRun is set.
                                                        this._importOptions.ProjectCorrespondences.Add(corres);
                                                        this._importOptions.SaveAfterRun = true;

                                                        return;
                                                    }
                                                }
                                            }

                                            // fail
                                            this.bgwImport.AddLogMessage(new ElementImportException(element.Affaire, "ErrorImportNotValidProject"));
                                            doContinue = true;
                                        }));

                                        if (doContinue)
                                        {
                                            continue;
                                        }
                                    }
                                }

                                // Every project reached by the lookups is collected, even if later
                                // steps fail, so prepareWorkTables can load their parts in one
                                // call.
                                comIdSet.Add(element.ProjectId);

                                // Each failed lookup logs the missing name and skips the piece,
                                // which leaves its later ids unset.
                                int dwgId = this.findDrawing(element.ProjectId, element.Drawing);
                                if (dwgId > 0)
                                {
                                    element.DrawingId = dwgId;
                                }
                                else
                                {
                                    this.bgwImport.AddLogMessage(new ElementImportException(element.Drawing, "ErrorImportNotValidDrawing"));
                                    continue;
                                }

                                int astId = this.findAssemblage(element.ProjectId, element.Assemblage);
                                if (astId > 0)
                                {
                                    element.AssemblyId = astId;
                                }
                                else
                                {
                                    this.bgwImport.AddLogMessage(new ElementImportException(element.Assemblage, "ErrorImportNotValidAssem"));
                                    continue;
                                }

                                int pceId = this.findPart(element.ProjectId, element.Piece);
                                if (pceId > 0)
                                {
                                    element.PartId = pceId;
                                }
                                else
                                {
                                    // A part that cannot be found also logs the profile name when
                                    // that name was not matched in _profiles.
                                    if (element.Profil_Id <= 0)
                                    {
                                        this.bgwImport.AddLogMessage(new ElementImportException(element.Profil, "ErrorImportNotGoodProfile"));
                                    }
                                    this.bgwImport.AddLogMessage(new ElementImportException(element.Piece, "ErrorImportNotValidPart"));

                                    continue;
                                }

                                // Zero or several ventilation rows for the triple both reject the
                                // piece with the same messages as an unknown part.
                                if (!this.isPartUnique(element.ProjectId, element.DrawingId, element.AssemblyId, element.PartId))
                                {
                                    if (element.Profil_Id <= 0)
                                    {
                                        this.bgwImport.AddLogMessage(new ElementImportException(element.Profil, "ErrorImportNotGoodProfile"));
                                    }
                                    this.bgwImport.AddLogMessage(new ElementImportException(element.Piece, "ErrorImportNotValidPart"));

                                    continue;
                                }

                                this.bgwImport.ReportProgress(++percentageProgress * 100 / fabFile.PieceCollection.Count, "UpdatingElementPiece".TradWord() + " : " + element);

                                // Phase and job ids are looked up only when the option is on and
                                // the piece has both a phase name and a lot name; otherwise FasId,
                                // JobId and LanId stay as read.
                                if (this._importOptions.UsePhasesAndJobs)
                                {
                                    if (!string.IsNullOrEmpty(element.Pph_name))
                                    {
                                        if (!string.IsNullOrEmpty(element.Lot_name))
                                        {
                                            int fasId = this.findPhaseFab(element.ProjectId, element.Pph_name);

                                            if (fasId > 0)
                                            {
                                                element.FasId = fasId;
                                            }
                                            else
                                            {
                                                // An unknown phase or job skips the piece; both
                                                // cases reuse the assembly error key.
                                                this.bgwImport.AddLogMessage(new ElementImportException(element.Pph_name, "ErrorImportNotValidAssem"));
                                                continue;
                                            }

                                            int jobId = this.findJobFab(element.ProjectId, element.Lot_name);

                                            if (jobId > 0)
                                            {
                                                element.JobId = jobId;
                                            }
                                            else
                                            {
                                                this.bgwImport.AddLogMessage(new ElementImportException(element.Lot_name, "ErrorImportNotValidAssem"));
                                                continue;
                                            }

                                            // An invalid phase and job pair, or a missing LAN_ID,
                                            // is only logged: the piece is still used, and its
                                            // fabdet gets whatever LanId it holds.
                                            if (!this.isNameLotValid(element.ProjectId, element.FasId, element.JobId))
                                            {
                                                this.bgwImport.AddLogMessage(new ElementImportException(element.Piece, "ErrorImportNotValidPart"));
                                            }
                                            else
                                            {
                                                int lanId = this.findLanId(element.JobId, element.DrawingId, element.AssemblyId);

                                                if (lanId > 0)
                                                {
                                                    element.LanId = lanId;
                                                }
                                                else
                                                {
                                                    this.bgwImport.AddLogMessage(new ElementImportException(element.Lot_name, "ErrorImportNotValidAssem"));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Clearing the cache makes the next file query ventilation data again.
                        this._projectVentilationInfos = null;

                        // Valid pieces are grouped under the first piece that the Dictionary's key
                        // comparison, EntityPiece's Equals and GetHashCode, treats as equal;
                        // organizeForNesting keeps the same accepted pieces as a flat list for the
                        // bar step.
                        var valideElementOrganizer = new Dictionary<EntityPiece, List<EntityPiece>>();

                        List<EntityPiece> organizeForNesting = new List<EntityPiece>();

                        // Parts must be loaded here, after the lookups have filled comIdSet and
                        // before grouping and getPrfId use _parts.
                        this.prepareWorkTables(comIdSet);

                        // prepare lines
                        foreach (var item in fabFile.PieceCollection)
                        {
                            // Pieces whose IsValid fails, such as those skipped during the
                            // lookups, take part in nothing that follows.
                            if (item.IsValid())
                            {
                                // rebuild key in Organizer
                                if (!valideElementOrganizer.ContainsKey(item))
                                {
                                    valideElementOrganizer[item] = new List<EntityPiece>();
                                    valideElementOrganizer[item].Add(item);

                                    organizeForNesting.Add(item);
                                }
                                else
                                {
                                    // sitip name + quantity (line name)
                                    if (!valideElementOrganizer[item].Exists(c => c.Nestbar == item.Nestbar) ||
                                        this._parts.First(p => p.PCE_ID.ToInt32() == item.PartId).PRF_CAT.ToProfileCategory(Profile_Category.Null) == Profile_Category.PLATE)
                                    {
                                        // Reached when no kept piece in the group has this
                                        // Nestbar, or when the part's profile category is PLATE.
                                        // For a bar part read three times with Nestbar 1, 1 and 2,
                                        // the second is dropped, and the group holds the pieces on
                                        // bars 1 and 2. The First call above throws when the part
                                        // is not in _parts, which ends the file in the catch
                                        // below.
                                        valideElementOrganizer[item].Add(item);
                                        organizeForNesting.Add(item);
                                    }
                                }
                            }
                        }

                        // add fabdet
                        if (valideElementOrganizer.Keys.Count > 0)
                        {
                            // When no piece is valid, nothing below runs, the save included, so
                            // the file's fabjob and nesting rows are dropped with their tables.
                            foreach (var element in valideElementOrganizer.Keys)
                            {
                                // calcul qty at fab item
                                int qty = valideElementOrganizer[element].Sum(datId => datId.Quan.ToInt32());

                                Part_Row partRow = null;
                                if (this._parts != null)
                                {
                                    partRow = this._parts.FindPrimaryKey(element.PartId);
                                }

                                // An existing fabdet with the same drawing, assembly and part only
                                // gets the quantity added; LMF_CMT and LAN_ID then keep the values
                                // of the piece that created it.
                                var fabdet = this._fabdets.FirstOrDefault(fd => fd.DWG_ID.ToInt32() == element.DrawingId && fd.ASS_ID.ToInt32() == element.AssemblyId && fd.PCE_ID.ToInt32() == element.PartId);
                                if (fabdet == null)
                                {
                                    fabdet = new Fabdet_Row(this._fabdets.GetTable());
                                    fabdet.DWG_ID = element.DrawingId;
                                    fabdet.ASS_ID = element.AssemblyId;
                                    fabdet.PCE_ID = element.PartId;
                                    fabdet.LMF_QTY = qty;
                                    fabdet.LMF_MOD = 0;
                                    fabdet.LMF_CMT = element.Notes;


                                    // MEF_ID is copied from the fabjob row; the Fabdet_Fabjob
                                    // dependency in prepareDataBase ties the two tables on that
                                    // column.
                                    fabdet.MEF_ID = fabjob.MEF_ID;
                                    fabdet.USR_IDC = userId;
                                    fabdet.USR_IDM = userId;


                                    if (this._importOptions.UsePhasesAndJobs)
                                    {
                                        fabdet.LAN_ID = element.LanId;
                                    }

                                    this._fabdets.NewRow(fabdet);
                                }
                                else
                                {
                                    fabdet.LMF_QTY = fabdet.LMF_QTY.ToInt32() + qty;
                                }

                                // search nesting details
                                var nestdet = this._nestdets.FirstOrDefault(nd => nd.DWG_ID.ToInt32() == element.DrawingId && nd.ASS_ID.ToInt32() == element.AssemblyId && nd.PCE_ID.ToInt32() == element.PartId);
                                // Nesting details are matched on the same triple; the else branch
                                // below only adds to a detail that already exists.
                                if (nestdet == null)
                                {
                                    // if is null then the line is not insert
                                    nestdet = new Nestdet_Row(this._nestdets.GetTable());

                                    // Details hang on the typed nesting row, not on the empty one.
                                    nestdet.NES_ID = nestingRow.NES_ID;

                                    int wsId = -1;
                                    int waywsIdForSubAndNoMch = -1;
                                    // calcul work statition
                                    if (partRow == null)
                                    {
                                        // A part not found in _parts is read on its own by id.
                                        partRow = Part_Factory.GetById(element.PartId).GetFirst();
                                    }

                                    if (partRow is not null)
                                    {
                                        // get the grpId
                                        int grpId = partRow.GRP_ID.ToInt32(-1);
                                        if (grpId != -1)
                                        {
                                            // get grappe row
                                            GrpFab_Row grpRow = GrpFab_Factory.GetById(grpId).GetFirst();
                                            if (grpRow is not null)
                                            {
                                                // get the work station id in the group fab
                                                wsId = grpRow.WS_ID.ToInt32(-1);

                                                // The way table is consulted only when the group has
                                                // no station and the part has PCE_DORREVIK equal to 1.
                                                if (wsId == -1 && partRow.PCE_DORREVIK.ToInt32() == 1)
                                                {
                                                    // find grp_fab in "GRP_FAB_WAY"
                                                    waywsIdForSubAndNoMch = this.findWsIdForMachinePrf(grpId);
                                                }
                                            }
                                        }
                                    }

                                    // With neither a group work station nor a single way, no
                                    // nesting detail is created, and the pieces of this key go on
                                    // no bar.
                                    if (wsId == -1 && waywsIdForSubAndNoMch == -1)
                                    {
                                        // Fabtrol set group to "" then add alam error
                                        this.bgwImport.AddLogMessage(new ElementImportException(element.Piece, "ErrorFabtrolGroupNotValid"));

                                        // Only the exact piece objects of this group are removed,
                                        // by reference, so equal pieces from other groups stay on
                                        // their bars; the fabdet added above is kept.
                                        organizeForNesting.RemoveAll(p => valideElementOrganizer[element].Any(x => ReferenceEquals(x, p)));

                                        // go for the next
                                        continue;
                                    }

                                    // A station found only through the way table leaves WS_ID null
                                    // on the detail but is passed to the pieces below, so their
                                    // bar gets it: with no group station and a single way to
                                    // station 7, the detail has no WS_ID and the bar has 7.
                                    if (wsId == -1)
                                    {
                                        nestdet.WS_ID = DBNull.Value;
                                    }
                                    else
                                    {
                                        nestdet.WS_ID = wsId;
                                    }

                                    nestdet.DWG_ID = element.DrawingId;
                                    nestdet.ASS_ID = element.AssemblyId;
                                    nestdet.PCE_ID = element.PartId;
                                    nestdet.NED_QTY = qty;



                                    nestdet.USR_IDC = userId;
                                    nestdet.USR_IDM = userId;

                                    if (partRow != null)
                                    {
                                        nestdet.PRF_CAT = partRow.PRF_CAT;
                                    }

                                    // Phase and job go on the detail only with the option on, and
                                    // they come from the group's first piece.
                                    if (this._importOptions.UsePhasesAndJobs)
                                    {
                                        nestdet.FAS_ID = element.FasId;
                                        nestdet.JOB_ID = element.JobId;
                                    }

                                    this._nestdets.NewRow(nestdet);

                                    if (waywsIdForSubAndNoMch > -1)
                                    {
                                        wsId = waywsIdForSubAndNoMch;
                                    }

                                    foreach (var item in valideElementOrganizer[element])
                                    {
                                        // NED_ID is read after NewRow; each grouped piece carries
                                        // it and the station, so its nest item points to the
                                        // detail and its bar can take the station.
                                        item.NED_ID = nestdet.NED_ID.ToInt32();
                                        item.wsId = wsId;
                                    }

                                    this._nestdets.Add(nestdet);
                                }
                                else // if Not null then the line is already inserted whether we add qty 
                                {
                                    // The pieces then take the existing detail's NED_ID and WS_ID,
                                    // not a way station.
                                    nestdet.NED_QTY = nestdet.NED_QTY.ToInt32() + qty;
                                    foreach (var item in valideElementOrganizer[element])
                                    {
                                        item.NED_ID = nestdet.NED_ID.ToInt32();
                                        item.wsId = nestdet.WS_ID.ToInt32();
                                    }
                                }
                            }

                            // add nesting bars
                            if (!this._importOptions.IsPlate)
                            {
                                ////// Fill Lines
                                Dictionary<int, List<EntityPiece>> lineOrganizer = new Dictionary<int, List<EntityPiece>>();
                                // Bars are keyed by the number in Nestbar. Pieces with an empty
                                // Nestbar go on no bar, and text that int.Parse rejects throws and
                                // ends the file in the catch.
                                foreach (var item in organizeForNesting)
                                {
                                    if (item.Nestbar.Length > 0)
                                    {
                                        int barIndex = int.Parse(item.Nestbar);

                                        // A piece's profile is its file profile id when one was
                                        // found, else its part's. It joins the bar only when that
                                        // profile equals both the first piece's profile and its
                                        // part's PRF_ID, so a piece with profile 15 on a bar whose
                                        // first piece has 12 is left off without a log.
                                        int profileId = item.Profil_Id > 0 ? item.Profil_Id : this.getPrfId(item);

                                        List<EntityPiece> itemList = null;
                                        int currentProfileId = profileId;
                                        if (lineOrganizer.ContainsKey(barIndex))
                                        {
                                            itemList = lineOrganizer[barIndex];
                                            if (itemList.Count > 0)
                                            {
                                                currentProfileId = itemList[0].Profil_Id > 0 ? itemList[0].Profil_Id : this.getPrfId(itemList[0]);
                                            }
                                        }
                                        else
                                        {
                                            itemList = new List<EntityPiece>();
                                            lineOrganizer.Add(barIndex, itemList);
                                        }

                                        if (itemList != null)
                                        {
                                            int directPrfId = this.getPrfId(item);

                                            if (profileId == currentProfileId && profileId == directPrfId)
                                            {
                                                itemList.Add(item);
                                            }
                                        }
                                    }
                                }

                                // insert nesting bars
                                int ordre = 1;
                                // BAR_IDT counts 1, 2, ... over non-empty bars in the dictionary's
                                // enumeration order, so it need not equal the Nestbar number.
                                foreach (var item in lineOrganizer)
                                {
                                    if (item.Value.Count > 0)
                                    {
                                        // Each bar's stock and bar values come from its first
                                        // piece only.
                                        var element = item.Value[0];

                                        int prfId = element.Profil_Id > 0 ? element.Profil_Id : -1;

                                        if (prfId < 0)
                                        {
                                            prfId = this.getPrfId(element);
                                        }

                                        int nuanceId = element.Nuance_Id;

                                        string heatcert = element.Heatcert;

                                        string ponumber = element.Ponumber;

                                        string nestIdString = null;
                                        // When Nestid and Barunique are both positive numbers,
                                        // they are packed into one number, Nestid * 1000000000 +
                                        // Barunique: Nestid 12 and Barunique 345 give 12000000345.
                                        // Otherwise both are joined as text around a slash.
                                        if (element.Nestid.ToDouble(0) > 0 && element.Barunique.ToDouble(0) > 0)
                                        {
                                            double nestIdDouble = (double.Parse(element.Nestid) * 1000000000) + double.Parse(element.Barunique);
                                            nestIdString = nestIdDouble.ToString();
                                        }
                                        else
                                        {
                                            nestIdString = element.Nestid.ToString() + " / " + element.Barunique.ToString();
                                        }

                                        object nestWsId = -1;
                                        // A piece station of -1 is stored on the bar as a null
                                        // WS_ID.
                                        if (element.wsId == -1)
                                        {
                                            nestWsId = DBNull.Value;
                                        }
                                        else
                                        {
                                            nestWsId = element.wsId;
                                        }



                                        string stockCmts = element.Area;

                                        double barLen = element.Barlen.StringToDouble();
                                        string barSc = element.SC;

                                        string barSp = element.SP;
                                        string barSl = element.SL;

                                        // Each bar gets its own stock row with quantity 1 and the
                                        // bar length, carrying the heat certificate, the order
                                        // number, the packed nest id and Area as its location.
                                        Neststk_Row stockrow = new Neststk_Row(this._neststks.GetTable());
                                        stockrow.NES_ID = nestingRow.NES_ID;
                                        stockrow.PRF_ID = prfId;
                                        stockrow.MAT_ID = nuanceId;
                                        stockrow.NST_CST = heatcert;
                                        stockrow.NST_CMT1 = ponumber;

                                        stockrow.USR_IDC = userId;
                                        stockrow.USR_IDM = userId;

                                        stockrow.NST_QTY = 1;
                                        stockrow.NST_LEN = barLen;

                                        stockrow.NST_CMT2 = nestIdString;
                                        stockrow.NST_LOC = stockCmts;

                                        this._neststks.NewRow(stockrow);

                                        NestBar_Row barRow = new NestBar_Row(this._nestBars.GetTable());
                                        barRow.NES_ID = nestingRow.NES_ID;
                                        // The bar points to its stock row through NST_ID, which
                                        // the NestBar_NestDorrevik dependency ties to the stock
                                        // table.
                                        barRow.NST_ID = stockrow.NST_ID;
                                        barRow.BAR_IDT = ordre;
                                        barRow.BAR_TEC = 0;
                                        barRow.BAR_QTY = 1;
                                        barRow.BAR_NEED_RECALC = 2;
                                        barRow.BAR_SC = barSc;
                                        barRow.BAR_SP = barSp;
                                        barRow.BAR_SL = barSl;
                                        barRow.BAR_SRS = 50;
                                        barRow.WS_ID = nestWsId;

                                        barRow.USR_IDC = userId;
                                        barRow.USR_IDM = userId;

                                        this._nestBars.NewRow(barRow);

                                        if (this._dicBarWayId is null)
                                        {
                                            this._dicBarWayId = new Dictionary<NestBar_Row, int>();
                                        }

                                        // Records the station the bar started with, so Cancel in
                                        // the edit dialog can put it back; Add accepts each bar
                                        // row only once.
                                        this._dicBarWayId.Add(barRow, element.wsId);

                                        // nestitem
                                        int itmOrd = 1;
                                        // One nest item per piece on the bar, numbered from 1 in
                                        // list order, pointing to the piece's nesting detail with
                                        // the piece's own quantity.
                                        foreach (var item2 in item.Value)
                                        {
                                            NestItem_Row itemRow = new NestItem_Row(this._nestitems.GetTable());
                                            itemRow.BAR_ID = barRow.BAR_ID;
                                            itemRow.ITM_ORD = itmOrd;
                                            itemRow.ITM_SUP = 1;
                                            itemRow.NED_ID = item2.NED_ID;
                                            itemRow.ITM_QTY = item2.Quan;

                                            itemRow.USR_IDC = userId;
                                            itemRow.USR_IDM = userId;

                                            this._nestitems.NewRow(itemRow);


                                            itmOrd++;
                                        }

                                        ordre++;
                                    }
                                }

                                // The edit dialog is offered only for bar imports, after all bars
                                // exist and before the save, so its station changes are saved.
                                if (this._importOptions.EditImbrication)
                                {
                                    this.bgwImport.InvokMethod(new MethodInvoker(this.showDialogEditImbricationManager));
                                }
                            }

                            this.bgwImport.ReportProgress(-1, "EndImportProjectElementPiece".TradWord() + " : " + nomJobNesting.ToString());

                            // Application.DoEvents processes pending Windows messages before the
                            // save starts.
                            Application.DoEvents();

                            // Saves under the link's user id, with CurrentUser.ID passed as the
                            // conversion's default value.
                            this.saveToDb(userId.ToInt32(CurrentUser.ID));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in reading, lookups or saving is logged, and the loop moves on
                    // to the next file, whose prepareDataBase replaces the unsaved tables.
                    this.bgwImport.AddLogMessage(ex);
                }

                this.bgwImport.ReportProgress(100, fileNam);
            }
        }

        /// <summary>
        /// Save the database in an other userId context
        /// </summary>
        /// <param name="userId">id of the user for save the database</param>
        private void saveToDb(int userId)
        {
            // CurrentUser.ID is shared state: it is swapped only around Save and restored in
            // finally, also when Save throws, so the rest of the application keeps its user.
            int currentUserId = CurrentUser.ID;
            try
            {
                CurrentUser.ID = userId;
                this._Database.Save();
            }
            finally
            {
                CurrentUser.ID = currentUserId;
            }
        }

        /// <summary>
        /// find work station id for grp in difined way
        /// </summary>
        /// <param name="grpId">GRP_ID</param>
        /// <returns>WS_ID or -1</returns>
        private int findWsIdForMachinePrf(int grpId)
        {
            // Setting Filter on the cached table narrows it to the ways leaving this group; only a
            // single way yields a station, while none or several give -1. The filter stays set
            // until the next call.
            int wsId = -1;
            // init
            if (this._waysForMachinePrf is null)
            {
                this._waysForMachinePrf = Grp_Ws_Way_Factory.GetByCpyId(CurrentCompany.ID);
            }
            
            // work
            this._waysForMachinePrf.Filter = string.Format("GRP_ID_FROM = {0}", grpId);

            // save
            if (this._waysForMachinePrf.Count == 1)
            {
                wsId = this._waysForMachinePrf.GetFirst().WS_ID.ToInt32(0);
            }

            return wsId;
        }

        /// <summary>
        /// prepare fabtrol data or link data to improve performance
        /// </summary>
        private void prepareDataBase()
        {
            // Db container
            this._Database = new SP_Database();

            // set event for database save
            this._Database.OnSaveError += new SP_Database.SaveError(this.onError);

            // Fabtrol files need Fabriction Job 
            this._fabjob = Fabjob_Factory.GetById(-1);

            // The work tables are loaded with id -1 and then filled with the new rows
            // BgwImportDoWork adds; each one is registered in _Database below.
            this._fabdets = Fabdet_Factory.GetById(-1);
            this._nestings = Nesting_Factory.GetById(-1);
            this._nestdets = Nestdet_Factory.GetByNestingId(-1, true);


            this._neststks = Neststk_Factory.GetById(-1);
            this._nestBars = NestBar_Factory.GetById(-1);
            this._nestitems = NestItem_Factory.GetByBarId(-1);

            // The insert handler is attached for each file, on that file's fresh nesting table.
            this._nestings.OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(this.onAfterAddNesting);

            // Only the tables added here are handed to _Database; the lookup tables loaded further
            // down are not.
            this._Database.Add(this._fabjob);
            this._Database.Add(this._fabdets);
            this._Database.Add(this._nestings);
            this._Database.Add(this._nestdets);
            this._Database.Add(this._neststks);
            this._Database.Add(this._nestBars);
            this._Database.Add(this._nestitems);

            // Each dependency names child columns, parent table and parent columns: fabdets and
            // nestings on the fabjob's MEF_ID, details and stocks on the nesting's NES_ID, bars on
            // nesting and stock, and nest items on bar and detail.
            this._Database.AddDependency(this._fabdets, new string[] { nameof(Fabjob_Row.MEF_ID) }, this._fabjob, new string[] { nameof(Fabjob_Row.MEF_ID) }, "Fabdet_Fabjob");
            this._Database.AddDependency(this._nestings, new string[] { nameof(Fabjob_Row.MEF_ID) }, this._fabjob, new string[] { nameof(Fabjob_Row.MEF_ID) }, "Nesting_Fabjob");

            this._Database.AddDependency(this._nestdets, new string[] { nameof(Nesting_Row.NES_ID) }, this._nestings, new string[] { nameof(Nesting_Row.NES_ID) }, "Nestdet_NestingId");
            this._Database.AddDependency(this._neststks, new string[] { nameof(Nesting_Row.NES_ID) }, this._nestings, new string[] { nameof(Nesting_Row.NES_ID) }, "Neststk_NestingId");

            this._Database.AddDependency(this._nestBars, new string[] {nameof(Nesting_Row.NES_ID)}, this._nestings, new string[] { nameof(Nesting_Row.NES_ID) }, NestBar_Table.Description.Name + "_Nesting");
            this._Database.AddDependency(this._nestBars, new string[] { nameof(Neststk_Row.NST_ID) }, this._neststks, new string[] { nameof(Neststk_Row.NST_ID) }, "NestBar_NestDorrevik");

            this._Database.AddDependency(this._nestitems, new string[] { nameof(NestBar_Row.BAR_ID) }, this._nestBars, new string[] { nameof(NestBar_Row.BAR_ID) }, NestItem_Table.Name + "_NestBar");
            this._Database.AddDependency(this._nestitems, new string[] { nameof(Nestdet_Row.NED_ID)}, this._nestdets, new string[] { nameof(Nestdet_Row.NED_ID) }, NestItem_Table.Name + "_Nestdet");

            // The lookup tables are reloaded for every file.
            this._projects = Project_Factory.GetOnlyNameIdAndCpyId();

            if (this._projects != null)
            {
                // Projects are keyed on the pair (CPY_ID, COM_NAM), so FindPrimaryKey must be
                // given the values in that order: company id first, then the project name read
                // from the file.
                this._projects.SetPrimaryKey(new string[] { nameof(NormeLin.Base.Project.Project_Row.CPY_ID), nameof(NormeLin.Base.Project.Project_Row.COM_NAM) });
            }

            this._fabjobs = Fabjob_Factory.GetOnlyNameIdAndCpyId();

            this._profiles = Profile_Factory.GetAll();
            this._profiles.SetPrimaryKey(new string[] { nameof(Profile_Row.PRF_NAM) });

            this._materials = Material_Factory.GetAll();
            this._materials.SetPrimaryKey(new string[] { nameof(Material_Row.MAT_NAM) });
        }

        /// <summary>
        /// Needs a valid license, like the import itself; the dialog receives _importOptions and
        /// opens read-only when SetReadOnly(true) was called.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            var result = DialogResult.None;

            using (FormImportOptionsManager dlg = new FormImportOptionsManager(this._importOptions, this._isReadOnly))
            {
                dlg.Load();

                result = dlg.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// A null argument keeps the current options, and any type other than ImportOptions throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                if (options is ImportOptions optionsAsModelsImportOptions)
                {
                    this._importOptions = optionsAsModelsImportOptions;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Returns the live options object, so the correspondences added during an import and any
        /// changes made through it affect this instance.
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return this._importOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this._importOptions);
        }

        /// <summary>
        /// Falls back to default options when the XML gives null or another type, since the as cast
        /// yields null in both cases.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            this._importOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this._importOptions == null)
            {
                this._importOptions = new ImportOptions();
            }
        }

        public override bool CheckLicense()
        {
            return this._feature != null && this._feature.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            this._isReadOnly = value;
        }

        /// <summary>
        /// On OK, each bar's WS_ID, possibly changed in the dialog, is copied to every nesting
        /// detail reached through its nest items, by walking all items and details for each bar. On
        /// Cancel, each recorded bar gets back its initial station. Any other result changes
        /// nothing.
        /// </summary>
        private void showDialogEditImbricationManager()
        {
            using (FormEditImbricationManager formEditImbricationManager = new FormEditImbricationManager(this._nestBars, this._dicBarWayId))
            {
                formEditImbricationManager.Load();

                DialogResult dialogResult = formEditImbricationManager.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    // report the work station of each bar on its nesting details
                    foreach (NestBar_Row bar in this._nestBars)
                    {
                        foreach (NestItem_Row nestItem in this._nestitems)
                        {
                            if (nestItem.BAR_ID.ToInt32() != bar.BAR_ID.ToInt32())
                            {
                                continue;
                            }

                            foreach (Nestdet_Row nestdet in this._nestdets)
                            {
                                if (nestdet.NED_ID.ToInt32() == nestItem.NED_ID.ToInt32())
                                {
                                    nestdet.WS_ID = bar.WS_ID;
                                }
                            }
                        }
                    }
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    // restore the initial work stations
                    if (this._dicBarWayId != null && this._dicBarWayId.Count > 0)
                    {
                        foreach (NestBar_Row bar in this._dicBarWayId.Keys)
                        {
                            bar.WS_ID = this._dicBarWayId[bar];
                        }
                    }
                }
            }
        }
    }
}
