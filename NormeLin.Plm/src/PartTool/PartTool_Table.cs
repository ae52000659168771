/*
 * Keeps PARTTOOL rows and wraps their save with two side tasks: closing tool revisions and
 * flagging related production records. Before a save, OnBeforeSave gathers the affected PCE_ID
 * values into _pceIds and writes a PartTool_Rev row for each modified row whose revision moved on.
 * OnAfterSave then hands those ids to the Fabjob and Fabdet factories. When PceIdList is set,
 * insert, update and delete commands come from PartTool_Factory bound to that list, and
 * FillDbCommand copies the row values into them. The row-delete handler adds a closing revision
 * row before a row is removed.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Jalvavel.Logic.Objects;
using NormeLin.Base;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin.Plm.PartTool_Rev;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Fabdet;
using NormeLin.Base.Tooling;

namespace NormeLin.Plm.PartTool
{
    /// <summary>
    /// Row delete archiving is hooked in both constructors, so it runs however the table is built.
    /// </summary>
    public class PartTool_Table : Table<PartTool_Row>
    {
        public new const string Name = "PARTTOOL";
        /// <summary>
        /// When this is null, both OnBeforeSave and the delete handler skip writing revision rows.
        /// </summary>
        PartTool_Rev_Table _parttoolRevTable;
        public PartTool_Rev_Table ParttoolRevTable { get { return _parttoolRevTable; } set { _parttoolRevTable = value; } }
        /// <summary>
        /// Comma-separated PCE_ID values, for example "12,15". A non-null value switches the
        /// command builders to the list-bound factory commands and replaces row-based id collection
        /// in OnBeforeSave.
        /// </summary>
        string _pceIdList;
        public string PceIdList { get { return _pceIdList; } set { _pceIdList = value; } }

        /// <summary>
        /// Filled by OnBeforeSave and read by OnAfterSave; it is reset to null at the start of each
        /// save, so nothing carries over from the last one.
        /// </summary>
        List<int> _pceIds;

        bool _usiStandard = false;
        public bool UsiStandard { get { return _usiStandard; } set { _usiStandard = value; } }

        bool _checkToolingForCorrespondance = false;
        /// <summary>
        /// Cached result of the tooling lookup. OnAfterSave reads this field directly, so it is
        /// only true there if HaveUsiCorAssembly has been read before.
        /// </summary>
        bool _haveUsiCorAssembly = false;
        public bool HaveUsiCorAssembly
        {
            get
            {
                // The lookup runs only once per table instance; later reads return the cached
                // value even if the tooling data has changed.
                if (!_checkToolingForCorrespondance)
                {
                    _haveUsiCorAssembly = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Core.Base.Enums.Usinage.POINCONNEUSE_CATEGORIE, null) > -1;
                    _checkToolingForCorrespondance = true;
                }
                return _haveUsiCorAssembly;
            }
        }

        bool _ignoreSave = false;
        public bool IgnoreSave { get { return _ignoreSave; } set { _ignoreSave = value; } }

        public PartTool_Table(SP_DataTable dt) : base(dt)
        {
            OnBeforeDeleteRow += new BeforeDeleteRow(parttool_Table_OnBeforeDeleteRow);
        }

        public PartTool_Table()
        {
            OnBeforeDeleteRow += new BeforeDeleteRow(parttool_Table_OnBeforeDeleteRow);
        }

        protected override void SetDescription()
        {
            nomTable = "PARTTOOL";
            sChampId = "TOL_ID";
            CreateColumn("TOL_ID", "TOL_CODE", "TOL_ID_CATALOG", "TOL_INDEX", "TOL_REF", "TOL_DESCRIPTION", "TOL_TOLERANCE", "TOL_COTE", "TOL_BILAN", "TOL_NOTE");
            // The key has two columns, TOL_ID and TOL_CODE, while sChampId names TOL_ID alone.
            CreateKey("TOL_ID", "TOL_CODE");
            // These columns get their parameter values from GetStandardColumnValue in
            // FillDbCommand instead of from the row.
            CreateStandardColumn("TOL_DIE_PRICE", "TOL_POINCONNEUSE", "TOL_DIMENSION_X", "TOL_DIMENSION_Y");
        }

        protected override void GoFactorySave()
        {
            PartTool_Factory.Save(this);
        }

        protected override void OnBeforeSave()
        {
            // Ids are only gathered when the ProductionManager module is present and IgnoreSave is
            // false. Otherwise _pceIds stays null and OnAfterSave does nothing.
            _pceIds = null;
            if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
            {
                if (!_ignoreSave)
                {
                    _pceIds = new List<int>();
                    if (_pceIdList == null)
                    {
                        DataRow[] list;
                        // Deleted rows have no current version, so PCE_ID is read from the
                        // Original version. IndexOf keeps each id once across all three row
                        // states.
                        list = SelectDataRows("", "", DataViewRowState.Deleted);
                        for (int i = 0; i < list.Length; i++)
                        {
                            DataRow item = list[i];
                            if (_pceIds.IndexOf(item["PCE_ID", DataRowVersion.Original].ToInt32()) < 0)
                            {
                                _pceIds.Add(item["PCE_ID", DataRowVersion.Original].ToInt32());
                            }
                        }
                        list = SelectDataRows("", "", DataViewRowState.ModifiedCurrent);
                        for (int j = 0; j < list.Length; j++)
                        {
                            DataRow item = list[j];
                            if (_pceIds.IndexOf(item["PCE_ID"].ToInt32()) < 0)
                            {
                                _pceIds.Add(item["PCE_ID"].ToInt32());
                            }
                        }
                        list = SelectDataRows("", "", DataViewRowState.Added);
                        for (int k = 0; k < list.Length; k++)
                        {
                            DataRow dataRow = list[k];
                            if (_pceIds.IndexOf(dataRow["PCE_ID"].ToInt32()) < 0)
                            {
                                _pceIds.Add(dataRow["PCE_ID"].ToInt32());
                            }
                        }
                    }
                    else
                    {
                        // With an explicit list, added rows alone do not trigger flagging. Only
                        // modified or deleted rows do, and then every id in the list is taken
                        // without removing duplicates. For example, "12,15" gives [12, 15].
                        bool flag = SelectDataRows("", "", DataViewRowState.ModifiedCurrent).Length != 0;
                        if (!flag)
                        {
                            flag = (SelectDataRows("", "", DataViewRowState.Deleted).Length != 0);
                        }
                        if (flag)
                        {
                            string[] array = _pceIdList.Split(new char[]
                            {
                                ','
                            });
                            for (int i = 0; i < array.Length; i++)
                            {
                                string text = array[i];
                                _pceIds.Add(text.ToInt32());
                            }
                        }
                    }
                }
            }

            // Crée une nouvelle version si modif
            if (_parttoolRevTable != null)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (this[i].State == DataRowState.Modified)
                    {
                        // A revision row is written when the stored TOL_REV_DEB differs from
                        // ComNbRev. For example, if the original is 3 and ComNbRev is 5, a rev row
                        // covering 3 to 4 is added and PTO_REV becomes 5.
                        if (Convert.ToInt32(this[i].DataRow["TOL_REV_DEB", DataRowVersion.Original]) != Convert.ToInt32(this[i].ComNbRev))
                        {
                            PartTool_Rev_Row partTool_Rev_Row = new PartTool_Rev_Row(this._parttoolRevTable.GetTable(), this[i]);
                            partTool_Rev_Row.PTO_REV_DEB = this[i].DataRow["TOL_REV_DEB", DataRowVersion.Original];

                            // On ferme la version précédente
                            partTool_Rev_Row.PTO_REV_FIN = this[i].ComNbRev - 1;

                            this._parttoolRevTable.NewRow(partTool_Rev_Row);
                            this[i].PTO_REV = this[i].ComNbRev;
                        }
                    }
                }
            }

            // The base save runs after the revision rows and the ids are prepared.
            base.OnBeforeSave();
        }

        protected override void OnAfterSave()
        {
            if (_pceIds != null && _pceIds.Count > 0)
            {
                // Rows that need usinage recalculation are flagged at Logistic level; otherwise
                // the jobs are marked for a production check. Fabdet is updated in both cases.
                if (_usiStandard || _haveUsiCorAssembly)
                    Fabjob_Factory.UpdateFabjobNeedRecalcUsi(_pceIds, ValvoNia.Base.Enums.Level.Logistic);
                else
                {
                    // 20200122 -- Convert fabjob to NeedCheckProduction
                    Fabjob_Factory.UpdateFabjobNeedCheckProduction(_pceIds);
                }

                // 20200122 -- Update Fabdet table
                Fabdet_Factory.UpdateFabdetModifyTooling(_pceIds);
            }
            base.OnAfterSave();
        }

        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            if (_pceIdList != null)
            {
                // The factory builds the command from the row and the id list, but FillDbCommand
                // still has to set the parameter values from the row.
                DbCommand dbCommand = PartTool_Factory.SetDeleteCommand((PartTool_Row)row.ToSpRow(), _pceIdList);
                FillDbCommand(dbCommand, row);
                return dbCommand;
            }
            else
            {
                return base.BuildDeleteCommand(row);
            }
        }
        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            if (_pceIdList != null)
            {
                DbCommand dbCommand = PartTool_Factory.SetInsertCommand((PartTool_Row)row.ToSpRow(), _pceIdList);
                FillDbCommand(dbCommand, row);
                return dbCommand;
            }
            else
            {
                return base.BuildInsertCommand(row);
            }
        }
        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            if (_pceIdList != null)
            {
                DbCommand dbCommand = PartTool_Factory.SetUpdateCommand((PartTool_Row)row.ToSpRow(), _pceIdList);
                FillDbCommand(dbCommand, row);
                return dbCommand;
            }
            else
            {
                return base.BuildUpdateCommand(row);
            }
        }

        void FillDbCommand(DbCommand dbCommand, SP_DataRow row)
        {
            foreach (DbParameter dbParameter in dbCommand.Parameters)
            {
                // Parameters without a SourceColumn keep whatever value the factory gave them.
                // Using SourceVersion lets delete and update parameters read Original values.
                if (dbParameter.SourceColumn != null)
                {
                    // Case Standard column
                    if (bradavanStandardColumn.Contains(dbParameter.SourceColumn))
                        dbParameter.Value = GetStandardColumnValue(row, dbParameter.SourceColumn);
                    else
                        dbParameter.Value = row[dbParameter.SourceColumn, dbParameter.SourceVersion];
                }
            }
        }

        void parttool_Table_OnBeforeDeleteRow(object sender, SPDeleteRowEventArgs e)
        {
            if (_parttoolRevTable != null)
            {
                PartTool_Row row = e.Row as PartTool_Row;
                if (row != null)
                {
                    // A closing revision row is written only if the row's revision is behind the
                    // current count. For example, if PTO_REV is 2 and ComNbRev is 4, the row
                    // covers 2 to 3. If they are equal, nothing is archived.
                    if (Convert.ToInt32(row.PTO_REV) < row.ComNbRev)
                    {
                        PartTool_Rev_Row partTool_Rev_Row = new PartTool_Rev_Row(this._parttoolRevTable.GetTable(), row);
                        partTool_Rev_Row.PTO_REV_DEB = row.PTO_REV;
                        partTool_Rev_Row.PTO_REV_FIN = row.ComNbRev - 1;
                        this._parttoolRevTable.NewRow(partTool_Rev_Row);
                    }
                }
            }
        }

        public PartTool_Row FindByTolId(Int32 TOL_ID)
        {
            // The filter is built as text, for example "TOL_ID=5". If several rows match, the
            // first is returned, and null is returned when none match.
            DataRow[] rows = SelectDataRows("TOL_ID=" + TOL_ID.ToString());
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow() as PartTool_Row;
            }
            else
            {
                return null;
            }
        }
    }

}
