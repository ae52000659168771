/*
 * Builds SQL read queries, runs them on ConnexionManager.PlmMain and returns the results as
 * SP_DataTable or DataTable objects. Most queries join FABDET_FDT to POSTING_POS and filter
 * through MONEMPLOYEEPLAN_MEF by MEF_ID; the dispatching queries select from the
 * dbo.GetDispatchingForPart table function instead. GetFabdetQtyGuid, the list overload of
 * GetDispatchingForPart and GetDispatchingForPartMefAndBradavanWs store the adapter returned by
 * GetSPTableEtDataAdapter in the static dataAdapter field, so each call replaces the adapter kept
 * by the previous one. GetDataTableNestdetFabdetQuantity runs a query supplied by the caller and
 * spreads fabrication quantities over nest cuts in memory.
 */
using Core = ValvoNia;
using NormeLin.Base;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Fabdet
{
	public static partial class Fabdet_Factory
	{
		#region CRUD

		/// <summary>
		/// Récupère les données pour l'item Fabdet (QtyGuid)
		/// </summary>
		/// <param name="mefId">Etab</param>
		/// <returns></returns>
		public static SP_DataTable GetFabdetQtyGuid(int mefId)
		{
			SP_DataTable dt = null;
			string Request = "";
			Request += "SELECT FAB.FDT_QTYGUID" + System.Environment.NewLine;
			Request += "FROM FABDET_FDT FAB" + System.Environment.NewLine;
			Request += "INNER JOIN POSTING_POS POS ON POS.POS_IDENT = FAB.FDT_POSID" + System.Environment.NewLine;
			Request += "INNER JOIN MONEMPLOYEEPLAN_MEF MEF ON POS.POS_OWNERID = MEF.MEF_ID_ORIGIN" + System.Environment.NewLine;
			// mefId is written into the SQL text as its decimal digits rather than passed as a
			// command parameter; positions are matched through the MEF_ID_ORIGIN owner link.
			Request += "WHERE MEF.MEF_ID = " + mefId.ToString() + System.Environment.NewLine;
			// The filled table comes back through the out argument, and the adapter overwrites the
			// shared static dataAdapter field.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Request, out dt);
			return dt;
		}

		#region GetDispatchingForPart

		/// <summary>
		/// Get les données dispatching pour l'étab et si renseigné wsId
		/// </summary>
		/// <param name="mefId">Etab</param> 
		/// <param name="wsId">Machine-atelier</param>
		/// <param name="subContractor">Sous traitant</param>
		/// <returns></returns>
		public static SP_DataTable GetDispatchingForPart(int mefId, int wsId, int subContractor = -1)
		{
			// The single id is wrapped in a one-element array, so after deduplication it always
			// takes the single-id path of the list overload.
			return GetDispatchingForPart(mefId, new int[] { wsId }, subContractor);
		}

		/// <summary>
		/// Get les données dispatching pour l'étab et la liste d'atelier
		/// </summary>
		/// <param name="mefId">Etab</param> 
		/// <param name="wsIdList">Machine-atelier</param> 
		/// <param name="subContractor">Sous traitant</param>
		/// <returns></returns>
		public static SP_DataTable GetDispatchingForPart(int mefId, IEnumerable<int> wsIdList, int subContractor = -1)
		{
			SP_DataTable dt = null;
			// The HashSet removes duplicates, so { 4, 4 } counts as one workshop; an empty list
			// gives a count of 0 and takes the list path.
			HashSet<int> wsIds = new HashSet<int>(wsIdList);

			// With exactly one workshop, no DISTINCT is added and "@WS_ID, @WS_ID" is emitted, so
			// the function gets the same int parameter twice. With any other count, DISTINCT is
			// added and only one @WS_ID is emitted, bound below as an id list.
			string sRequest = string.Format("SELECT {0}HAA_OPECLICODE as article, AQE_REFUS as refusDelta2, AQE_QTEOK as bonDelta2, AQE_QTEFAB as qteFab, NEDQUANTITY as quantiteNest, FDTQUANTITY as quantiteFab FROM dbo.GetDispatchingForPart(@MEF_ID, {1}@WS_ID)",
				wsIds.Count != 1 ? "DISTINCT " : string.Empty,
				wsIds.Count == 1 ? "@WS_ID, " : string.Empty);

			// The subcontractor id is inserted as a literal just before the final ")". For
			// example, "...(@MEF_ID, @WS_ID)" with subContractor 12 becomes "...(@MEF_ID, @WS_ID,
			// 12)". A value of 0 or below adds nothing.
			if (subContractor > 0)//Dans le cas d'un sous traitant. 
				sRequest = sRequest.Insert(sRequest.Length - 1, ", " + subContractor.ToString());

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sRequest);
			ConnexionManager.PlmMain.AddIntParameter(cmd, "@MEF_ID", mefId);
			// This branch must match the count test used to build the SQL text, or the text and
			// the bound @WS_ID would disagree.
			if (wsIds.Count == 1)
				ConnexionManager.PlmMain.AddIntParameter(cmd, "@WS_ID", wsIds.First());
			else
				((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, wsIds, "@WS_ID");
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
			return dt;
		}

		public static SP_DataTable GetDispatchingForPartMefAndBradavanWs(int mefId, List<int> bradavanWsId, int subContractor = -1)
		{
			SP_DataTable dt = null;

			string sRequest = "SELECT" + System.Environment.NewLine +
				"	HAA_OPECLICODE as article," + System.Environment.NewLine +
				"	AQE_REFUS as refusDelta2," + System.Environment.NewLine +
				"	AQE_QTEOK as bonDelta2," + System.Environment.NewLine +
				"	AQE_QTEFAB as qteFab," + System.Environment.NewLine +
				"	NEDQUANTITY as quantiteNest," + System.Environment.NewLine +
				"	FDTQUANTITY as quantiteFab" + System.Environment.NewLine +
				"FROM dbo.GetDispatchingForPart(@MEF_ID, @WS_ID) ";
			if (subContractor > 0)
			{
				// The SQL text ends with ") ", so Length - 2 places the argument before the
				// closing parenthesis: "(@MEF_ID, @WS_ID, @SBK_ID) ".
				sRequest = sRequest.Insert(sRequest.Length - 2, ", @SBK_ID");
			}
			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sRequest);

			((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "@WS_ID", bradavanWsId);
			ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", System.Data.DbType.Int32, mefId);
			if (subContractor > 0)
			{
				// @SBK_ID is bound only under the same condition that added it to the text, so no
				// unused parameter is sent.
				ConnexionManager.PlmMain.AddParameter(cmd, "@SBK_ID", System.Data.DbType.Int32, subContractor);
			}
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
			return dt;
		}

		#endregion

		#region GetDataTablePartWithGrpIdInFabdet

		/// <summary>
		/// Get les données de l'id de groupe inclu aux pieces du fab par MEF_ID ou par EST_ID
		/// </summary>
		/// <param name="mefId">MEF_ID</param>
		/// <returns></returns>
		public static SP_DataTable GetDataTablePartWithGrpIdInFabdet(int mefId)
		{
			// A mefId of 0 or below switches the filter from MEF_ID to the current company's ID,
			// keeping only internal orders whose IOR_SFLAG_0 is 0.
			bool bEst_Zero = (mefId <= 0);
			SP_DataTable dt = null;

			string Request = "";
			Request += "SELECT POS.POS_IDENT, POS.POS_ARTICLECODE, POS.POS_KEYARTICLE,  POS.POS_KEYMAT, POS.POS_QTYGUID_SET, POS.POS_GRPID, POS_PRIORITY, POS.POS_GRPPARENTID, POS.POS_FACARTICLECODE, " + System.Environment.NewLine;
			Request += "POS_XML_START, POS_XML_CUSTOMERREF, POS_XML_FIRSTCHECKDATE" + System.Environment.NewLine;
			Request += "FROM FABDET_FDT AS FAB" + System.Environment.NewLine;
			Request += "INNER JOIN POSTING_POS AS POS ON FAB.FDT_POSID = POS.POS_IDENT" + System.Environment.NewLine;
			Request += "INNER JOIN INTERNALORDERS_IOR AS IOR ON POS.POS_OWNERID = IOR.IOR_ID" + System.Environment.NewLine;
			Request += "INNER JOIN MONEMPLOYEEPLAN_MEF AS MEF ON MEF.MEF_ID_ORIGIN = POS.POS_OWNERID" + System.Environment.NewLine;
			if (!bEst_Zero)
			{
				Request += "WHERE MEF.MEF_ID = @MEF_ID";
			}
			else
			{
				Request += "WHERE IOR.IOR_SFLAG_0 = 0" + System.Environment.NewLine;
				Request += "AND IOR.EST_ID = @EST_ID";
			}

			// The bound parameter is chosen by the same bEst_Zero flag as the WHERE clause, so the
			// text and its parameters always match.
			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(Request);
			if (!bEst_Zero)
			{
				ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", System.Data.DbType.Int32, mefId);
			}
			else
			{
				ConnexionManager.PlmMain.AddParameter(cmd, "@EST_ID", System.Data.DbType.Int32, Core.Base.CurrentCompany.ID);
			}
			// The adapter returned here is discarded, so dataAdapter keeps whatever an earlier
			// query stored.
			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

			return dt;
		}

		#endregion

		/// <summary>
		/// Get des données pos de fabdet pour un établissement
		/// </summary>
		/// <param name="mefId">Etab</param>
		/// <returns></returns>
		public static SP_DataTable GetDataTablePartFinishedForMef(int mefId)
		{
			string Request = "";
			DbCommand cmd = null;
			SP_DataTable dt = null;

			Request = "SELECT POS.POS_ARTICLECODE, POS.POS_KEYARTICLE, POS.POS_KEYMAT, POS.POS_QTYGUID_SET, POS.POS_GRPID, POS_PRIORITY, FAB.FDT_STATUS, DBA.DBS_INSTANTSTOCK, POS.POS_GRPPARENTID, POS.POS_FACARTICLECODE, POS.POS_XML_START, POS.POS_XML_CUSTOMERREF, POS.POS_XML_FIRSTCHECKDATE" + System.Environment.NewLine;
			Request += "FROM FABDET_FDT AS FAB" + System.Environment.NewLine;
			Request += "INNER JOIN POSTING_POS AS POS ON FAB.FDT_POSID = POS.POS_IDENT" + System.Environment.NewLine;
			Request += "INNER JOIN DBASEANNEXE_DBA AS DBA ON DBA.DBS_DBAID = POS.POS_ARTCLIDENT" + System.Environment.NewLine;
			Request += "INNER JOIN MONEMPLOYEEPLAN_MEF AS MEF ON MEF.MEF_ID_ORIGIN = POS.POS_OWNERID" + System.Environment.NewLine;
			Request += "WHERE MEF.MEF_ID = @MEF_ID";

			cmd = ConnexionManager.PlmMain.GetCommand(Request);
			ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", System.Data.DbType.Int32, mefId);
			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

			// The key on POS_GRPID lets callers look rows up by group id. Setting it throws if any
			// two rows share a POS_GRPID or any row has a null one.
			dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["POS_GRPID"] };
			return dt;
		}

		#region GetFabDetByNedIdListForMonitoring

		/// <summary>
		/// Pour l'affichage des périodes en charge
		/// </summary>
		/// <param name="nedIdList">Lignes de programmations</param>
		/// <param name="exportMode">Le paramètre, détermine que l'on veut une requête avec ou sans id. Permet de gérer le order by.</param>
		/// <returns></returns>
		public static System.Data.DataTable GetFabDetByNedIdListForMonitoring(int[] nedIdList, bool exportMode)
		{
			SP_DataTable dt = null;
			string Request = null;
			// Export mode leaves out PDC.ID and POS.POS_IDENT and sorts by PDC.ID. Request starts
			// as null, which += treats as an empty string.
			if (exportMode)
			{
				Request += "SELECT DBA_ARTICLECODE as POS_ARTICLECODE, POS_KEYARTICLE, POS_KEYMAT, POS_QTYGUID_SET, GRP.POS_GRPID, FAB.FDT_STATUS, PDC.PPR_QUANTITY as NED_QUANTITY_PROD, POS.POS_GRPPARENTID, POS.POS_FACARTICLECODE, POS.POS_XML_START, POS.POS_XML_CUSTOMERREF, POS.POS_XML_FIRSTCHECKDATE,GRO.SPG_GROUP_CODE_INFO" + System.Environment.NewLine;
			}
			else
			{
				Request += "SELECT PDC.ID, POS.POS_IDENT , DBA_ARTICLECODE as POS_ARTICLECODE, POS_KEYARTICLE, POS_KEYMAT, POS_QTYGUID_SET, GRP.POS_GRPID, FAB.FDT_STATUS, PDC.PPR_QUANTITY as NED_QUANTITY_PROD, POS.POS_GRPPARENTID, POS.POS_FACARTICLECODE, POS.POS_XML_START, POS.POS_XML_CUSTOMERREF, POS.POS_XML_FIRSTCHECKDATE,GRO.SPG_GROUP_CODE_INFO" + System.Environment.NewLine;
			}
			Request += "FROM FABDET_FDT AS FAB" + System.Environment.NewLine;
			Request += "INNER JOIN POSTING_POS AS POS ON FAB.FDT_POSID = POS.POS_IDENT" + System.Environment.NewLine;
			Request += "INNER JOIN DBASEARTCLIANNEXE_DBA AS DBA ON POS.POS_ARTCLIDENT = DBA.DBA_ARTCLIDENT" + System.Environment.NewLine;
			// The PDC join is restricted only by membership in the @PRODIDENT id list, which is
			// bound below from nedIdList.
			Request += "INNER JOIN PROGDECOUPECUT_PDC AS PDC ON PDC.ID IN (SELECT ID FROM @PRODIDENT)" + System.Environment.NewLine;
			Request += "LEFT OUTER JOIN SPG_GROUP_SPG GRO ON POS.POS_GRPID = GRO.SPG_ID" + System.Environment.NewLine;
			Request += "LEFT OUTER JOIN SPG_VIEWGRPBYPOS GRP ON POS.POS_GRPID = GRP.POS_GRPID" + System.Environment.NewLine;
			Request += "WHERE PDC.ID IN (SELECT ID FROM @PRODIDENT";

			if (exportMode)
				Request += ") ORDER BY PDC.ID";
			else
				Request += ")";

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(Request);
			((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "@PRODIDENT", nedIdList);
			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
			return dt;
		}

		#endregion

		/// <summary>
		/// Retourne la quantité rouge par NEDQUANTITY
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public static System.Data.DataTable GetDataTableNestdetFabdetQuantity(string request)
		{
			string Request = null;
			DbCommand cmd = null;
			SP_DataTable dt = new SP_DataTable();
			Dictionary<int, int> dIdNestQtyReserved = new Dictionary<int, int>();
			int NedId = -1;
			int nQuantiteFabReste = 0;

			// WHERE 1 = 0 returns no rows, so this only gives dt its three int columns
			// (NESTDETCUTID, NEDID and QUANTITEFAB) to fill below.
			Request = "SELECT 0 AS NESTDETCUTID, 0 AS NEDID, 0 AS QUANTITEFAB WHERE 1 = 0";
			cmd = ConnexionManager.PlmMain.GetCommand(Request);
			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false, false);

			// The caller's query must return NEDID, FDTQUANTITY, NESTDETCUTID and NEDQUANTITY,
			// with the rows of each NEDID next to each other, because the remaining quantity is
			// reset whenever NEDID changes.
			using (System.Data.Common.DbDataReader dtReader = ConnexionManager.PlmMain.GetReader(request, 300))
			{
				while (dtReader.Read())
				{
					// On a new NEDID, its FDTQUANTITY becomes the budget that is spent across the
					// following rows. A NEDID that shows up again later gets its full budget
					// again.
					if (ObjectExtensions.ToInt32(dtReader["NEDID"]) != NedId)
					{
						nQuantiteFabReste = ObjectExtensions.ToInt32(dtReader["FDTQUANTITY"]);
						NedId = ObjectExtensions.ToInt32(dtReader["NEDID"]);
					}
					//0.1. Si quantité n'est pas atteint.
					if (nQuantiteFabReste > 0)
					{
						//0.2 Vérification valeur réservé dans dico si OK alors.
						int nQuantiteExistente = 0;
						// dIdNestQtyReserved holds the quantity already given to each nest cut
						// across all NEDIDs; a missing key leaves 0.
						dIdNestQtyReserved.TryGetValue(ObjectExtensions.ToInt32(dtReader["NESTDETCUTID"]), out nQuantiteExistente);

						// A nest cut that is already full is skipped and uses none of the budget.
						if (nQuantiteExistente >= ObjectExtensions.ToInt32(dtReader["NEDQUANTITY"])) continue;
						//4.Formation du résultat 
						System.Data.DataRow row = dt.NewRow();
						//4.1 Dans non bon à pointer marque le nest
						row["NESTDETCUTID"] = ObjectExtensions.ToInt32(dtReader["NESTDETCUTID"]);
						row["NEDID"] = ObjectExtensions.ToInt32(dtReader["NEDID"]);
						//4.2 Quelle quantité Fab est disponible pour remplir le non bon à pointer.
						if (nQuantiteFabReste >= (ObjectExtensions.ToInt32(dtReader["NEDQUANTITY"]) - nQuantiteExistente))
						{
							row["QUANTITEFAB"] = ObjectExtensions.ToInt32(dtReader["NEDQUANTITY"]) - nQuantiteExistente;
						}
						else
						{
							// This equals nQuantiteFabReste, so each row gets the smaller of the
							// remaining budget and the cut's free capacity. For example, NED 1
							// with 5 over cut A (3) and cut B (4) gives A 3 and B 2. Then NED 2
							// with 4 gives B its free 2, and A is skipped because it is full.
							row["QUANTITEFAB"] = ObjectExtensions.ToInt32(dtReader["NEDQUANTITY"]) - (ObjectExtensions.ToInt32(dtReader["NEDQUANTITY"]) - nQuantiteFabReste);
						}
						//4.3 5.Mise à jour de la qté Fab.
						nQuantiteFabReste -= ObjectExtensions.ToInt32(row["QUANTITEFAB"]);
						//4.4 Tu réserve la quantité dans le dictionnaire
						if (nQuantiteExistente != 0)
						{
							dIdNestQtyReserved[ObjectExtensions.ToInt32(dtReader["NESTDETCUTID"])] = nQuantiteExistente + ObjectExtensions.ToInt32(row["QUANTITEFAB"]);
						}
						else
						{
							// Each allocation is at least 1, because both the budget and the free
							// capacity are positive here. A stored entry is therefore never 0, and
							// Add only ever runs for a key not yet present.
							dIdNestQtyReserved.Add(ObjectExtensions.ToInt32(dtReader["NESTDETCUTID"]), ObjectExtensions.ToInt32(row["QUANTITEFAB"]));
						}
						//4.5 Ecrire le résultat.
						dt.Rows.Add(row);
					}
				}
			}
			// Rows follow the reader's order, and only allocations greater than zero are included.
			return dt;
		}
		#endregion
	}
}
