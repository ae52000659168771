using Core = ValvoNia;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base.Address;
using NormeLin.Base.Country;
using NormeLin.Base.Customer;
using NormeLin.Base.Customer_Address;
using NormeLin.Plm.Import.Bridador_Job;
using NormeLin.Plm.Import.Bridador_JobDet;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Interfaces;
using Jalvavel.Processes.Plm.Import.Objects;
namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        /// <summary>
        /// Methode to save the informations about the customers that are not existing in the data base.
        /// We have to first check if the customer exists
        /// </summary>
        private void ImportCustomers()
        {
            
            NormeLin.Base.Address.Address_Table addressTable;
            NormeLin.Base.Customer_Address.Customer_Address_Table customerAdressTable;
            NormeLin.Base.Country.Country_Table countryTable;
            DataView dataViewCustomer;
            DataView dataViewCountry;
            BeginStep("Préparation des nouveaux clients...");
            bool boo_nouveau = false;
            // With no customers to import, nothing is loaded or saved, and customerKeys stays as it was.
            if (importFillingManager.BradavanCustomer.Count > 0)
            {

                // We need to check if the customer already exists
                using (SP_Database dbInvoker = new NormeLin.SP_Database(null))
                {
                    // We have to create the table of customer, address, country and customerAdress that we need 
                    NormeLin.Base.Customer.Customer_Table customerTable = NormeLin.Base.Customer.Customer_Factory.GetAll();
                    dbInvoker.Add(customerTable);

                    countryTable = NormeLin.Base.Country.Country_Factory.GetAll(null);
                    dbInvoker.Add(countryTable);

                    addressTable = NormeLin.Base.Address.Address_Factory.GetCustomerAddress();
                    dbInvoker.Add(addressTable);
                    // The key links make the invoker save countries before addresses, and
                    // addresses and customers before the join rows. New rows can then take the IDs
                    // generated for their parents.
                    dbInvoker.AddDependency(addressTable, new string[] { "CTY_ID"}, countryTable , new string[] { "CTY_ID"}, "");

                    customerAdressTable = NormeLin.Base.Customer_Address.Customer_Address_Factory.GetAll();
                    dbInvoker.Add(customerAdressTable);
                    // The customer-address join row depends on both the address and the customer.
                    // Both links must be declared before Save, or the join may be written with
                    // unset IDs.
                    dbInvoker.AddDependency(customerAdressTable, new string[] {"ADR_ID"}, addressTable, new string[] {"ADR_ID"}, "");
                    dbInvoker.AddDependency(customerAdressTable, new string[] {"CLI_ID"}, customerTable, new string[] {"CLI_ID"}, "");

                    // Create a dataview to search for matching customers in data base
                    dataViewCustomer = new DataView(customerTable.GetTable());
                    dataViewCountry = new DataView(countryTable.GetTable());


                    foreach (Jalvavel.Processes.Plm.Import.Objects.Customer_Import customer in importFillingManager.BradavanCustomer)
                    {
                        NormeLin.Base.Customer.Customer_Row customerRow = null;

                        // Search for all customer matching the name the named customer
                        dataViewCustomer.RowFilter = string.Format("CLI_NAM IN ({0})", Core.Base.Tools.StringFunctions.StringToRowFilter(customer.CLI_NAM));


                        if (dataViewCustomer.Count > 0) // If a customer has been found
                        {
                            // Retrieve the found customer
                            customerRow = (NormeLin.Base.Customer.Customer_Row)dataViewCustomer[0].Row.ToSpRow();
                        }


                        if (customerRow is null) // No customer exists in the data base
                        {
                            
                            boo_nouveau= true;
                            // So we create a new customer row 
                            bool nouvelle_country = false;
                            NormeLin.Base.Address.Address_Row addressRow = null;
                            NormeLin.Base.Customer_Address.Customer_Address_Row customerAdressRow = null;
                            NormeLin.Base.Country.Country_Row countryRow = null;
                            customerRow = new NormeLin.Base.Customer.Customer_Row(customerTable.GetTable());
                            
                            // If selected in the customer it will create a new address linked to the customer
                            if (!customer.AddressIsEmpty())
                            {
                                addressRow = new NormeLin.Base.Address.Address_Row(addressTable.GetTable());

                            }
                            if (!string.IsNullOrEmpty(customer.CLI_CTY))
                            {
                                dataViewCountry.RowFilter = string.Format("CTY_COD IN ({0})", Core.Base.Tools.StringFunctions.StringToRowFilter(customer.CLI_CTY));

                                if (dataViewCountry.Count > 0) // If a country has been found
                                {
                                    // Retrieve the found country
                                    countryRow = (NormeLin.Base.Country.Country_Row)dataViewCountry[0].Row.ToSpRow();
                                }
                                else
                                {
                                    // An unknown country code creates a new country row instead of
                                    // leaving the address without a country. It is added to the
                                    // table only after SetInRow has filled it.
                                    countryRow = new NormeLin.Base.Country.Country_Row(countryTable.GetTable());
                                    nouvelle_country = true;
                                }

                            }

                            // SetInRow receives the address and country rows before they are added
                            // to their tables. addressRow and countryRow may each be null here.
                            customer.SetInRow(customerRow, addressRow, countryRow);

                            customerTable.NewRow(customerRow);
                            if (countryRow !=null)
                            {
                                if (nouvelle_country)
                                {
                                    countryTable.NewRow(countryRow);
                                }
                                addressRow.CTY_ID = countryRow.CTY_ID;
                            }
                            if (addressRow !=null)
                            {
                                addressTable.NewRow(addressRow);

                                customerAdressRow = new NormeLin.Base.Customer_Address.Customer_Address_Row(customerAdressTable.GetTable());
                                customerAdressRow.ADR_ID = addressRow.ADR_ID;
                                customerAdressRow.CLI_ID = customerRow.CLI_ID;
                                // An address given on the customer itself is always linked under
                                // this fixed label. Addresses from the shared list use their own
                                // label.
                                customerAdressRow.CUAD_NAM = "Main address";

                                customerAdressTable.NewRow(customerAdressRow);
                            }
                            
                            #region New Customer -> New Address
                            // new Customer, new address
                            else if (importFillingManager.BradavanAddresses.Count > 0)
                            {
                                foreach (Jalvavel.Processes.Plm.Import.Objects.Address_Import item in importFillingManager.BradavanAddresses)
                                {
                                    // The country state is reset for each address, so a country
                                    // found for the previous address is not carried over.
                                    countryRow = null;
                                    nouvelle_country = false;
                                    // If the address as a valid country
                                    if (!string.IsNullOrEmpty(item.CLI_CTY))
                                    {
                                        dataViewCountry.RowFilter = string.Format("CTY_COD IN ({0})", Core.Base.Tools.StringFunctions.StringToRowFilter(item.CLI_CTY));

                                        if (dataViewCountry.Count > 0) // If a country has been found
                                        {
                                            // Retrieve the found country
                                            countryRow = (NormeLin.Base.Country.Country_Row)dataViewCountry[0].Row.ToSpRow();
                                        }
                                        else
                                        {
                                            countryRow = new NormeLin.Base.Country.Country_Row(countryTable.GetTable());
                                            nouvelle_country = true;
                                        }

                                    }

                                    // Create a new address row
                                    addressRow = new NormeLin.Base.Address.Address_Row(addressTable.GetTable());

                                    // Now we set in it every informations about the address
                                    item.SetInRow(addressRow, countryRow);

                                    if (countryRow !=null)
                                    {
                                        if (nouvelle_country)
                                        {
                                            countryTable.NewRow(countryRow);
                                        }
                                        addressRow.CTY_ID = countryRow.CTY_ID;
                                    }
                                    addressTable.NewRow(addressRow);


                                    // Now we create the relation between the new address and the new customer
                                    customerAdressRow = new Customer_Address_Row(customerAdressTable.GetTable());
                                    customerAdressRow.CUAD_NAM = item.Label;
                                    customerAdressRow.ADR_ID = addressRow.ADR_ID;
                                    customerAdressRow.CUAD_DES = item.CLI_DES;
                                    customerAdressRow.CLI_ID = customerRow.CLI_ID;

                                    customerAdressTable.NewRow(customerAdressRow);

                                }

                            }
                            // End foreach bradavanAddresses

                            #endregion

                            customerKeys.Add(new Processes.Plm.Import.Objects.Base_Key(customer.CLI_NAM, 0, null));
                            counter1++;
                        }
                        else
                        {
                            // The key of an existing customer is final at once and needs no lookup
                            // after the save.
                            customerKeys.Add(new Processes.Plm.Import.Objects.Base_Key(customer.CLI_NAM, (int)customerRow.CLI_ID, null));
                        }

                        IgnoreData_Import_ValidRowEvent("Ajout du client");
                    }


                    // A single Save writes all new customers, countries, addresses and links
                    // together.
                    dbInvoker.Save();

                    // We need to retrieve the customers IDs so we can associate them to jobs
                    if (boo_nouveau)
                    {
                        Import_FillingEvent();
                        // Only the placeholder entries with ID 0 are revisited. The lookup goes by
                        // name through the same view, so it finds the customer rows held in
                        // customerTable after Save.
                        for (int i = 0; i < customerKeys.Count; i++)
                        {
                            if (customerKeys[i].ID == 0)
                            {
                                dataViewCustomer.RowFilter = string.Format("CLI_NAM IN ({0})", Core.Base.Tools.StringFunctions.StringToRowFilter(customerKeys[i].NAM));

                                if (dataViewCustomer.Count > 0) // If a customer has been found
                                {
                                    var customerRow = (NormeLin.Base.Customer.Customer_Row)dataViewCustomer[0].Row.ToSpRow();

                                    if (customerRow is object)
                                    {
                                        customerKeys[i].SetValue((int)customerRow.CLI_ID);
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Methode to save the informations about the jobs that are not already existing in the data base.
        /// We have to first check if the job exists
        /// </summary>
        private void ImportJobs()
        {
          
            NormeLin.Plm.Import.Bridador_Job.Bridador_Job_Table bridadorJob;
            //here we fill the jobs from the data base in the CPC table
            try
            {
                jobTable = NormeLin.Plm.Job.Job_Factory.GetForImport(noImport);
                // FindName searches on this key. Job names are therefore matched per customer, so
                // the same name under two customers counts as two jobs.
                jobTable.SetPrimaryKey(new[] { "JOB_NAM", "CLI_ID" });
            }
            catch 
            {
                // Any failure while loading, including a failure to set the key, is reported as a
                // missing update script. The original exception is not kept.
                throw new Exception("Impossible d'utiliser la table Job, veuillez executer le script d'update.");
            }

            NormeLin.Plm.Job.Job_Row jobRow;
            NormeLin.Plm.Import.Bridador_Job.Bridador_Job_Row bridadorJobRow;
            int cliId;
            int fasId;


            // When the database holds no jobs, every imported job is staged as new without a
            // lookup.
            bool jobExist = jobTable.Count > 0;

            // Generate the table to save the bridador Job informations
            bridadorJob = NormeLin.Plm.Import.Bridador_Job.Bridador_Job_Factory.GetByImportId(-1);

            BeginStep("Préparation des jobs...");

            foreach (Jalvavel.Processes.Plm.Import.Objects.Job_Import job in importFillingManager.BradavanJob)
            {
                // Now we take the Id using the tables created and the factory

                cliId = RecupComID(job.COM_NAM);
                fasId = 0;

                // A FAS is looked up only when the customer is resolved and a FAS name is given.
                // Otherwise fasId stays 0.
                if (cliId > 0 && job.FAS_NAM.Length > 0)
                {
                    fasId = RecupPhaseId(cliId, job.FAS_NAM);
                }

                // A job whose customer is not resolved (cliId 0 or less) is never matched, so it
                // is always staged as an addition.
                if (jobExist && cliId > 0)
                {
                    jobRow = jobTable.FindName(cliId, job.JOB_NAM);
                }
                else
                {
                    jobRow = null;
                }

                if (jobRow is null) // If any job row as been found then we have to add the row in the DB table
                {
                    bridadorJobRow = new NormeLin.Plm.Import.Bridador_Job.Bridador_Job_Row(bridadorJob.GetTable());

                    FillBridadorJob(job, bridadorJob, bridadorJobRow, cliId, fasId);
                    // BOO_ADD 1 marks a new job and 0 marks a changed one.
                    bridadorJobRow.BOO_ADD = 1; // 1 only if it is a job to add (wrote in the text file)
                    counter1++;
                }
                else // In case the row exists in the CPC table
                {
                    // The imported values are written into the database row first, so that setModified can
                    // then tell whether the row differs from what was loaded.
                    job.SetInRow(jobRow); // just a set of row

                    if (fasId > 0)
                    {
                        jobRow.FAS_ID = fasId;
                    }
                    else
                    {
                        // When no FAS resolves, the link is cleared rather than kept. Importing a
                        // job without a FAS therefore removes an existing FAS on that job.
                        jobRow.FAS_ID = DBNull.Value; // To be able to put a null value in the fas_id
                    }

                    // Unchanged existing jobs get no staging row at all.
                    if (setModified(jobRow)) // If something has changed (in the Row) then save it
                    {
                        bridadorJobRow = new NormeLin.Plm.Import.Bridador_Job.Bridador_Job_Row(bridadorJob.GetTable());
                        bridadorJobRow.JOB_ID = jobRow.JOB_ID;

                        FillBridadorJob(job, bridadorJob, bridadorJobRow, cliId, fasId);

                        bridadorJobRow.BOO_ADD = 0; // Control the row is an edited row
                    }

                }
                IgnoreData_Import_ValidRowEvent("Mise à jour du Job");
            }

            // Save data if any
            NormeLin.ConnexionManager.PlmMain.SaveBulk(bridadorJob, bridadorJob.TableName, false);
            Import_FillingEvent();
        }

        /// <summary>
        /// Methode to save the informations about the jobdet in the data base
        /// We first have to check if the jobdet already exists
        /// </summary>
        private void ImportJobDetails()
        {
            NormeLin.Plm.JobDet.JobDet_Table CPCJobDet;
            NormeLin.Plm.Import.Bridador_JobDet.Bridador_JobDet_Table bridadorJobDet;
            //here we fill the jobs from the data base in the CPC table

            try
            {
                CPCJobDet = NormeLin.Plm.JobDet.JobDet_Factory.GetForImport(noImport);
            }
            catch 
            {
                throw new Exception("Impossible d'utiliser la table JobDet, veuillez executer le script d'update.");
            }

            NormeLin.Plm.JobDet.JobDet_Row jobDetRow;
            NormeLin.Plm.Import.Bridador_JobDet.Bridador_JobDet_Row bridadorJobDetRow;
            int comId;
            int jobId;
            int assId;
            int pceId;
            int drwId;

            // When the database holds no job details, every imported detail is staged as new.
            bool jobExist = CPCJobDet.Count > 0;

            // Generate the table to save the bridador JobDet informations
            bridadorJobDet = NormeLin.Plm.Import.Bridador_JobDet.Bridador_JobDet_Factory.GetByImportId(-1);
            BeginStep("Préparation des assemblages...");
            foreach (Jalvavel.Processes.Plm.Import.Objects.JobDet_Import jobDet in importFillingManager.BradavanJobDet)
            {
                // Now we take the Id using the tables created and the factory
                comId = RecupComID(jobDet.COM_NAM);
                jobId = 0;
                // -1 stands for a drawing, assembly or piece that was not given or not resolved.
                // FindComJob receives these same values, so a detail without an assembly matches
                // only a row searched with assId -1.
                drwId = -1;
                assId = -1;
                pceId = -1;

                if (comId > 0)
                {
                    // The drawing, assembly and piece are resolved only once the job is found.
                    // With no job, the detail keeps jobId 0 and is staged as new.
                    jobId = RecupJobId(comId, jobDet.JOB_NAM);

                    if (jobId > 0)
                    {
                        drwId = RecupDWGId(comId, jobDet.DWG_NAM);

                        // A blank or whitespace-only assembly or piece name keeps the -1 marker
                        // instead of being looked up.
                        if (!string.IsNullOrWhiteSpace(jobDet.ASS_NAM.ToTrim()))
                        {
                            assId = RecupAssemblyId(comId, jobDet.ASS_NAM);
                        }

                        if (!string.IsNullOrWhiteSpace(jobDet.PCE_NAM.ToTrim()))
                        {
                            pceId = (int)RecupPartId(comId, jobDet.PCE_NAM);
                        }
                    }
                }


                if (jobExist && comId > 0 && jobId > 0)
                {
                    jobDetRow = CPCJobDet.FindComJob(jobId, drwId, assId, pceId);
                }
                else
                {
                    jobDetRow = null;
                }

                if (jobDetRow is null) // If any job row as been found then we have to add the row in the DB table
                {
                    bridadorJobDetRow = new NormeLin.Plm.Import.Bridador_JobDet.Bridador_JobDet_Row(bridadorJobDet.GetTable());

                    Fill(jobDet, bridadorJobDet, bridadorJobDetRow, comId, jobId, drwId, assId, pceId);

                    // 1 only if it a jobdet to add (wrote in the text file) else 0 or 2
                    bridadorJobDetRow.BOO_ADD = 1;
                    // counter1 counts every record staged or created as new, whether customer, job or
                    // job detail.
                    counter1++;
                }
                else // In case the row exists in the CPC table
                {
                    // The imported values are written into the loaded row before setModified compares it
                    // with its loaded state.
                    jobDet.SetInRow(jobDetRow); // just a set of row

                    bridadorJobDetRow = new NormeLin.Plm.Import.Bridador_JobDet.Bridador_JobDet_Row(bridadorJobDet.GetTable());
                    // An existing detail is staged with its LAN_ID so the staging row refers back
                    // to it.
                    bridadorJobDetRow.LAN_ID = jobDetRow.LAN_ID;

                    Fill(jobDet, bridadorJobDet, bridadorJobDetRow, comId, jobId, drwId, assId, pceId);

                    if (setModified(jobDetRow)) // If something has changed (in the Row)
                    {
                        // Controle the row is an edited row
                        bridadorJobDetRow.BOO_ADD = 0;
                    }
                    else
                    {
                        // Unlike jobs, unchanged details are still staged, with BOO_ADD 2. The
                        // three values mean 1 new, 0 changed and 2 unchanged.
                        bridadorJobDetRow.BOO_ADD = 2;
                    }
                }
                IgnoreData_Import_ValidRowEvent("Mise a jour enregistrement terminee.");
            }
            // Save data if any
            NormeLin.ConnexionManager.PlmMain.SaveBulk(bridadorJobDet, bridadorJobDet.TableName, false);

            Import_FillingEvent();
        }

    }
}
