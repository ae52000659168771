/*
 * Builds SQL text for the Company table and runs it through connection objects, returning the
 * results as a Company_Table, a DbDataReader, a row count, a CityInfo or a DbCommand that has not
 * been run. Every method that returns a Company_Table leaves its data adapter in the shared static
 * field dtaCompany, either by passing it by ref or by assigning it. Save then hands that same
 * adapter to SaveTable, so the adapter used for saving is the one from the most recent load.
 * Methods that take an optional connection fall back to ConnexionManager.Default or
 * ConnexionManager.PlmMain when given null, and several others always use PlmMain. Some queries
 * keep only the rows linked to the current user's ID, unless that user is an administrator or is
 * accepted by IsUserSelbeRel.
 */
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.Company
{
    public static class Company_Factory
    {
        /// <summary>
        /// One adapter shared by every load and by Save; each load replaces it, so loading through
        /// a second method before saving changes which adapter SaveTable receives.
        /// </summary>
        private static DbDataAdapter dtaCompany;

        /// <summary>
        /// Only builds the text and runs nothing; for cpyId 42 the result is "SELECT * FROM Company
        /// WHERE CpyId = 42".
        /// </summary>
        public static string QueryGetByCompany(int cpyId)
        {
            return String.Format("SELECT * FROM Company WHERE CpyId = {0}", cpyId);
        }

        /// <summary>
        /// The CTE chain works in three steps: ConstructionSteelCTE collects the MenId values of
        /// companies flagged CpyIsConstructionSteel = 1, ProductCTE takes every company sharing one
        /// of those MenId values (flagged companies included), and CraneCTE takes the companies
        /// whose CpyPhone1 equals a ProductCTE row's CpyPhone2, or whose CpyPhone2 equals a
        /// ProductCTE row's CpyPhone1. Only CraneCTE rows are returned, and UNION removes
        /// duplicates between the two halves.
        /// </summary>
        public static string requeteGetAllWithEquivNuance()
        {
            string requete = "";

            // Each CTE refers to the one before it, so they must stay in this order, with a comma
            // after every CTE except the last.
            requete += "WITH ConstructionSteelCTE(MenId) AS( SELECT MenId FROM Company WHERE CpyIsConstructionSteel = 1), " + Environment.NewLine;
            requete += "ProductCTE(CpyId, CpyName, CpyPhone1, CpyPhone2) AS( select Comp.CpyId, Comp.CpyName, Comp.CpyPhone1, Comp.CpyPhone2 from Company as Comp inner join ConstructionSteelCTE as Const on Const.MenId = Comp.MenId), " + Environment.NewLine;
            requete += "CraneCTE(CpyId, CpyName, CpyPhone1 ) AS( select Comp.CpyId, Comp.CpyName, Comp.CpyPhone1 from Company as Comp inner join ProductCTE as Prod on Prod.CpyPhone2 = Comp.CpyPhone1 " + Environment.NewLine;
            requete += " union select Comp.CpyId, Comp.CpyName, Comp.CpyPhone1 from Company as Comp inner join ProductCTE as Prod on Prod.CpyPhone1 = Comp.CpyPhone2) " + Environment.NewLine;
            requete += "SELECT CraneCTE.* " + Environment.NewLine;
            requete += "FROM CraneCTE" + Environment.NewLine;

            // Administrators get every CraneCTE row. Other users get only rows with a UserCompany
            // link to CurrentUser.ID, and that ID is written into the text as a number. SELECT
            // CraneCTE.* keeps the joined UserCompany columns out of the result.
            if (!CurrentUser.IsAdministrator)
            {
                requete += "INNER JOIN UserCompany ON UserCompany.CpyId = CraneCTE.CpyId" + Environment.NewLine;
                requete += "WHERE UserCompany.UsrId = " + CurrentUser.ID;
            }
            return requete;
        }

        /// <summary>
        /// Uses the same CTEs as requeteGetAllWithEquivNuance, but returns ProductCTE rows as well
        /// as CraneCTE rows. Because they are joined with UNION ALL, a company found by both
        /// appears twice.
        /// </summary>
        public static string requeteGetAllWithEquivProfile()
        {
            string requete = "";

            requete += "WITH ConstructionSteelCTE(MenId) AS( SELECT MenId FROM Company WHERE CpyIsConstructionSteel = 1), " + Environment.NewLine;
            requete += "ProductCTE(CpyId, CpyName, CpyPhone1, CpyPhone2) AS( select Comp.CpyId, Comp.CpyName, Comp.CpyPhone1, Comp.CpyPhone2 from Company as Comp inner join ConstructionSteelCTE as Const on Const.MenId = Comp.MenId), " + Environment.NewLine;
            requete += "CraneCTE(CpyId, CpyName, CpyPhone1 ) AS( select Comp.CpyId, Comp.CpyName, Comp.CpyPhone1 from Company as Comp inner join ProductCTE as Prod on Prod.CpyPhone2 = Comp.CpyPhone1 " + Environment.NewLine;
            requete += " union select Comp.CpyId, Comp.CpyName, Comp.CpyPhone1 from Company as Comp inner join ProductCTE as Prod on Prod.CpyPhone1 = Comp.CpyPhone2) " + Environment.NewLine;
            // The union is wrapped in a subquery named AllCTE so that the user filter below can
            // join on AllCTE.CpyId.
            requete += "SELECT AllCTE.* FROM (SELECT CpyId, CpyName, CpyPhone1 FROM CraneCTE UNION ALL " + Environment.NewLine;
            requete += "SELECT CpyId, CpyName, CpyPhone1 FROM ProductCTE) as AllCTE" + Environment.NewLine;

            if (!CurrentUser.IsAdministrator)
            {
                requete += "INNER JOIN UserCompany ON UserCompany.CpyId = AllCTE.CpyId" + Environment.NewLine;
                requete += "WHERE UserCompany.UsrId = " + CurrentUser.ID;
            }
            return requete;
        }



        public static string QueryGetForDbSearchTextBox()
        {
            string requete = string.Empty;

            requete += "SELECT Company.CpyId, Company.CpyName, Company.CpyPhone1, Company.CpyPhone2, Company.CpyCountry, Company.CpyCity, Company.CpyAddress, Company.CpyZipCode " + Environment.NewLine;

            requete += " FROM   Company Left Join CompanyContractor ON Company.CpyId = CompanyContractor.CopCpyId  " + Environment.NewLine;
            requete += " WHERE (CompanyContractor.CopCustomerCpyId is null or CompanyContractor.CopCustomerCpyId = @CopCustomerCpyId) " + Environment.NewLine;
            // These appended lines add only whitespace and do not change what the query returns.
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += " " + Environment.NewLine;

            return requete;
        }
        /// <summary>
        /// The INNER JOIN keeps only companies that have a CompanyContractor row. The WHERE clause
        /// below narrows them to rows whose customer is currentCpyId, so 7 yields "WHERE
        /// CompanyContractor.CopCustomerCpyId = 7".
        /// </summary>
        public static String GetQueryCompanyContractorForDbstb(int currentCpyId)
        {
            string requete = string.Empty;

            requete += "SELECT Company.CpyId, Company.CpyName, Company.CpyPhone1, Company.CpyPhone2, Company.CpyCountry, Company.CpyCity, Company.CpyAddress, Company.CpyZipCode " + Environment.NewLine;

            requete += " FROM   Company INNER JOIN CompanyContractor ON Company.CpyId = CompanyContractor.CopCpyId  " + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += "" + Environment.NewLine;
            requete += " " + Environment.NewLine;
            requete += " WHERE CompanyContractor.CopCustomerCpyId = " + currentCpyId + Environment.NewLine;

            return requete;
        }

        /// <summary>
        /// Reads the row whose key column CpyId matches iIdCompany through GetSPById, and passes
        /// dtaCompany by ref so that Save can reuse the adapter.
        /// </summary>
        public static Company_Table GetById(int iIdCompany, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Company_Table(cnxObject.GetSPById("Company", "CpyId", iIdCompany, ref dtaCompany));
        }

        /// <summary>
        /// Falls back to PlmMain, where GetById and GetAll use Default. Any exception inside the
        /// try, including the ArgumentOutOfRangeException for a connection that is not
        /// ConnectionMsSqlBase, is logged and not rethrown. In that case the returned Company_Table
        /// is built from an spMainTable that is still null, and dtaCompany keeps its previous
        /// value.
        /// </summary>
        public static Company_Table GetByIds(HashSet<int> cpyIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable spMainTable = null;

            try
            {
                string requete = "SELECT * FROM Company " + Environment.NewLine;
                // IN requires its subquery to return a single column, so the table passed as
                // @return_value must have exactly one column.
                requete += "WHERE CpyId IN (SELECT * FROM @return_value) " + Environment.NewLine;

                var command = cnxObject.GetCommand(requete);

                if (cnxObject is ConnectionMsSqlBase)
                    ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(command, cpyIds, "@return_value");
                else
                    throw new ArgumentOutOfRangeException("NormeLin.Base.Crane\\Get crane by ids(Database) :  Connection manager n'est pas un MSSQL connexion manager donc la requete ne sera pas exectuté");

                dtaCompany = cnxObject.GetSPTableEtDataAdapter(command, ref spMainTable);

            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "NormeLin.Base.Projet\\Get projet by ids (Database)", "Récupère une liste de projetpar leurs ids.", false);

            }

            return new Company_Table(spMainTable);
        }

        /// <summary>
        /// Reads the whole Company table through GetSPAll and passes dtaCompany by ref for a later
        /// Save.
        /// </summary>
        public static Company_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Company_Table(cnxObject.GetSPAll("Company", ref dtaCompany));
        }
        /// <summary>
        /// Renvoi la company de manière à ce que les fournisseurs ayant des nuances 
        /// équivalentes aux nôtres ne soient pas affichés
        /// </summary>
        /// <returns></returns>
        public static Company_Table GetCompanyWithEquivalenceNuance()
        {

            // Always runs on PlmMain, and the current user filter comes from
            // requeteGetAllWithEquivNuance. On any failure it logs and returns null instead of a
            // table, and dtaCompany is only replaced when the load succeeds.
            try
            {
                string requete = requeteGetAllWithEquivNuance();


                var command = ConnexionManager.PlmMain.GetCommand(requete);

                SP_DataTable spMainTable = null;
                dtaCompany = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref spMainTable);

                return new Company_Table(spMainTable);

            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "NormeLin.Base.Company\\GetCompanyWithEquivalenceNuance", "", false);
                return null;
            }
        }
        /// <summary>
        /// Same steps as GetCompanyWithEquivalenceNuance on the profile query, but a failure
        /// returns null without writing anything to the log.
        /// </summary>
        public static Company_Table GetCompanyWithEquivalenceProfile()
        {

            try
            {
                string requete = requeteGetAllWithEquivProfile();


                var command = ConnexionManager.PlmMain.GetCommand(requete);

                SP_DataTable spMainTable = null;
                dtaCompany = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref spMainTable);

                return new Company_Table(spMainTable);

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static Company_Table GetCompaniesByUser(int userId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable spMainTable = null;

            string requete = string.Empty;

            requete += "select " + Environment.NewLine;
            requete += "    company.Id, " + Environment.NewLine;
            requete += "    company.Name, " + Environment.NewLine;
            requete += "    company.Address, " + Environment.NewLine;
            requete += "    company.ZipCode, " + Environment.NewLine;
            requete += "    company.Country, " + Environment.NewLine;
            requete += "    company.City, " + Environment.NewLine;
            requete += "    company.CreationDate, " + Environment.NewLine;
            requete += "    company.CreatedBy, " + Environment.NewLine;
            requete += "    company.ChangedBy, " + Environment.NewLine;
            requete += "    company.ChangedDate, " + Environment.NewLine;
            requete += "    company.Tag, " + Environment.NewLine;
            requete += "	company.Phone1, " + Environment.NewLine;
            requete += "	company.Phone2, " + Environment.NewLine;
            requete += "	company.Nuance, " + Environment.NewLine;
            requete += "	company.Thickness, " + Environment.NewLine;
            requete += "	company.Longueur, " + Environment.NewLine;


            // When the LEFT JOIN finds no manager, MenId is returned as -1 and ManName stays null.
            // For example, a company whose MenId is 5 with no Manager row 5 comes back with MenId
            // -1.
            requete += "	case" + Environment.NewLine;
            requete += "	when manager.Id IS null then " + Environment.NewLine;
            requete += "-1" + Environment.NewLine;
            requete += "	else" + Environment.NewLine;
            requete += "manager.Id" + Environment.NewLine;
            requete += "	end as [MenId], " + Environment.NewLine;


            requete += "	manager.Name as ManName, " + Environment.NewLine;

            requete += "	company.EquivalentNuance as EquivalentNuance," + Environment.NewLine;
            requete += "'' as [PerName]," + Environment.NewLine;
            requete += "company.BoltSteelType_Id as BoltSteelType_Id," + Environment.NewLine;
            requete += "company.MainCompanyId as [MainCompanyId] " + Environment.NewLine;
            requete += "from Company as  " + Environment.NewLine;
            requete += "company left join " + Environment.NewLine;
            requete += "[Nomenclature].dbo.Manager " + Environment.NewLine;
            requete += "as " + Environment.NewLine;
            requete += "manager ON company.MenId = manager.Id " + Environment.NewLine;
            requete += "WHERE EXISTS " + Environment.NewLine;
            requete += "(select " + Environment.NewLine;
            requete += "*" + Environment.NewLine;
            requete += "from " + Environment.NewLine;
            requete += "usercompany " + Environment.NewLine;
            requete += "as " + Environment.NewLine;
            requete += "usrcmp " + Environment.NewLine;
            requete += "where " + Environment.NewLine;
            requete += "usrcmp.CpyId = company.Id " + Environment.NewLine;
            requete += "and " + Environment.NewLine;
            requete += "usrcmp.UsrId = @UsrId)" + Environment.NewLine;

            var command = cnxObject.GetCommand(requete);

            cnxObject.AddIntParameter(command, "@UsrId", userId);

            dtaCompany = cnxObject.GetSPTableEtDataAdapter(command, ref spMainTable);

            return new Company_Table(spMainTable);
        }



        /// <summary>
        /// Both branches select the same nine columns in the same order, so the returned table has
        /// the same shape whichever branch runs.
        /// </summary>
        public static Company_Table GetAllCompanyForCurrentUser(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable spMainTable = null;


            String strRequete = "";
            // Users accepted by IsUserSelbeRel see every company. Everyone else sees only the
            // companies linked to their own ID in UserCompany.
            if (ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login))
            {

                strRequete = string.Empty;

                strRequete += "SELECT Company.CpyId, " + Environment.NewLine;
                strRequete += "Company.CpyName, " + Environment.NewLine;
                strRequete += "Company.CpyPhone1, " + Environment.NewLine;
                strRequete += "Company.CpyPhone2, " + Environment.NewLine;
                strRequete += "Company.CpyCountry, " + Environment.NewLine;
                strRequete += "Company.CpyCity, " + Environment.NewLine;
                strRequete += "Company.CpyAddress, " + Environment.NewLine;
                strRequete += "Company.CpyZipCode, " + Environment.NewLine;
                strRequete += "Company.CpyIsConstructionSteel" + Environment.NewLine;

                strRequete += " FROM   Company " + Environment.NewLine;

            }
            else
            {

                strRequete = string.Empty;
                strRequete += "SELECT DISTINCT Company.CpyId, " + Environment.NewLine;
                strRequete += "Company.CpyName, " + Environment.NewLine;
                strRequete += "Company.CpyPhone1, " + Environment.NewLine;
                strRequete += "Company.CpyPhone2, " + Environment.NewLine;
                strRequete += "Company.CpyCountry, " + Environment.NewLine;
                strRequete += "Company.CpyCity, " + Environment.NewLine;
                strRequete += "Company.CpyAddress, " + Environment.NewLine;
                strRequete += "Company.CpyZipCode, " + Environment.NewLine;
                strRequete += "Company.CpyIsConstructionSteel" + Environment.NewLine;

                // When a company has several CompanyContractor rows, this LEFT JOIN matches it
                // once per contractor row, and DISTINCT collapses those repeats.
                strRequete += " FROM   Company Left Join CompanyContractor ON Company.CpyId = CompanyContractor.CopCpyId  " + Environment.NewLine;
                // CurrentUser.ID is written into the subquery as text. The joined
                // CompanyContractor columns are never selected, so the join only multiplies the
                // rows that DISTINCT then removes.
                strRequete += " WHERE Company.CpyId IN (SELECT UserCompany.CpyId FROM UserCompany WHERE UserCompany.UsrId = " + CurrentUser.ID + ")" + Environment.NewLine;
            }

            var commande = cnxObject.GetCommand(strRequete);

            dtaCompany = cnxObject.GetSPTableEtDataAdapter(commande, ref spMainTable);

            return new Company_Table(spMainTable);
        }

        /// <summary>
        /// Returns an open reader over the ID and name of every company. Closing it is left to the
        /// caller, as FirstStart does with its own reader.
        /// </summary>
        public static DbDataReader drIdNamAllCompany(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            string requete = "SELECT CpyId, CpyName FROM COMPANY";

            return cnxObject.GetReader(requete);
        }

        /// <summary>
        /// The command is created outside the try, so a failure there reaches the caller. Any
        /// failure while executing or parsing returns 0, including a null scalar, whose ToString
        /// call throws.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            var requete = "SELECT COUNT(*) AS TOTALE FROM COMPANY";

            var commande = cnxObject.GetCommand(requete);
            try
            {
                return int.Parse(commande.ExecuteScalar().ToString());
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// Writes tblCompany back through whatever adapter the last load left in dtaCompany. A load
        /// therefore has to come before this call, and the rows should come from that same load.
        /// </summary>
        public static void Save(Company_Table tblCompany, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            cnxObject.SaveTable(dtaCompany, tblCompany);
        }

        /// <summary>
        /// With isCnc, the count goes through the Default connection. Because NbEnregistrement
        /// returns 0 on any error, a failed count also reports true here.
        /// </summary>
        public static bool FirstStart(bool isCnc = false)
        {
            if (isCnc)
            {
                if (NbEnregistrement() > 0)
                    return false;
                return true;
            }

            bool reponse = false;

            // The reader comes from PlmMain and is opened outside the try, so an error while
            // opening it reaches the caller. Once it is open, the finally block closes it.
            DbDataReader dr = ConnexionManager.PlmMain.GetReader("select * from company");

            try
            {
                reponse = !dr.HasRows;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return reponse;
        }

        /// <summary>
        /// Only the first row is read, and only the city and country columns. When no row matches,
        /// or anything fails, the CityInfo comes back as created. Errors are swallowed, so a
        /// failure on the second column, such as a null value, leaves CityName set and CountryName
        /// unset.
        /// </summary>
        public static CityInfo GetCity(int cpyId)
        {
            DbCommand command = null;
            CityInfo city = new CityInfo();
            try
            {
                string requete = "";

                requete += "SELECT " + Environment.NewLine;
                requete += "MncCity," + Environment.NewLine;
                requete += "MncCountry," + Environment.NewLine;
                requete += "MncZipCode" + Environment.NewLine;
                requete += "FROM MenNationalCity" + Environment.NewLine;
                requete += "WHERE " + Environment.NewLine;
                // The subquery must give at most one MenId; more than one raises an error in SQL
                // Server, which the empty catch absorbs.
                requete += "MncMenId = (SELECT MenId FROM Company WHERE CpyId = @CpyId)" + Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(requete);

                ConnexionManager.PlmMain.AddParameter(command, "@CpyId", System.Data.DbType.Int32, cpyId);

                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        if (dataReader.Read())
                        {
                            city.CityName = Convert.ToString(dataReader.GetString(0)).Trim();
                            city.CountryName = Convert.ToString(dataReader.GetString(1)).Trim();
                        }
                    }
                    dataReader.Close();
                }
               
            }

            catch
            {

            }
            return city;
        }

        /// <summary>
        /// Builds a command for companies whose CpyId is not in idList, but does not run it; the
        /// caller executes it. The command comes from Default, while the list parameter is added
        /// through PlmMain cast to ConnectionMsSqlBase. A null idList or a failed cast is logged
        /// and returns null.
        /// </summary>
        public static DbCommand GetCommandForNotInIdList(List<int> idList)
        {
            DbCommand cmd = null;

            try
            {
                string requete = string.Empty;

                requete += "SELECT * " + Environment.NewLine;
                requete += "FROM Company " + Environment.NewLine;
                requete += "WHERE CpyId NOT IN " + Environment.NewLine;
                // The list values are read from the ParameterValue column of the @IdlistVal table
                // parameter, with the collation applied before they are compared to CpyId.
                requete += "(SELECT T.ParameterValue COLLATE SQL_Latin1_General_CP1_CI_AI FROM @IdlistVal T) " + Environment.NewLine;

                var command = ConnexionManager.Default.GetCommand(requete);



                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@IdlistVal", idList.ToArray());

                cmd = command;
            }
            catch(Exception e)
            {
                ValvoNia.Base.Log.WriteLog(e, "NormeLin.Base.Projet\\Get projet", "", false);
                cmd = null;
            }
            return cmd;
            
        }

        /// <summary>
        /// Joins Employee in the B5Employee database on Company.Id and runs on PlmMain by default.
        /// Any exception returns null without logging, and dtaCompany is only replaced when the
        /// load succeeds.
        /// </summary>
        public static Company_Table GetByEmpId(int empId , ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                if (cnxObject == null)
                    cnxObject = ConnexionManager.PlmMain;
                string requete = "SELECT Company.* From Company INNER JOIN [B5Employee].dbo.Employee on Employee.CompanyId = Company.Id " + Environment.NewLine;
                requete += "Where Employee.Id = @EmpId" + Environment.NewLine;

                var command = cnxObject.GetCommand(requete);
                cnxObject.AddIntParameter(command, "EmpId", empId);
                SP_DataTable spMainTable = null;
                dtaCompany = cnxObject.GetSPTableEtDataAdapter(command, ref spMainTable);

                return new Company_Table(spMainTable);

            }
            catch
            {
                return null;
            }
        }
    }
}
