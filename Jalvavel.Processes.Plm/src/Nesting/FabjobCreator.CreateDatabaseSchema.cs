/*
 * Builds the set of tables that one fabjob creation run saves through a single SP_Database object.
 * CreateDatabaseSchema discards any earlier database object and its handlers, loads new-record
 * tables or the rows of existing MEFs depending on ImportInExistingMef, and registers the tables
 * with the column links between them. Bar, bundle, gap, workshop-part, butt-weld, country and job
 * tables are added only when the arguments or flags call for them. CreateNestingRow appends rows
 * to the nesting table set up here, so it needs CreateDatabaseSchema to have run first, while
 * CreateSelection saves its row on its own, outside _Db.
 */
#region Using

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Country;
using NormeLin.Base.Param;
using NormeLin.Base.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Job;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting_Gap;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Selection;
using Jalvavel.Processes.Base.Nesting;
using NormeLin.Plm.Ws;

#endregion

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        #region Create Database Schema

        /// <summary>
        /// Can be called more than once: each call replaces _Db and every table field it assigns,
        /// then raises AfterInitialization.
        /// </summary>
        private void CreateDatabaseSchema()
        {
            // The old instance is unhooked before it is disposed, so it can no longer call this
            // object's handlers or keep this object referenced.
            if (_Db != null)
            {
                _Db.BeforeSave -= RelayEvent;
                _Db.OnSaveOK -= Database_Saved;
                _Db.OnSaveError -= Database_SaveError;
                _Db.RowUpdated -= Database_TableSaved;
                _Db.Dispose();
                _Db = null;
            }
            _Db = new SP_Database(_TransactionManager)
            {
                DataSetMode = true
            };
            _Db.OnSaveOK += Database_Saved;
            _Db.OnSaveError += Database_SaveError;
            _Db.RowUpdated += Database_TableSaved;
            _Db.BeforeSave += RelayEvent;
            // New-record mode loads each table by id -1; import mode instead loads the rows
            // matching the requested MEF ids, MEF names and nesting ids.
            if (!_param.Args.ImportInExistingMef)
            {
                _FabjobTable = Fabjob_Factory.GetById(-1);
                // Hooked only in new-record mode, so the follow-up MEF command is queued only for
                // fabjob rows this run inserts.
                _FabjobTable.OnAfterInsertRowInDatabase += OnFabjobRowInsertedInDatabase;
                _Fabdet = Fabdet_Factory.GetById(-1);
                _tableNesting = Nesting_Factory.GetById(-1);
                _NeststkTable = Neststk_Factory.GetById(-1);
            }
            else
            {
                _FabjobTable = Fabjob_Factory.GetByMefIds(_param.Args.MefList.Select(m => m.MefId).ToArray());
                _Fabdet = Fabdet_Factory.GetByMefNam(_param.Args.GetListOfMefName());
                _tableNesting = Nesting_Factory.GetAllNesting(_param.Args.GetListOfNestingId().AsEnumerable(), null);
                _NeststkTable = Neststk_Factory.GetByNesIds(_param.Args.GetListOfNestingId().AsEnumerable(), null);
            }
            _candidateOffcut = PlateOffcut_Factory.GetById(-1);
            _usedOffcut = PlateOffcut_Factory.GetById(-1);
            // Both offcut tables come from the same factory call, so this one is renamed to keep
            // the two from sharing a table name.
            _usedOffcut.GetTable().TableName = "PLA_OFF_TMP";
            // Projects are taken from the company of the first fabjob row when there is one;
            // otherwise the current company is used.
            _projectTable = _FabjobTable.Count != 0
               ? Project_Factory.GetByCpyId(_FabjobTable[0].CPY_ID.ToInt32(), true)
               : Project_Factory.GetByCpyId(CurrentCompany.ID, true);
            _projectTable.SetPrimaryKey("COM_NAM");
            _Db.Add(_FabjobTable);
            _Db.Add(_Fabdet);
            _Db.Add(_tableNesting);
            _Db.Add(_NeststkTable);
            _Db.Add(_candidateOffcut);
            _Db.Add(_usedOffcut);
            // The nesting insert handler and the detail, bar, item and bundle tables exist only in
            // this mode, and the dependencies below rely on them.
            if (_param.Args.CreateBars)
            {
                _tableNesting.OnAfterInsertRowInDatabase += Database_RowInserted;
                _NestdetTable = !_param.Args.ImportInExistingMef
                    ? Nestdet_Factory.GetById(-1)
                    : Nestdet_Factory.GetByMefNam(_param.Args.GetListOfMefName());
                _nestItemTable = NestItem_Factory.GetByNesId(-1);
                _nestBarTable = NestBar_Factory.GetById(-1);
                _bundleTable = Bundle_Factory.GetById(-1);
                _Db.Add(_NestdetTable);
                _Db.Add(_nestBarTable);
                _Db.Add(_nestItemTable);
                _Db.Add(_bundleTable);
            }
            // Each call links a column of the first table to the same column of the third; the
            // last argument is a relation name passed as given.
            _Db.AddDependency(_Fabdet, "FAB_ID", _FabjobTable, "FAB_ID", "goy");
            _Db.AddDependency(_tableNesting, "FAB_ID", _FabjobTable, "FAB_ID", "goz");
            _Db.AddDependency(_NeststkTable, "NES_ID", _tableNesting, "NES_ID", "gpg");
            if (_param.Args.CreateBars)
            {
                _Db.AddDependency(_usedOffcut, "DORREVIK_ID", _nestBarTable, "DORREVIK_ID", "gpb");
                SpDatabase.AddDependency(_NeststkTable, "DORREVIK_ID", _candidateOffcut, "DORREVIK_ID", "gpg");
                _Db.AddDependency(_NestdetTable, "NES_ID", _tableNesting, "NES_ID", "gpd");
                _Db.AddDependency(_nestBarTable, "NES_ID", _tableNesting, "NES_ID", "gpf");
                _Db.AddDependency(_bundleTable, "NES_ID", _tableNesting, "NES_ID", "gpk");
                _Db.AddDependency(_nestBarTable, "NES_ID", _NeststkTable, "NES_ID", "gpf");
                _Db.AddDependency(_nestBarTable, "NES_ID", _bundleTable, "NES_ID", "gpf");
                _Db.AddDependency(_nestItemTable, "DORREVIK_ID", _nestBarTable, "DORREVIK_ID", "gpe_gpf");
                _Db.AddDependency(_nestItemTable, "BDL_ID", _NestdetTable, "BDL_ID", "gpe");
                // The workshop and company nesting tables are keyed for lookup by WS_COD and
                // NES_NAM and are not added to _Db, so its save does not include them.
                _wsTable = Ws_Factory.GetOnlyUsed(CurrentCompany.ID);
                _wsTable.SetPrimaryKey("WS_COD");
                _currentNestingTable = Nesting_Factory.GetByCpyId(CurrentCompany.ID, true);
                _currentNestingTable.SetPrimaryKey("NES_NAM");
                if (_MultiThread)
                {
                    _GapTable = Nesting_Gap_Factory.GetById(-1);
                    _Db.Add(_GapTable);
                    _Db.AddDependency(_GapTable, "NES_ID", _tableNesting, "NES_ID", "gph");
                }
                if (_SaveLater)
                {
                    _NestwsPartTable = Nestwspart_Factory.GetByNesId(-1);
                    _Db.Add(_NestwsPartTable);
                    _Db.AddDependency(_NestwsPartTable, "NES_ID", _tableNesting, "NES_ID", "gpi");
                }
                if (_param.Args.MefList != null)
                {
                    // The butt-weld table is added only if at least one stock bar of any MEF entry
                    // has butt weldings.
                    if (_param.Args.MefList.Any(mef => mef.StockBars != null
                                                    && mef.StockBars.Any(dorrevik => dorrevik.HasButtWeldings())))
                    {
                        _NestDorrevikRabTable = NestDorrevikRab_Factory.GetByNesId(-1);
                        _Db.Add(_NestDorrevikRabTable);
                        _Db.AddDependency(_NestDorrevikRabTable, "DORREVIK_ID", _NeststkTable, "DORREVIK_ID", "gpj");
                        _Db.AddDependency(_NestDorrevikRabTable, "NES_ID", _NeststkTable, "NES_ID", "gpg");
                    }
                }
                // The country table is loaded and linked to the stock table only when some MEF
                // entry has a country.
                if (_param.Args.MefList != null && _param.Args.MefList.Count > 0 && _param.Args.MefList.Any(mef => mef.HasCountry()))
                {
                    _countryTable = Country_Factory.GetAll(null);
                    _Db.Add(_countryTable);
                    _Db.AddDependency(_NeststkTable, "CNT_ID", _countryTable, "CNT_ID", "gpg");
                }
                if (_FabjobTableSaved)
                {
                    // An entry qualifies when any of its entities has a job name, and then all of
                    // its entities are paired. For example, an entry holding (P1, J1) and (P2, "")
                    // yields both pairs, and the HashSet drops repeated pairs before the job
                    // query.
                    var jobKeys = _param.Args.MefList
                        .Where(mefEnt => mefEnt.Entities.Any(prjEnt => !string.IsNullOrWhiteSpace(prjEnt.JobName)))
                        .SelectMany(mefEnt => mefEnt.Entities.Select(prjEnt => new TabGenericStringString(prjEnt.ProjectName, prjEnt.JobName)));
                    var tabGenericStringStrings = new HashSet<TabGenericStringString>(jobKeys);
                    _Job = Job_Factory.GetByComNamesAndJobNames(tabGenericStringStrings);
                    _Db.Add(_Job);
                }
            }
            // Raised last, so handlers see every table and dependency already registered on _Db.
            if (AfterInitialization != null)
            {
                AfterInitialization(this, new EventArgs());
            }
        }
        /// <summary>
        /// Rows of other types are ignored; for a fabjob row the update command goes into
        /// dbcExecAfterLastTable, built from that row's MEF_ID, so it runs after the last table is
        /// saved.
        /// </summary>
        private void OnFabjobRowInsertedInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            var fabjob_Row = e.Row as Fabjob_Row;
            if (fabjob_Row != null)
            {
                _Db.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandUpdateNestdetForMef(fabjob_Row.MEF_ID.ToInt32(), CurrentCompany.ID, -1));
            }
        }
        /// <summary>
        /// The selection row is saved at once through its own table rather than through _Db, and
        /// SLC_ID is read after that save.
        /// </summary>
        private int CreateSelection()
        {
            var selection_Table = Selection_Factory.GetById(-1);
            var selection_Row = new Selection_Row((System.Data.DataTable)selection_Table.GetTable());
            selection_Table.NewRow(selection_Row);
            selection_Table.FactorySave(true);
            return(int)selection_Row.SLC_ID;
        }
        /// <summary>
        /// Builds and appends one nesting row to _tableNesting but does not save it; saving happens
        /// with the rest of _Db.
        /// </summary>
        private Nesting_Row CreateNestingRow(Fabjob_Row fabjobRow, object nestingNumber, int userId, NestingType nestingType)
        {
            // A number of 0 or less on a non-provisional nesting is replaced by the next CPT_NES
            // counter value of the company. A provisional nesting keeps the number it was given,
            // and a positive number such as 15 is kept as is.
            if (nestingNumber.ToInt32(0) <= 0)
            {
                if (nestingType != NestingType.Provisoire)
                {
                    nestingNumber = Param_Factory.UpdateCompteurParam(CurrentCompany.ID, "CPT_NES");
                }
            }
            var nesting_Row = new Nesting_Row((System.Data.DataTable)_tableNesting.GetTable());
            nesting_Row.MEF_ID = fabjobRow.MEF_ID;
            // Provisional nestings are stored without a number, whatever nestingNumber holds.
            nesting_Row.NES_BON = nestingType == NestingType.Provisoire ? System.DBNull.Value : nestingNumber;
            nesting_Row.NES_TYP = (int)nestingType;
            nesting_Row.NES_STA = 40;
            // The same user is recorded as both creator and modifier of the new row.
            nesting_Row.USR_IDC = userId;
            nesting_Row.USR_IDM = userId;
            _tableNesting.NewRow(nesting_Row);
            return nesting_Row;
        }
        #endregion
    }
}
