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
        private void Database_TableSaved(object a, EventArgs b)
        {
            // Runs at most once per creator: gos latches after the first table save that has a
            // real job id (MEF_ID > 0), so the caller's after-save commands are bound and queued
            // only once.
            if (!gos && gow != null && gow.MEF_ID.ToInt32() > 0 && gqh.Args.DbcExecAfterLastTable != null && gqh.Args.DbcExecAfterLastTable.Count > 0)
            {
                foreach (DbCommand item in gqh.Args.DbcExecAfterLastTable)
                {
                    foreach (DbParameter val in item.Parameters)
                    {
                        // Every parameter named MEF_ID, in any case, is rebound to the id the
                        // database just gave the new job.
                        if (val.ParameterName.ToUpperInvariant() == "MEF_ID")
                        {
                            val.Value = gow.MEF_ID.ToInt32();
                        }
                    }
                }

                goo.dbcExecAfterLastTable.AddRange(gqh.Args.DbcExecAfterLastTable);
                gos = true;
            }
        }

        private void Database_Saved(object a, EventArgs b)
        {
            if (gow != null)
            {
                gon = gow.MEF_ID.ToInt32();
            }
        }

        private void Database_SaveError(object a, NormeLinBaseSaveErrorEventArgs b)
        {
            // Rethrows so a save failure aborts CreateFabjob instead of passing silently; the
            // finally block still reports 100%.
            throw b.Exception;
        }

        /// <summary>
        /// Each inserted nesting row queues a command, keyed by its new NES_ID, to run after the
        /// last table is saved; a second command is added only when gpj holds entries.
        /// </summary>
        private void Database_RowInserted(object a, SPRowInsertInDatabaseEventArgs b)
        {
            if (b.Row is Nesting_Row nesting_Row)
            {
                DbCommand commandForAcceptOrderModificationForNesting = NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(new List<int> { nesting_Row.NES_ID.ToInt32() });
                goo.dbcExecAfterLastTable.Add(commandForAcceptOrderModificationForNesting);
                if (gpj != null && gpj.Count > 0)
                {
                    DbCommand commandForAcceptOrderModification = NestDorrevikRab_Factory.GetCommandForAcceptOrderModification(nesting_Row.NES_ID.ToInt32());
                    SpDatabase.dbcExecAfterLastTable.Add(commandForAcceptOrderModification);
                }
            }
        }

        private void RelayEvent(object a, EventArgs b)
        {
            if (gql != null)
            {
                gql(this, b);
            }
        }

        private void CreateFabjob()
        {
            int num;
            Nesting_Row nesting_Row;
            Fabdet_Row fabdet_Row;
            // A null input list creates nothing and reports no progress.
            if (gqh.Args.MefData == null)
            {
                return;
            }

            OnProgressChanged(0, Traduction.TradWord(-1099738407), null);
            try
            {
                int num2 = 0;
                num = gqh.Args.MefData.Count;
                // A job with this name already existing is an error, so duplicates are refused
                // before anything is created.
                gow = Fabjob_Factory.GetByNam(gqh.Args.MefName).GetFirst();

                if (gow != null)
                {
                    throw new Exception(Traduction.TradWord(1546169554));
                }

                grd();
                if (gow == null)
                {
                    gow = new Fabjob_Row(gox.GetTable())
                    {
                        USR_IDC = CurrentUser.ID,
                        CPY_ID = CurrentCompany.ID,
                        MEF_NAM = gqh.Args.MefName,
                        MEF_USI = 1
                    };
                    gox.NewRow(gow);
                    // The nesting row takes the job's MEF_ID right after the job row is added, so
                    // that id must exist at this point.
                    nesting_Row = new Nesting_Row(goz.GetTable())
                    {
                        NES_TYP = 0,
                        NES_STA = 0,
                        NES_BON = DBNull.Value,
                        MEF_ID = gow.MEF_ID
                    };
                    goz.NewRow(nesting_Row);

                    foreach (DataRowView val in gqh.Args.MefData)
                    {
                        int iD = val[Fields.DWG_ID].ToInt32();
                        int iD2 = val[Fields.ASS_ID].ToInt32();
                        int num3 = val[Fields.PCE_ID].ToInt32();
                        int num4 = val[Fields.LMF_QTY].ToInt32();
                        // Read and discarded, so a value that cannot be converted still fails the
                        // line.
                        val[Fields.LMF_MORMAR_KEY].ToInt32();
                        Fabdet_Row fabdet_Row2 = new Fabdet_Row(goy.GetTable());
                        fabdet_Row2.MEF_ID = gow.MEF_ID;
                        fabdet_Row2.DWG_ID = iD;
                        fabdet_Row2.ASS_ID = iD2;
                        fabdet_Row2.PCE_ID = num3;
                        fabdet_Row2.LMF_QTY = num4;
                        fabdet_Row2.LMF_MOD = 99;
                        fabdet_Row = fabdet_Row2;
                        goy.NewRow(fabdet_Row);
                        num2++;
                        // Fraction of input lines processed, scaled onto 0–96 so the last 4% is
                        // left for the save; e.g. 3 of 8 lines gives round(0.375*96) = 36. num is
                        // never zero here: the loop body only runs when the list has items.
                        int num5 = (int)Math.Round((double)num2 / num * 96.0);
                        OnProgressChanged(num5, Traduction.TradWord(-1099738407), null);
                    }

                    OnProgressChanged(96, Traduction.TradWord(-2139153763), null);
                    goo.Save();
                }
            }
            finally
            {
                // Reports completion on success and on failure alike.
                OnProgressChanged(100, Traduction.TradWord(-1532277713), null);
            }
        }
    }
}
