/*
 * Builds and runs project queries for one company and wraps each result set in a Project_Table.
 * Most methods assemble SQL text piece by piece, picking the view (Project_projectSIMPLE,
 * Project_projectPRI or Project_projectPROCESS), the column list and the status filters from their
 * flags, then ask the connection to fill a table. The methods that take no company argument read
 * the company from CurrentCompany.ID. Each method either assigns the shared _dataAdapter field or
 * passes it by reference to the connection, so that field follows the most recent query, not any
 * one method. The four methods with a catch-all handler return null on any failure; the others let
 * exceptions reach the caller.
 */
using System;
using NormeLin;
using System.Data.Common;
using NormeLin.Base;
using ValvoNia.Base;
using System.Linq;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        /// <summary>
        /// Builds its command through GetCommandForOperation with both flags set to true, fills a
        /// table from it and wraps it. cpyId defaults to -1 and is passed through unchanged. Any
        /// exception, including one raised while building the command, makes the method return
        /// null.
        /// </summary>
        public static Project_Table GetProjectForOperations(int empId, int cpyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                // Use main connection if connection is null.
                if (cnxObject == null)
                    cnxObject = ConnexionManager.PlmMain;

                SP_DataTable sp_pjData = null;

                DbCommand projectCmd1 = GetCommandForOperation(empId, cpyId, true, true, cnxObject);
                // The returned adapter replaces whatever _dataAdapter held from an earlier query;
                // the table itself comes back through the ref argument.
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(projectCmd1, ref sp_pjData);

                // Return project
                return new Project_Table(sp_pjData);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists one company's projects ordered by Prj_Num, with a short or full column set. When
        /// allProjectStatus is true, three status columns are added and the process view is read
        /// instead of the simple view. Returns null if building or running the query fails.
        /// </summary>
        public static Project_Table GetProjectWithoutStandardWithPri(int cpyId, bool allProjectField = false,  bool allProjectStatus = false, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable sp_pjData = null;
            try
            {
                // The SELECT list is built in pieces and must end without a trailing comma,
                // because the status branch below starts with its own leading comma.
                string sqlCmd = "";
         
                if (allProjectField == true)
                {
                    // Replaces the manager id with text: LastName, a space and FirstName, followed
                    // by '*' when the project has any Prj_Contact_Link row with PCL_INDOC 10003.
                    // The text keeps the alias Prj_Project_Manager_Id, so that column holds a
                    // name, not an id, and it is NULL when no Contact row matches.
                    sqlCmd += "select prj.Prj_Id,  (select (  LastName + ' ' + FirstName + CASE WHEN ( EXISTS(SELECT CNT_ID FROM Prj_Contact_Link WHERE prj.Prj_Id = pcl_prjid AND PCL_INDOC = 10003) ) THEN '*' ELSE '' END )		            from Contact where Cnt_Id = prj.Prj_Project_Manager_Id ) as Prj_Project_Manager_Id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Num,  prj.Prj_Rev, "+ Environment.NewLine;
                    sqlCmd += "prj.Prj_Weight, prj.Prj_Weight_Unit, prj.Prj_MW_Weight, prj.Prj_MW_Weight_Unit, prj.Prj_Volume, "+ Environment.NewLine;
                    sqlCmd += "prj.Prj_Quantity_1, prj.Prj_Quantity_2, prj.Prj_Quantity_3, prj.Prj_Currency_Id," + Environment.NewLine;
                    sqlCmd += "Prj_Is_Color, Prj_Is_Finished, Prj_Is_Breaked, Prj_Is_Closed, Prj_Is_Cancelled," + Environment.NewLine;
                    sqlCmd += "Prj_Image_Pjo_Filename, Prj_Plan_Pjo_Filename, Prj_Print_Pjo_Filename, " + Environment.NewLine;
                    sqlCmd += "Prj_Fk_Pjo_Symbol_FileName, "+ Environment.NewLine;
                    // Prj_Fk_Cfgpackaging_Id here is an alias of CfgPact_Id, while
                    // Prj_Cfgpackaging_Id is a separate column; both names come back side by side.
                    sqlCmd += "prj.Prj_SupplierReference, Prj_SupCpy_Id, Prj_Controller_Id, CfgPact_Id as Prj_Fk_Cfgpackaging_Id,  Prj_Cfgpackaging_Name, Prj_Cfgpackaging_Id, Prj_Cfgpackaging_Version, Prj_SemiGenericPackaging, Prj_CustomsCode, Prj_LanguageISOCode, Prj_CountryOrigine_Id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Description1, Prj_Description2, Prj_Description3, prj.Prj_Note," + Environment.NewLine;
                    sqlCmd += "prj.Prj_No_Import " + Environment.NewLine;

 
                }
                else
                {
                    // The short list keeps the same manager-name subquery but drops the revision,
                    // state-flag, note and extra description columns.
                    sqlCmd += "select prj.Prj_Id,  (select (  LastName + ' ' + FirstName + CASE WHEN ( EXISTS(SELECT CNT_ID FROM Prj_Contact_Link WHERE prj.Prj_Id = pcl_prjid AND PCL_INDOC = 10003) ) THEN '*' ELSE '' END )		            from Contact where Cnt_Id = prj.Prj_Project_Manager_Id ) as Prj_Project_Manager_Id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Num," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Weight, prj.Prj_Weight_Unit, prj.Prj_MW_Weight, prj.Prj_MW_Weight_Unit, prj.Prj_Volume," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Quantity_1, prj.Prj_Quantity_2, prj.Prj_Quantity_3, prj.Prj_Currency_Id," + Environment.NewLine;
                    sqlCmd += "Prj_Image_Pjo_Filename, Prj_Plan_Pjo_Filename, Prj_Print_Pjo_Filename, " + Environment.NewLine;
                    sqlCmd += "Prj_Fk_Pjo_Symbol_FileName, " + Environment.NewLine;
                    sqlCmd += "Prj_SupCpy_Id, Prj_LanguageISOCode, Prj_CountryOrigine_Id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Description1 " + Environment.NewLine;

                }

                // Example: allProjectField false and allProjectStatus true give '...
                // prj.Prj_Description1 , prj.Prj_StatusGeneric_Level1_Id, ... from
                // Project_projectPROCESS prj'. The three status columns therefore exist only when
                // the process view is read.
                if (allProjectStatus == false)
                {
                    sqlCmd += " from Project_projectSIMPLE prj " + Environment.NewLine; 
                }
                else 
                {
                    sqlCmd += ", prj.Prj_StatusGeneric_Level1_Id, prj.Prj_StatusGeneric_Level2_Id, prj.Prj_Status_Project_Id " + Environment.NewLine;
                    sqlCmd += " from Project_projectPROCESS prj " + Environment.NewLine;
                }

                // The <> and != tests in this WHERE clause also drop rows whose column is NULL, so
                // projects with a NULL Prj_isstock, Prj_StatusBonita or Prj_IsTemplate are never
                // listed.
                sqlCmd += " where prj.Prj_isstock <> 8993" + Environment.NewLine;
                sqlCmd += " and prj.Prj_cpy_id = " + cpyId.ToString() + Environment.NewLine;

                sqlCmd += " and prj.Prj_StatusBonita <> 20 and prj.Prj_StatusBonita <> 60" + Environment.NewLine; //REJECTED AND ARCHIVED   
                sqlCmd += " and prj.Prj_StatusBonita <> -1" + Environment.NewLine; //remove the generic packaging project created by packaging
                sqlCmd += " and Prj_IsTemplate != 8836" + Environment.NewLine; //remove template


                sqlCmd += " order by prj.Prj_num " + Environment.NewLine;


                var projectCmd1 = cnxObject.GetCommand(sqlCmd);
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(projectCmd1, ref sp_pjData);
                // Keying the table on Prj_Id lets callers look rows up by id. If the query returns
                // two rows with the same Prj_Id, setting the key throws and the method returns
                // null.
                sp_pjData.PrimaryKey = new System.Data.DataColumn[] { sp_pjData.Columns["Prj_Id"] };


                // Return project
                return new Project_Table(sp_pjData);
            }
            catch (Exception)
            {
                return null;
            }
        }
        

        /// <summary>
        /// Lists distinct projects of one company that have a Packaging row of the same company
        /// with Pkg_Isvalidate 8836, optionally narrowed to comId. The project rows come from a
        /// derived table Prj built as a UNION of up to three selects on Project_projectPRI.
        /// gestDrawingStatus adds the status-40 branch, and drawingdetail decides whether the
        /// status-60 branch appears and how the status-40 branch filters.
        /// </summary>
        public static Project_Table GetProjectShipping(int cpyId, bool gestDrawingStatus = false, ConnectionMsSql cnxObject = null, int comId = -1, bool drawingdetail = false) 
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable sp_pjData = null;
            try
            {
                string sqlCmd = "";

                // DISTINCT and UNION both remove duplicate rows. A project reached by several
                // branches, or joined to several packagings, therefore appears once, which keeps
                // Prj_Id unique for the key set below.
                sqlCmd += "Select distinct Prj.Prj_Id, Prj_Num, " + Environment.NewLine;
                sqlCmd += "prj.Prj_LanguageISOCode from " + Environment.NewLine;
                sqlCmd += "(select Prj_Id, Prj_Num, Prj_Fk_Pkg_Id," + Environment.NewLine;
                sqlCmd += "Prj_SupCpy_Id, Prj_LanguageISOCode from Project_projectPRI where Prj_IsValidate = 8836 and Prj_StatusBonita = 30 and Prj_cpy_id = " + cpyId.ToString() + Environment.NewLine;

                // With drawingdetail false, status-60 projects are added when their id appears as
                // PrjParent_Id of a projectRELATED_Link row with Prj_IsValidate 8836 and status
                // 30.
                if (drawingdetail == false) {
                    sqlCmd += " UNION " + Environment.NewLine;
                    sqlCmd += "	select Prj_Id, Prj_Num, Prj_Fk_Pkg_Id, " + Environment.NewLine;
                    sqlCmd += "Prj_SupCpy_Id, Prj_LanguageISOCode from Project_projectPRI where Prj_IsValidate = 8836 and Prj_StatusBonita = 60 and Prj_cpy_id = " + cpyId.ToString() + Environment.NewLine;
                    sqlCmd += " and Prj_Id in " + Environment.NewLine;
                    sqlCmd += " (Select PrjParent_Id from projectRELATED_Link where Prj_IsValidate = 8836 and  Prj_StatusBonita = 30)" + Environment.NewLine;
                }

                
                // The status-40 rows are compared with the single id from the top 1 subquery, a
                // status 30 or 60 project. With drawingdetail false, that id's number contains
                // '/00/' and is excluded. With drawingdetail true, it lacks '/00/' and is the only
                // one kept. top 1 has no ORDER BY, so which matching id is used is left to the
                // server. If the subquery finds nothing, NOT IN keeps every status-40 row and IN
                // keeps none.
                if (gestDrawingStatus)
                {
                    sqlCmd += " UNION " + Environment.NewLine;
                    sqlCmd += "select Prj_Id, Prj_Num, Prj_Fk_Pkg_Id," + Environment.NewLine;
                    sqlCmd += "Prj_SupCpy_Id, Prj_LanguageISOCode from Project_projectPRI where Prj_IsValidate = 8836 and Prj_StatusBonita = 40 and Prj_cpy_id = " + cpyId.ToString() + Environment.NewLine;
                    if(drawingdetail == false)
                        sqlCmd += " and Prj_Id not in" + Environment.NewLine;
                    else
                        sqlCmd += "and Prj_Id in" + Environment.NewLine;
                    sqlCmd += "(select top 1 Prj_Id from Project_projectPRI where Prj_IsValidate = 8836 and Prj_StatusBonita in (30,60) and Prj_cpy_id = " + cpyId.ToString() + Environment.NewLine;
                    if(drawingdetail == false)      
                        sqlCmd += " and Prj_Num like '%/00/%' )  " + Environment.NewLine;
                    else
                        sqlCmd += " and Prj_Num not like '%/00/%') " + Environment.NewLine;
                }


                // Closes the derived table; its alias Prj is what the outer select, join and ORDER
                // BY refer to.
                sqlCmd += " ) Prj " + Environment.NewLine;
                sqlCmd += " join Packaging on Packaging.Pkg_Id = Prj.Prj_Fk_Pkg_Id " + Environment.NewLine;
                sqlCmd += " where packaging.Pkg_cpy_id = "+ cpyId.ToString()+ Environment.NewLine;

                // A comId of zero or below, including the default -1, leaves the
                // pkg_cpdcompositfkcpyid filter off.
                if(comId > 0)
                {
                    sqlCmd += " and packaging.pkg_cpdcompositfkcpyid = "+ comId.ToString() + Environment.NewLine;
                }

				sqlCmd += " and Packaging.Pkg_Isvalidate = 8836" + Environment.NewLine;
				sqlCmd += " order by prj.Prj_num " + Environment.NewLine;
                

                var projectCmd1 = cnxObject.GetCommand(sqlCmd);
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(projectCmd1, ref sp_pjData);
                sp_pjData.PrimaryKey = new System.Data.DataColumn[] { sp_pjData.Columns["Prj_Id"] };

                // Return project
                return new Project_Table(sp_pjData);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Works like GetProjectWithoutStandardWithPri but reads Project_projectPRI by default and
        /// returns the raw Prj_Project_Manager_Id. Its full set adds revision, date and price
        /// columns, and the combined condition below replaces the fixed status exclusions. Returns
        /// null on any failure.
        /// </summary>
        public static Project_Table GetProjectWithStandardWithPri(int cpyId, bool allProjectField = false, bool allProjectStatus = false, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable sp_pjData = null;
            try
            {
                string sqlCmd = "";

                if (allProjectField == true)
                {

                    sqlCmd += "select prj.Prj_Id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Project_Manager_Id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Num, prj.prj_standard,prj.Prj_Rev, prj.Prj_Is_Under_Revision, prj.Prj_Is_Frozen, prj.Prj_Rev_Date_Create, prj.Prj_Rev_Date_Freeze, prj.Prj_User_Freeze_Id, prj.Prj_Rev_Doc, prj.Prj_Rev_Note, " + Environment.NewLine;
                    sqlCmd += "prj.Prj_Weight, prj.Prj_Weight_Unit, prj.Prj_MW_Weight, prj.Prj_MW_Weight_Unit, prj.Prj_Volume, prj.Prj_Date_Create_Offer, prj.Prj_Date_Cost, prj.Prj_Date_Begin_Project, prj.Prj_Date_End_Project, prj.Prj_Price_Cost, " + Environment.NewLine;
                    sqlCmd += "prj.Prj_Quantity_1, prj.Prj_Quantity_2, prj.Prj_Quantity_3, prj.Prj_Currency_Id," + Environment.NewLine;
                    sqlCmd += "Prj_Is_Color, Prj_Is_Finished, Prj_Is_Breaked, Prj_Is_Closed, Prj_Is_Cancelled," + Environment.NewLine;
                    sqlCmd += "Prj_Image_Pjo_Filename, Prj_Plan_Pjo_Filename, Prj_Print_Pjo_Filename, " + Environment.NewLine;
                    sqlCmd += "Prj_Fk_Pjo_Symbol_FileName, " + Environment.NewLine;
                    sqlCmd += "prj.Prj_SupplierReference, prj.Prj_SupCpy_id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Description1, prj.Prj_Description2, prj.Prj_Description3, prj.Prj_Note " + Environment.NewLine;


                }
                else
                {

                    sqlCmd += "select prj.Prj_Id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Project_Manager_Id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Num," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Weight, prj.Prj_Weight_Unit, prj.Prj_MW_Weight, prj.Prj_MW_Weight_Unit, prj.Prj_Volume, " + Environment.NewLine;
                    sqlCmd += "prj.Prj_Quantity_1, prj.Prj_Quantity_2, prj.Prj_Quantity_3, prj.Prj_Currency_Id," + Environment.NewLine;
                    sqlCmd += "Prj_Image_Pjo_Filename, Prj_Plan_Pjo_Filename, Prj_Print_Pjo_Filename, " + Environment.NewLine;
                    sqlCmd += "Prj_Fk_Pjo_Symbol_FileName, " + Environment.NewLine;
                    sqlCmd += "prj.Prj_SupCpy_id," + Environment.NewLine;
                    sqlCmd += "prj.Prj_Description1 " + Environment.NewLine;

                }

                if (allProjectStatus == false)
                {
                    sqlCmd += " from Project_projectPRI prj" + Environment.NewLine;
                }
                else
                {
                    // The process branch adds eight columns, among them Prj_StatusBonita and
                    // prj_fk_pkg_id, which the default list does not return.
                    sqlCmd += ", prj.Prj_StatusGeneric_Level1_Id, prj.Prj_StatusGeneric_Level2_Id, prj.Prj_Status_Project_Id, prj.Prj_Simulation_Step, prj.Prj_StatusBonita, prj.prj_fk_dev_id, prj.prj_develappement, prj.prj_fk_pkg_id " + Environment.NewLine;

                    sqlCmd += " from Project_projectPROCESS prj" + Environment.NewLine;
                }

                sqlCmd += " where prj.Prj_isstock <> 8993" + Environment.NewLine;
                sqlCmd += " and prj.Prj_cpy_id = " + cpyId.ToString() + Environment.NewLine;

                // A row passes when any of four cases holds: prj_standard 8836 with status 20;
                // prj_standard 8993 with status 20 and Prj_Fk_Cfgpackaging_Id other than 200000;
                // prj_standard 8993 with status 40; or Prj_IsTemplate 8836 with Prj_IsValidate
                // 8993. Only the last case leaves the status open, so it is the only one the
                // status-60 exclusion below can still trim.
                sqlCmd += " and ((prj.Prj_standard = 8836 and prj.Prj_StatusBonita = 20) or (prj.Prj_standard = 8993 and prj.Prj_StatusBonita = 20 and prj.Prj_Fk_Cfgpackaging_Id <> 200000) or (prj.Prj_standard = 8993 and prj.Prj_StatusBonita = 40) or (prj.Prj_IsTemplate = 8836 and prj.Prj_IsValidate = 8993))" + Environment.NewLine;

                //ARCHIVED   
                sqlCmd += " and prj.Prj_StatusBonita <> 60 " + Environment.NewLine;
                sqlCmd += " order by prj.Prj_num " + Environment.NewLine;



                var projectCmd1 = cnxObject.GetCommand(sqlCmd);
                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(projectCmd1, ref sp_pjData);
                sp_pjData.PrimaryKey = new System.Data.DataColumn[] { sp_pjData.Columns["Prj_Id"] };


                // Return project
                return new Project_Table(sp_pjData);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns every column of the simple view for the current company's projects whose
        /// Prj_Fk_Bkg_Id is neither NULL nor 0, after the common status, template and
        /// Prj_Fk_Cfgpackaging_ID filters. There is no handler, so errors from GetSP reach the
        /// caller.
        /// </summary>
        public static Project_Table GetWithBookingWithoutStandardWithPri()
        {


            #region SQL command
            string sql =
                        @"   select prj.*
                    FROM Project_projectSIMPLE prj
                    where prj.Prj_cpy_ID = @cpyId
                    and prj.Prj_Fk_Cfgpackaging_ID<>200000
                    and prj.Prj_StatusBonita <> 60 and prj.Prj_StatusBonita <>20
                    and Prj_IsTemplate != 8836
                    and (prj.Prj_Fk_Bkg_Id is not null and prj.Prj_Fk_Bkg_Id !=0)
                    order by prj.Prj_num
            ";
            #endregion

            // The array lists each parameter name followed by its value; the company comes from
            // CurrentCompany.ID, not from an argument.
            object[] prms = new object[] {"@cpyId", CurrentCompany.ID};

            return new Project_Table(ConnexionManager.PlmMain.GetSP(ref _dataAdapter, sql, prms));
        }


        /// <summary>
        /// With a null or empty cntId, returns the current company's projects after the common
        /// filters. Otherwise the inner join keeps only projects with at least one packaging that
        /// has Pkg_isvalidate 8836 and Pkg_isOpen other than 8836. That packaging must also have
        /// Pkg_Fk_Bkg_Id or pkg_fksentto_id set, plus stocksearch_advanced rows with positive
        /// quantity whose outgoing container is cntId.
        /// </summary>
        public static Project_Table GetWithShipmentWithoutStandardWithPri(string cntId)
        {
            #region SQL command
            string sql = @"select prj.*
                        FROM Project_projectSIMPLE prj " + Environment.NewLine;

            // The join and the @Cntid entry must stay in step. The parameter array below is chosen
            // by the same IsNullOrEmpty test, so changing one test without the other leaves @Cntid
            // either unbound or unused.
            if (!string.IsNullOrEmpty(cntId)){
                 sql += "   join " + Environment.NewLine;
                 sql += "   ( " + Environment.NewLine;
                 sql += "   select distinct Pkg_Fk_Prj_Id from Packaging" + Environment.NewLine;
                 sql += "   where (Packaging.Pkg_Fk_Bkg_Id is not null or packaging.pkg_fksentto_id is not null)" + Environment.NewLine;
                 sql += "   and Packaging.Pkg_isOpen <> 8836" + Environment.NewLine;
                 sql += "   and exists (select stm_id from stocksearch_advanced where stm_pkgid = Pkg_id and stm_qty > 0 and Stm_CntContainerOut_Id = @Cntid and packaging.pkg_isvalidate = 8836)" + Environment.NewLine;
                 // DISTINCT on Pkg_Fk_Prj_Id yields one row per project, so a project with several
                 // matching packagings is not repeated by the join.
                 sql += "   ) PkgFinal on PkgFinal.Pkg_Fk_Prj_Id = prj_id" + Environment.NewLine;
                 
            }


            sql += @"    where prj.Prj_cpy_ID = @cpyId 
                        and prj.Prj_Fk_Cfgpackaging_ID<>200000 
                        and prj.Prj_StatusBonita <> 60 and prj.Prj_StatusBonita <>20
                        and Prj_IsTemplate != 8836
                     order by prj.Prj_num
            ";
            #endregion

            if (string.IsNullOrEmpty(cntId))
            {
               
                return new Project_Table(ConnexionManager.PlmMain.GetSP(ref _dataAdapter, sql, new object[] { "@cpyId", CurrentCompany.ID  }));
            }
            else
            {
                return new Project_Table(ConnexionManager.PlmMain.GetSP(ref _dataAdapter, sql, new object[] { "@cpyId", CurrentCompany.ID, "@Cntid", cntId }));
            }
        }


        /// <summary>
        /// Follows the same pattern as the shipment query but for the incoming side. It keeps
        /// packagings with a NULL Pkg_Fk_Bkg_Id, Pkg_isOpen 8836 and pkg_isvalidate 8836, with
        /// positive stock whose incoming container is cntId. A null or empty cntId skips the join.
        /// </summary>
        public static Project_Table GetWithPackageWithoutStandardWithPri(string cntId)
        {
            #region SQL command
            string sql = @"select prj.*
                        FROM Project_projectSIMPLE prj" + Environment.NewLine;

            if (!string.IsNullOrEmpty(cntId))
            {
                sql += "   join" + Environment.NewLine;
                sql += "  (" + Environment.NewLine;
                sql += "select distinct Pkg_Fk_Prj_Id from packaging" + Environment.NewLine;
                sql += "where Packaging.Pkg_Fk_Bkg_Id is null" + Environment.NewLine;
                sql += "and Packaging.Pkg_isOpen = 8836" + Environment.NewLine;
                sql += "and exists (select stm_id from stocksearch_advanced where stm_pkgid = pkg_id and stm_qty > 0 and Stm_CntContainerIn_Id = @Cntid and packaging.pkg_isvalidate = 8836)" + Environment.NewLine;
                sql += "   ) PkgFinal on PkgFinal.Pkg_Fk_Prj_Id = prj_id" + Environment.NewLine;


            }


            sql += @"    where prj.Prj_cpy_ID = @cpyId
                        and prj.Prj_Fk_Cfgpackaging_ID<>200000
                        and prj.Prj_StatusBonita <> 60 and prj.Prj_StatusBonita <>20
                        and Prj_IsTemplate != 8836
                     order by prj.Prj_num
            ";
            #endregion

            if (string.IsNullOrEmpty(cntId))
            {

                return new Project_Table(ConnexionManager.PlmMain.GetSP(ref _dataAdapter, sql, new object[] { "@cpyId", CurrentCompany.ID }));
            }
            else
            {
                return new Project_Table(ConnexionManager.PlmMain.GetSP(ref _dataAdapter, sql, new object[] { "@cpyId", CurrentCompany.ID, "@Cntid", cntId }));
            }
        }

        public static Project_Table GetByCntIdWithoutStandard(string cntId)
        {
            #region SQL command
            string sql = 
                        @"select prj.*
                    FROM Project_projectSIMPLE prj 
                    where prj.Prj_cpy_ID = @cpyId 
                    and prj.Prj_Fk_Cfgpackaging_ID<>200000 
                    and prj.Prj_StatusBonita <> 60 and prj.Prj_StatusBonita <>20
                    and Prj_IsTemplate != 8836
                    and (prj.Prj_Fk_Cnt_ID_From = @Cntid or prj.Prj_Fk_Crp_ID = @Cntid)
                    order by prj.Prj_num
            ";
            #endregion

            return new Project_Table(ConnexionManager.PlmMain.GetSP(ref _dataAdapter, sql, new object[] { "@cpyId", CurrentCompany.ID, "@Cntid", cntId }));
        }

        /// <summary>
        /// Returns every column of Project_projectPRI for the current company, plus the weight and
        /// volume columns named a second time. prj_standard &lt;&gt; 8993 also drops rows whose
        /// prj_standard is NULL.
        /// </summary>
        public static Project_Table GetByCompanyWithPartWeight()
        {
            #region SQL command
            string sql =
                        @"select *, prj.prj_weight, prj.Prj_Weight_Unit, prj.Prj_MW_Weight, prj.prj_MW_Weight_Unit, Prj_Volume
                    FROM Project_projectPRI prj 
                    where prj.Prj_cpy_ID = @cpyId 
                    and prj.Prj_standard <> 8993
                    order by prj.Prj_num
            ";
            #endregion

            return new Project_Table(ConnexionManager.PlmMain.GetSP(ref _dataAdapter, sql, new object[] { "@cpyId", CurrentCompany.ID }));
        }

        /// <summary>
        /// Returns only Prj_Id and Prj_Num of the current company's projects that pass the filters
        /// below, unordered and without a primary key. Both parameters are bound as Int32 through
        /// AddParameter instead of a name-value array. The catch rethrows, so failures reach the
        /// caller instead of yielding null.
        /// </summary>
        public static Project_Table GetForImport(int iNoImport)
        {
            try
            {
                #region CMD
                string sqlCmd = "";
                

                sqlCmd = "Select Prj_Id,Prj_Num from Project_projectSIMPLE prj" + Environment.NewLine;

                sqlCmd += " Where prj.Prj_cpy_ID = @cpyId" + Environment.NewLine;
                sqlCmd += " and Prj_IsTemplate != 8836 " + Environment.NewLine;
                sqlCmd += " and Prj_Fk_Cfgpackaging_ID != 200000 " + Environment.NewLine;
                sqlCmd += " and Prj_isStock != 8993 " + Environment.NewLine;
                // NOT IN (60,20,-1) packs into one test the three status exclusions that the
                // earlier methods write as separate <> comparisons; a NULL status is dropped here
                // too.
                sqlCmd += " and Prj_StatusBonita not in (60,20,-1)" + Environment.NewLine;
                // A project with Prj_No_Import NULL is kept whatever iNoImport is; otherwise its
                // value must equal iNoImport exactly.
                sqlCmd += " and (prj.Prj_No_Import = @iNoImport or Prj_No_Import is null)" + Environment.NewLine;
                #endregion

               
                var projectCmd1 = ConnexionManager.PlmMain.GetCommand(sqlCmd);
                ConnexionManager.PlmMain.AddParameter(projectCmd1, "@iNoImport", System.Data.DbType.Int32, iNoImport);
                ConnexionManager.PlmMain.AddParameter(projectCmd1, "@cpyId", System.Data.DbType.Int32, CurrentCompany.ID);
                SP_DataTable sp_pjData = null;
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(projectCmd1, ref sp_pjData, false, false);


                // Return project
                return new Project_Table(sp_pjData);
            }
            catch
            {
                throw;
            }
        }


    }
}
