/*
 * Reads customer records through an ODBC query into a DataTable, merges them into the in-memory
 * customer, address and customer-address tables, then saves those tables in one pass. OnRun takes
 * the options from the run arguments and calls ImportData, which does the read, the matching and
 * the save. GetStringValue reads every source column for the matching step, and the SaveRowData
 * methods copy row columns into target rows. Rows are consumed in runs that share the same ANACLI
 * value: the first row of a run picks or creates the customer and its default address, and each
 * row in the run may add an extra address cut from a fixed-width location field. Save is reached
 * only if the whole loop ends without cancellation or exception.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Address;
using NormeLin.Base.Customer;
using NormeLin.Base.Customer_Address;
using Jalvavel.Processes;
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using Controls = ElnoRa;

namespace Jalvavel.Interfaces.Tornetor.CustomerImport
{
    /// <summary>
    /// Runs as an application process; the ApplicationProcess base supplies the Cancel flag, the
    /// NbTotal counter and the OnProgressChanged reporting used during the import.
    /// </summary>
    class CustomerImportObject : ApplicationProcess<CustomerImportArgs, object>
    {
        /// <summary>
        /// Set by the options constructor and overwritten by OnRun, so ImportData always reads the
        /// most recently assigned options.
        /// </summary>
        private CustomerImportOptions options;

        public override string Text
        {
            get
            {
                return "Importation des clients...";
            }
        }

        public override string Name
        {
            get
            {
                return this.GetType().FullName;
            }
        }

        public CustomerImportObject()
        {
        }

        public CustomerImportObject(CustomerImportOptions options)
        {
            this.options = options;
        }

        /// <summary>
        /// The options given to the constructor are replaced here by those in the run arguments,
        /// and the boolean result of ImportData is discarded.
        /// </summary>
        protected override void OnRun(RunParam<CustomerImportArgs, object> param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("param");
            }

            this.options = param.Args.Options;

            this.ImportData();
        }

        /// <summary>
        /// Returns false when the connection string or query is empty, when reading fails, on
        /// cancellation or on any processing error; returns true when the query yields no rows or
        /// when the save completes.
        /// </summary>
        public bool ImportData()
        {
            NormeLin.Base.Customer.Customer_Table Customers;
            NormeLin.Base.Address.Address_Table Addresss;
            NormeLin.Base.Customer_Address.Customer_Address_Table Customer_Addresss;

            //requete de connexion à la base et requete select à executer
            string connectionString = options.OdbcConnection;
            string requeteSelect = options.OdbcQuery;

            if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(requeteSelect))
            {
                return false;
            }

            DataTable dt = new DataTable();

            try
            {
                //requete de connexion à la base et requete select à executer
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    conn.Open();

                    using (OdbcCommand cmd = new OdbcCommand(requeteSelect, conn))
                    {
                        // A timeout of zero makes the ODBC command wait without limit, so long
                        // source queries are not cut off.
                        cmd.CommandTimeout = 0;
                        using (OdbcDataAdapter da = new OdbcDataAdapter(cmd))
                        {
                            dt = new DataTable();
                            da.Fill(dt);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The message box is shown only in an interactive session; the log entry is
                // written in every case.
                if (Environment.UserInteractive == true)
                {
                    Controls.MessageBox.Show(exc);
                }

                ValvoNia.Base.Log.WriteLog(exc, "Error while importing customers from csv file, ODBC link  :" + exc.Message);

                return false;
            }

            // An empty result is treated as success, and the target tables are never loaded.
            if (dt.Rows.Count == 0)
            {
                return true;
            }

            using (NormeLin.SP_Database SP_Database = new NormeLin.SP_Database())
            {
                try
                {
                    // NbTotal counts every source row, including rows skipped later, and is the
                    // divisor for the progress percentage.
                    this.NbTotal = dt.Rows.Count;

                    // All existing rows of the three tables are loaded up front so that each
                    // source row is matched in memory with Select rather than by a query per row.
                    Customers = Customer_Factory.GetAll();
                    Addresss = Address_Factory.GetAll();
                    Customer_Addresss = Customer_Address_Factory.GetAll();

                    SP_Database.Add(Customers);
                    SP_Database.Add(Addresss);
                    SP_Database.Add(Customer_Addresss);

                    // The two dependencies tie each customer-address link to its customer by
                    // CLI_ID and to its address by ADR_ID.
                    SP_Database.AddDependency(Customer_Addresss, new string[] { "CLI_ID" }, Customers, new string[] { "CLI_ID" }, "FK_CUSTOMER_ADDRESS_CUSTOMER");
                    SP_Database.AddDependency(Customer_Addresss, new string[] { "ADR_ID" }, Addresss, new string[] { "ADR_ID" }, "FK_CUSTOMER_ADDRESS_ADDRESS");

                    int index = 0;

                    NormeLin.Base.Customer.Customer_Row Customer = null;
                    NormeLin.Base.Address.Address_Row Address = null;
                    NormeLin.Base.Customer_Address.Customer_Address_Row Customer_Address = null;
                    string str = string.Empty;

                    int i = 0;
                    while (i < dt.Rows.Count)
                    {
                        DataRow row = dt.Rows[i];

                        // Returning here still runs the finally block, which clears the tables
                        // before Save is reached, so nothing from this run is kept.
                        if (this.Cancel)
                        {
                            return false;
                        }

                        // Récupération des infos
                        string anaCli = GetStringValue(row, Constantes.ANACLI);
                        string nom = GetStringValue(row, Constantes.NOM);

                        // Rows with neither a code nor a name are skipped; this branch and the
                        // inner loop below are the only places where i advances.
                        if (string.IsNullOrEmpty(anaCli) && string.IsNullOrEmpty(nom))
                        {
                            i += 1;
                            continue;
                        }

                        // Doubling single quotes lets the name sit inside a quoted Select filter,
                        // e.g. O'Neil becomes O''Neil. Writing it back to the row means later
                        // reads of NOM return the escaped form.
                        nom = nom.Replace("'", "''");
                        nom = nom.Replace("*", "''");
                        row[Constantes.NOM] = nom;

                        // Client
                        Customer_Row[] CustomerRows;

                        // on cherche avec le anaCli
                        str = "CLI_COD = '" + anaCli.Replace("'", "''") + "'";
                        CustomerRows = Customers.Select(str);

                        // The code lookup is kept only on an exact single match; zero or several
                        // customers with that code fall back to a lookup by name.
                        if (CustomerRows.Length != 1)
                        {
                            str = "CLI_NAM = '" + nom + "'";
                            CustomerRows = Customers.Select(str);
                        }

                        if (CustomerRows.Length != 0)
                        {
                            Customer = CustomerRows[0];

                            string nomRech = GetStringValue(row, Constantes.NOM);
                            nomRech = nomRech.Replace("'", "''");
                            nomRech = nomRech.Replace("*", "''");

                            // When the name differs from the matched customer's, a customer with
                            // that exact name is preferred if one exists. Otherwise the customer's
                            // own code is copied into the row and into anaCli, so the run
                            // comparison below and SaveRowDataCust use it.
                            if (nomRech != Customer.CLI_NAM.ToString())
                            {
                                str = "CLI_NAM = '" + nomRech + "'";
                                CustomerRows = Customers.Select(str);

                                if (CustomerRows.Length != 0)
                                {
                                    Customer = CustomerRows[0];
                                }
                            }
                            else if (Customer.CLI_COD != DBNull.Value)
                            {
                                try
                                {
                                    row[Constantes.ANACLI] = Customer.CLI_COD.ToString();
                                    anaCli = Customer.CLI_COD.ToString();
                                }
                                catch { }
                            }

                            this.SaveRowDataCust(row, Customer);
                        }
                        else
                        {
                            //new Customer
                            Customer = new Customer_Row(Customers.GetTable());
                            SaveRowDataCust(row, Customer);
                            Customers.NewRow(Customer);
                        }

                        // Adresse
                        str = string.Format("ADR_DEF = '{0}'", Customer.CLI_COD);
                        Address_Row[] AddressRows = Addresss.Select(str);

                        if (AddressRows.Length != 0)
                        {
                            Address = AddressRows[0];
                            SaveRowDataAddress1(row, Address);
                        }
                        else
                        {
                            Address = new Address_Row(Addresss.GetTable());
                            SaveRowDataAddress1(row, Address);
                            Addresss.NewRow(Address);
                        }

                        // relation customer address
                        str = string.Format("ADR_DEF = '{0}'", Customer.CLI_COD);
                        Customer_Address_Row[] Customer_AddressRows = Customer_Addresss.Select(str);

                        // A missing link is created and named after the customer code; an existing
                        // link is only pointed at this customer.
                        if (Customer_AddressRows.Length == 0)
                        {
                            Customer_Address = new Customer_Address_Row(Customer_Addresss.GetTable());
                            Customer_Address.CLI_ID = Customer.CLI_ID;
                            Customer_Address.ADR_ID = Address.ADR_ID;
                            Customer_Address.CUAD_NAM = Customer.CLI_COD;
                            Customer_Addresss.NewRow(Customer_Address);
                        }
                        else
                        {
                            Customer_AddressRows[0].CLI_ID = Customer.CLI_ID;
                        }

                        // Processes the current row and every following row with the same ANACLI
                        // value under the customer chosen above, so consecutive rows of one
                        // customer are merged instead of being matched again.
                        while (i < dt.Rows.Count && anaCli == GetStringValue(row, Constantes.ANACLI))
                        {
                            // si Second Adresse où l'on stoke le NomArchive
                            if (row[Constantes.ADRESSLOCATION] != DBNull.Value &&
                                row[Constantes.ADRESSLOCATION].ToString().Trim().Length > 124)
                            {
                                string NomArchive = GetStringValue(row, "AUREHANTX");

                                // existe t'il déjà ?
                                str = "ADR_AD1 = '" + NomArchive.Replace("'", "''") + "'";
                                AddressRows = Addresss.Select(str);

                                if (AddressRows.Length != 0)
                                {
                                    Address = AddressRows[0];

                                    // When parsing fails, Address is set to null so no link is
                                    // created or changed for this row.
                                    if (!this.SaveRowDataAddress2(row, Address))
                                    {
                                        Address = null;
                                    }
                                }
                                else
                                {
                                    Address = new Address_Row(Addresss.GetTable());

                                    if (this.SaveRowDataAddress2(row, Address))
                                    {
                                        Addresss.NewRow(Address);
                                    }
                                    else
                                    {
                                        Address = null;
                                    }
                                }

                                if (Address != null)
                                {
                                    str = "ADR_AD1 = '" + NomArchive.Replace("'", "''") + "'";
                                    Customer_AddressRows = Customer_Addresss.Select(str);

                                    if (Customer_AddressRows.Length == 0)
                                    {
                                        Customer_Address = new Customer_Address_Row(Customer_Addresss.GetTable());
                                        Customer_Address.CLI_ID = Customer.CLI_ID;
                                        Customer_Address.ADR_ID = Address.ADR_ID;
                                        Customer_Address.CUAD_NAM = NomArchive;
                                        Customer_Addresss.NewRow(Customer_Address);
                                    }
                                    else
                                    {
                                        Customer_AddressRows[0].CLI_ID = Customer.CLI_ID;
                                    }
                                }
                            }

                            // After the last row i equals the row count, which ends both loops;
                            // row then keeps pointing at the last row.
                            i += 1;

                            if (i < dt.Rows.Count)
                            {
                                row = dt.Rows[i];
                            }

                            // Integer percentage of rows processed, e.g. the 50th row out of 200
                            // reports 50 * 100 / 200 = 25.
                            this.OnProgressChanged(++index * 100 / NbTotal, Customer.CLI_NAM.ToString());
                        }
                    }

                    this.OnProgressChanged(-1, "Saving rows...");

                    // All new and changed rows of the three tables are saved together only after
                    // the whole source table has been processed.
                    SP_Database.Save();

                    this.OnProgressChanged(100);

                    return true;
                }
                catch (Exception exc)
                {
                    if (Environment.UserInteractive == true)
                    {
                        Controls.MessageBox.Show(exc);
                    }

                    return false;
                }
                finally
                {
                    // Runs on success, cancellation and error alike, so the loaded tables never
                    // outlive this call.
                    SP_Database.Clear();
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the column is missing, holds DBNull, or the read throws, so
        /// callers can treat absent data as empty text; otherwise returns the ToTrim form of the
        /// value.
        /// </summary>
        private string GetStringValue(DataRow row, string strColumn)
        {
            try
            {
                if (row.Table.Columns.Contains(strColumn) && row.IsNull(strColumn) == false)
                {
                    return row[strColumn].ToTrim();
                }

                return String.Empty;
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Overwrites both code and name from the row; for a matched customer whose code was copied
        /// into the row above, the code stays the same.
        /// </summary>
        private void SaveRowDataCust(DataRow row, Customer_Row label)
        {
            label.CLI_COD = GetStringValue(row, Constantes.ANACLI);
            label.CLI_NAM = GetStringValue(row, Constantes.NOM);
        }

        /// <summary>
        /// Copies country, two address lines, city, station, zip, phone, fax and email from the
        /// row; it always returns true, and its callers ignore the result.
        /// </summary>
        private bool SaveRowDataAddress1(DataRow row, Address_Row label)
        {
            label.ADR_CNT = GetStringValue(row, Constantes.PAYS);

            // Adresse1
            label.ADR_AD1 = GetStringValue(row, Constantes.ADRESSEAD1);

            // Adresse2
            label.ADR_AD2 = GetStringValue(row, Constantes.ADRESSEAD2);

            // Ville
            label.ADR_CIT = GetStringValue(row, Constantes.ADRESSECIT);

            // Station
            label.ADR_STA = GetStringValue(row, Constantes.ADRESSESTA);

            // CodePostal
            label.ADR_ZIP = GetStringValue(row, Constantes.ADRESSEZIP);

            // Telephone
            label.ADR_TEL = GetStringValue(row, Constantes.ADRESSETEL1);

            // Fax
            label.ADR_FAX = GetStringValue(row, Constantes.ADRESSEFAX);

            // Email
            label.ADR_EML = GetStringValue(row, Constantes.ADRESSEMAIL);

            return true;
        }

        /// <summary>
        /// Cuts fixed-width fields from the AddressLocation text: characters 38 to 97 give the
        /// first address line, 98 to 106 the zip code, 107 to 131 the city and the rest the
        /// station. For a 140-character value the station is characters 132 to 139. A value shorter
        /// than 132 characters makes Substring throw, which is logged and returns false; the
        /// country is assigned before the cuts, so it stays set even then.
        /// </summary>
        private bool SaveRowDataAddress2(DataRow row, Address_Row label)
        {
            try
            {
                // Archive
                string AddressArchive = row["AddressLocation"].ToString();

                // Pays
                label.ADR_CNT = GetStringValue(row, Constantes.PAYS);

                // Address1
                label.ADR_AD1 = AddressArchive.Substring(38, 60).Trim();

                // CodePostal
                label.ADR_ZIP = AddressArchive.Substring(98, 9).Trim();

                // Ville
                label.ADR_CIT = AddressArchive.Substring(107, 25).Trim();

                // Station
                label.ADR_STA = AddressArchive.Substring(132).Trim();

                return true;
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc, "Importation adresse nom archives : " + exc.Message);

                return false;
            }
        }
    }
}
