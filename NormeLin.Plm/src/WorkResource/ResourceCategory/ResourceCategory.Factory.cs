/*
 * Builds and runs the database reads and writes for resource categories through the
 * ConnexionManager.PlmMain helper. Plain reads, the full reload, delete-all, the row count and the
 * save go through named stored procedures. The planning queries build SQL text line by line, bind
 * one or two Int32 parameters and fill an SP_DataTable. Every row-returning query hands the helper
 * the single static _objAdapter, either by ref or by storing the adapter it returns, and Save
 * writes through that same adapter, so a save applies to whichever query ran last. The methods
 * returning a plain DataTable log failures and return null, but their argument guards sit outside
 * the try and throw.
 */
using System;
using System.Data;
using System.Data.Common;
using Jalvavel;
using ValvoNia.Base;
using ValvoNia.Cn;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;

namespace NormeLin.Plm.WorkResource.ResourceCategory
{
	/// <summary> 
	/// Classe générée abstraite pour l'accès aux données d'un objet de type ResourceCategory 
	/// implantation de référence.
	/// I.. Chaine, N.. Numérique, B.. Booléan, D.. Date
	/// La conception de cet objet d'accès est basée sur l'accès des objets ODBC
	/// Elle comprend que les accès fondamentaux. 
	/// </summary>
	public static class ResourceCategory_Factory 
	{
		/// <summary>
		/// Shared by every query and by Save. Each query replaces it, so Save must follow the load
		/// of the ResourceCategory_Table being saved, with no other query from this class in
		/// between.
		/// </summary>
		static System.Data.Common.DbDataAdapter _objAdapter;

		#region Function de recherche dans la base de données
		/// <summary> 
		/// Fonction de recherche d'un ResourceCategory_Table par la clé principale 
		/// Implantation de référence
		/// </summary>
		/// <returns>ResourceCategory_Table, table typée contenant l'ensemble des éléments</returns>
		public static ResourceCategory_Table GetAll()
		{
			// Runs the ResourceCategory_GetAll procedure and wraps the raw table in the typed
			// ResourceCategory_Table. The adapter is passed by ref so the helper can leave behind
			// the one that Save will reuse.
			return  new ResourceCategory_Table(ConnexionManager.PlmMain.GetSPAll("ResourceCategory_GetAll", ref _objAdapter));
		}
		/// <summary> 
		/// Fonction de recherche d'un ResourceCategory_Table par la clé principale 
		/// Implantation de référence
		/// </summary>
		/// <returns>ResourceCategory_Table, table typée contenant l'ensemble des éléments</returns>
		public static ResourceCategory_Table GetById(int rcaId)
		{
			// Runs ResourceCategory_GetById with the single parameter rcaId. The result is still a
			// table, and it is empty when no row matches.
			return new ResourceCategory_Table(ConnexionManager.PlmMain.GetSPById("ResourceCategory_GetById", "rcaId", rcaId, ref _objAdapter, ""));
		}

