/*
 * Holds the working state of a process that builds fabjob data from nesting data, together with
 * the public entry points that expose its results. Fields cache many database tables, and a set of
 * dictionaries keyed by integer holds per-key part, assembly, drawing, job and key tables.
 * Reference tables for materials, profiles, treatments and paintings are loaded in full on first
 * access, indexed by owning company and then reused. Group-workstation-way rows are loaded for the
 * current company only. Progress is reported to the base process as a rounded percentage of items
 * done.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using NormeLin;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Part;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Base.Project;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Job;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting_Gap;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Nestwspart;
using NormeLin.Base.Painting;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Ws;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.JobDet;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Base.Company;
using NormeLin.Base.Country;
using Jalvavel.Processes.Plm.Properties;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        #region Field

        /// <summary>
        /// Starts at -1 rather than at the default of zero.
        /// </summary>
        private int _nextFabjobID = -1;

        /// <summary>
        /// Callers can read this through SpDatabase, but the shown members give them no way to
        /// replace it.
        /// </summary>
        private SP_Database _Db;

        /// <summary>
        /// Supplied from outside through the TransactionManager property, which has both a getter
        /// and a setter.
        /// </summary>
        private IDbTransactionManager _TransactionManager;
        private int _PartId;
        private int _PartialQuantity;
        private bool _IsAc;
        private bool _MultiThread;
        private bool _SaveLater;
        private bool _FabjobTableSaved;
        private Fabjob_Row _Fabjob;
        /// <summary>
        /// The explicit null initializers here match the language default, so fields with and
        /// without them start out the same.
        /// </summary>
        private Fabjob_Table _FabjobTable = null;
        private Fabdet_Table _Fabdet = null;
        private Nesting_Table _tableNesting = null;
        private PlateOffcut_Table _candidateOffcut = null;
        private PlateOffcut_Table _usedOffcut = null;
        private Job_Table _Job = null;
        private Nestdet_Table _NestdetTable = null;
        private NestItem_Table _nestItemTable = null;
        private NestBar_Table _nestBarTable;
        private Neststk_Table _NeststkTable;
        private Nesting_Gap_Table _GapTable;
        private Nestwspart_Table _NestwsPartTable = null;
        private NestDorrevikRab_Table _NestDorrevikRabTable;
        private Bundle_Table _bundleTable;
        private Project_Table _projectTable = null;
        private Profile_Table _profileTable;
        private Material_Table _materialTable;
        private Treatment_Table _treatmentTable;
        private Country_Table _countryTable;
        private Painting_Table _paintingTable;
        private Ws_Table _wsTable = null;
        private GrpFab_Table _groupTable = null;
        private Grp_Ws_Way_Table _tableGEO = null;
        private WsParamGetter _wsParamGetter = null;
        private Nesting_Table _currentNestingTable;
        /// <summary>
        /// Each dictionary maps an integer key to a whole table, not to a single row, so one key
        /// can stand for many rows.
        /// </summary>
        private Dictionary<int, Part_Table> _dictParts = null;
        private Dictionary<int, Assembly_Table> _dictAssemblys = null;
        private Dictionary<int, Drawing_Table> _dictDrawings = null;
        private Dictionary<int, Job_Table> _dictJobs = null;
        private Dictionary<int, JobDet_Table> _dictJobDet = null;
        private Dictionary<int, KeyAss_Table> _dictKeyAss = null;
        private Dictionary<int, KeyDwg_Table> _dictKeyDwg = null;
        private Dictionary<int, KeyAss_Guid_Table> _dictKeyAssGuid = null;
        private Dictionary<int, KeyDwg_Guid_Table> _dictKeyDwgGuid = null;
        private List<Exception> _allSidePartList = null;

        private int _tmpcounter = 0;

        private RunParam<FabjobCreatorArgs, FabjobCreatorResult> _param = null;

        /// <summary>
        /// Name and Text both return the same resource string, so changing that resource changes
        /// both.
        /// </summary>
        public override string Name
        {
            get { return Properties.Resources.FabjobCreator; }
        }

        public override string Text
        {
            get { return Properties.Resources.FabjobCreator; }
        }

        /// <summary>
        /// Handlers for these events are attached by users of the class.
        /// </summary>
        public event EventHandler AfterInitialization;
        public event BarEntityCreatorEventHandler AfterBarEntityCreated;
        public event ProjectEntityCreatorEventHandler AfterProjectEntityCreated;
        public event EventHandler BeforeSave;

        #endregion Field

        public FabjobCreator()
        {
        }

        #region Public Properties

        public IDbTransactionManager TransactionManager
        {
            get { return _TransactionManager; }
            set { _TransactionManager = value; }
        }

        public SP_Database SpDatabase
        {
            get { return _Db; }
        }

        /// <summary>
        /// On first access this loads every material row through the factory and adds an index on
        /// the owner company field, so that later lookups by owner company can use the index. Each
        /// later access returns the same cached table without going back to the database.
        /// </summary>
        private Material_Table MaterialTables
        {
            get
            {
                if (_materialTable == null)
                {
                    _materialTable = Material_Factory.GetAll();
                    _materialTable.AddIndex(Material_Row.OWNER_CPY_ID_FIELD_NAME);
                }

                return _materialTable;
            }
        }

        /// <summary>
        /// Follows the same load-once pattern as MaterialTables: all profiles are loaded and
        /// indexed by owner company on first access.
        /// </summary>
        private Profile_Table ProfileTable
        {
            get
            {
                if (_profileTable == null)
                {
                    _profileTable = Profile_Factory.GetAll();
                    _profileTable.AddIndex(Profile_Row.OWNER_CPY_ID_FIELD_NAME);
                }

                return _profileTable;
            }
        }

        /// <summary>
        /// Treatments are loaded in full and indexed by owner company on first access, then reused.
        /// </summary>
        private Treatment_Table TreatmentTable
        {
            get
            {
                if (_treatmentTable == null)
                {
                    _treatmentTable = Treatment_Factory.GetAll();
                    _treatmentTable.AddIndex(Treatment_Row.OWNER_CPY_ID_FIELD_NAME);
                }

                return _treatmentTable;
            }
        }

        /// <summary>
        /// Paintings are loaded in full and indexed by owner company on first access, then reused.
        /// </summary>
        private Painting_Table PaintingTable
        {
            get
            {
                if (_paintingTable == null)
                {
                    _paintingTable = Painting_Factory.GetAll();
                    _paintingTable.AddIndex(Painting_Row.OWNER_CPY_ID_FIELD_NAME);
                }

                return _paintingTable;
            }
        }

        /// <summary>
        /// Unlike the tables above, this one is filtered at load time to Core.Base.CurrentCompany.
        /// Because the result is cached, a later change of current company does not reload it while
        /// this instance is alive.
        /// </summary>
        private Grp_Ws_Way_Table GroupGwsTable
        {
            get
            {
                if (_tableGEO == null)
                {
                    _tableGEO =
                        Grp_Ws_Way_Factory.GetByCpyId(
                            Core.Base.CurrentCompany.ID);
                }

                return _tableGEO;
            }
        }

        /// <summary>
        /// Created on first use and then reused for the life of this instance.
        /// </summary>
        private WsParamGetter WsParamGetter
        {
            get
            {
                if (_wsParamGetter == null)
                {
                    _wsParamGetter = new WsParamGetter();
                }

                return _wsParamGetter;
            }
        }

        #endregion

        /// <summary>
        /// The result tables below have private setters, so only this class can assign them, while
        /// callers can still read and change the returned tables.
        /// </summary>
        public Fabjob_Table FabjobTable
        {
            get { return _FabjobTable; }
            private set { _FabjobTable = value; }
        }

        public NestBar_Table NestBarTable
        {
            get { return _nestBarTable; }
            private set { _nestBarTable = value; }
        }

        public Bundle_Table BundleTable
        {
            get { return _bundleTable; }
            private set { _bundleTable = value; }
        }

        public NestItem_Table NestItemTable
        {
            get { return _nestItemTable; }
            private set { _nestItemTable = value; }
        }

        public Nestdet_Table NestdetTable
        {
            get { return _NestdetTable; }
            private set { _NestdetTable = value; }
        }

        public Dictionary<int, Part_Table> DicParts
        {
            get { return _dictParts; }
            private set { _dictParts = value; }
        }

        public Dictionary<int, Assembly_Table> DicAss
        {
            get { return _dictAssemblys; }
            private set { _dictAssemblys = value; }
        }

        public Dictionary<int, Drawing_Table> DicDwg
        {
            get { return _dictDrawings; }
            private set { _dictDrawings = value; }
        }

        public Project_Table ProjectTable
        {
            get { return _projectTable; }
            private set { _projectTable = value; }
        }

        public Nesting_Table NestingTable
        {
            get { return _tableNesting; }
            private set { _tableNesting = value; }
        }

        /// <summary>
        /// Exposes the candidate offcut table; the used offcut table is kept in a separate field
        /// that this property does not expose.
        /// </summary>
        public PlateOffcut_Table OffcutTable
        {
            get { return _candidateOffcut; }
            private set { _candidateOffcut = value; }
        }

        /// <summary>
        /// Turns an item count into a whole-number percentage before passing it to the base
        /// overload. With totalCount of zero, the division is done in double, so no
        /// DivideByZeroException is thrown. The cast of the resulting infinity or NaN to int does
        /// not give a meaningful percentage.
        /// </summary>
        protected virtual void OnProgressChanged(int currentIndex, int totalCount, string information)
        {
            // Casting to double before dividing avoids integer division, which would give 0 for
            // every currentIndex below totalCount. Math.Round uses banker's rounding: 3 of 8 gives
            // 37.5, which becomes 38, while 1 of 8 gives 12.5, which becomes 12.
            int percentage = (int)Math.Round((double)currentIndex / totalCount * 100);

            base.OnProgressChanged(percentage, information, null);
        }
    }
}
