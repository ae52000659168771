/*
 * Imports three kinds of records from a file into database tables: suppliers with their addresses
 * and metadata, customer addresses tied to existing customers, and customers with their addresses
 * and metadata. Each public Import method loads the file into a typed record list, fetches the
 * full tables it writes, and registers them and their key dependencies with the shared
 * SP_Database. It then walks the records, updating a matching row or creating a new one, and saves
 * everything in one call. Progress and caption go to the optional background worker form through
 * the protected helpers, which do nothing when no form was given. Errors are shown in a message
 * box and make the method return false.
 */
using ElnoRa;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Cymerel.ElleTraData;
using System;
using System.Data;
using System.IO;
using System.Linq;
using ValvoNia.Base.Extensions;
using Data = NormeLin;

namespace Jalvavel.Interfaces.Cymerel.Import
{
  /// <summary>
  /// Holds one database session and an optional progress form; each Import call fills the session,
  /// saves it and clears it in a finally block, so a call leaves the session cleared whether it
  /// saved or failed.
  /// </summary>
  class ImportOperations
  {
    SP_Database dBase;
    BackGroundWorkerForm bgwProc = null;
    /// <summary>
    /// Denominator and counter for the progress percent; they are set only by ResetPercent and
    /// advanced only by StepIt.
    /// </summary>
    int totalElementInList;
    int curStep;

