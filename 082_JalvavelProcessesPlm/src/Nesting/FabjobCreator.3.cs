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

        private void grd()
        {
            // A second call replaces the database; handlers are detached first so the old instance
            // releases this process and no save event fires twice.
            if (goo != null)
            {
                goo.BeforeSave -= gsu;
                goo.OnSaveOK -= gsr;
                goo.OnSaveError -= gss;
                goo.RowUpdated -= gsq;
                goo.Dispose();
                goo = null;
            }
            // DataSetMode keeps the tables in memory so the dependencies added below can be
            // resolved when everything is saved together.
            goo = new SP_Database(gop)
            {
                DataSetMode = true
            };
            goo.OnSaveOK += gsr;
            goo.OnSaveError += gss;
            goo.RowUpdated += gsq;
            goo.BeforeSave += gsu;
            if (!gqh.Args.ImportInExistingMef)
            {
                // Id -1 loads an empty table with the schema only, ready for new rows, when no
                // existing MEF is being imported into.
                gox = Fabjob_Factory.GetById(-1);
                // Each fabjob row written to the database queues a nestdet update for its MEF, run
                // after the last table is saved.
                gox.OnAfterInsertRowInDatabase += OnFabjobRowInsertedInDatabase;
                goy = Fabdet_Factory.GetById(-1);
                goz = Nesting_Factory.GetById(-1);
                gpg = Neststk_Factory.GetById(-1);
            }
            else
            {
                gox = Fabjob_Factory.GetByMefIds(gqh.Args.MefList.Select(m => m.MefId).ToArray());
                goy = Fabdet_Factory.GetByMefNam(gqh.Args.GetListOfMefName());
                goz = Nesting_Factory.GetAllNesting(gqh.Args.GetListOfNestingId().AsEnumerable(), null);
                gpg = Neststk_Factory.GetByNesIds(gqh.Args.GetListOfNestingId().AsEnumerable(), null);
            }
            gpa = PlateOffcut_Factory.GetById(-1);
            gpb = PlateOffcut_Factory.GetById(-1);
            // The second offcut table is renamed so it can sit in the same database as the first
            // without a table name clash.
            gpb.GetTable().TableName = "PLA_OFF_TMP";
            // Projects are read for the company of the first loaded fabjob, falling back to the
            // current company when none was loaded.
            gpl = gox.Count != 0
               ? Project_Factory.GetByCpyId(gox[0].CPY_ID.ToInt32(), true)
               : Project_Factory.GetByCpyId(CurrentCompany.ID, true);
            // Keyed by project name so rows can be looked up by COM_NAM.
            gpl.SetPrimaryKey("COM_NAM");
            goo.Add(gox);
            goo.Add(goy);
            goo.Add(goz);
            goo.Add(gpg);
            goo.Add(gpa);
            goo.Add(gpb);
            if (gqh.Args.CreateBars)
            {
                // Only when bars are created do inserted nesting rows need the extra handler.
                goz.OnAfterInsertRowInDatabase += gst;
                gpd = !gqh.Args.ImportInExistingMef
                    ? Nestdet_Factory.GetById(-1)
                    : Nestdet_Factory.GetByMefNam(gqh.Args.GetListOfMefName());
                gpe = NestItem_Factory.GetByNesId(-1);
                gpf = NestBar_Factory.GetById(-1);
                gpk = Bundle_Factory.GetById(-1);
                goo.Add(gpd);
                goo.Add(gpf);
                goo.Add(gpe);
                goo.Add(gpk);
            }
            goo.AddDependency(goy, "FAB_ID", gox, "FAB_ID", "goy");
            goo.AddDependency(goz, "FAB_ID", gox, "FAB_ID", "goz");
            goo.AddDependency(gpg, "NES_ID", goz, "NES_ID", "gpg");
            if (gqh.Args.CreateBars)
            {
                goo.AddDependency(gpb, "DORREVIK_ID", gpf, "DORREVIK_ID", "gpb");
                // This link is registered through SpDatabase rather than goo.
                SpDatabase.AddDependency(gpg, "DORREVIK_ID", gpa, "DORREVIK_ID", "gpg");
                goo.AddDependency(gpd, "NES_ID", goz, "NES_ID", "gpd");
                goo.AddDependency(gpf, "NES_ID", goz, "NES_ID", "gpf");
                goo.AddDependency(gpk, "NES_ID", goz, "NES_ID", "gpk");
                // Bar rows depend on the nesting, stock and bundle tables through NES_ID, so their
                // keys are set after those parent rows are inserted.
                goo.AddDependency(gpf, "NES_ID", gpg, "NES_ID", "gpf");
                goo.AddDependency(gpf, "NES_ID", gpk, "NES_ID", "gpf");
                goo.AddDependency(gpe, "DORREVIK_ID", gpf, "DORREVIK_ID", "gpe_gpf");
                goo.AddDependency(gpe, "BDL_ID", gpd, "BDL_ID", "gpe");
                gpr = Ws_Factory.GetOnlyUsed(CurrentCompany.ID);
                gpr.SetPrimaryKey("WS_COD");
                gpv = Nesting_Factory.GetByCpyId(CurrentCompany.ID, true);
                gpv.SetPrimaryKey("NES_NAM");
                // Gap and workstation-part tables are added only when their flags are set, keeping
                // unused tables out of the save.
                if (got)
                {
                    gph = Nesting_Gap_Factory.GetById(-1);
                    goo.Add(gph);
                    goo.AddDependency(gph, "NES_ID", goz, "NES_ID", "gph");
                }
                if (gou)
                {
                    gpi = Nestwspart_Factory.GetByNesId(-1);
                    goo.Add(gpi);
                    goo.AddDependency(gpi, "NES_ID", goz, "NES_ID", "gpi");
                }
                if (gqh.Args.MefList != null)
                {
                    // The butt-welding table is needed only if at least one stock bar in any MEF
                    // has butt weldings.
                    if (gqh.Args.MefList.Any(mef => mef.StockBars != null
                                                    && mef.StockBars.Any(dorrevik => dorrevik.HasButtWeldings())))
                    {
                        gpj = NestDorrevikRab_Factory.GetByNesId(-1);
                        goo.Add(gpj);
                        goo.AddDependency(gpj, "DORREVIK_ID", gpg, "DORREVIK_ID", "gpj");
                        goo.AddDependency(gpj, "NES_ID", gpg, "NES_ID", "gpg");
                    }
                }
                if (gqh.Args.MefList != null && gqh.Args.MefList.Count > 0 && gqh.Args.MefList.Any(mef => mef.HasCountry()))
                {
                    gpp = Country_Factory.GetAll(null);
                    goo.Add(gpp);
                    goo.AddDependency(gpg, "CNT_ID", gpp, "CNT_ID", "gpg");
                }
                if (gov)
                {
                    // Only MEFs with at least one non-blank job name contribute, but every entity
                    // of such a MEF is taken; the set removes duplicate project and job pairs.
                    var jobKeys = gqh.Args.MefList
                        .Where(mefEnt => mefEnt.Entities.Any(prjEnt => !string.IsNullOrWhiteSpace(prjEnt.JobName)))
                        .SelectMany(mefEnt => mefEnt.Entities.Select(prjEnt => new TabGenericStringString(prjEnt.ProjectName, prjEnt.JobName)));
                    var tabGenericStringStrings = new HashSet<TabGenericStringString>(jobKeys);
                    gpc = Job_Factory.GetByComNamesAndJobNames(tabGenericStringStrings);
                    goo.Add(gpc);
                }
            }
            // Listeners are told once the schema is complete.
            if (gqi != null)
            {
                gqi(this, new EventArgs());
            }
        }
        private void OnFabjobRowInsertedInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            var fabjob_Row = e.Row as Fabjob_Row;
            if (fabjob_Row != null)
            {
                goo.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandUpdateNestdetForMef(fabjob_Row.MEF_ID.ToInt32(), CurrentCompany.ID, -1));
            }
        }
        private int grf()
        {
            var selection_Table = Selection_Factory.GetById(-1);
            // A single empty selection row is saved straight away so its generated SLC_ID can be
            // returned.
            var selection_Row = new Selection_Row((System.Data.DataTable)selection_Table.GetTable());
            selection_Table.NewRow(selection_Row);
            selection_Table.FactorySave(true);
            return(int)selection_Row.SLC_ID;
        }
        private Nesting_Row grg(Fabjob_Row fabjobRow, object nestingNumber, int userId, NestingType nestingType)
        {
            // A missing or non-positive number takes the next value of the company counter
            // CPT_NES, except for mixed nestings, which get no number.
            if (nestingNumber.ToInt32(0) <= 0)
            {
                if (nestingType != NestingType.Mixed)
                {
                    nestingNumber = Param_Factory.UpdateCompteurParam(CurrentCompany.ID, "CPT_NES");
                }
            }
            var nesting_Row = new Nesting_Row((System.Data.DataTable)goz.GetTable());
            nesting_Row.MEF_ID = fabjobRow.MEF_ID;
            // Mixed nestings are stored with a null NES_BON whatever number was passed.
            nesting_Row.NES_BON = nestingType == NestingType.Mixed ? System.DBNull.Value : nestingNumber;
            nesting_Row.NES_TYP = (int)nestingType;
            // Every new nesting starts in status 40.
            nesting_Row.NES_STA = 40;
            nesting_Row.USR_IDC = userId;
            nesting_Row.USR_IDM = userId;
            // The row is only added to the in-memory table; it reaches the database when goo is
            // saved.
            goz.NewRow(nesting_Row);
            return nesting_Row;
        }
        #endregion
    }
}
