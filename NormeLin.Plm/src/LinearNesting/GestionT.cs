/*
 * Builds and manages the sub-bar parts of a linear nesting or fab job. Before use, a caller sets
 * NestingRow or FabjobRow, and also NestdetTable and OptimizeCuttingViewTable; it may also supply
 * Part and KeyAss tables. Load fetches projects, contracts, drawings, assemblies, parts, key
 * tables and tools. It registers them and their foreign-key links in the shared SP_Database,
 * creates a placeholder project hierarchy when none exists, and hands the tables to the cutting
 * view. CreatePart and Delete then have the cutting view add or remove sub-bar parts, and queue a
 * cleanup of unused parts when key assembly rows were deleted. GetGestionT separately decides
 * which sub-bar mode applies and caches it until Reinit.
 */
using DevComponents.Schedule.Model;
using System;
using ValvoNia.Base;
using System.Collections.Generic;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using System.Linq;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;


namespace NormeLin.Plm.LinearNesting
{
    public partial class GestionT
    {
        /// <summary>
        /// Signature of the Progress event; the arguments carry a percentage between 0 and 100.
        /// </summary>
        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

        /// <summary>
        /// Raised once per cutting item during CreatePart; with four items the values are 25, 50,
        /// 75 and 100.
        /// </summary>
        public event ProgressEventHandler Progress;

        /// <summary>
        /// Shared database that receives every loaded table and every foreign-key dependency
        /// registered by Load and Delete.
        /// </summary>
        private SP_Database _db;
        private Nesting_Row _nestingRow;
        private Fabjob_Row _fabjobRow;
        /// <summary>
        /// Cached result of GetGestionT; null means not yet computed, and Reinit clears it.
        /// </summary>
        private PartBarState? _gestionT;
        private WSPARAM_Table _wsParamTable;
        /// <summary>
        /// Cached result of the parameter check in GetGestionT; Indefini means not yet evaluated.
        /// </summary>
        private Actif _wsParamStateActive = Actif.Indefini;
        private Nestdet_Table _nestdetTable;
        private Project_Table _projectTable;
        private Drawing_Table _drawingTable;
        private Assembly_Table _assemblyTable;
        private Part_Table _partTable;
        private KeyAss_Table _keyAssTable;
        private KeyDwg_Table _keyDwgTable;
        private Contract_Table _contractTable;
        private PartTool_Table _partToolTable;
        private KeyAss_Item_Table _keyAssItemTable;
        private OptimizeCuttingViewTable _optimizeCuttingViewTable;
        private int _nbrPartBarreDeleted = -1;

        /// <summary>
        /// Loads the current company's linear nesting parameters on first read; assigning a table
        /// beforehand skips that query.
        /// </summary>
        public WSPARAM_Table WsParamTable
        {
            get
            {
                if (_wsParamTable == null)
                {
                    _wsParamTable = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetByCompanyAndNestingType(CurrentCompany.ID, NestingType.LinearNesting);
                }
                return _wsParamTable;
            }
            set => _wsParamTable = value;
        }

        /// <summary>
        /// Must be assigned before it is read; the getter throws instead of loading on demand.
        /// </summary>
        public Nestdet_Table NestdetTable
        {
            get
            {
                if (_nestdetTable == null)
                {
                    throw new InvalidOperationException("NestDet doit être chargé avant");
                }
                return _nestdetTable;
            }

            set => _nestdetTable = value;
        }

        /// <summary>
        /// Must be assigned before it is read. Load, CreatePart and Delete also write to the
        /// underlying field and call it directly, so it has to be set before any of them.
        /// </summary>
        public OptimizeCuttingViewTable OptimizeCuttingViewTable
        {
            get
            {
                if (_optimizeCuttingViewTable == null)
                {
                    throw new InvalidOperationException("OptimizeCuttingView doit être chargée avant");
                }

                return _optimizeCuttingViewTable;
            }

            set => _optimizeCuttingViewTable = value;
        }

        public Nesting_Row NestingRow { get => _nestingRow; set { _nestingRow = value; } }

        public Fabjob_Row FabjobRow { get => _fabjobRow; set => _fabjobRow = value; }