		/// <summary>
		/// Lists categories for the planner, either for a nesting (nesId) or for manufacturing
		/// events (mefId). It returns the typed table and has no catch, so database errors reach
		/// the caller.
		/// </summary>
		public static ResourceCategory_Table GetByMefIdForPlanningManager(int mefId, int nesId)
		{
			string strSQL = "";
			System.Data.Common.DbCommand objCom;
			// Rejects the call only when both ids are zero or negative. If either one is positive,
			// the method goes on.
			if (nesId <= 0 && mefId <= 0)
				throw new InvalidOperationException();
			SP_DataTable tbl = null;

			// Each fragment starts with a space and ends with a newline, so joined fragments never
			// run keywords together.
			strSQL = strSQL + " select RCA_Id, RCA_Description, RCA_Sequence" + Environment.NewLine;
			strSQL = strSQL + " from    ResourceCategory" + Environment.NewLine;
			strSQL = strSQL + " inner join ResourceFamily on RFA_Id = RCA_RFA_Id" + Environment.NewLine;
			// Keeps only categories whose family has group id 100. GetProcessingForPlanningManager
			// uses 101 instead.
			strSQL = strSQL + " where RFA_RFG_Id = 100" + Environment.NewLine;
			// nesId wins when positive. For example, mefId=12 and nesId=5 takes this branch, and
			// mefId is neither used in the text nor bound.
			if (nesId > 0)
			{
				strSQL = strSQL + " and exists" + Environment.NewLine;
				strSQL = strSQL + " (select * " + Environment.NewLine;
				strSQL = strSQL + " from NestingMachine" + Environment.NewLine;
				// Correlated test: the category must have an active machine on this nesting, and
				// that machine's operator company must be the category's own company.
				strSQL = strSQL + " where MCH_CPY_Id_Operator = RCA_CPY_Id" + Environment.NewLine;
				strSQL = strSQL + " and MCH_RCA_Id = RCA_Id" + Environment.NewLine;
				strSQL = strSQL + " and MCH_Active = 1" + Environment.NewLine;
				strSQL = strSQL + " and MCH_NES_Id = @nesId" + Environment.NewLine;
				strSQL = strSQL + " )" + Environment.NewLine;
			}
			else
			{
				// Reached only with nesId<=0. The category must back an active manufacturing
				// resource under an active event of type 487, and that event's manufacturing,
				// project and company rows must all be active.
				strSQL = strSQL + " and exists" + Environment.NewLine;
				strSQL = strSQL + " (select * " + Environment.NewLine;
				strSQL = strSQL + "  from ManufacturingEvent" + Environment.NewLine;
				strSQL = strSQL + "  inner join ManufacturingResource on MFC_Id = MEF_Parent_MFC_Id" + Environment.NewLine;
				strSQL = strSQL + "  inner join Manufacturing on MFG_Id = MEF_MFG_Id" + Environment.NewLine;
				strSQL = strSQL + "  inner join ManufacturingProject on MPJ_Id = MFG_MPJ_Id" + Environment.NewLine;
				strSQL = strSQL + "  inner join forCompany on FCO_Id = MFC_FCO_Id" + Environment.NewLine;
				strSQL = strSQL + "  where MFC_RCA_Id = RCA_Id" + Environment.NewLine;
				strSQL = strSQL + "  and MEF_Type_MET_Id = 487" + Environment.NewLine;
				// Always true in this branch, because the guard already rejected a case where both
				// ids are non-positive.
				if (mefId > 0)
					strSQL = strSQL + "  and MEF_Id in (@mefId)" + Environment.NewLine;
				strSQL = strSQL + "  and MPJ_Active = 1" + Environment.NewLine;
				strSQL = strSQL + "  and FCO_Active = 1" + Environment.NewLine;
				strSQL = strSQL + "  and MFG_Active = 1" + Environment.NewLine;
				strSQL = strSQL + "  and MEF_Active = 1" + Environment.NewLine;
				strSQL = strSQL + "  and MFC_Active = 1)" + Environment.NewLine;
			}
			
			// Results are sorted by the category's sequence value. The other planning readers sort
			// by description.
			strSQL = strSQL + " order by RCA_Sequence" + Environment.NewLine;

			objCom = ConnexionManager.PlmMain.GetCommand(strSQL);
			// Binding mirrors the branch choice above, so the text and its parameter always agree.
			// For example, nesId=0 and mefId=12 binds only @mefId=12.
			if (nesId <= 0)
				ConnexionManager.PlmMain.AddParameter(objCom, "mefId", DbType.Int32, mefId);
			else
				ConnexionManager.PlmMain.AddParameter(objCom, "nesId", DbType.Int32, nesId);

			// The returned adapter replaces the shared one, and the filled table comes back
			// through tbl.
			_objAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCom, ref tbl);
			return new ResourceCategory_Table(tbl);

		}

		#endregion

		#region Fonctions pour les mettes à jour de la base de donnée