    public ImportOperations(SP_Database dBase, BackGroundWorkerForm bgwProc = null)
    {
      this.dBase = dBase;
      this.bgwProc = bgwProc;
    }
    /// <summary>
    /// Starts a new progress run at 0 percent. Without a form nothing is stored, not even the
    /// total, which is harmless because StepIt checks for the form first.
    /// </summary>
    protected void ResetPercent(Int32 totElm)
    {
      if (bgwProc != null)
      {
        totalElementInList = totElm;
        bgwProc.ReportProgress(0);
        curStep = 0;
      }
    }
    /// <summary>
    /// Advances one step and reports curStep*100/total with integer division, e.g. step 3 of 60
    /// reports 5. A zero total is skipped, so there is no division by zero.
    /// </summary>
    protected void StepIt()
    {
      if (bgwProc != null)
      {
        if (totalElementInList > 0)
        {
          curStep++;
          bgwProc.ReportProgress((curStep * 100) / totalElementInList);
        }
      }
    }
    /// <summary>
    /// Forces 100 percent, because the ten extra units added in each ResetPercent call are never
    /// stepped.
    /// </summary>
    protected void EndStep()
    {
      if (bgwProc != null)
        bgwProc.ReportProgress(100);
    }
    protected void PrcSetText(String text)
    {
      if (bgwProc != null)
        bgwProc.Text = text;
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted filter literal, e.g. O'Neil becomes
    /// O''Neil; null stays null, which String.Format renders as empty text.
    /// </summary>
    static String SqlEscape(Object value)
    {
      return value == null ? null : value.ToString().Replace("'", "''");
    }

    /// <summary>
    /// Imports supplier records: for each record it upserts the supplier by external id, its
    /// address by a prefixed code, the supplier-address link by name, and a metadata row. Returns
    /// true also when the file does not load or holds no records, in which case nothing is written.
    /// </summary>
    public bool ImportFOR(String fName)
    {
      PrcSetText(Path.GetFileNameWithoutExtension(fName));
      Boolean retVal = true;
      LoadBaseDataInDatabase<ClRecFOR> or = new LoadBaseDataInDatabase<ClRecFOR>();
      if (!or.LoadData(fName))
        return retVal;
      if (or.ElementList.Count == 0)
        return retVal;
      // Ten extra units keep the bar below 100 until saving, e.g. 50 records give a total of 60,
      // so the loop ends at 83 and EndStep then reports 100.
      ResetPercent(or.ElementList.Count + 10);
      //LoadData nel DB
      NormeLin.Base.Supplier.Supplier_Table su = NormeLin.Base.Supplier.Supplier_Factory.GetAll();
      NormeLin.Base.Address.Address_Table ad = NormeLin.Base.Address.Address_Factory.GetAll();
      NormeLin.Base.Supplier_Address.Supplier_Address_Table sa = NormeLin.Base.Supplier_Address.Supplier_Address_Factory.GetAll();
      // Runs before the try block, so an exception from the purge or the metadata fetch reaches
      // the caller instead of the message box, and dBase.Clear is not run.
      NormeLin.Plm.MetaData.MetaData_Factory.PurgeDatabase(su.TableName, "SUP_ID");
      NormeLin.Plm.MetaData.MetaData_Table met = NormeLin.Plm.MetaData.MetaData_Factory.GetForTable(su.TableName);
      try
      {
        // Tables must be registered with the session before AddDependency can link them and before
        // Save writes them.
        dBase.Add(su);
        dBase.Add(ad);
        dBase.Add(sa);
        dBase.Add(met);

        // The link table depends on both parents, and metadata's MTD_PIDX on SUP_ID, so the
        // session knows which keys tie child rows to their parents.
        dBase.AddDependency(sa, new string[] { "SUP_ID" }, su, new string[] { "SUP_ID" }, "SUP_SUA");
        dBase.AddDependency(sa, new string[] { "SUD_ID" }, ad, new string[] { "SUD_ID" }, "ADR_SUA");
        dBase.AddDependency(met, new string[] { "MTD_PIDX" }, su, new string[] { "SUP_ID" }, "SUP_MTD");

        NormeLin.Base.Supplier.Supplier_Row sr = null;
        NormeLin.Base.Supplier_Address.Supplier_Address_Row sar = null;
        NormeLin.Base.Address.Address_Row adr = null;
        NormeLin.Plm.MetaData.MetaData_Row mtd = null;
        foreach (ClRecFOR el in or.ElementList)
        {
          String mi;
          //SUP
          mi = String.Format(NormeLin.Base.Supplier.Supplier_Table.SUP_ID_EXT + " = '{0}'", SqlEscape(el.MasterKey));
          NormeLin.Base.Supplier.Supplier_Row[] rw = (NormeLin.Base.Supplier.Supplier_Row[])su.Select(mi);
          // Existing rows are updated in place with false; new rows are filled with true before
          // NewRow adds them. The same pattern repeats for each table below.
          if (rw.Length > 0)
          {
            sr = rw[0];
            el.SaveData(sr, false);
          }
          else
          {
            sr = new Data.Base.Supplier.Supplier_Row(su.GetTable());
            el.SaveData(sr, true);
            su.NewRow(sr);
          }
          //ADR
          mi = String.Format("ADR_CNT = '{0}{1}'", Constants.FOR, SqlEscape(el.MasterKey));
          NormeLin.Base.Address.Address_Row[] aRw = (Data.Base.Address.Address_Row[])ad.Select(mi);
          if (aRw.Length > 0)
          {
            adr = aRw[0];
            el.SaveData(adr, false);
          }
          else
          {
            adr = new Data.Base.Address.Address_Row(ad.GetTable());
            el.SaveData(adr, true);
            ad.NewRow(adr);
          }
          //SuA
          // The link row is found by the name ClRecFOR gives it ("FO " and the code).
          mi = String.Format(NormeLin.Base.Supplier_Address.Supplier_Address_Table.SUAD_NAM + " = 'FO {0}'", SqlEscape(el.MasterKey));
          NormeLin.Base.Supplier_Address.Supplier_Address_Row[] suaRw = (NormeLin.Base.Supplier_Address.Supplier_Address_Row[])sa.Select(mi);
          if (suaRw.Length > 0)
          {
            sar = suaRw[0];
            // The link is filled from the supplier and address rows chosen above, so those two
            // upserts must come first.
            el.SaveData(sr, adr, sar, false);
          }
          else
          {
            sar = new NormeLin.Base.Supplier_Address.Supplier_Address_Row(sa.GetTable());
            el.SaveData(sr, adr, sar, true);
            sa.NewRow(sar);
          }
          //SUPMET
          if (rw.Length > 0)
          {
            mi = String.Format("MDT_ROW_ID = {0}", sr.SUP_ID.ToInt32());
            NormeLin.Plm.MetaData.MetaData_Row[] metrw = (Data.Plm.MetaData.MetaData_Row[])met.Select(mi);
            if (metrw.Length > 0)
            {
              mtd = metrw[0];
              el.SaveData(sr, mtd, false);
            }
            else
            {
              mtd = new Data.Plm.MetaData.MetaData_Row(met.GetTable());
              el.SaveData(sr, mtd, true);
              met.NewRow(mtd);
            }
          }
          else
          {
            mtd = new Data.Plm.MetaData.MetaData_Row(met.GetTable());
            el.SaveData(sr, mtd, true);
            met.NewRow(mtd);
          }
          StepIt();
        }
        // All changes are written in one Save after the loop, so an exception anywhere in the loop
        // means this method never calls Save for this file.
        PrcSetText("Save");
        EndStep();
        dBase.Save();
      }
      catch (Exception exc)
      {
        // Failures are reported here and turned into a false result rather than rethrown.
        MessageBox.Show(exc);
        retVal = false;
      }
      finally
      {
        dBase.Clear();
      }
      return retVal;
    }

    /// <summary>
    /// Imports customer address records: each record is attached to an existing customer found by
    /// CodCli. Records whose customer is missing are skipped without creating anything, and
    /// progress advances only for records that match. No metadata table is used here.
    /// </summary>
    public bool ImportFIL(String fName)
    {
      PrcSetText(Path.GetFileNameWithoutExtension(fName));
      Boolean retVal = true;
      LoadBaseDataInDatabase<ClRecFIL> or = new LoadBaseDataInDatabase<ClRecFIL>();
      if (!or.LoadData(fName))
        return retVal;
      if (or.ElementList.Count == 0)
        return retVal;
      ResetPercent(or.ElementList.Count + 10);
      //LoadData nel DB
      NormeLin.Base.Customer.Customer_Table su = NormeLin.Base.Customer.Customer_Factory.GetAll();
      NormeLin.Base.Address.Address_Table ad = NormeLin.Base.Address.Address_Factory.GetAll();
      NormeLin.Base.Customer_Address.Customer_Address_Table sa = NormeLin.Base.Customer_Address.Customer_Address_Factory.GetAll();
      try
      {
        dBase.Add(su);
        dBase.Add(ad);
        dBase.Add(sa);

        dBase.AddDependency(sa, new string[] { "CLI_ID" }, su, new string[] { "CLI_ID" }, "FIL_CUA");
        dBase.AddDependency(sa, new string[] { "ADD_ID" }, ad, new string[] { "ADD_ID" }, "ADR_CUA");

        NormeLin.Base.Customer.Customer_Row sr = null;
        NormeLin.Base.Customer_Address.Customer_Address_Row sar = null;
        NormeLin.Base.Address.Address_Row adr = null;
        foreach (ClRecFIL el in or.ElementList)
        {
          String mi;
          //SUP
          mi = String.Format("CLI_COD = '{0}'", SqlEscape(el.CodCli));
          NormeLin.Base.Customer.Customer_Row[] rw = (NormeLin.Base.Customer.Customer_Row[])su.Select(mi);
          if (rw.Length > 0)
          {
            sr = rw[0];
            //ADR
            mi = String.Format("ADR_CNT = '{0}{1}-{2}'", "CLI-", SqlEscape(el.CodCli), SqlEscape(el.MasterKey));
            NormeLin.Base.Address.Address_Row[] aRw = (Data.Base.Address.Address_Row[])ad.Select(mi);
            if (aRw.Length > 0)
            {
              adr = aRw[0];
              el.SaveData(adr, false);
            }
            else
            {
              adr = new Data.Base.Address.Address_Row(ad.GetTable());
              el.SaveData(adr, true);
              ad.NewRow(adr);
            }
            //SuA
            // The link table's column names are hidden: its rows are matched through their name property.
            mi = String.Format("{0}{1}-{2}", "CLI-", el.CodCli, el.MasterKey);
            NormeLin.Base.Customer_Address.Customer_Address_Row[] suaRw = sa.Select(r => mi.Equals(r.CUAD_NAM));
            if (suaRw.Length > 0)
            {
              sar = suaRw[0];
              el.SaveData(sr, adr, sar, false);
            }
            else
            {
              sar = new NormeLin.Base.Customer_Address.Customer_Address_Row(sa.GetTable());
              el.SaveData(sr, adr, sar, true);
              sa.NewRow(sar);
            }
            StepIt();
          }
        }
        PrcSetText("Save");
        EndStep();
        dBase.Save();
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc);
        retVal = false;
      }
      finally
      {
        dBase.Clear();
      }
      return retVal;
    }