        /// <summary>
        /// When this is set together with KeyAssTable before Load, Load keeps both tables instead
        /// of fetching them from the nesting or fab job.
        /// </summary>
        public NormeLin.Plm.Part.Part_Table PartTable { get => _partTable; set => _partTable = value; }

        public NormeLin.Plm.PartTool.PartTool_Table ParttoolTable { get => _partToolTable; }

        /// <summary>
        /// First row of the assembly table, which is filled only by Load or Delete.
        /// </summary>
        public Assembly_Row Assembly_Row { get => _assemblyTable.GetFirst(); }

        public NormeLin.Plm.KeyAss.KeyAss_Table KeyAssTable { get => _keyAssTable; set => _keyAssTable = value; }

        public GestionT(
            SP_Database database
            )
        {
            _db = database;
        }

        /// <summary>
        /// Works out the sub-bar mode in two cached steps: first whether the parameters enable
        /// T-bar cutting, then whether the nesting details contain T rows. A No result can still be
        /// upgraded to GroupMacro by a separate parameter flag. Later calls return the cached value
        /// until Reinit.
        /// </summary>
        public PartBarState GetGestionT()
        {
            if (_gestionT == null)
            {
                if (_wsParamStateActive == Actif.Indefini)
                {
                    // Active when any parameter row enables T-bar cutting with a cut type of 0 or
                    // 1; a match on either cut type is enough.
                    if (WsParamTable.SelectDataRows("TYP_CUT_TBAR_ACTIF=1 and TYP_CUT=0").Length != 0)
                    {
                        _wsParamStateActive = Actif.Actif;
                    }
                    else if (WsParamTable.SelectDataRows("TYP_CUT_TBAR_ACTIF=1 and TYP_CUT=1").Length != 0)
                    {
                        _wsParamStateActive = Actif.Actif;
                    }
                    else
                    {
                        _wsParamStateActive = Actif.Inactif;
                    }
                }


                // T mode needs both active parameters and at least one nesting detail whose
                // indexPlanche is t in either case.
                if (_wsParamStateActive == Actif.Actif)
                {
                    if (_nestdetTable.SelectDataRows("indexPlanche = 't' or indexPlanche = 'T'").Length != 0)
                    {
                        _gestionT = PartBarState.T;
                    }
                    else
                    {
                        _gestionT = PartBarState.No;
                    }
                }
                else
                {
                    _gestionT = PartBarState.No;
                }

                // Only a No result is upgraded. For example, active parameters with no T detail
                // rows, plus a row with WSP_ALCDECOUP=1, give GroupMacro.
                if (_gestionT == PartBarState.No)
                {
                    if (WsParamTable.SelectDataRows("WSP_ALCDECOUP=1").Length != 0)
                    {
                        _gestionT = PartBarState.GroupMacro;
                    }
                }
            }
            return _gestionT.Value;
        }

