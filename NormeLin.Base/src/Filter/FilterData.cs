/*
 * Builds the SQL behind each filter data source and returns its rows as a DbDataReader opened
 * through ConnexionManager.PlmMain. GetDataReader dispatches a FilterDataType to one private
 * builder per type, and GetTable maps the same enum to a table name resource. Each builder
 * assembles its SQL string piece by piece, usually as a chain of common table expressions, and
 * some of them add company or permission restrictions only when cpyId is positive. Most builders
 * pass the finished text through string.Format with cpyId, so any "{0}" becomes the company id and
 * any other brace in the SQL text would be read as a format item. GetCarriagesPackages reads its
 * query into a data table instead and groups package ids under each carriage id.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Messagerie;
using NormeLin.Base.Properties;
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using NormeLin.Base.Link;
using NormeLin.Base.Project;

namespace NormeLin.Base.Filter
{
    public static partial class FilterData
    {
        /// <summary>
        /// Dispatches to one query builder per data type. Material, Profile, Treatment, Painting
        /// and Customer take no company id, so cpyId has no effect for them. Values that GetTable
        /// handles but this switch does not, such as NULL, Period, the Feedback types and
        /// ProcessingMonitorMan, reach the default branch and throw ArgumentOutOfRangeException;
        /// the resource text passed to it is the exception's single string argument, which is its
        /// parameter name.
        /// </summary>
        public static DbDataReader GetDataReader(FilterDataType data, int cpyId)
        {
            switch (data)
            {
                case FilterDataType.Drawing:
                    return GetDrawingDataReader(cpyId);
                case FilterDataType.GrpFab:
                    return GetGrpFabDataReader(cpyId);
                case FilterDataType.Job:
                    return GetJobDataReader(cpyId);
                case FilterDataType.Material:
                    return GetMaterialDataReader();
                case FilterDataType.Mef:
                    return GetMefDataReader(cpyId);
                case FilterDataType.Phase:
                    return GetPhaseDataReader(cpyId);
                case FilterDataType.Profile:
                    return GetProfileDataReader();
                case FilterDataType.Project:
                    return GetProjectDataReader(cpyId);
                case FilterDataType.Workstation:
                    // Workstation is served by the site query, which keeps sites tied to
                    // workstation jobs.
                    return GetSiteDataReader(cpyId);
                case FilterDataType.Carriage:
                    return GetCarriageDataReader(cpyId);
                case FilterDataType.Shipment:
                    return GetShipmentDataReader(cpyId);
                case FilterDataType.Assembly:
                    return GetAssemblyDataReader(cpyId);
                case FilterDataType.Part:
                    return GetPartDataReader(cpyId);
                case FilterDataType.Contract:
                    return GetContractDataReader(cpyId);
                case FilterDataType.Treatment:
                    // Treatment is served by the zinc query, which keeps only surface treatments
                    // registered in the zinc sector.
                    return GetZincDataReader();
                case FilterDataType.Painting:
                    return GetPaintingDataReader();
                case FilterDataType.Employee:
                    return GetEmployeeDataReader(cpyId);
                case FilterDataType.Customer:
                    return GetCustomerDataReader();
                case FilterDataType.Transmittal:
                    return GetTransmittalDataReader(cpyId);
                    case FilterDataType.Package:
                    return GetPackageDataReader(cpyId);
                case FilterDataType.StockOrder:
                    return GetStockOrderDataReader(cpyId);
                case FilterDataType.Supplier:
                    return GetSupplierDataReader(cpyId);
                case FilterDataType.StockPurchaseRequest:
                    return GetStockPurchaseRequestDataReader(cpyId);
                default:
                    throw new ArgumentOutOfRangeException(Resources.Err_bad_datatype);
            }
        }
        

        /// <summary>
        /// Returns the table name resource for a filter type. Unlike GetDataReader it never throws:
        /// NULL yields an empty string and any unlisted value yields null, so callers must handle
        /// both cases. The three Feedback types reuse the project, profile and part table names.
        /// </summary>
        public static string GetTable(FilterDataType data)
        {
            switch (data)
            {
                case FilterDataType.Drawing:
                    return Resources.Tab_drawings;
                case FilterDataType.GrpFab:
                    return Resources.Tab_worksets;
                case FilterDataType.Job:
                    return Resources.Tab_jobs;
                case FilterDataType.Material:
                    return Resources.Tab_materials;
                case FilterDataType.Mef:
                    return Resources.Tab_ebomtypes;
                case FilterDataType.NULL:
                    return "";
                // Period has no single table. Its result is Tab_fromtodate followed by two
                // key=value pairs separated by ";", namely Tab_from=Tab_bgin and Tab_to=Tab_end,
                // with each part read from resources.
                case FilterDataType.Period:
                    return Resources.Tab_fromtodate +
                           Resources.Tab_from+"="+Resources.Tab_bgin+ 
                           ";" +
                           Resources.Tab_to+"="+Resources.Tab_end;
                case FilterDataType.Phase:
                    return Resources.Tab_phases;
                case FilterDataType.Profile:
                    return Resources.Tab_profiles;
                case FilterDataType.Project:
                    return Resources.Tab_projects;
                case FilterDataType.Workstation:
                    return Resources.Tab_sites;
                case FilterDataType.Carriage:
                    return Resources.Tab_carriages;
                case FilterDataType.Package:
                    return Resources.Tab_packages;
                case FilterDataType.Shipment:
                    return Resources.Tab_shipments;
                case FilterDataType.Assembly:
                    return Resources.Tab_assemblys;
                case FilterDataType.Part:
                    return Resources.Tab_parts;
                case FilterDataType.Contract:
                    return Resources.Tab_contracts;
                case FilterDataType.Treatment:
                    return Resources.Tab_surfaceTreatments;
                case FilterDataType.Painting:
                    return Resources.Tab_paintings;
                case FilterDataType.Employee:
                    return Resources.Tab_employees;
                case FilterDataType.Customer:
                    return Resources.Tab_customers;
                case FilterDataType.FeedbackProject:
                    return Resources.Tab_projects;
                case FilterDataType.FeedbackProfile:
                    return Resources.Tab_profiles;
                case FilterDataType.FeedbackPart:
                    return Resources.Tab_parts;
                case FilterDataType.Transmittal:
                    return Resources.Tab_transmittals;
                case FilterDataType.StockOrder:
                    return Resources.Tab_stockOrders;
                case FilterDataType.Supplier:
                    return Resources.Tab_suppliers;
                case FilterDataType.StockPurchaseRequest:
                    return Resources.Tab_stockPurchaseRequests;
                case FilterDataType.ProcessingMonitorMan:
                    return Resources.Tab_processing_monitor;
                default:
                    // Unlisted enum values come back as null rather than as an exception.
                    return null;
            }
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table des packages
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetPackageDataReader(int cpyId = 0)
        {
            // Pkg holds every package row, and the later CTEs derive carriage information from
            // storage transfers and from the carriages table. The final select starts from Pkg, so
            // the number of packages bounds the result before any permission join filters it.
            string sql = "";
            sql += "WITH " + Environment.NewLine;
            sql += "Pkg as" + Environment.NewLine;
            sql += "\t (SELECT  * FROM [TABLES_PACKAGES]" + Environment.NewLine;
            sql += "\t ),  " + Environment.NewLine;
            // tbl_stp keeps transfers whose source is a package and whose destination is not a
            // package.
            sql += "tbl_stp as  (SELECT sto_source, sto_dest   FROM TABLES_STORAGE_TRANSFERS WHERE sto_source IN (SELECT pkg_Ident FROM Pkg) and sto_dest NOT IN (SELECT pkg_Ident FROM Pkg)), " + Environment.NewLine;
            sql += "carr AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            sql += "        SELECT * FROM [TABLES_CARRIAGES]" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            sql += "," + Environment.NewLine;
            sql += "carr_attached AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // carr_attached keeps carriages with a NULL car_label, each paired with the label of
            // its carriage type. The inner join drops any carriage whose car_type has no matching
            // type row.
            sql += "        SELECT carr.car_type, label, carriage_keynb, carriage_ident FROM carr JOIN [TABLES_CARTYPES]  ON carr.car_type = [TABLES_CARTYPES].car_typ_ident WHERE carr.car_label IS NULL" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            sql += "," + Environment.NewLine;
            sql += "plop AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // plop turns each tbl_stp transfer into a pair: the transfer destination becomes
            // "source" and the package id becomes "dest". carr_joined then matches "dest" against
            // carriage_ident.
            sql += "        SELECT tbl_stp.sto_dest as source, pkg_Ident as dest FROM tbl_stp JOIN Pkg ON tbl_stp.sto_source = Pkg.pkg_Ident" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            sql += "," + Environment.NewLine;
            sql += "car_all AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // car_all exposes the descriptive carriage columns, with lg renamed probable_length,
            // keyed by car_keynb for the join from Pkg.car_keynb.
            sql += "        SELECT frame, openside_sys, ral, car_coding, dimensions, upper_surface,  intermediate_individual_packaging, final_individual_packaging, lg AS probable_length," + Environment.NewLine;
            sql += "        packag_type, car_polar, deflector, car_keynb FROM carr" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            sql += "," + Environment.NewLine;
            sql += "carr_joined AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            sql += "        SELECT source, car_type, label, carriage_keynb, carriage_ident FROM plop JOIN carr_attached ON plop.dest = carr_attached.carriage_ident" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            // Both joins are LEFT joins, so every package row survives. The carriage columns are
            // NULL when Pkg.car_keynb matches no carriage or when no transfer matches. The key_nb
            // alias exists so that ORDER BY can use it.
            sql += "SELECT Pkg.pkg_keynb as key_nb, frame, openside_sys, ral, car_coding, dimensions, upper_surface, packag_type, intermediate_individual_packaging,final_individual_packaging, probable_length," + Environment.NewLine;
            sql += "car_polar, deflector, Pkg.*, car_all.car_keynb, carr_joined.*, pkg_ident FROM  Pkg  LEFT OUTER JOIN carr_joined ON carr_joined.source = Pkg.pkg_Ident LEFT JOIN car_all ON Pkg.car_keynb = car_all.car_keynb " + Environment.NewLine;
            // Only a positive cpyId adds the permission filter; with 0 or a negative value all
            // packages are returned. These inner joins are appended after the LEFT JOINs and
            // before ORDER BY, so ORDER BY must stay the last clause.
            if (cpyId > 0)
            {
                // The permission row must reference the package, carry the fixed type, sector and
                // category codes, and not be marked deleted. Its workgroup must be the package's
                // company, or cpyId when the package company is 0. For example, pkg_company 0 with
                // cpyId 5 requires ace_wrk = 5, while pkg_company 3 requires ace_wrk = 3 whatever
                // cpyId is.
                sql += "  JOIN [RESSOURCES_PERMISSIONS] ON (res_res = Pkg.pkg_ident AND ace_typ = 37 AND ace_sec = 27 AND ace_delete != 'Y') AND (ace_wrk = (CASE WHEN Pkg.pkg_company != 0 THEN Pkg.pkg_company ELSE " + cpyId + " END)) and ace_cat = 253" + Environment.NewLine;
                sql += "  JOIN [SECURITY_MEMBERSHIPS] ON (mbs_dest = ace_sbj AND" + Environment.NewLine;
                sql += "                              (( ace_mod = 2 AND mbs_from IN (SELECT wug_usr FROM [SECURITY_USER_MEMBERSHIPS] WHERE wug_usr = mbs_from AND wug_wrk = " + cpyId + " )) OR" + Environment.NewLine;
                // Mode 2 grants access through users who are members of the cpyId workgroup; mode
                // 1 grants it only to the current user, whose id is written into the SQL text.
                sql += "                               (ace_mod = 1 AND mbs_from = " + CurrentUser.ID + ")))" + Environment.NewLine;
            }

            sql += "ORDER BY key_nb" + Environment.NewLine;

            // The text has no "{0}" placeholder because cpyId is concatenated directly, so
            // string.Format leaves it unchanged as long as the SQL contains no braces.
            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }
        /// <summary>
        /// Retourne un dictionnaire contenant les indentifiants des packages pour chaque carriage
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static Dictionary<int, HashSet<int>> GetCarriagesPackages(int cpyId)
        {
            SP_DataTable dt = null;
            DbCommand cmd = null;
            Dictionary<int, HashSet<int>> result = null;
            // The tmp CTE depends on cpyId. With a positive id it keeps transfers from packages to
            // carriages that belong to that company or to company 0. Otherwise it keeps every
            // transfer.
            string sql = "WITH\n";
            if(cpyId > 0)
            {
                sql += " tmp AS (SELECT sto_source, sto_dest FROM [TABLES_STORAGE_TRANSFERS] WHERE sto_dest IN (SELECT carriage_ident FROM[TABLES_CARRIAGES] WHERE car_company in ({0}, 0)) AND sto_source" + Environment.NewLine;
                sql += "\t   IN (SELECT pkg_ident FROM[TABLES_PACKAGES] WHERE pkg_company in ({0}, 0)))," + Environment.NewLine;
            }
            else
            {
                sql += " tmp AS (SELECT sto_source, sto_dest FROM [TABLES_STORAGE_TRANSFERS])," + Environment.NewLine;
            }
            // MAIN right-joins packages to carriages in one of two ways. If pkg_sys is true, the
            // package's carriage column must equal the carriage id and both companies must be
            // cpyId or 0. If pkg_sys is false, the pair must appear in tmp. AND binds tighter than
            // OR, so the company test applies only to the first case. When cpyId is 0 the test
            // becomes "in (0, 0)" and keeps company 0 alone.
            sql += "MAIN AS(SELECT pkg_ident, carriage_ident FROM [TABLES_PACKAGES] RIGHT JOIN[TABLES_CARRIAGES] ON(pkg_sys IS TRUE AND" + Environment.NewLine;
            sql += "                                                                                   carriage_ident = carriage)" + Environment.NewLine;
            sql += "                                                                                                        WHERE pkg_company in ({0}, 0) AND car_company in (0, {0}) OR" + Environment.NewLine;
            sql += "(pkg_sys = FALSE AND carriage_ident IN(SELECT sto_dest FROM tmp) AND pkg_ident IN(SELECT sto_source FROM tmp)))" + Environment.NewLine;
            // The grouping loop below depends on rows arriving sorted by carriage_ident.
            sql += "SELECT * FROM MAIN ORDER BY carriage_ident";

            // string.Format replaces every "{0}" in both CTEs with cpyId. When cpyId is 0, the
            // placeholders left in MAIN become 0.
            cmd = ConnexionManager.PlmMain.GetCommand(string.Format(sql, cpyId));
            // The adapter fills dt through the ref parameter. dt starts as null, so the check
            // below also covers the case where no table is produced.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            // With no table or no rows the method returns null, not an empty dictionary.
            if (dt != null && dt.Rows.Count > 0)
            {
                result = new Dictionary<int, HashSet<int>>();
                // -1 acts as a "no carriage yet" sentinel, so the first row always starts a new
                // set, provided no carriage id is -1.
                int carriageId = -1;
                foreach (DataRow row in dt.Rows)
                {
                    int packageId = row["pkg_ident"].ToInt32(0);
                    int carId = row["carriage_ident"].ToInt32(0);
                    // A new set starts whenever the carriage id changes. For rows (4,10), (4,11),
                    // (7,12) as (carriage, package), the result is {4:{10,11}, 7:{12}}. Without
                    // the ORDER BY, a carriage that reappeared later would have its set replaced
                    // by a new one.
                    if (carriageId != carId)
                    {
                        result[carId] = new HashSet<int> { packageId };

                    }
                    else
                    {
                        // HashSet.Add ignores a package id already present for the carriage, so
                        // duplicate rows collapse.
                        result[carId].Add(packageId);
                    }

                    carriageId = carId;
                }
            }


            return result;
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table des dessins
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetDrawingDataReader(int cpyId = 0)
        {
            // Requête pour la table graduée des dessins
            string sql = "";
            // tmp joins drawings to their site on site and company, keeping drawings that are not
            // deleted and have no virtual site. Every later CTE and union branch is built from
            // tmp, tmp2 or the drawings table.
            sql += "WITH" + Environment.NewLine;
            sql += "    tmp AS " + Environment.NewLine;
            sql += "         ( " + Environment.NewLine;
            sql += "            SELECT * FROM [TABLES_SITES] JOIN [TABLES_DRAWINGS] ON dwg_site = sit_site AND dwg_company = sit_company WHERE dwg_delete = 'N' AND dwg_virtual_site IS NULL" + Environment.NewLine;
            sql += "         )  " + Environment.NewLine;
            sql += ", tmp2 AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // tmp2 keeps site, title and reference where virtual_site is true, filtered by HAVING
            // on a NULL reference.
            sql += "        SELECT site, title, reference FROM [TABLES_SITES] JOIN [TABLES_DRAWINGS] ON(virtual_site IS TRUE AND sit_site = site_ident) HAVING reference IS NULL" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            sql += ", tmp3 AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // tmp3 repeats tmp rows whose drawing has a reference equal to soc2743_dwg.
            sql += "        SELECT tmp.* FROM tmp JOIN [TABLES_DRAWINGS] ON ( reference = soc2743_dwg)" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            sql += ", tmp4 AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // tmp4 joins tmp2 rows to drawings whose soc2743_dwg equals the tmp2 title.
            sql += "        SELECT * FROM tmp2 JOIN [TABLES_DRAWINGS] ON(title = soc2743_dwg)" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            sql += ", tmp5 AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // tmp5 keeps the drawing key as dwg_epdm_keynb together with soc2743_dwg, reference
            // and company, for matching against site titles in the third union branch.
            sql += "        SELECT tmp.dwg_keynb as dwg_epdm_keynb, tmp.soc2743_dwg, reference, dwg_company FROM tmp JOIN [TABLES_DRAWINGS] ON (soc2743_dwg = reference)" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            sql += ", tmp6 AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // tmp6 combines tmp4 with the tmp row sharing the same title, using the tmp title as
            // soc2743_site.
            sql += "        SELECT tmp4.dwg_keynb as drawing_epdm_keynb,  tmp4.soc2743_dwg, tmp.title as soc2743_site, tmp4.site, tmp4.title, tmp.reference, tmp4.dwg_company" + Environment.NewLine;
            sql += "     FROM tmp2 JOIN tmp4 ON tmp2.title = tmp4.soc2743_dwg JOIN tmp ON tmp2.title = tmp.title)" + Environment.NewLine;
            // UNION takes its column names from the first branch (tmp) and removes duplicate rows.
            // This is why the tmp5 branch aliases its columns to dwg_keynb, dwg_site and the rest.
            // Every branch must return the same number of columns in a compatible order, so a
            // change to tmp's select list affects all four branches.
            sql += "SELECT * FROM tmp UNION" + Environment.NewLine;
            sql += "SELECT * FROM tmp3 UNION" + Environment.NewLine;
            sql += "SELECT siteww.dwg_epdm_keynb as dwg_keynb, siteww.soc2743_dwg, tmp.title as soc2743_site, siteww.site as dwg_site, tmp.title as sit_title, siteww.reference as dwg_reference, siteww.dwg_company as dwg_company" + Environment.NewLine;
            sql += "FROM tmp5 as siteww JOIN tmp ON siteww.reference = tmp.title UNION" + Environment.NewLine;
            sql += "SELECT * FROM tmp6";

            // The SQL has no "{0}", so cpyId does not change the query.
            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de programme de montage
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetAssemblyDataReader(int cpyId = 0)
        {
            // Requête pour la table graduée des montages
            string sql = "";
            // The assembly query starts from assembly jobs and then attaches a work job and that
            // job's site.
            sql += "WITH" + Environment.NewLine;
            sql += "    g_mtg AS" + Environment.NewLine;
            sql += "            (SELECT" + Environment.NewLine;
            // The key and label are duplicated under assembly_keynb and assembly_label ahead of
            // jb2.*, so the final select can rely on those names.
            sql += "                jb2.job_keynb AS assembly_keynb," + Environment.NewLine;
            sql += "                jb2.job_label AS assembly_label," + Environment.NewLine;
            sql += "                jb2.* FROM [TABLES_JOBS] AS jb2 WHERE job_type=" + (int)Job_type.Assembly + " AND job_delete='N'";
            // With a positive cpyId, the supplier condition is added inside g_mtg before its
            // closing parenthesis, which is appended next. Its "{0}" is filled by string.Format at
            // the end.
            if (cpyId > 0)
                sql += " AND job_supplier={0}";

            sql += ")," + Environment.NewLine;
            sql += " r_supp AS (SELECT wrk_wrk, wrk_label FROM [TABLES_WORKSHOPS])" + Environment.NewLine;
            sql += ", r_work AS (SELECT * FROM [TABLES_JOBS] WHERE job_type = 18)" + Environment.NewLine;
            // site keeps sites that are not deleted and whose company is a workshop; the inner
            // join drops sites without a workshop.
            sql += ", site as (SELECT sit_ident, sit_label, wrk_wrk, site FROM [TABLES_SITES] JOIN r_supp ON r_supp.wrk_wrk = sit_company WHERE sit_delete = 'N')" + Environment.NewLine;
            sql += ", site_joined AS " + Environment.NewLine;
            sql += " (SELECT " + Environment.NewLine;
            sql += " site.sit_ident as site_keynb," + Environment.NewLine;
            sql += " site.site as site_labelcss," + Environment.NewLine;
            sql += " * FROM site" + Environment.NewLine;
            sql += " LEFT JOIN r_supp ON r_supp.wrk_wrk = site.wrk_wrk" + Environment.NewLine;
            sql += " LEFT JOIN [TABLES_WORKSHOPS] ON r_supp.wrk_wrk = jot_unito" + Environment.NewLine;
            sql += " )" + Environment.NewLine;
            // Assemblies are LEFT-joined to jobs whose job_instal equals the assembly key and then
            // to the site of that job, so an assembly may appear once per matching job or with
            // NULL site columns. Only assemblies in a zone used by some non-deleted site are kept.
            // Rows are ordered by site key and capped at 1000000 by LIMIT.
            sql += "     SELECT site_joined.*, g_mtg.*, r_work.job_instal FROM g_mtg LEFT JOIN [TABLES_JOBS] as r_work ON g_mtg.assembly_keynb = r_work.job_instal LEFT JOIN site_joined ON r_work.jou_site = site_joined.site_keynb  WHERE g_mtg.job_zone IN(SELECT DISTINCT zone FROM[TABLES_SITES] WHERE sit_delete = 'N') ORDER BY site_joined.site_keynb LIMIT 1000000";
            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table kanban de chantier
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetShipmentDataReader(int cpyId = 0)
        {
            // Requête pour la table graduée des kanbans de chantier
            string sql = "select job_label AS shipment_label, job_delete AS shipment_delete,  jou_site AS site, job_free_date AS shipment_free_date, job_port AS railroad, job_unload AS	unloading, job_storage AS storage, jou_project as project, jou_packing as packing, job_env_step as env_step from [TABLES_JOBS] where job_type = " + (int)Job_type.ShipmentPlan;
           
            // The query selects every job of the shipment plan type under shipment-oriented
            // aliases. It has no "{0}", so cpyId does not filter it.
            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }
        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de workstation
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetSiteDataReader(int cpyId = 0)
        {
            // Requête pour la table graduée des sites
            string sql = "";
            sql += "WITH " + Environment.NewLine;
            sql += " tmp AS" + Environment.NewLine;
            sql += "    (" + Environment.NewLine;
            // tmp keeps every site except those with site_type 50.
            sql += "     SELECT * FROM [TABLES_SITES] WHERE site_type != 50 " + Environment.NewLine;
            sql += "    ) " + Environment.NewLine;
            // tmp2 holds the jobs of company cpyId, so with cpyId 0 it holds the company 0 jobs.
            // No newline follows, but the next CTE begins with a comma, so the text stays valid.
            sql += ", tmp2 as (select * from [TABLES_JOBS]  where job_company = {0})";
            sql += ", tmp3 as (select * from tmp2 where job_type = " + (int)Job_type.Workstation + ")" + Environment.NewLine;
            
            
            // Each site is paired with the workstation jobs of its own company. With a positive
            // cpyId only tmp.* is selected, so this branch has the same columns as the UNION
            // branch below, which reads tmp alone. With cpyId 0 "*" also brings in the job columns
            // and no union follows.
            sql += "SELECT"+ Environment.NewLine;
            sql += "sit_ident as site_keynb," + Environment.NewLine;
	        sql += (cpyId > 0 ? "tmp.*" : "*") + Environment.NewLine;
            sql += " FROM tmp JOIN tmp2 ON tmp.sit_company = tmp2.job_company WHERE tmp2.job_type = " + (int)Job_type.Workstation + Environment.NewLine;
            // The union adds every site of the CompanyID.SP company, whether or not it has
            // workstation jobs, and UNION removes rows already returned by the first branch.
            if (cpyId > 0)
            {
                sql += " UNION SELECT " + Environment.NewLine;
                sql += "sit_ident as site_keynb," + Environment.NewLine;
                sql += "*" + Environment.NewLine;
                sql += "FROM tmp WHERE tmp.sit_company = " + (int)CompanyID.SP + Environment.NewLine;
            }
            // This ORDER BY applies to the whole result, including the union branch.
            sql += "ORDER BY site_keynb";
            
            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }
        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de carriages
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetCarriageDataReader(int cpyId = 0)
        {
            // Requête pour la table graduée des carriages
            string sql = "";
            // g_car, g_car_inter and g_car_final each read the same self-join of the carriages
            // table under three aliases. They differ only in the columns that feed the two
            // packaging outputs: g_car uses both individual packaging columns, g_car_inter uses
            // INTERMEDIATE_PACKAGING and FINAL_PACKAGING, and g_car_final combines
            // intermediate_packaging with final_individual_packaging.
            sql += "WITH" + Environment.NewLine;
            sql += "g_car AS" + Environment.NewLine;
            sql += "     ("+ Environment.NewLine;
            sql += "        SELECT car_type, frame, openside_sys, ral, lg as probable_length, car_coding, dimensions, upper_surface, packag_type, intermediate_individual_packaging, final_individual_packaging, car_polar, deflector FROM" + Environment.NewLine;
            sql += "        ("+ Environment.NewLine;
            // Only rows with a NULL car_type for both the outer alias and the car alias reach the
            // outer column list.
            sql += "             SELECT carriages.*, carr.*, car.* FROM([TABLES_CARRIAGES] AS carriages" + Environment.NewLine;
            sql += "             JOIN[TABLES_CARRIAGES] AS car ON(car.carriage = car.carriage_ident AND car.car_type IS NULL)" + Environment.NewLine;
            sql += "             JOIN[TABLES_CARRIAGES] AS carr ON(carriages.carriage_ident = carriages.carriage))" + Environment.NewLine;
            sql += "             WHERE carriages.car_type IS NULL" + Environment.NewLine;
            sql += "        ) AS carriages" + Environment.NewLine;
            sql += "     )," + Environment.NewLine;
            sql += "g_car_inter AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            sql += "        SELECT car_type, frame, openside_sys, ral, lg AS probable_length, car_coding, dimensions, upper_surface, INTERMEDIATE_PACKAGING AS intermediate_individual_packaging, FINAL_PACKAGING AS final_individual_packaging, car_polar , deflector FROM" + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            sql += "             SELECT carriages.*, carr.*, car.* FROM([TABLES_CARRIAGES] AS carriages" + Environment.NewLine;
            sql += "             JOIN[TABLES_CARRIAGES] AS car ON(car.carriage = car.carriage_ident AND car.car_type IS NULL)" + Environment.NewLine;
            sql += "             JOIN[TABLES_CARRIAGES] AS carr ON(carriages.carriage_ident = carriages.carriage))" + Environment.NewLine;
            sql += "             WHERE carriages.car_type IS NULL" + Environment.NewLine;
            sql += "        ) AS carriages" + Environment.NewLine;
            sql += "     )," + Environment.NewLine;
            sql += "g_car_final AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            sql += "        SELECT car_type, frame, openside_sys, ral, lg as probable_length, car_coding, dimensions, upper_surface, intermediate_packaging as intermediate_individual_packaging, final_individual_packaging, car_polar, deflector FROM" + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            sql += "             SELECT carriages.*, carr.*, car.* FROM([TABLES_CARRIAGES] AS carriages" + Environment.NewLine;
            sql += "             JOIN[TABLES_CARRIAGES] AS car ON(car.carriage = car.carriage_ident AND car.car_type IS NULL)" + Environment.NewLine;
            sql += "             JOIN[TABLES_CARRIAGES] AS carr ON(carriages.carriage_ident = carriages.carriage))" + Environment.NewLine;
            sql += "             WHERE carriages.car_type IS NULL" + Environment.NewLine;
            sql += "        ) AS carriages" + Environment.NewLine;
            sql += "    )" + Environment.NewLine;
            // UNION merges the three variants and drops identical rows. A carriage whose packaging
            // columns agree across the variants yields a single row, and one whose columns differ
            // yields up to three. Column names come from g_car.
            sql += "    SELECT * FROM g_car UNION" + Environment.NewLine;
            sql += "    SELECT * FROM g_car_final UNION" + Environment.NewLine;
            sql += "    SELECT * FROM g_car_inter";

            // The SQL has no "{0}", so cpyId does not change the query.
            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }
        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de phase
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetPhaseDataReader(int cpyId = 0)
        {
            // Requête pour la table graduée des phases
            string sql = "";
            sql += "WITH" + Environment.NewLine;
            sql += "g_phs AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // g_phs lists the standard resources of the phases sector.
            sql += "        SELECT res_ident, res_label FROM [RESSOURCES_RESOURCES] WHERE res_typ = " + (int)ResType.Standard + " AND res_sec = " + (int)ApplicationSector.Tables_Phases + Environment.NewLine;
            sql += "     )," + Environment.NewLine;
            sql += "g_fme AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // g_fme keeps the labels of the g_phs resources that have a row in the phases table.
            sql += "        SELECT res_label, phase FROM g_phs JOIN [TABLES_PHASES] ON(res_ident = phase)" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            // The FULL JOIN on label keeps rows from either side. phase_keynb takes res_ident, or
            // phase when res_ident is NULL. For example, resource 12 with a phase row 12 gives
            // phase_keynb 12.
            sql += "SELECT COALESCE(res_ident, phase) AS phase_keynb, * FROM g_phs FULL JOIN g_fme ON(g_phs.res_label = g_fme.res_label)";

            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de profil
        /// </summary>
        /// <returns></returns>
        private static DbDataReader GetProfileDataReader()
        {
            // Requête pour la table graduée des profils
            string sql = string.Empty;
            sql += "WITH " + Environment.NewLine;
            sql += "    prf AS " + Environment.NewLine;
            sql += "    (" + Environment.NewLine;
            // Only profiles with company 0 are read. The method takes no company id, and the text
            // is passed to GetReader without string.Format, so braces are not interpreted.
            sql += "        SELECT * FROM [TABLES_PROFILES] WHERE company = 0" + Environment.NewLine;
            sql += "    )," + Environment.NewLine;
            sql += "    m1 AS" + Environment.NewLine;
            sql += "    (" + Environment.NewLine;
            // m1 and m2 keep the profiles whose m1_profile or m2_profile, respectively, is the
            // identifier of a standard resource in the profiles sector.
            sql += "        SELECT profile_label, m1_profile FROM prf JOIN[RESSOURCES_RESOURCES] ON(res_ident = m1_profile AND res_typ = " + (int)ResType.Standard + " AND res_sec = " + (int)ApplicationSector.Tables_Profiles + ")" + Environment.NewLine;
            sql += "    )," + Environment.NewLine;
            sql += "    m2 AS" + Environment.NewLine;
            sql += "    (" + Environment.NewLine;
            sql += "        SELECT profile_label, m2_profile FROM prf JOIN[RESSOURCES_RESOURCES] ON(res_ident = m2_profile AND res_typ = " + (int)ResType.Standard + " AND res_sec = " + (int)ApplicationSector.Tables_Profiles + ")" + Environment.NewLine;
            sql += "    )" + Environment.NewLine;
            sql += "SELECT" + Environment.NewLine;
            sql += "res_ident as profile_keynb," + Environment.NewLine;
            // NULLIF(TRIM(x), '') turns blank or whitespace-only values into NULL, so COALESCE
            // skips them. For example, if m1 is spaces and m2 is "B", the name is "B", and
            // profile_label is used only when both are blank.
            sql += "COALESCE(NULLIF(TRIM(m1_profile), ''), NULLIF(TRIM(m2_profile), ''), profile_label) AS profile_name," + Environment.NewLine;
            // profile_code prefers m2 over m1, the reverse of profile_name, and is NULL when both
            // are blank.
            sql += "COALESCE(NULLIF(TRIM(m2_profile), ''), NULLIF(TRIM(m1_profile), '')) AS profile_code," + Environment.NewLine;
            // This COALESCE works on the raw values, so an empty but non-NULL m1_profile is
            // returned as is instead of falling through to m2.
            sql += "COALESCE(m1_profile, m2_profile) AS profile_label," + Environment.NewLine;
            sql += "link_1, link_2, hot_dit_galva," + Environment.NewLine;
            sql += "profile_free_line1 AS free_line_1, profile_free_line2 AS free_line_2, profile_free_line3 AS free_line_3, profile_free_line4 AS free_line_4," + Environment.NewLine;
            sql += "profile_free_line5 AS free_line_5, profile_free_line6 AS free_line_6, profile_free_line7 AS free_line_7" + Environment.NewLine;
            sql += "FROM prf" + Environment.NewLine;
            // Both FULL JOINs match on profile_label, so a label found in m1 or m2 also produces a
            // row when prf's side does not match.
            sql += "FULL JOIN m1 ON (prf.profile_label = m1.profile_label)" + Environment.NewLine;
            sql += "FULL JOIN m2 ON (prf.profile_label = m2.profile_label)";
            return ConnexionManager.PlmMain.GetReader(sql);
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de projet
        /// </summary>
        /// <param name="cpyId">L'identifiant de la société</param>
        /// <returns></returns>
        private static DbDataReader GetProjectDataReader(int cpyId = 0)
        {
            // Requête pour la table graduée des projets
            string sql = "";
            sql += "WITH " + Environment.NewLine;
            sql += "g_prj AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // g_prj lists the standard resources of the projects sector.
            sql += "        SELECT res_ident, res_label FROM [RESSOURCES_RESOURCES] WHERE res_typ = " + (int)ResType.Standard + " AND res_sec = " + (int)ApplicationSector.Tables_Projects + Environment.NewLine;
            sql += "     )," + Environment.NewLine;
            sql += "g_tabl AS" + Environment.NewLine;
            sql += "     (" + Environment.NewLine;
            // g_tabl adds the three custom project fields for the resources that have a project
            // row.
            sql += "        SELECT res_label, prj_custom1, prj_custom2, prj_custom3 FROM g_prj JOIN [TABLES_PROJECTS] ON(res_ident = prj_project)" + Environment.NewLine;
            sql += "     )" + Environment.NewLine;
            // project_keynb takes res_ident and falls back to the first non-NULL custom field, in
            // order, when res_ident is NULL on the FULL JOIN's unmatched side. The text has no
            // "{0}", so cpyId has no effect.
            sql += "SELECT COALESCE(res_ident, prj_custom1, prj_custom2, prj_custom3) AS project_keynb, * FROM g_prj FULL JOIN g_tabl ON(g_prj.res_label = g_tabl.res_label)";
            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de mef
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetMefDataReader(int cpyId = 0)
        {
            string sql = "";
            sql += "WITH" + Environment.NewLine;
            sql += "    g_wks AS" + Environment.NewLine;
            // g_wks links production rows to worksets, jobs, assemblies and workshops through
            // inner joins, so a row missing any link is dropped. It is filtered by the zone
            // condition that follows.
            sql += "        (SELECT job_label, wks.wks_ident, job_labelcss, zip.wrk_wrk, wks.wks_site, prod.trimmed_label, ass_ebomtype FROM [TABLES_PROD] as prod" + Environment.NewLine;
            sql += "            JOIN [TABLES_WORKSETS] as wks ON prod.trimmed_label = wks.wks_prod" + Environment.NewLine;
            sql += "            JOIN [TABLES_JOBS] as job ON wks.wks_job = job.job_ident" + Environment.NewLine;
            sql += "            JOIN [TABLES_ASSEMBLYS] as ass ON job.jot_assembly = ass.ass_ident" + Environment.NewLine;
            sql += "            JOIN [TABLES_WORKSHOPS] as zip ON job.jot_unito = zip.wrk_wrk" + Environment.NewLine;
            sql += "            WHERE zone IN (PRD)" + Environment.NewLine;
            sql += "        )" + Environment.NewLine;
            sql += "    , module_ind AS" + Environment.NewLine;
            // module_ind pairs modules with their production modules, keeping module types 2 and
            // 3.
            sql += "        (SELECT module_keynb, prod_mod_label FROM [TABLES_MODULES] as modu" + Environment.NewLine;
            sql += "            INNER JOIN [TABLES_PROD_MODULES] as prod ON modu.module_ident = prod.prod_mod_module" + Environment.NewLine;
            sql += "            where modu_type in (2, 3))" + Environment.NewLine;
            sql += "    , days as" + Environment.NewLine;
            // days keeps day keys strictly between the two fixed dates. The ORDER BY inside this
            // CTE does not fix the final order; only the ORDER BY wks_ident at the end does.
            sql += "        (SELECT day_keynb FROM [TABLES_DAYS] as days where days.day_day > ( to_date('2010-01-01', 'YYYY-MM-DD') )" + Environment.NewLine;
            sql += "                                                                                               AND days.day_day < ( to_date('2105-12-12', 'YYYY-MM-DD') )" + Environment.NewLine;
            sql += "                                                                                               ORDER BY days.day_day ASC" + Environment.NewLine;
            sql += "        )" + Environment.NewLine;
            // The two CROSS JOINs multiply the row counts. For example, 10 worksets, 3 modules and
            // 100 days give 3000 rows.
            sql += "SELECT * FROM g_wks" + Environment.NewLine;
            sql += "CROSS JOIN module_ind" + Environment.NewLine;
            sql += "CROSS JOIN days" + Environment.NewLine;
            sql += "ORDER BY wks_ident" + Environment.NewLine;

            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table d'autorisation de transmittal
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetTransmittalDataReader(int cpyId = 0)
        {
            string sql = "";
            sql += "WITH " + Environment.NewLine;
            sql += "tablesT AS(" + Environment.NewLine;
            sql += "SELECT * FROM [TABLES_TRANSMITTALS]" + Environment.NewLine;
            // A positive cpyId adds permission joins on the transmittals. The text mixes "{0}"
            // placeholders, filled with cpyId by string.Format, with the named parameters
            // @ressourcesAceTyp, @resSec, @keySpId, @userId and @type, which stay as written.
            if (cpyId > 0 )
            {
                // ace_wrk is compared with the CASE result built from cpyId and @keySpId, which
                // decides which workgroup's permissions apply.
                sql += "  JOIN [RESSOURCES_PERMISSIONS] ON(ace_typ = @ressourcesAceTyp AND res_res = tsl_ident AND ace_sec = @resSec AND ace_delete != 'Y') AND(ace_wrk = (CASE  WHEN {0} != @keySpId THEN {0} ELSE @keySpId END))" + Environment.NewLine;
                sql += " JOIN [SECURITY_MEMBERSHIPS] ON(mbs_dest = ace_sbj)" + Environment.NewLine;
                sql +=
                    "                                  WHERE ((ace_mod = 2 AND mbs_from IN (SELECT wug_usr FROM [SECURITY_USER_MEMBERSHIPS] WHERE wug_usr = mbs_from AND wug_wrk = {0})) OR(ace_mod = 1 AND mbs_from = @userId))" +
                    Environment.NewLine;
            }
            // The keyword depends on the branch above: when the permission block has already
            // opened a WHERE clause, the type test is added with AND, and otherwise it starts the
            // WHERE clause itself.
            sql += (cpyId > 0 ? " AND" : " WHERE") + " tsl_type = @type" + Environment.NewLine;

            sql += " )" + Environment.NewLine;
            // Each row carries @keySpId as company and tsl_keynb as key_nb ahead of the CTE
            // columns.
            sql += "SELECT @keySpId AS company, tsl_keynb AS key_nb, * FROM tablesT;" + Environment.NewLine;

            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }


        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de stock order
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetStockOrderDataReader(int cpyId = 0)
        {
            // The format string has no placeholder, so the text passes through unchanged. Every
            // purchase order is returned, with the key, delete flag and sender under
            // filter-oriented aliases, whatever cpyId is.
            string sql = string.Format(@"
                    SELECT po_keynb AS stock_order_keynb, po_sys, po_delete AS stock_order_delete, po_from as supplier, po_to,* FROM [TABLES_PURCHASE_ORDERS]
                ", 27);
            return ConnexionManager.PlmMain.GetReader(sql);
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de supplier
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetSupplierDataReader(int cpyId = 0)
        {
            // Every workshop is returned, with wrk_wrk also exposed as supplier. cpyId is not
            // used.
            string sql = @"
                SELECT wrk_wrk AS supplier, * FROM [TABLES_WORKSHOPS];
            ";

            return ConnexionManager.PlmMain.GetReader(sql);
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table de stock purchase request
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetStockPurchaseRequestDataReader(int cpyId = 0)
        {
            // The format string has no placeholder, so every purchase request is returned with its
            // key, recipient and user aliased. cpyId is not used.
            string sql = string.Format(@"
                    SELECT pr_keynb AS stock_purchase_request_keynb, pr_to as customer, pr_user as buyer, * FROM [TABLES_PURCHASE_REQUESTS]
                ", 29);

            return ConnexionManager.PlmMain.GetReader(sql);
        }


        /// <summary>
        /// Retourne le data reader du data filter à partir de la table des employés travaillant sur le projet
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        private static DbDataReader GetEmployeeDataReader(int cpyId = 0)
        {
            // Requête pour la table graduée des employés selon le statut du projet auquel elles sont liées
            string sql = $@"
                WITH
                    g_dsg AS
                        (SELECT dsg_project, dsg_designer
                         FROM [TABLES_PERIODS_DSG]),
                    employee_join_proj AS
                    (
                        SELECT * FROM [SECURITY_USERS] as u
                                    LEFT JOIN [SECURITY_USER_MEMBERSHIPS] as mmbsp ON mmbsp.wug_usr = u.usr_Ident
                                    LEFT JOIN [SECURITY_WORKGROUPS] as w ON w.wkg_ident = mmbsp.wug_wrk
                                    LEFT JOIN [TABLES_PROJECTS] as p ON p.prj_project = w.wkg_ident
                    )
                SELECT employee_join_proj.usr_label, prj_project, CASE WHEN g_dsg.dsg_designer IS NULL THEN TRUE ELSE FALSE END AS dsg_sys, su.* FROM employee_join_proj JOIN g_dsg ON employee_join_proj.prj_project = g_dsg.dsg_project JOIN [SECURITY_USERS] AS su ON su.usr_Ident = employee_join_proj.usr_Ident WHERE employee_join_proj.wkg_special = FALSE
                UNION
                SELECT usr_label, NULL, FALSE AS dsg_sys, * FROM [SECURITY_USERS]
                ORDER BY usr_sys DESC;
            ";

            // The interpolated verbatim string contains no braces, so neither interpolation nor
            // string.Format changes it. The first branch keeps users in non-special workgroups
            // whose project has a design period row, with dsg_sys true where that row has no
            // designer. The second branch adds every user with a NULL project and dsg_sys false.
            // UNION merges both branches, which have the same shape, and rows are sorted by
            // usr_sys descending.
            return ConnexionManager.PlmMain.GetReader(string.Format(sql, cpyId));
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table des tremps
        /// </summary>
        /// <returns></returns>
        private static DbDataReader GetZincDataReader()
        {
            string sql = "";
            sql += "WITH" + Environment.NewLine;


            sql += "    grd AS" + Environment.NewLine;
            sql += "        (" + Environment.NewLine;
            // The WHERE clause tests the joined resource's columns, so treatments without a
            // matching standard zinc resource are excluded despite the LEFT JOIN.
            sql += "            SELECT TABLES_SURFACETREATMENTS.* FROM [TABLES_SURFACETREATMENTS]" + Environment.NewLine;
            sql += "            LEFT JOIN [RESSOURCES_RESOURCES] AS R ON [TABLES_SURFACETREATMENTS].zin_ident = R.res_ident" + Environment.NewLine;
            sql += "            WHERE res_typ ="+ ((int)ResType.Standard)+" AND res_sec = "+ ((int)ApplicationSector.Tables_SurfaceTreatments_Zinc) +"" + Environment.NewLine;
            sql += "        )," + Environment.NewLine;
            sql += "    grd2 AS" + Environment.NewLine;
            sql += "        (" + Environment.NewLine;
            // grd2 joins the resources table a second time to add the resource label as
            // res2_label, keeping rows where the resource type is NULL or is the standard zinc
            // one.
            sql += "            SELECT grd.*, R2.res_label AS res2_label FROM grd" + Environment.NewLine;
            sql += "            LEFT JOIN [RESSOURCES_RESOURCES] AS R2 ON grd.zin_ident = R2.res_ident" + Environment.NewLine;
            sql += "            WHERE (res_typ IS NULL) OR (res_typ ="+ ((int)ResType.Standard)+" AND res_sec = "+ ((int)ApplicationSector.Tables_SurfaceTreatments_Zinc) +")" + Environment.NewLine;
            sql += "        ) " + Environment.NewLine;
            // tmp keeps each treatment id together with its zin_holdidle, so that grd4 can look up
            // a base treatment.
            sql += ",   tmp AS (SELECT zin_ident, zin_holdidle FROM grd2)" + Environment.NewLine;
            // grd4 attaches the zin_holdidle of the base treatment referenced by zin_idbase. It is
            // NULL when no treatment in grd2 has that id.
            sql += ",   grd4 AS	(SELECT grd2.*, tmp.zin_holdidle as zin_holdidle FROM grd2 LEFT JOIN tmp ON grd2.zin_idbase = tmp.zin_ident)	" + Environment.NewLine;
            sql += "SELECT * FROM grd4";

            // The text is used verbatim, without string.Format.
            return ConnexionManager.PlmMain.GetReader(sql);
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la table des peintures
        /// </summary>
        /// <returns></returns>
        private static DbDataReader GetPaintingDataReader()
        {

            string sql = "";
            sql += "WITH" + Environment.NewLine;
            sql += "    grd AS" + Environment.NewLine;
            sql += "        (" + Environment.NewLine;
            // This uses the same filter as the zinc query's first CTE but with the painting
            // sector, and it has no second label join.
            sql += "            SELECT TABLES_SURFACETREATMENTS.* FROM [TABLES_SURFACETREATMENTS]" + Environment.NewLine;
            sql += "            LEFT JOIN [RESSOURCES_RESOURCES] AS R ON [TABLES_SURFACETREATMENTS].zin_ident = R.res_ident" + Environment.NewLine;
            sql += "            WHERE res_typ =" + ((int)ResType.Standard) + " AND res_sec = " + ((int)ApplicationSector.Tables_SurfaceTreatments_Painting) + "" + Environment.NewLine;
            sql += "        )" + Environment.NewLine;
            sql += "    SELECT * FROM grd;";
            return ConnexionManager.PlmMain.GetReader(sql);
        }

        /// <summary>
        /// Retourne le data reader du data filter à partir de la visibilité des données pour les clients
        /// </summary>
        /// <returns></returns>
        private static DbDataReader GetCustomerDataReader()
        {
            // Each customer data visibility row is joined to the workshop named by its
            // cdv_supplier. The inner join drops rows whose supplier has no workshop, and the text
            // is used verbatim.
            string sql = @"
                SELECT 
                    *
                FROM 
                    [TABLES_CUSTOMERSDATAVISIBILITY]
                JOIN 
                    [TABLES_WORKSHOPS] ON [TABLES_WORKSHOPS].[wrk_wrk] = [TABLES_CUSTOMERSDATAVISIBILITY].[cdv_supplier]
                ;
            ";
            return ConnexionManager.PlmMain.GetReader(sql);
        }
    }
}