    /// <summary>
    /// Imports customer records, following the same steps as ImportFOR: customers are keyed by
    /// CLI_COD, addresses and link names take the form CLI- plus the key, and metadata is tied to
    /// CLI_ID.
    /// </summary>
    public bool ImportCLI(String fName)
    {
      PrcSetText(Path.GetFileNameWithoutExtension(fName));
      Boolean retVal = true;
      LoadBaseDataInDatabase<ClRecCLI> or = new LoadBaseDataInDatabase<ClRecCLI>();
      if (!or.LoadData(fName))
        return retVal;
      if (or.ElementList.Count == 0)
        return retVal;
      ResetPercent(or.ElementList.Count + 10);
      //LoadData nel DB
      NormeLin.Base.Customer.Customer_Table su = NormeLin.Base.Customer.Customer_Factory.GetAll();
      NormeLin.Base.Address.Address_Table ad = NormeLin.Base.Address.Address_Factory.GetAll();
      NormeLin.Base.Customer_Address.Customer_Address_Table sa = NormeLin.Base.Customer_Address.Customer_Address_Factory.GetAll();
      // Purged on CLI_ID before the try block, with the same effect as in ImportFOR.
      NormeLin.Plm.MetaData.MetaData_Factory.PurgeDatabase(su.TableName, "CLI_ID");
      NormeLin.Plm.MetaData.MetaData_Table met = NormeLin.Plm.MetaData.MetaData_Factory.GetForTable(su.TableName);
      try
      {
        dBase.Add(su);
        dBase.Add(ad);
        dBase.Add(sa);
        dBase.Add(met);

        dBase.AddDependency(sa, new string[] { "CLI_ID" }, su, new string[] { "CLI_ID" }, "CLI_CUA");
        dBase.AddDependency(sa, new string[] { "ADD_ID" }, ad, new string[] { "ADD_ID" }, "ADR_CUA");
        dBase.AddDependency(met, new string[] { "MTD_PIDX" }, su, new string[] { "CLI_ID" }, "CLI_MTD");

        NormeLin.Base.Customer.Customer_Row sr = null;
        NormeLin.Base.Customer_Address.Customer_Address_Row sar = null;
        NormeLin.Base.Address.Address_Row adr = null;
        NormeLin.Plm.MetaData.MetaData_Row mtd = null;
        foreach (ClRecCLI el in or.ElementList)
        {
          String mi;
          //SUP
          mi = String.Format("CLI_COD = '{0}'", SqlEscape(el.MasterKey));
          NormeLin.Base.Customer.Customer_Row[] rw = (NormeLin.Base.Customer.Customer_Row[])su.Select(mi);
          if (rw.Length > 0)
          {
            sr = rw[0];
            el.SaveData(sr, false);
          }
          else
          {
            sr = new Data.Base.Customer.Customer_Row(su.GetTable());
            el.SaveData(sr, true);
            su.NewRow(sr);
          }
          //ADR
          mi = String.Format("ADR_CNT = '{0}{1}'", "CLI-", SqlEscape(el.MasterKey));
          NormeLin.Base.Address.Address_Row[] aRw = (Data.Base.Address.Address_Row[])ad.Select(mi);
          if (aRw.Length > 0)
          {
            adr = aRw[0];
            el.SaveData(adr, false);
          }
          else
          {
            adr = new Data.Base.Address.Address_Row(ad.GetTable());
            el.SaveData(adr, true);
            ad.NewRow(adr);
          }
          //SuA
          mi = String.Format("{0}{1}", "CLI-", el.MasterKey);
          NormeLin.Base.Customer_Address.Customer_Address_Row[] suaRw = sa.Select(r => mi.Equals(r.CUAD_NAM));
          if (suaRw.Length > 0)
          {
            sar = suaRw[0];
            el.SaveData(sr, adr, sar, false);
          }
          else
          {
            sar = new NormeLin.Base.Customer_Address.Customer_Address_Row(sa.GetTable());
            el.SaveData(sr, adr, sar, true);
            sa.NewRow(sar);
          }
          //SUPMET
          if (rw.Length > 0)
          {
            mi = String.Format("MDT_ROW_ID = {0}", sr.CLI_ID.ToInt32());
            NormeLin.Plm.MetaData.MetaData_Row[] metrw = (Data.Plm.MetaData.MetaData_Row[])met.Select(mi);
            if (metrw.Length > 0)
            {
              mtd = metrw[0];
              el.SaveData(sr, mtd, false);
            }
            else
            {
              mtd = new Data.Plm.MetaData.MetaData_Row(met.GetTable());
              el.SaveData(sr, mtd, true);
              met.NewRow(mtd);
            }
          }
          else
          {
            mtd = new Data.Plm.MetaData.MetaData_Row(met.GetTable());
            el.SaveData(sr, mtd, true);
            met.NewRow(mtd);
          }
          StepIt();
        }
        PrcSetText("Save");
        EndStep();
        dBase.Save();
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc);
        retVal = false;
      }
      finally
      {
        // Runs after success and failure alike.
        dBase.Clear();
      }
      return retVal;
    }

  }
}