		/// <summary>
		/// Fonction de sauvegarde de la tabl
		/// </summary>
		/// <param name="tbl"></param>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
			// Refills the given table in place from ResourceCategory_GetAll. Like GetAll, this
			// leaves an adapter for Save.
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("ResourceCategory_GetAll", ref _objAdapter));
		} 

		/// <summary>
		/// suppression de tous les enregisrements
		/// </summary>
		public static void DeleteAll()
		{
			// Runs the ResourceCategory_DeleteAll procedure. This has no filter and no
			// confirmation.
			ConnexionManager.PlmMain.DeleteAll("ResourceCategory_DeleteAll");
		}

		/// <summary> 
		/// Nombre d'enregistrement trouvé dans la table des ResourceCategorys
		/// </summary>
		/// <returns>entier de 32 bits non signé</returns>
		public static Int32 NbEnregistrement()
		{
			// The count comes from the ResourceCategory_GetRowCount procedure, not from loading
			// rows.
			return ConnexionManager.PlmMain.GetRowCount("ResourceCategory_GetRowCount");
		}

		/// <summary> 
		/// Procédure de sauvegarde d'un ResourceCategory typé. 
		/// </summary>
		public static void Save(ResourceCategory_Table tblResourceCategory)
		{
			// Pushes the table's changes through the adapter left by the most recent query in this
			// class.
			ConnexionManager.PlmMain.SaveTable( _objAdapter,tblResourceCategory);
		}
		// DÉBUT DES SAUVEGARDES DU PLANIFICATEUR  " 

		/// <summary>
		/// Retourne la liste des Postes de traval d'une compagnie
		/// </summary>
		/// <param name="cpyId"></param>
		/// <returns></returns>
		public static System.Data.DataTable GetWorkstationForCompany(int cpyId)
		{
			// Lists active categories that have at least one machine whose operator company is
			// cpyId, sorted by description.
			System.Data.Common.DbCommand objCom = null;
			System.Data.DataTable tbl = null;
			SP_DataTable sptbl = null;

			try
			{
				string strSqlText = "";
				// DISTINCT together with the EXISTS test gives each category once, however many
				// machines match it.
				strSqlText = strSqlText + " SELECT DISTINCT RCA_Id, RCA_Code, RCA_Description, RCA_Inside_Workstation" + Environment.NewLine;
				strSqlText = strSqlText + " FROM ResourceCategory" + Environment.NewLine;
				strSqlText = strSqlText + " WHERE RCA_Active = 1" + Environment.NewLine;
				strSqlText = strSqlText + " AND EXISTS" + Environment.NewLine;
				strSqlText = strSqlText + "     (SELECT *" + Environment.NewLine;
				strSqlText = strSqlText + "     FROM NestingMachine" + Environment.NewLine;
				// Unlike the nesting variant, this test does not compare the machine's company
				// with RCA_CPY_Id and does not require MCH_Active.
				strSqlText = strSqlText + "     WHERE MCH_CPY_Id_Operator = @cpyId" + Environment.NewLine;
				strSqlText = strSqlText + "     AND MCH_RCA_Id = RCA_Id)" + Environment.NewLine;
				strSqlText = strSqlText + " ORDER BY RCA_Description" + Environment.NewLine;

				objCom = ConnexionManager.PlmMain.GetCommand(strSqlText);

				// Ajout 2008-05-01 : internalisation des valeurs Sql
				ConnexionManager.PlmMain.AddParameter(objCom, "cpyId", System.Data.DbType.Int32, cpyId);

				// On success, the SP_DataTable is returned as a plain DataTable.
				_objAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCom, ref sptbl);
				tbl = sptbl;
			}
			catch (Exception exp)
			{
				// Any failure, including a failure in building the command, is logged without
				// rethrowing, and the caller receives null instead of an empty table.
				Log.WriteLog(exp, "forMachine.BySP_GetForCompany(Int32)", "", false);
				tbl = null;
			}
			return tbl;
		}

		/// <summary>
		/// Retourne la liste des Postes de traval d'une compagnie associés à un nesting
		/// </summary>
		/// <param name="nesId"></param>
		/// <returns></returns>
		public static System.Data.DataTable GetWorkstationForNestingCompany(int nesId)
		{
			// Lists the machines of one nesting, each with its category's code and description,
			// sorted by description.
			System.Data.Common.DbCommand objCom = null;
			System.Data.DataTable tbl = null;
			SP_DataTable sptbl = null;

			try
			{
				string strSqlText = "";
				// RCA_Id here holds the machine id, and the true category id moves to
				// RCA_Id_Original. So a category with two machines on the nesting yields two rows.
				strSqlText = strSqlText + " SELECT DISTINCT MCH_Id as RCA_Id, RCA_Id as RCA_Id_Original, RCA_Code, RCA_Description, RCA_Inside_Workstation" + Environment.NewLine;
				strSqlText = strSqlText + " FROM ResourceCategory" + Environment.NewLine;
				// The join requires the machine to reference the category and to be operated by
				// the category's own company.
				strSqlText = strSqlText + " INNER JOIN NestingMachine ON NestingMachine.MCH_CPY_Id_Operator = ResourceCategory.RCA_CPY_Id" + Environment.NewLine;
				strSqlText = strSqlText + " AND NestingMachine.MCH_RCA_Id = ResourceCategory.RCA_Id" + Environment.NewLine;
				strSqlText = strSqlText + " WHERE RCA_Active = 1" + Environment.NewLine;
				strSqlText = strSqlText + " AND MCH_NES_Id = @nesId" + Environment.NewLine;
				strSqlText = strSqlText + " ORDER BY RCA_Description" + Environment.NewLine;

				objCom = ConnexionManager.PlmMain.GetCommand(strSqlText);

				// Ajout 2008-05-01 : internalisation des valeurs Sql
				ConnexionManager.PlmMain.AddParameter(objCom, "nesId", System.Data.DbType.Int32, nesId);

				_objAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCom, ref sptbl);
				tbl = sptbl;
			}
			catch (Exception exp)
			{
				Log.WriteLog(exp, "forMachine.BySP_GetForCompany(Int32)", "", false);
				tbl = null;
			}
			return tbl;
		}

		/// <summary>
		/// Retourne la liste des Postes de traval utilisés par d'une compagnie
		/// </summary>
		/// <param name="mefId"></param>
		/// <param name="nesId"></param>
		/// <returns></returns>
		public static System.Data.DataTable GetUsedWorkstationForPlanningManager(int mefId, int nesId)
		{
			// Same filters and branch rule as GetByMefIdForPlanningManager, but it returns more
			// columns, sorts by description and returns null on failure.
			System.Data.Common.DbCommand objCom = null;
			System.Data.DataTable tbl = null;
			// This guard throws before the try, so the caller gets the exception rather than a
			// logged null.
			if (nesId <= 0 && mefId <= 0)
				throw new InvalidOperationException();
			SP_DataTable sptbl = null;

			try
			{
				string strSqlText = "";
				// RCA_Id is repeated as RCA_Id_Original, so these rows carry the same id pair as
				// GetWorkstationForNestingCompany's result.
				strSqlText = strSqlText + " SELECT DISTINCT RCA_Id, RCA_Id AS RCA_Id_Original, RCA_CPY_Id, RCA_Code, RCA_Description, RCA_Inside_Workstation, RFA_RFG_Id, " + Environment.NewLine;
				strSqlText = strSqlText + "        RCA_RFA_Id, RCA_Resource_Note, RCA_Layout_Filename, RCA_Layout_Filename_Low, RCA_Category_Warning, RCA_Sequence, " + Environment.NewLine;
				strSqlText = strSqlText + "        RCA_Specialization" + Environment.NewLine;
				strSqlText = strSqlText + " FROM ResourceCategory" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN ResourceFamily ON ResourceFamily.RFA_Id = ResourceCategory.RCA_RFA_Id" + Environment.NewLine;
				strSqlText = strSqlText + " WHERE RFA_RFG_Id = 100" + Environment.NewLine;

				// A positive nesId selects the machine test, and mefId is then ignored.
				if (nesId > 0)
				{
					strSqlText = strSqlText + " AND EXISTS" + Environment.NewLine;
					strSqlText = strSqlText + "     (SELECT *" + Environment.NewLine;
					strSqlText = strSqlText + "     FROM NestingMachine" + Environment.NewLine;
					strSqlText = strSqlText + "     WHERE MCH_CPY_Id_Operator = RCA_CPY_Id" + Environment.NewLine;
					strSqlText = strSqlText + "     AND MCH_RCA_Id = RCA_Id" + Environment.NewLine;
					strSqlText = strSqlText + "     AND MCH_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "     AND MCH_NES_Id = @nesId)" + Environment.NewLine;
				}
				else
				{
					strSqlText = strSqlText + " AND EXISTS" + Environment.NewLine;
					strSqlText = strSqlText + "     (SELECT *" + Environment.NewLine;
					strSqlText = strSqlText + "     FROM ManufacturingEvent" + Environment.NewLine;
					strSqlText = strSqlText + "	    INNER JOIN ManufacturingResource ON ManufacturingResource.MFC_Id = ManufacturingEvent.MEF_Parent_MFC_Id" + Environment.NewLine;
					strSqlText = strSqlText + "	    INNER JOIN Manufacturing ON Manufacturing.MFG_Id = ManufacturingEvent.MEF_MFG_Id" + Environment.NewLine;
					strSqlText = strSqlText + "	    INNER JOIN ManufacturingProject ON ManufacturingProject.MPJ_Id = Manufacturing.MFG_MPJ_Id" + Environment.NewLine;
					strSqlText = strSqlText + "     INNER JOIN forCompany ON FCO_Id = MFC_FCO_Id" + Environment.NewLine;
					strSqlText = strSqlText + "     WHERE ManufacturingResource.MFC_RCA_Id = ResourceCategory.RCA_Id" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND ManufacturingEvent.MEF_Type_MET_Id = 487" + Environment.NewLine;
					// Always true here, for the same reason as in GetByMefIdForPlanningManager:
					// this branch needs nesId<=0, and the guard forbids both being non-positive.
					if (mefId > 0)
						strSqlText = strSqlText + "	    AND ManufacturingEvent.MEF_Id  in (@mefId)" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND MPJ_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND FCO_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND MFG_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND ManufacturingEvent.MEF_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "     AND ManufacturingResource.MFC_Active = 1)" + Environment.NewLine;
				}
				strSqlText = strSqlText + " ORDER BY RCA_Description" + Environment.NewLine;

				objCom = ConnexionManager.PlmMain.GetCommand(strSqlText);

				// Ajout 2008-05-01 : internalisation des valeurs Sql
				if (nesId <= 0)
					ConnexionManager.PlmMain.AddParameter(objCom, "mefId", System.Data.DbType.Int32, mefId);
				else
					ConnexionManager.PlmMain.AddParameter(objCom, "nesId", System.Data.DbType.Int32, nesId);

				// The shared adapter now belongs to this wide query.
				_objAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCom, ref sptbl);
				tbl = sptbl;
			}
			catch (Exception exp)
			{
				// Logs the failure and returns null; the caller has to test for null.
				Log.WriteLog(exp, "ResourceCategory.GetUsedWorkstationForPlanningManager(Int32)", "", false);
				tbl = null;
			}
			return tbl;
		}
		/// <summary>
		/// Retourne la liste des Postes de traval utilisés par d'une compagnie en traitement
		/// </summary>
		/// <param name="mefId"></param>
		/// <param name="nesId"></param>
		/// <returns></returns>
		public static System.Data.DataTable GetProcessingForPlanningManager(int mefId, int nesId)
		{
			// Lists categories of family group 101 that are the source of at least one processing
			// row, filtered by manufacturing event or by the nesting branch below.
			System.Data.Common.DbCommand objCom = null;
			System.Data.DataTable tbl = null;
			if (nesId <= 0 && mefId <= 0)
				throw new InvalidOperationException();
			SP_DataTable sptbl = null;

			try
			{
				string strSqlText = "";
				strSqlText = strSqlText + " SELECT DISTINCT RCA_Id, RCA_Id AS RCA_Id_Original, RCA_CPY_Id, RCA_Code, RCA_Description, RCA_Inside_Workstation, RFA_RFG_Id, " + Environment.NewLine;
				strSqlText = strSqlText + "        RCA_RFA_Id, RCA_Resource_Note, RCA_Layout_Filename, RCA_Layout_Filename_Low, RCA_Category_Warning, RCA_Sequence, " + Environment.NewLine;
				strSqlText = strSqlText + "        RCA_Specialization" + Environment.NewLine;
				strSqlText = strSqlText + " FROM ResourceCategory" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN ResourceFamily ON ResourceFamily.RFA_Id = ResourceCategory.RCA_RFA_Id" + Environment.NewLine;
				// The join gives one row per matching processing row, and DISTINCT folds the
				// category back to a single row.
				strSqlText = strSqlText + " INNER JOIN Processing ON Processing.PRC_RCA_Id_Source = ResourceCategory.RCA_Id" + Environment.NewLine;
				strSqlText = strSqlText + " WHERE RFA_RFG_Id = 101" + Environment.NewLine;

				// The test is written the other way round from the sibling methods, but the choice
				// is the same: a positive nesId takes the second branch.
				if (nesId <= 0)
				{
					strSqlText = strSqlText + " AND EXISTS" + Environment.NewLine;
					strSqlText = strSqlText + "     (SELECT *" + Environment.NewLine;
					strSqlText = strSqlText + "     FROM ManufacturingEvent" + Environment.NewLine;
					// This join ties the subquery to the outer Processing row through its
					// on-routing resource id.
					strSqlText = strSqlText + "	    INNER JOIN ManufacturingResource ON ManufacturingResource.MFC_Id_OnRouting = Processing.PRC_MFC_Id_OnRouting" + Environment.NewLine;
					strSqlText = strSqlText + "	    INNER JOIN Manufacturing ON Manufacturing.MFG_Id = ManufacturingEvent.MEF_MFG_Id" + Environment.NewLine;
					strSqlText = strSqlText + "	    INNER JOIN ManufacturingProject ON ManufacturingProject.MPJ_Id = Manufacturing.MFG_MPJ_Id" + Environment.NewLine;
					strSqlText = strSqlText + "     INNER JOIN forCompany ON FCO_Id = MFC_FCO_Id" + Environment.NewLine;
					strSqlText = strSqlText + "     WHERE ManufacturingResource.MFC_RCA_Id = ResourceCategory.RCA_Id" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND ManufacturingEvent.MEF_Type_MET_Id = 487" + Environment.NewLine;
					// Always true in this branch, because nesId<=0 and the guard forbid both ids
					// being non-positive.
					if (mefId > 0)
						strSqlText = strSqlText + "	    AND ManufacturingEvent.MEF_Id  in (@mefId)" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND MPJ_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND FCO_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND MFG_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "	    AND ManufacturingEvent.MEF_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + "     AND ManufacturingResource.MFC_Active = 1)" + Environment.NewLine;
				}
				else
				{
					// This branch requires a processing row from this category whose object is an
					// active manufacturing resource. Its event must be active and of type 487,
					// with active company and project rows.
					strSqlText = strSqlText + " and exists" + Environment.NewLine;
					strSqlText = strSqlText + " (SELECT * " + Environment.NewLine;
					strSqlText = strSqlText + " FROM ManufacturingResource" + Environment.NewLine;
					strSqlText = strSqlText + " INNER JOIN Processing ON Processing.PRC_MFC_Id_Object = ManufacturingResource.MFC_Id" + Environment.NewLine;
					strSqlText = strSqlText + " INNER JOIN ManufacturingEvent ON ManufacturingEvent.MEF_Id = ManufacturingResource.MFC_MEF_Id" + Environment.NewLine;
					strSqlText = strSqlText + " INNER JOIN forCompany ON FCO_Id = MFC_FCO_Id" + Environment.NewLine;
					strSqlText = strSqlText + " INNER JOIN ManufacturingProject ON MEF_MFG_Id = MPJ_Id" + Environment.NewLine;
					strSqlText = strSqlText + " WHERE Processing.PRC_RCA_Id_Source = ResourceCategory.RCA_Id" + Environment.NewLine;
					strSqlText = strSqlText + " AND ManufacturingEvent.MEF_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + " AND ManufacturingResource.MFC_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + " AND FCO_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + " AND MPJ_Active = 1" + Environment.NewLine;
					strSqlText = strSqlText + " AND ManufacturingEvent.MEF_Type_MET_Id = 487)" + Environment.NewLine;
				}

				strSqlText = strSqlText + " ORDER BY RCA_Description" + Environment.NewLine;

				objCom = ConnexionManager.PlmMain.GetCommand(strSqlText);

				// Ajout 2008-05-01 : internalisation des valeurs Sql
				if (nesId <= 0)
					ConnexionManager.PlmMain.AddParameter(objCom, "mefId", System.Data.DbType.Int32, mefId);
				else
					ConnexionManager.PlmMain.AddParameter(objCom, "nesId", System.Data.DbType.Int32, nesId);

				// The shared adapter now belongs to this query.
				_objAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCom, ref sptbl);
				tbl = sptbl;
			}
			catch (Exception exp)
			{
				// Logs the failure and returns null.
				Log.WriteLog(exp, "ResourceCategory.GetProcessingForPlanningManager(Int32)", "", false);
				tbl = null;
			}
			return tbl;
		}

		/// <summary>
		/// Retourne la liste des Détails des opérations de transition utilisées par d'une compagnie
		/// </summary>
		/// <param name="mefId"></param>
		/// <param name="nesId"></param>
		/// <returns></returns>
		public static System.Data.DataTable GetTransitionDetailsForPlanningManager(int mefId, int nesId)
		{
			// Returns source/destination category pairs, with descriptions, for processing rows
			// whose object resource falls under the chosen event or nesting.
			System.Data.Common.DbCommand objCom = null;
			System.Data.DataTable tbl = null;
			if (mefId <= 0 && nesId <= 0)
				throw new InvalidOperationException();
			SP_DataTable sptbl = null;

			try
			{
				string strSqlText = "";
				// The outer DISTINCT reads from the derived table T1, which is built below as a
				// UNION of two selects.
				strSqlText = strSqlText + " SELECT DISTINCT RCA_Id_Source, RCA_Id_Destination, Source_RCA_Description, Destination_RCA_Description,PRC_Sequence,PRC_RCA_Id_Source,PRC_MFC_Id_OnRouting, PRC_MFC_Id_Object, MFC_MFG_Id ,PRC_Id" + Environment.NewLine;
				strSqlText = strSqlText + " from" + Environment.NewLine;
				// First half: the category is the processing source, and Destination is the
				// category named by PRC_RCA_Id.
				strSqlText = strSqlText + " (SELECT RCA_Id as RCA_Id_Source, Destination.RCA_Id AS RCA_Id_Destination, SourceProcessing.RCA_Description as Source_RCA_Description, Destination.RCA_Description as Destination_RCA_Description,PRC_Sequence,PRC_RCA_Id_Source,PRC_MFC_Id_OnRouting, PRC_MFC_Id_Object, MFC_MFG_Id,PRC_Id" + Environment.NewLine;
				strSqlText = strSqlText + " FROM ResourceCategory" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN Processing ON Processing.PRC_RCA_Id_Source = ResourceCategory.RCA_Id" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN ResourceCategory AS Destination ON Destination.RCA_Id = Processing.PRC_RCA_Id" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN ManufacturingResource on MFC_Id = PRC_MFC_Id_Object" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN ResourceCategory AS SourceProcessing ON SourceProcessing.RCA_Id = Processing.PRC_RCA_Id_Source" + Environment.NewLine;
				// This filter is on the destination category's group.
				strSqlText = strSqlText + " WHERE Destination.RFA_RFG_Id = 101" + Environment.NewLine;
				
				// Without a nesting, the object resource's event must be mefId. With one, the
				// event must own a job production that has a cut on that nesting.
				if (nesId <= 0)
				{
					strSqlText = strSqlText + " and MFC_MEF_Id in (@mefId)" + Environment.NewLine;
				}
				else
				{
					// Correlated to the outer ManufacturingResource row through MFC_MEF_Id.
					strSqlText = strSqlText + " and exists" + Environment.NewLine;
					strSqlText = strSqlText + " (select * " + Environment.NewLine;
					strSqlText = strSqlText + " from JobProductionCut" + Environment.NewLine;
					strSqlText = strSqlText + " inner join JobProduction on JOP_Id = JPC_JOP_Id" + Environment.NewLine;
					strSqlText = strSqlText + " inner join ManufacturingEvent on MEF_Id = JOP_MEF_Id" + Environment.NewLine;
					strSqlText = strSqlText + " where JPC_NES_Id = @nesId" + Environment.NewLine;
					strSqlText = strSqlText + " and MEF_Id = MFC_MEF_Id)" + Environment.NewLine;
				}

				// Second half: the category is the processing target (PRC_RCA_Id), and its source
				// category fills the destination columns. UNION also removes duplicate rows across
				// the two halves.
				strSqlText = strSqlText + " UNION" + Environment.NewLine;
				strSqlText = strSqlText + " SELECT RCA_Id as RCA_Id_Source, Source.RCA_Id AS RCA_Id_Destination, SourceProcessing.RCA_Description as Source_RCA_Description, Source.RCA_Description as Destination_RCA_Description,PRC_Sequence,PRC_RCA_Id_Source,PRC_MFC_Id_OnRouting, PRC_MFC_Id_Object, MFC_MFG_Id ,PRC_Id" + Environment.NewLine;
				strSqlText = strSqlText + " FROM ResourceCategory" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN Processing ON Processing.PRC_RCA_Id = ResourceCategory.RCA_Id" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN ResourceCategory AS Source ON Source.RCA_Id = Processing.PRC_RCA_Id_Source" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN ManufacturingResource on MFC_Id = PRC_MFC_Id_Object" + Environment.NewLine;
				strSqlText = strSqlText + " INNER JOIN ResourceCategory AS SourceProcessing ON SourceProcessing.RCA_Id = Processing.PRC_RCA_Id_Source" + Environment.NewLine;
				strSqlText = strSqlText + " WHERE ResourceCategory.RFA_RFG_Id = 101" + Environment.NewLine;

				// Both branches must close the derived table with ") T1", because the command is
				// built straight after this step.
				if (nesId <= 0)
				{
					strSqlText = strSqlText + " and MFC_MEF_Id in (@mefId)) T1" + Environment.NewLine;
				}
				else
				{
					strSqlText = strSqlText + " and exists" + Environment.NewLine;
					strSqlText = strSqlText + " (select * " + Environment.NewLine;
					strSqlText = strSqlText + " from JobProductionCut" + Environment.NewLine;
					strSqlText = strSqlText + " inner join JobProduction on JOP_Id = JPC_JOP_Id" + Environment.NewLine;
					strSqlText = strSqlText + " inner join ManufacturingEvent on MEF_Id = JOP_MEF_Id" + Environment.NewLine;
					strSqlText = strSqlText + " where JPC_NES_Id = @nesId" + Environment.NewLine;
					strSqlText = strSqlText + " and MEF_Id = MFC_MEF_Id)) T1" + Environment.NewLine;
				}

				// A parameter is bound for each positive id, so passing both binds both. The text
				// itself refers to @nesId when nesId is positive and to @mefId otherwise.
				objCom = ConnexionManager.PlmMain.GetCommand(strSqlText);

				// Ajout 2008-05-01 : internalisation des valeurs Sql
				if (mefId > 0)
					ConnexionManager.PlmMain.AddParameter(objCom, "mefId", System.Data.DbType.Int32, mefId);
				if (nesId > 0)
					ConnexionManager.PlmMain.AddParameter(objCom, "nesId", System.Data.DbType.Int32, nesId);

				// The shared adapter now belongs to this query.
				_objAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCom, ref sptbl);
				tbl = sptbl;
			}
			catch (Exception exp)
			{
				// Logs the failure and returns null.
				Log.WriteLog(exp, "ResourceCategory.ResourceCategory.GetTransitionDetailsForPlanningManager(Int32)", "", false);
				tbl = null;
			}
			return tbl;
		}

		// FIN DES AJOUTS DU PLANIFICATEUR  " 

	
		#endregion
	}
}