        /// <summary>
        /// Fills and links every table the cutting view needs, then passes them to
        /// OptimizeCuttingViewTable. The whole body runs only while _projectTable is unset, so once
        /// a load has succeeded, further calls do nothing.
        /// </summary>
        public void Load()
        {
            string projectname = Param.ProjectNameSubBar;

            // True only when the caller supplied both tables; in that case they are kept as they
            // are and not refetched or re-added below.
            bool isProject = _keyAssTable != null && _partTable != null;
            // Project ids gathered from the supplied parts and from the sub-bar projects;
            // duplicates are skipped.
            HashSet<int> comIds = new HashSet<int>();


            if (_projectTable == null)
            {
                if (_partTable != null)
                {
                    _projectTable = Project_Factory.GetProjectBarre();
                    foreach (Part_Row row in _partTable)
                    {
                        if (!comIds.Contains(row.COM_ID.ToInt32()))
                        {
                            comIds.Add(row.COM_ID.ToInt32());
                        }
                    }

                    foreach (Project_Row prjRow in _projectTable)
                    {
                        if (!comIds.Contains(prjRow.COM_ID.ToInt32()))
                        {
                            comIds.Add(prjRow.COM_ID.ToInt32());
                        }
                    }
                    // Reloads the projects by the gathered ids, so the table covers both the
                    // supplied parts' projects and the sub-bar projects.
                    _projectTable = Project_Factory.GetByIds(comIds, null);
                }
                else
                {
                    _projectTable = Project_Factory.GetProjectBarre();
                }

                _assemblyTable = Assembly_Factory.GetAssemblyBarre();

                _db.Add(_projectTable);

                // The placeholder hierarchy is created only when no loaded project already has
                // COM_SOUSBAR greater than 0 and a non-null COM_SOUSBARPART.
                if (_projectTable.SelectFirst("COM_SOUSBAR>0 AND COM_SOUSBARPART IS NOT NULL") == null)
                {
                    Contract_Row cntRow = null;
                    // Without supplied parts the contract is looked up by the sub-bar project
                    // name; otherwise it is looked up by the gathered project ids.
                    if (_partTable == null)
                    {
                        _contractTable = Contract_Factory.GetByNam(projectname);
                    }
                    else
                    {
                        _contractTable = Contract_Factory.GetByComIds(comIds, null);
                    }


                    _drawingTable = Drawing_Factory.GetDrawingBarre();

                    _keyDwgTable = KeyDwg_Factory.GetKeyDwgBarre();

                    _db.Add(_contractTable);
                    _db.AddDependency(_projectTable, new string[] { Contract_Factory.KeyName }, _contractTable, new string[] { Contract_Factory.KeyName }, "FK Project on Contract");

                    _db.Add(_drawingTable);
                    _db.AddDependency(_drawingTable, new string[] { Project_Factory.KeyName }, _projectTable, new string[] { Project_Factory.KeyName }, "FK Drawing on project");

                    _db.Add(_assemblyTable);
                    _db.AddDependency(_assemblyTable, new string[] { Project_Factory.KeyName }, _projectTable, new string[] { Project_Factory.KeyName }, "FK Assembly on project");

                    _db.Add(_keyDwgTable);

                    _db.AddDependency(_keyDwgTable, new string[] { Drawing_Factory.KeyName }, _drawingTable, new string[] { Drawing_Factory.KeyName }, "FK KeyDwg on Drawing");
                    _db.AddDependency(_keyDwgTable, new string[] { Assembly_Factory.KeyName }, _assemblyTable, new string[] { Assembly_Factory.KeyName }, "FK KeyDwg on Assembly");

                    // Creates a contract row named after the project only when none was found;
                    // otherwise the first existing contract is reused.
                    if (_contractTable.IsEmpty())
                    {
                        cntRow = new Contract_Row(_contractTable.GetTable());
                        cntRow.CNT_NAM = projectname;
                        _contractTable.NewRow(cntRow);
                    }
                    else
                    {
                        cntRow = _contractTable.GetFirst();
                    }


                    // Rows are created parent first (project, then drawing and assembly, then key
                    // drawing), because each child row copies its parent's id from the row built
                    // just before it.
                    Project_Row projectRow = new Project_Row(_projectTable.GetTable());
                    projectRow.COM_NAM = projectname;
                    projectRow.CPY_ID = CurrentCompany.ID;
                    projectRow.COM_STD = ProjectTypeStd.AnPlm;
                    projectRow.COM_CAT = 50;
                    projectRow.COM_TYP = 1;
                    projectRow.CNT_ID = cntRow.CNT_ID;
                    _projectTable.NewRow(projectRow);

                    Drawing_Row drwRow = new Drawing_Row(_drawingTable.GetTable());
                    drwRow.COM_ID = projectRow.COM_ID;
                    drwRow.DWG_NAM = projectname;
                    drwRow.DWG_CAT = 50;
                    _drawingTable.NewRow(drwRow);

                    Assembly_Row assembRow = new Assembly_Row(_assemblyTable.GetTable());
                    assembRow.COM_ID = projectRow.COM_ID;
                    assembRow.ASS_NAM = projectname;
                    _assemblyTable.NewRow(assembRow);

                    KeyDwg_Row keyDwgRow = new KeyDwg_Row(_keyDwgTable.GetTable());
                    keyDwgRow.DWG_ID = drwRow.DWG_ID;
                    keyDwgRow.ASS_ID = assembRow.ASS_ID;
                    keyDwgRow.KEYD_QTY = 1;

                    _keyDwgTable.NewRow(keyDwgRow);
                }

                // NestingRow takes precedence over FabjobRow; if neither is set, Load throws.
                if (NestingRow != null)
                {
                    if (!isProject)
                    {
                        _partTable = Part_Factory.GetPartBarreNesting(NestingRow.NES_ID.ToInt32());
                        _keyAssTable = KeyAss_Factory.GetKeyAssBarreNesting(NestingRow.NES_ID.ToInt32());
                    }
                    _keyAssItemTable = KeyAss_Item_Factory.GetKeyAssItemNesting(NestingRow.NES_ID.ToInt32());
                    _partToolTable = PartTool_Factory.GetPartToolNesting(NestingRow.NES_ID.ToInt32());
                }
                else if (FabjobRow != null)
                {
                    if (!isProject)
                    {
                        _partTable = Part_Factory.GetPartBarreFabjob(FabjobRow.MEF_ID.ToInt32());
                        _keyAssTable = KeyAss_Factory.GetKeyAssBarreFabjob(FabjobRow.MEF_ID.ToInt32());
                    }
                    _keyAssItemTable = KeyAss_Item_Factory.GetKeyAssItemFabjob(FabjobRow.MEF_ID.ToInt32());
                    _partToolTable = PartTool_Factory.GetPartToolFabjob(FabjobRow.MEF_ID.ToInt32());
                }
                else
                {
                    throw new InvalidOperationException("NestingRow ou fabjob row doivent être rempli");
                }

                // Supplied tables may already be in the database, so they are added only when
                // missing.
                if (!isProject)
                {
                    if (!_db.Contains(_partTable))
                    {
                        _db.Add(_partTable);
                    }
                    if (!_db.Contains(_keyAssTable))
                    {
                        _db.Add(_keyAssTable);
                    }
                }
                _db.Add(_partToolTable);
                _db.Add(_keyAssItemTable);

                // The assembly table is in the database only when the placeholder branch above
                // ran, so the KeyAss-to-Assembly link exists only in that case.
                if (_db.Contains(_assemblyTable))
                {
                    _db.AddDependency(_keyAssTable, new string[] { Assembly_Factory.KeyName }, _assemblyTable, new string[] { Assembly_Factory.KeyName }, "FK KeyAss on Assembly (project nesting barre)");
                }

                _db.AddDependency(_partTable, new string[] { Project_Factory.KeyName }, _projectTable, new string[] { Project_Factory.KeyName }, "FK Part on project Nesting barre");
                if (!isProject)
                {
                    _db.AddDependency(_keyAssTable, new string[] { Part_Factory.KeyName }, _partTable, new string[] { Part_Factory.KeyName }, "FK KeyAss on Part Nesting barre");
                }
                _db.AddDependency(_keyAssItemTable, new string[] { Assembly_Factory.KeyName, Part_Factory.KeyName }, _keyAssTable, new string[] { Assembly_Factory.KeyName, Part_Factory.KeyName }, "FK KeyAssItem on KeyAss Nesting barre");
                _db.AddDependency(_partToolTable, new string[] { Part_Factory.KeyName }, _partTable, new string[] { Part_Factory.KeyName }, "FK PartTool on Part Nesting barre");

                // Gives the cutting view the same table instances that are registered in the
                // database.
                _optimizeCuttingViewTable.ProjectTable = _projectTable;
                _optimizeCuttingViewTable.AssemblyTable = _assemblyTable;
                _optimizeCuttingViewTable.PartTable = _partTable;
                _optimizeCuttingViewTable.KeyAssTable = _keyAssTable;
                _optimizeCuttingViewTable.KeyAssItemTable = _keyAssItemTable;
                _optimizeCuttingViewTable.PartToolTable = _partToolTable;
            }
        }

