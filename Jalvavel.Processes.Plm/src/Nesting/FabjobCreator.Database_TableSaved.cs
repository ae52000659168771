/*
 * Handles the save cycle for a new fabrication job and builds that job. CreateFabjob rejects a
 * name that already exists, then adds one Fabjob row, one Nesting row linked to it and one Fabdet
 * row per input DataRowView, and calls _Db.Save. During saving, the row-inserted handler queues
 * acceptance commands for each inserted nesting row. The table-saved handler writes the job's
 * MEF_ID into the caller's extra commands and queues them. The saved handler records the job id in
 * _nextFabjobID, and the error handler rethrows.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestDorrevikRab;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        /// <summary>
        /// Queues the caller's commands at most once, guarded by _IsAc, and only after MEF_ID is
        /// positive, so an id of zero or less is never written into them.
        /// </summary>
        private void Database_TableSaved(object a, EventArgs b)
        {
            if (!_IsAc && _Fabjob != null && _Fabjob.MEF_ID.ToInt32() > 0 && _param.Args.DbcExecAfterLastTable != null && _param.Args.DbcExecAfterLastTable.Count > 0)
            {
                foreach (DbCommand item in _param.Args.DbcExecAfterLastTable)
                {
                    foreach (DbParameter val in item.Parameters)
                    {
                        // Names are compared in upper case, so "mef_id" also matches; every
                        // matching parameter in every command receives the job id.
                        if (val.ParameterName.ToUpperInvariant() == "MEF_ID")
                        {
                            val.Value = _Fabjob.MEF_ID.ToInt32();
                        }
                    }
                }

                _Db.dbcExecAfterLastTable.AddRange(_param.Args.DbcExecAfterLastTable);
                _IsAc = true;
            }
        }

        private void Database_Saved(object a, EventArgs b)
        {
            if (_Fabjob != null)
            {
                _nextFabjobID = _Fabjob.MEF_ID.ToInt32();
            }
        }

        private void Database_SaveError(object a, NormeLinBaseSaveErrorEventArgs b)
        {
            // Rethrows the exception carried by the event args instead of letting the save
            // continue.
            throw b.Exception;
        }

        private void Database_RowInserted(object a, SPRowInsertInDatabaseEventArgs b)
        {
            if (b.Row is Nesting_Row nesting_Row)
            {
                // The acceptance command is built from a list holding just this nesting row's id,
                // so each inserted nesting row queues its own command.
                DbCommand commandForAcceptOrderModificationForNesting = NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(new List<int> { nesting_Row.NES_ID.ToInt32() });
                _Db.dbcExecAfterLastTable.Add(commandForAcceptOrderModificationForNesting);
                if (_NestDorrevikRabTable != null && _NestDorrevikRabTable.Count > 0)
                {
                    DbCommand commandForAcceptOrderModification = NestDorrevikRab_Factory.GetCommandForAcceptOrderModification(nesting_Row.NES_ID.ToInt32());
                    SpDatabase.dbcExecAfterLastTable.Add(commandForAcceptOrderModification);
                }
            }
        }

        private void RelayEvent(object a, EventArgs b)
        {
            if (BeforeSave != null)
            {
                BeforeSave(this, b);
            }
        }

        /// <summary>
        /// Returns with no progress report when MefData is null; otherwise the finally block
        /// reports 100 even when an exception escapes.
        /// </summary>
        private void CreateFabjob()
        {
            int num;
            Nesting_Row nesting_Row;
            Fabdet_Row fabdet_Row;
            if (_param.Args.MefData == null)
            {
                return;
            }

            OnProgressChanged(0, Traduction.TradWord(-1099738407), null);
            try
            {
                int num2 = 0;
                num = _param.Args.MefData.Count;
                // A job already stored under the requested name stops creation with a translated
                // error.
                _Fabjob = Fabjob_Factory.GetByNam(_param.Args.MefName).GetFirst();

                if (_Fabjob != null)
                {
                    throw new Exception(Traduction.TradWord(1546169554));
                }

                CreateDatabaseSchema();
                if (_Fabjob == null)
                {
                    _Fabjob = new Fabjob_Row(_FabjobTable.GetTable())
                    {
                        USR_IDC = CurrentUser.ID,
                        CPY_ID = CurrentCompany.ID,
                        MEF_NAM = _param.Args.MefName,
                        MEF_USI = 1
                    };
                    _FabjobTable.NewRow(_Fabjob);
                    // The nesting row takes its MEF_ID from the job row created just before it, so
                    // both rows refer to the same job.
                    nesting_Row = new Nesting_Row(_tableNesting.GetTable())
                    {
                        NES_TYP = 0,
                        NES_STA = 0,
                        NES_BON = DBNull.Value,
                        MEF_ID = _Fabjob.MEF_ID
                    };
                    _tableNesting.NewRow(nesting_Row);

                    foreach (DataRowView val in _param.Args.MefData)
                    {
                        int iD = val[Fields.DWG_ID].ToInt32();
                        int iD2 = val[Fields.ASS_ID].ToInt32();
                        int num3 = val[Fields.PCE_ID].ToInt32();
                        int num4 = val[Fields.LMF_QTY].ToInt32();
                        // The value is read and converted to an integer, but the result is never
                        // stored.
                        val[Fields.LMF_MORMAR_KEY].ToInt32();
                        Fabdet_Row fabdet_Row2 = new Fabdet_Row(_Fabdet.GetTable());
                        fabdet_Row2.MEF_ID = _Fabjob.MEF_ID;
                        fabdet_Row2.DWG_ID = iD;
                        fabdet_Row2.ASS_ID = iD2;
                        fabdet_Row2.PCE_ID = num3;
                        fabdet_Row2.LMF_QTY = num4;
                        fabdet_Row2.LMF_MOD = 99;
                        fabdet_Row = fabdet_Row2;
                        _Fabdet.NewRow(fabdet_Row);
                        num2++;
                        // Scales progress to the range 0 to 96; with 4 input rows the first gives
                        // round(1/4*96)=24 and the last gives 96. num cannot be zero here because
                        // the loop only runs when the count is positive.
                        int num5 = (int)Math.Round((double)num2 / num * 96.0);
                        OnProgressChanged(num5, Traduction.TradWord(-1099738407), null);
                    }

                    OnProgressChanged(96, Traduction.TradWord(-2139153763), null);
                    // Saving is reported at 96 beforehand and completion at 100 in the finally
                    // block.
                    _Db.Save();
                }
            }
            finally
            {
                OnProgressChanged(100, Traduction.TradWord(-1532277713), null);
            }
        }
    }
}