        /// <summary>
        /// Loads everything, removes sub-bars that were deleted, and then asks each cutting item
        /// that has T or sub-bar items to create its parts. Progress is reported for every item,
        /// including the ones that are skipped.
        /// </summary>
        public void CreatePart(object sender, NormeLin.Plm.OptimizeCuttingView.CamFromManager getCamAutoMark)
        {
            Load();

            _optimizeCuttingViewTable.DeleteSousBarreDeleted();

            int index = 0;
            using (IEnumerator<OptimizeCutting> itOcutting = _optimizeCuttingViewTable.OptimizeCuttingList.GetEnumerator())
            {
                while (itOcutting.MoveNext())
                {
                    OptimizeCutting oCutting = itOcutting.Current;

                    index++;

                    // Percentage of items visited so far, including the current one.
                    OnProgress(sender, ((double)index / _optimizeCuttingViewTable.OptimizeCuttingList.Count) * 100);

                    // Only items with a nonzero HaveT() result or at least one sub-bar item create
                    // parts.
                    if (oCutting.HaveT() != 0 || oCutting.SousBarreItem.Count > 0)
                    {
                        oCutting.CreateSousBarreTWithPart(getCamAutoMark);
                    }
                }
            }

            // If any key assembly rows are now in the deleted state, it queues a command that
            // deletes the unused parts of the first project. The command goes on the database's
            // list of commands run after the last table.
            if (_keyAssTable.SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted).Length != 0)
            {
                this._partTable.Database.dbcExecAfterLastTable.Add(
                    NormeLin.Plm.Part.Part_Factory.DeletePartUnUsed(_optimizeCuttingViewTable.ProjectTable[0].COM_ID.ToInt32()));
            }
        }

        /// <summary>
        /// Removes every sub-bar part through the cutting view and queues the same unused-part
        /// cleanup as CreatePart.
        /// </summary>
        public void Delete()
        {
            // When Load has not run, it loads a smaller set of tables, always from NestingRow, and
            // registers only the key tables and their link; the project, assembly and part tables
            // are handed to the view but not added to the database.
            if (_projectTable == null)
            {
                _projectTable = Project_Factory.GetProjectBarre();
                this._assemblyTable = NormeLin.Plm.Assembly.Assembly_Factory.GetAssemblyBarre();

                this._partTable = NormeLin.Plm.Part.Part_Factory.GetPartBarreNesting(this.NestingRow.NES_ID.ToInt32());
                this._keyAssTable = NormeLin.Plm.KeyAss.KeyAss_Factory.GetKeyAssBarreNesting(this.NestingRow.NES_ID.ToInt32());
                this._keyAssItemTable = NormeLin.Plm.KeyAss_Item.KeyAss_Item_Factory.GetKeyAssItemNesting(this.NestingRow.NES_ID.ToInt32());
                this._db.Add(this._keyAssTable);
                this._db.Add(this._keyAssItemTable);
                this._db.AddDependency(this._keyAssItemTable, new string[] { NormeLin.Plm.Assembly.Assembly_Factory.KeyName, NormeLin.Plm.Part.Part_Factory.KeyName }, this._keyAssTable, new string[] { NormeLin.Plm.Assembly.Assembly_Factory.KeyName, NormeLin.Plm.Part.Part_Factory.KeyName }, "FK KeyAssItem on KeyAss Nesting barre");
                this._optimizeCuttingViewTable.ProjectTable = this._projectTable;
                this._optimizeCuttingViewTable.AssemblyTable = this._assemblyTable;
                this._optimizeCuttingViewTable.PartTable = this._partTable;
                this._optimizeCuttingViewTable.KeyAssTable = this._keyAssTable;
                this._optimizeCuttingViewTable.KeyAssItemTable = this._keyAssItemTable;
            }

            _optimizeCuttingViewTable.DeleteAllPartSousBarre();

            if (_keyAssTable.SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted).Length != 0)
            {
                this._db.dbcExecAfterLastTable.Add(
                    NormeLin.Plm.Part.Part_Factory.DeletePartUnUsed(_optimizeCuttingViewTable.ProjectTable[0].COM_ID.ToInt32()));
            }
        }


        /// <summary>
        /// Clears both caches, so the next GetGestionT call re-reads the parameters and the nesting
        /// details.
        /// </summary>
        public void Reinit()
        {
            _gestionT = null;
            _wsParamStateActive = Actif.Indefini;
        }

        /// <summary>
        /// Raises Progress only when there are subscribers.
        /// </summary>
        private void OnProgress(object sender, double d)
        {
            if (Progress != null)
            {
                Progress(sender, new ProgressEventArgs(d));
            }
        }
    }
}
