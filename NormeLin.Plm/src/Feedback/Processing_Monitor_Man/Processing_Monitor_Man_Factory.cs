/*
 * Reads feedback rows, and the part, bundle and label data that go with them, from the database
 * into tables. It also builds a delete command and saves edited tables. Every read goes through
 * ConnexionManager: PlmMain runs the stored procedures, and Default runs the SQL text built here.
 * Every read stores the adapter it gets in the shared static dataAdapter field, so the latest read
 * is the one Save falls back to for a table that carries no adapter of its own. GetWsQuery and
 * GetEmployeeQuery only return SQL text, and CommandForDeleteByFfcIdList returns a command without
 * running it. The three label queries share one pattern: a Feedback CTE keeps the highest pmmID
 * per lliID and pmmSource, and a subquery keeps parts that have feedback for the given wsId.
 */
using NormeLin;
using System.Collections.Generic;
using System;
using System.Data.Common;
using System.Data;
using System.Linq;
using System.Text;

namespace NormeLin.Plm.Feedback.Processing_Monitor_Man
{
		/// <summary>
		/// Classe statique contenant tous les membres statiques de Processing_Monitor_Man
		/// </summary>
		public static class Processing_Monitor_Man_Factory
		{
						/// <summary>
						/// Shared by every method in this class: each read replaces it with the
						/// adapter of its own query. Save writes a read table through the adapter
						/// that read it, and through this one only a table that no read filled.
						/// </summary>
						static DbDataAdapter dataAdapter;
				
		
						/// <summary>
		/// Rendre une entité de type Processing_Monitor_Man_Table sans argument (toutes les entité seront retournées).
		/// </summary>
		/// <returns></returns>
		public static Processing_Monitor_Man_Table 
			GetAll()
		{
			// Reads the whole VE_Processing_Monitor_Man view through a stored procedure. The
			// adapter kept in dataAdapter then belongs to this result.
			return new Processing_Monitor_Man_Table(ConnexionManager.PlmMain.GetSPAll("GetAll_VE_Processing_Monitor_Man", ref dataAdapter));
		}
		
				
		
						/// <summary>
		/// return a Processing_Monitor_Man 
		/// </summary>
		public static Processing_Monitor_Man_Table
			GetById(int  pmmId)
		{
			// Runs the by-id stored procedure with pmmId bound to its Param__ID parameter. As in
			// GetAll, the adapter returned through ref overwrites the shared dataAdapter. A table
			// read earlier and saved afterwards with no adapter of its own would then be written
			// through this query's adapter.
			return new Processing_Monitor_Man_Table(ConnexionManager.PlmMain.GetSPById("GetById_Processing_Monitor_Man", "Param__ID", pmmId, ref dataAdapter));
		}

				/// <summary>
		/// return a List of feedbacks for the bundle
		/// </summary>
		public static Processing_Monitor_Man_Table
			GetByPscId(int  pcsId)
		{
			// Uses the same GetSPById path with another stored procedure, and the value is bound
			// to the parameter named PscID. The only filtering is what that stored procedure does
			// with it.
			return new Processing_Monitor_Man_Table(ConnexionManager.PlmMain.GetSPById("GetByPscIdP_Processing_Monitor_Man", "PscID", pcsId, ref dataAdapter));
		}		
		
				

				/// <summary>
		/// Rendre les rangées se retrouvant parmis des plaques mères d'un bundle
		/// </summary>
		public static Processing_Monitor_Man_Table 
			GetByMefId(int mefId)
		{	
		// Selects the view rows whose pmmId appears in T_Matiere_Feedback for labels tied to
		// mefId. A label counts when its object is either a plate stock row or a cut plate row
		// carrying that mefID.
		StringBuilder query = default(StringBuilder);

query = new StringBuilder();
query.Append(@" SELECT vFmm.* ");
query.Append(System.Environment.NewLine);
query.Append(@" FROM VE_Processing_Monitor_Man vFmm ");
query.Append(System.Environment.NewLine);
query.Append(@" INNER JOIN T_Matiere_Feedback MaF ON MaF.pmmId = vFmm.pmmId ");
query.Append(System.Environment.NewLine);
// The condition 1=1 is always true, so each real filter below can start with AND and be removed on
// its own without breaking the statement.
query.Append(@" WHERE 1=1 ");
query.Append(System.Environment.NewLine);
// The subquery gathers feedback ids from two branches that differ only in the table the label's
// lliObjectID is matched against.
query.Append(@" AND MaF.pmmId IN (SELECT FF.pmmId ");
query.Append(System.Environment.NewLine);
query.Append(@" 				FROM T_Matiere_Feedback FF ");
query.Append(System.Environment.NewLine);
query.Append(@" 				INNER JOIN T_Labeled_Item Ll ON Ll.lliID = FF.lliID ");
query.Append(System.Environment.NewLine);
// The lliObjectTypeID test sits in the join condition. A label row is matched against pstID only
// when its type column holds this exact value, so an id that happens to equal a pstID but has
// another type is not taken.
query.Append(@" 				INNER JOIN T_Plate_Stock Bst ON Bst.pstID = Ll.lliObjectID AND Ll.lliObjectTypeID = 10067");
query.Append(System.Environment.NewLine);
query.Append(@" 				WHERE 1=1 ");
query.Append(System.Environment.NewLine);
query.Append(@" 				AND Bst.mefID = @mefId ");
query.Append(System.Environment.NewLine);
// UNION merges the two id lists and drops duplicates. A pmmId found through both a plate stock and
// a cut plate still yields its view row only once through the IN test.
query.Append(@" 				UNION ");
query.Append(System.Environment.NewLine);
query.Append(@" 				SELECT FF.pmmId ");
query.Append(System.Environment.NewLine);
query.Append(@" 				FROM T_Matiere_Feedback FF ");
query.Append(System.Environment.NewLine);
query.Append(@" 				INNER JOIN T_Labeled_Item Ll ON Ll.lliID = FF.lliID ");
query.Append(System.Environment.NewLine);
query.Append(@" 				INNER JOIN T_Calpiner_Cut_Plate Chv ON Chv.ccpID = Ll.lliObjectID AND Ll.lliObjectTypeID = 10065");
query.Append(System.Environment.NewLine);
query.Append(@" 				WHERE 1=1 ");
query.Append(System.Environment.NewLine);
// Both branches read the same @mefId, so only one parameter is bound below.
query.Append(@" 				AND Chv.mefID = @mefId ) ");
query.Append(System.Environment.NewLine);

			// The SQL text runs on the Default connection, while GetAll, GetById and GetByPscId
			// use PlmMain stored procedures.
			DbCommand cmd = ConnexionManager.Default.GetCommand(query.ToString());	
			SP_DataTable tbl = null;
			ConnexionManager.Default.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
			// GetSPTableEtDataAdapter fills tbl through ref and returns the adapter for this
			// command. That adapter replaces the shared field, so Save falls back to this query
			// unless the table carries its own adapter.
			dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
			// tbl is dereferenced right after the call. If the read left it null, this line throws
			// before any table is returned.
			tbl.TableName = "T_Feedback";
			
			return new Processing_Monitor_Man_Table(tbl);
		}

		/// <summary>
		/// Rendre les rangées se retrouvant parmis des objets 
		/// </summary>
		public static Processing_Monitor_Man_Table 
			GetByObjIds(int[] objIds, int objTyp)
		{	
			// Builds the same kind of view read as GetByMefId. Here the labels are chosen directly
			// by object type objTyp and by object ids objIds, with no join to the object tables.
			StringBuilder query = default(StringBuilder);

			query = new StringBuilder();
			// These interpolated strings contain no holes. Every value reaches SQL only through
			// the parameters bound below, never through the text.
			query.Append($" SELECT vFmm.* ");
			query.Append(System.Environment.NewLine);
			query.Append($" FROM VE_Processing_Monitor_Man vFmm ");
			query.Append(System.Environment.NewLine);
			query.Append($" INNER JOIN T_Matiere_Feedback MaF ON MaF.pmmId = vFmm.pmmId ");
			query.Append(System.Environment.NewLine);
			query.Append($" WHERE MaF.pmmId IN (SELECT FF.pmmId ");
			query.Append(System.Environment.NewLine);
			query.Append($" 				FROM T_Matiere_Feedback FF ");
			query.Append(System.Environment.NewLine);
			query.Append($" 				INNER JOIN T_Labeled_Item Ll ON Ll.lliID = FF.lliID ");
			query.Append(System.Environment.NewLine);
			// A feedback row qualifies when its label has type @ObjTypId and an object id in @Ids.
			// Both conditions apply to the same label row.
			query.Append($" 				WHERE Ll.lliObjectTypeID = @ObjTypId AND Ll.lliObjectID in @Ids) ");
			query.Append(System.Environment.NewLine);

			DbCommand cmd = ConnexionManager.Default.GetCommand(query.ToString());	
			SP_DataTable tbl = null;
			// Both parameters are bound by name with PlmMain's helpers onto the command created by
			// Default. objIds goes in as one list parameter for the IN test.
			ConnexionManager.PlmMain.AddIntParameter(cmd, "@ObjTypId", objTyp);
			ConnexionManager.PlmMain.AddIntListParameter(cmd, "@Ids", objIds);
			dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
			// As in the other reads, the returned table is named T_Feedback, and the shared
			// adapter now belongs to this query.
			tbl.TableName = "T_Feedback";

			return new Processing_Monitor_Man_Table(tbl);
		}

		/// <summary>
		/// Rendre la query déclencheur utilisé pour les calcul de prix de revient
		/// </summary>
		public static string GetWsQuery()
		{
			// Returns SQL text only; nothing runs here. isNull(lliID,0) != 0 drops rows whose
			// lliID is NULL or 0. For each remaining lliID, only the highest pmmID whose
			// dTimeIWSNextEvent differs from the fixed literal is kept. Example: lliID 7 has
			// pmmIDs 10, 12 and 15, and row 15 holds the literal, so row 12 is returned. Lines
			// starting with -- are SQL comments inside the text and filter nothing.
			return @" SELECT * FROM T_Matiere_Feedback WHERE isNull(lliID,0) != 0
			          AND pmmID IN (
						  SELECT Max(pmmid) FROM T_Matiere_Feedback WHERE isNull(lliID,0) != 0 
						  AND dTimeIWSNextEvent != '9999-12-31'
						  --AND pmmquantity > 0??
						  GROUP BY lliID
			          )
						--AND pmmID NOT IN (
						--  SELECT pmmID FROM T_Matiere_Feedback FF 
						--  WHERE FF.dTimeEvent > T_Matiere_Feedback.dTimeEvent 
						--  AND FF.lliID = T_Matiere_Feedback.lliID
			            ";
		}		
		
				/// <summary>
				/// Returns SQL text listing PmmEmployeeID for the latest event of each non-zero
				/// lliID in the view, newest first. It keeps only rows that have at least one of
				/// the three process end times.
				/// </summary>
				public static string GetEmployeeQuery()
		{
			// The NOT IN subquery checks later events on the whole view, not only on rows that
			// have end times. Example: lliID 4 has row A at time 1 with an end time and row B at
			// time 2 without one. A is excluded because B is later, and B fails the end-time test,
			// so lliID 4 yields nothing. Two rows tied at the latest dTimeEvent are both kept, and
			// an employee id can appear several times.
			return @" SELECT PmmEmployeeID FROM VE_Processing_Monitor_man WHERE isnull(lliID,0) != 0
						AND ((dTimeProcessEnd1 Is Not Null) OR (dTimeProcessEnd2 Is Not Null) OR (dTimeProcessEnd3 Is Not Null))
						AND pmmID NOT IN (
						  SELECT pmmID FROM VE_Processing_Monitor_Man FF 
						  WHERE FF.dTimeEvent > VE_Processing_Monitor_man.dTimeEvent 
						  AND FF.lliID = VE_Processing_Monitor_man.lliID
			            ) ORDER BY dTimeEvent DESC ";
		}		
				

		/// <summary>
		/// Builds a DELETE command for feedback rows whose pmmID is in idList and hands it back
		/// without running it. The caller runs it and owns it. The shared dataAdapter is not
		/// touched.
		/// </summary>
		public static System.Data.Common.DbCommand CommandForDeleteByFfcIdList(int[] idList)
		{
			System.Data.Common.DbCommand cmd = null;
			var query = string.Empty;
			// The always-true 1 = 1 lets the id filter be appended as an AND line.
			query += " Delete FB from t_matiere_feedback FB WHERE 1 = 1 ";
			query += " AND FB.pmmID in @pmm";
			cmd = ConnexionManager.PlmMain.GetCommand(query);
			// The whole array is bound as the single list parameter @pmm used by the IN test.
			ConnexionManager.PlmMain.AddIntListParameter(cmd, "@pmm", idList);
			return cmd;
		}
	
		/// <summary>
		/// Délêter toutes les Processing_Monitor_Man
		/// </summary>
		public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			// A null connection is replaced by ConnexionManager.Default before the delete, so
			// callers can omit the argument.
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;
			cnxObject.DeleteAll("T_Processing_Monitor_Man");
		}
		
		/// <summary>
		/// Nombre d'entité dans la table Processing_Monitor_Man.
		/// </summary>
		public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;
			// The row count comes from the same table name DeleteAll clears, through the given
			// connection or Default.
			return cnxObject.GetRowCount("T_Processing_Monitor_Man");
		}
	
		/// <summary>
		/// Enregistrer les entités de Processing_Monitor_Man
		/// </summary>
		public static void Save(Processing_Monitor_Man_Table tblProcessing_Monitor_Man, ConnectionFlavorBase cnxObject = null)
		{
			// Without a connection the default one is used. The adapter is the one that read the
			// table, so the read and the save should go through the same connection.
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;
				// This call sits outside the if, since without braces only the assignment above is
				// conditional, so SaveTable runs on every call. The table's own DbDataAdapter is
				// used when it is set. Otherwise the shared field is used, which holds the adapter
				// of the latest read made by any method here. Example: GetById(5) then GetAll();
				// saving the first table without an adapter of its own goes through GetAll's
				// adapter.
				cnxObject.SaveTable(tblProcessing_Monitor_Man.DbDataAdapter ?? dataAdapter, tblProcessing_Monitor_Man);
		}

		/// <summary>
		/// Reads label data for parts with a finished third process. guidDetail switches the bundle
		/// source and the quantity column, and the result is returned as a bare DataTable.
		/// </summary>
		public static System.Data.DataTable GetLastFeedbackForPartLabels(int empId, int wsId, bool guidDetail)
		{
			SP_DataTable tbl = null;
			string query = @" WITH bl as ( ";
			query = query + System.Environment.NewLine;
			// With guidDetail false, the bl CTE takes bundles from VE_Bundle_Man whose
			// blGuillotinedDate is null. With guidDetail true, it takes every row of
			// VE_Bundle_Guillotine_Details_Man.
			if (guidDetail == false)
			{
				query = query + @" SELECT * FROM [VE_Bundle_Man] ";
				query = query + System.Environment.NewLine;
				query = query + @" WHERE blGuillotinedDate is null ";
				query = query + System.Environment.NewLine;
			}
			else
			{
				query = query + @" SELECT * FROM [VE_Bundle_Guillotine_Details_Man] ";
				query = query + System.Environment.NewLine;
			}
			query = query + @" ), Part AS ( ";
			query = query + System.Environment.NewLine;
			if (guidDetail == false)
			{
				query = query + @" 	SELECT ";
				query = query + System.Environment.NewLine;
			}
			else
			{
				query = query + @" SELECT blgd.*, ";
				query = query + System.Environment.NewLine;
			}
			query = query + @" Lli.lliSequence, Lli.lliID, ppc.pstID, Qli.quantity, ";
			query = query + System.Environment.NewLine;
			if (guidDetail == false)
			{
				query = query + @" 	pscDetailUseQuantity, ";
				query = query + System.Environment.NewLine;
			}
			query = query + @" ppc.ppcID, bl.blID, ppc.blID As blIDOrig, ppc.ppcDXF, ppc.ppcCNCProgId, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcMaterial, ppc.ppcThickness, ppc.ppcPartNumber, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcPartName, ppc.ppcCompleted, ppc.ppcForQMC, ppc.clnID, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcCreationDate, ppc.ppcEmployeeID, ppc.ppcFormat, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcSetupDuration, ppc.ppcLength, ppc.ppcWidth, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcNestResult, ppc.ppcStockLength, ppc.ppcStockWidth, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcNestResultReste1, ppc.ppcNestResultReste3, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcNestResultReste4, ppc.ppcNestResultReste5, ppc.mefID, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.varID, ppc.ggaQuality, ppc.cpyID, ppc.accID, ppc.PscID, ppc.PmmID, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.NbProc, ppc.ProcessingConstraintsResult, ppc.ProcessingConstraintsMessage, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.AutoProcessingResult, ppc.AutoProcessingMessage, ppc.ppcIgnoreFromDeliveryPlanning, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcTurnedDown, ppc.ppcTurnedDownError, ppc.ppcTurnedDownCorrectionSysTerr1, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcTurnedDownCorrectionSysTerr2, ppc.ppcTurnedDownCorrectionSysTerr3, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcKeepOutLengthBegin, ppc.ppcKeepOutLengthEnd, ppc.cpyIDNestingRequestor, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcNestingTaskPriority, ppc.ppcErpProjectNumber, ppc.ppcErpPONumber, ppc.ppcErpProjectID, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcErpPOID, ppc.ppcErpClient, ppc.ppcErpProject, ppc.ppcErpPrepCode, ppc.ppcErpPrepProductCode, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcErpInfos, ppc.ppcInformCustomer, ppc.ppcErpMsgOrderReceived, ppc.ppcErpMsgDrawingCreated, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcErpDPLPOSeq, ppc.ppcErpExpectedDate, ppc.ppcErpLaunchDate, ppc.ppcErpDrawingNumber, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcErpDrawingIndex, ppc.ppcErpQuantity, ppc.ppcErpRawCandidate, ppc.llrID, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcAlias, ppc.ppcSignMark, ppc.ppcSequence, ppc.ppcGabaritEncombL, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcGabaritEncombW, ppc.ppcGabaritManufL, ppc.ppcGabaritManufW, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcGabaritMontF, ppc.ppcGabaritMontL, ppc.ppcGabaritMontW, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcHorizontalWorkSizeCorrection, ppc.ppcVerticalWorkSizeCorrection, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcForHorizontalWorkSizeCorrection, ppc.ppcForVerticalWorkSizeCorrection, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcTotalLength, ppc.ppcProdTime, ppc.PpcMaxPart, ppc.ppcProdCounter, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcStackPositionOrder, ppc.ppcStackRowNumber, ppc.StatusID, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcClientOrderLine, ppc.ppcItemNumber, ppc.ppcErpItemID, ppc.ppcClientTypeOfPart, ";
			query = query + System.Environment.NewLine;
			query = query + @" ppc.ppcJsonSolrozoData FROM Part_Piece_Cuts ppc ";
			query = query + System.Environment.NewLine;
			query = query + @" ), ";
			query = query + System.Environment.NewLine;
			// Feedback joins each feedback row to the names of two employees and to its reason
			// text. The inner MAX keeps one row per lliID and pmmSource. Example: lliID 7 has rows
			// 10 and 14 with pmmSource 1 and row 12 with pmmSource 2, so 14 and 12 remain, and one
			// part can join two Feedback rows.
			query = query + @" Feedback AS ( ";
			query = query + System.Environment.NewLine;
			query = query + @" SELECT Mf.pmmID, Mf.lliID, EM.EmployeeFirstName, ";
			query = query + System.Environment.NewLine;
			query = query + @" EM.EmployeeLastName, pce.pmmID As pmmIDCurrent, ";
			query = query + System.Environment.NewLine;
			query = query + @" lR.lMatReasonDesc, lem.EmployeeAbreviation AS lliEmployeeAbreviation ";
			query = query + System.Environment.NewLine;
			query = query + @" FROM T_Matiere_Feedback AS Mf ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN T_Employee AS EM ON EM.EmployeeID = Mf.pmmEmployeeID ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN T_Employee AS lem ON lem.EmployeeID = Mf.lliEmployeeID ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN L_Material_Reason AS lR ON lR.lMatReasonID = Mf.pmmReasonID ";
			query = query + System.Environment.NewLine;
			query = query + @" INNER JOIN (SELECT MAX(pmmID) AS pmmID ";
			query = query + System.Environment.NewLine;
			query = query + @" 				FROM T_Matiere_Feedback AS Ff ";
			query = query + System.Environment.NewLine;
			query = query + @" 				GROUP BY lliID, pmmSource ";
			query = query + System.Environment.NewLine;
			query = query + @" 				) pce ON Mf.pmmID = pce.pmmID ";
			query = query + System.Environment.NewLine;
			query = query + @" ) ";
			query = query + System.Environment.NewLine;
			query = query + @" SELECT distinct Part.PpcMaterial AS Material, Part.PpcThickness AS Thickness, Part.PpcLength AS Length, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcWidth AS Width, Part.PpcPartName, Feedback.EmployeeFirstName + ' ' + Feedback.EmployeeLastName ";
			query = query + System.Environment.NewLine;
			query = query + @" AS lliEmployeeName, Part.PpcNestResultReste1 AS PreviousPlateStockID, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcNestResultReste3 AS nextPlateStockID, Part.PpcNestResultReste4 AS LeftOver3, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcNestResultReste5 AS LeftOver4, ";
			query = query + System.Environment.NewLine;
			// bldQuantity is filled from pscDetailUseQuantity in bundle mode and from blgdQuantity
			// in detail mode, so callers read the same column name either way.
			if (guidDetail == false)
			{
				query = query + @" Part.pscDetailUseQuantity AS bldQuantity, ";
				query = query + System.Environment.NewLine;
			}
			else
			{
				query = query + @" Part.blgdQuantity AS bldQuantity, ";
				query = query + System.Environment.NewLine;
			}
			query = query + @" Part.NbProc, Part.ppcID, Part.ppcPartNumber, bl.*, Part.pstID, ";
			query = query + System.Environment.NewLine;
			query = query + @" Feedback.lliEmployeeAbreviation, ";
			query = query + System.Environment.NewLine;
			// STRING_AGG joins with ", " the reason text of every feedback row of the part's
			// label, not only the latest one, because the Mf join below is unfiltered. Three rows
			// with reasons A, A and B give the three texts in no fixed order, since no WITHIN
			// GROUP is given.
			query = query + @" STRING_AGG(lR.lMatReasonDesc, ', ') AS lliReason ";
			query = query + System.Environment.NewLine;
			query = query + @" FROM Part INNER JOIN bl ON bl.blID = Part.blID ";
			query = query + System.Environment.NewLine;
			// The LEFT joins keep parts that have no feedback or no reason. For those, the name
			// and abbreviation come out null and STRING_AGG returns null.
			query = query + @" LEFT OUTER JOIN Feedback ON Feedback.lliID = Part.lliID ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN ";
			query = query + System.Environment.NewLine;
			query = query + @" 				T_Matiere_Feedback AS Mf ";
			query = query + System.Environment.NewLine;
			query = query + @" ON Mf.lliID = Part.lliID  ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN ";
			query = query + System.Environment.NewLine;
			query = query + @" 				L_Material_Reason AS lR ";
			query = query + System.Environment.NewLine;
			query = query + @" ON lR.lMatReasonID = Mf.pmmReasonID  ";
			query = query + System.Environment.NewLine;
			// NbProc must equal @NbProc. The subquery keeps parts that have any feedback row at
			// @wsId and whose wsEmployeeID is @EmpId. Only the existence of such a row counts; the
			// MAX(pmmID) it computes is not compared with anything.
			query = query + @" WHERE NbProc = @NbProc AND Part.ppcID IN ";
			query = query + System.Environment.NewLine;
			query = query + @" 		(SELECT Part.ppcID FROM Part ";
			query = query + System.Environment.NewLine;
			query = query + @" 		INNER JOIN (SELECT lliID, MAX(pmmID) AS pmmID FROM T_Matiere_Feedback AS Tmf  ";
			query = query + System.Environment.NewLine;
			query = query + @" 		where Tmf.wsId = @wsId ";
			query = query + System.Environment.NewLine;
			query = query + @" 		GROUP BY lliID) Mf ";
			query = query + System.Environment.NewLine;
			query = query + @" 		ON Mf.lliID = Part.lliID WHERE wsEmployeeID = @EmpId) ";
			query = query + System.Environment.NewLine;
			// pscDetailUseQuantity must be positive in both modes. Detail mode also requires a
			// positive blgdQuantity, so a zero quantity in either column drops the part.
			query = query + @" AND pscDetailUseQuantity > 0 ";
			query = query + System.Environment.NewLine;
			if (guidDetail == true)
			{
				query = query + @" AND blgdQuantity > 0 ";
				query = query + System.Environment.NewLine;
			}
			// Parts that already have dTimeRemnantCreated are left out, and dTimeProcessEnd3 must
			// be set.
			query = query + @" AND dTimeRemnantCreated Is Null  and dTimeProcessEnd3 is not null 	";
			query = query + System.Environment.NewLine;
			// Every non-aggregated output column is grouped because of STRING_AGG. Grouping on
			// pmmDateTimeIN also splits a part into one row per distinct value of that column.
			query = query + @" GROUP BY pmmDateTimeIN, Part.ppcMaterial, Part.ppcThickness, Part.ppcLength, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.ppcWidth, Feedback.EmployeeFirstName, Feedback.EmployeeLastName, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.ppcPartName, Part.ppcNestResultReste1, Part.ppcNestResultReste3, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.ppcNestResultReste4, Part.ppcNestResultReste5, bl.*, Part.pstID, ";
			query = query + System.Environment.NewLine;
			if (guidDetail == false)
			{
				query = query + @" Part.pscDetailUseQuantity, ";
				query = query + System.Environment.NewLine;
			}
			else
			{
				query = query + @" Part.blgdQuantity, ";
				query = query + System.Environment.NewLine;
			}
			query = query + @" Part.NbProc, Part.ppcID, Part.ppcPartNumber, ";
			query = query + System.Environment.NewLine;
			query = query + @" Feedback.lliEmployeeAbreviation ";
			// The rows are sorted by pmmDateTimeIN, newest first.
			query = query + @"ORDER BY pmmDateTimeIN DESC ";
			
			DbCommand cmd = ConnexionManager.Default.GetCommand(query);
			// The parameters are added by name, so their order does not matter. The labelled parts
			// are those of three processes, the third one ended.
			ConnexionManager.Default.AddParameter(cmd, "@wsId", DbType.Int32, wsId);
			ConnexionManager.Default.AddParameter(cmd, "@EmpId", DbType.Int32, empId);
			ConnexionManager.Default.AddParameter(cmd, "@NbProc", DbType.Int32, 3);
			
			// The bare DataTable is returned without wrapping, but the shared field still takes
			// this query's adapter. A later Save that falls back to the field would use it.
			dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
			
			return tbl;
		}

				/// <summary>
				/// Works like the part-label read with guidDetail fixed to true. Its Part CTE
				/// selects every column, which lets machining and gabarit columns be added to the
				/// output.
				/// </summary>
				public static System.Data.DataTable GetLastFeedbackForRemnantLabels(int empId, int wsId)
		{
			SP_DataTable tbl = null;
			string query = @" WITH bl as ( ";
			query = query + System.Environment.NewLine;
			query = query + @" SELECT * FROM [VE_Bundle_Guillotine_Details_Man] ";
			
			query = query + System.Environment.NewLine;
			query = query + @" ), ";
			query = query + System.Environment.NewLine;
			
			query = query + @" Part AS ( ";
			query = query + System.Environment.NewLine;
			// Part takes every column of Part_Piece_Cuts. This is why ppcIsMachined,
			// ppcJsonSolrozoData and the gabarit sizes can be selected here.
			query = query + @" SELECT * FROM Part_Piece_Cuts ppc ";
			query = query + System.Environment.NewLine;
			query = query + @" ), ";
			
			query = query + System.Environment.NewLine;
			query = query + @" Feedback AS ( ";
			query = query + System.Environment.NewLine;
			query = query + @" SELECT Mf.pmmID, Mf.lliID, EM.EmployeeFirstName, ";
			query = query + System.Environment.NewLine;
			query = query + @" EM.EmployeeLastName, pce.pmmID As pmmIDCurrent, ";
			query = query + System.Environment.NewLine;
			query = query + @" lR.lMatReasonDesc, lem.EmployeeAbreviation AS lliEmployeeAbreviation ";
			query = query + System.Environment.NewLine;
			query = query + @" FROM T_Matiere_Feedback AS Mf ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN T_Employee AS EM ON EM.EmployeeID = Mf.pmmEmployeeID ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN T_Employee AS lem ON lem.EmployeeID = Mf.lliEmployeeID ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN L_Material_Reason AS lR ON lR.lMatReasonID = Mf.pmmReasonID ";
			query = query + System.Environment.NewLine;
			query = query + @" INNER JOIN (SELECT MAX(pmmID) AS pmmID ";
			query = query + System.Environment.NewLine;
			query = query + @" 				FROM T_Matiere_Feedback AS Ff ";
			query = query + System.Environment.NewLine;
			query = query + @" 				GROUP BY lliID, pmmSource) AS pce ";
			query = query + System.Environment.NewLine;
			query = query + @" ON Mf.pmmID = pce.pmmID ";
			query = query + System.Environment.NewLine;
			query = query + @" ) ";
			query = query + System.Environment.NewLine;
			
			// The sizes are aliased blLength and blWidth here and the fifth remnant LeftOverW,
			// where the part-label read uses Length, Width and LeftOver4.
			query = query + @" SELECT distinct Part.PpcMaterial AS Material, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcThickness AS Thickness, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcLength AS blLength, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcWidth AS blWidth, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcPartName, Feedback.EmployeeFirstName + ' ' + Feedback.EmployeeLastName AS lliEmployeeName, Part.PpcNestResultReste1 ";
			query = query + System.Environment.NewLine;
			query = query + @" AS PreviousPlateStockID, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcNestResultReste3 AS nextPlateStockID, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcNestResultReste4 AS LeftOver3, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.PpcNestResultReste5 AS LeftOverW, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.blgdQuantity AS bldQuantity, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.NbProc, Part.ppcID, Part.ppcPartNumber, bl.*, Part.pstID, ";
			query = query + System.Environment.NewLine;
			query = query + @" Part.ppcIsMachined, Part.ppcJsonSolrozoData, Part.ppcGabaritManufL, Part.ppcGabaritManufW, ";
			query = query + System.Environment.NewLine;
			query = query + @" Feedback.lliEmployeeAbreviation, ";
			query = query + System.Environment.NewLine;
			query = query + @" STRING_AGG(lR.lMatReasonDesc, ', ') AS lliReason ";
			query = query + System.Environment.NewLine;
			query = query + @" FROM Part INNER JOIN bl ON bl.blID = Part.blID ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN Feedback ON Feedback.lliID = Part.lliID ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN ";
			query = query + System.Environment.NewLine;
			query = query + @" 				T_Matiere_Feedback AS Mf ";
			query = query + System.Environment.NewLine;
			query = query + @" ON Mf.lliID = Part.lliID  ";
			query = query + System.Environment.NewLine;
			query = query + @" LEFT OUTER JOIN ";
			query = query + System.Environment.NewLine;
			query = query + @" 				L_Material_Reason AS lR ";
			query = query + System.Environment.NewLine;
			query = query + @" ON lR.lMatReasonID = Mf.pmmReasonID  ";
			query = query + System.Environment.NewLine;
			
			// This is the same part filter as in GetLastFeedbackForPartLabels: NbProc bound to 3,
			// and any feedback at @wsId for a part whose wsEmployeeID is @EmpId.
			query = query + @" WHERE NbProc = @NbProc AND Part.ppcID IN (SELECT Part.ppcID ";
			query = query + System.Environment.NewLine;
			query = query + @" FROM Part INNER JOIN (SELECT lliID, MAX(pmmID) AS pmmID FROM T_Matiere_Feedback AS Tmf  ";
			query = query + @" where Tmf.wsId = @wsId GROUP BY lliID) Mf ON Mf.lliID = Part.lliID WHERE wsEmployeeID = @EmpId) ";
			query = query + System.Environment.NewLine;
			// Both quantities must be positive. Here pscDetailUseQuantity is read from bl rather
			// than left unqualified.
			query = query + @" AND bl.pscDetailUseQuantity > 0 ";
			query = query + System.Environment.NewLine;
			query = query + @" AND blgdQuantity > 0 ";
			query = query + System.Environment.NewLine;
			query = query + @" AND dTimeRemnantCreated Is Null and Part.dTimeProcessEnd3 is not null 	";
			query = query + System.Environment.NewLine;
			query = query + @" GROUP BY pmmDateTimeIN, Part.ppcMaterial, Part.ppcThickness, Part.ppcLength, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.ppcWidth, Feedback.EmployeeFirstName, Feedback.EmployeeLastName, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.ppcPartName, Part.ppcNestResultReste1, Part.ppcNestResultReste3, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.ppcNestResultReste4, Part.ppcNestResultReste5, bl.*, Part.pstID, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.blgdQuantity, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.ppcIsMachined, Part.ppcJsonSolrozoData, Part.ppcGabaritManufL, Part.ppcGabaritManufW, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Part.NbProc, Part.ppcID, Part.ppcPartNumber, ";
			query = query + System.Environment.NewLine;
			query = query + @" 		  Feedback.lliEmployeeAbreviation ";
			query = query + System.Environment.NewLine;
			query = query + @"ORDER BY pmmDateTimeIN DESC ";
			
			DbCommand cmd = ConnexionManager.Default.GetCommand(query);
			ConnexionManager.Default.AddParameter(cmd, "@wsId", DbType.Int32, wsId);
			ConnexionManager.Default.AddParameter(cmd, "@EmpId", DbType.Int32, empId);
			ConnexionManager.Default.AddParameter(cmd, "@NbProc", DbType.Int32, 3);
			
			// As in the other label reads, the adapter replaces the shared field and the bare
			// DataTable is returned.
			dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
			return tbl;
		}

				/// <summary>
				/// Reads plate remnant label data with no bundle CTE and no quantity filters. Only
				/// the part filter, the remnant time and the third end time limit the rows.
				/// </summary>
				public static System.Data.DataTable GetLastFeedbackForPlateRemnantLabels(int empId, int wsId)
		{
			SP_DataTable tbl = null;
			// The output columns are renamed to mst names, and a constant empty
			// CompanyManufacturer column is added. Reasons are aggregated exactly as in the other
			// two label reads.
			string query = @" 
			WITH Part AS ( 
			SELECT * FROM Part_Piece_Cuts ppc 
			), 
			
			Feedback AS ( 
			SELECT Mf.pmmID, Mf.lliID, EM.EmployeeFirstName, 
			EM.EmployeeLastName, pce.pmmID As pmmIDCurrent, 
			lR.lMatReasonDesc, lem.EmployeeAbreviation AS lliEmployeeAbreviation 
			FROM T_Matiere_Feedback AS Mf 
			LEFT OUTER JOIN T_Employee AS EM ON EM.EmployeeID = Mf.pmmEmployeeID 
			LEFT OUTER JOIN T_Employee AS lem ON lem.EmployeeID = Mf.lliEmployeeID 
			LEFT OUTER JOIN L_Material_Reason AS lR ON lR.lMatReasonID = Mf.pmmReasonID 
			INNER JOIN (SELECT MAX(pmmID) AS pmmID 
							FROM T_Matiere_Feedback AS Ff 
							GROUP BY lliID, pmmSource) pce 
			ON Mf.pmmID = pce.pmmID 
			) 

			SELECT distinct Part.PpcMaterial AS mstIn, 
			Part.PpcThickness AS mstThickness,  
			Part.ppcCreationDate AS mstDateMaterialEntryIn, 
			'' AS CompanyManufacturer, 
			Part.PpcLength AS mstLength, 
			Part.PpcWidth AS mstWidth, 
			Part.ppcLength AS mstLength, 
			Part.ppcWidth AS mstWidth, 
			Part.PpcNestResultReste1 AS PreviousPlateStockID, 
			Part.PpcNestResultReste3 AS nextPlateStockID, 
			Part.PpcNestResultReste4 AS LeftOver3, 
			Part.PpcNestResultReste5 AS LeftOverW, 
			Part.NbProc,  
			Part.ppcID, 
			Part.ppcPartNumber, 
			Part.mefID, 
			Part.PpcNestResult as nestLen, 
			Part.pstID,
			Feedback.lliEmployeeAbreviation,
			Part.ppcPartName,

			Feedback.EmployeeFirstName + ' ' + Feedback.EmployeeLastName AS lliEmployeeName,
			STRING_AGG(lR.lMatReasonDesc, ', ') AS lliReason  

			FROM Part 
			LEFT OUTER JOIN Feedback ON Feedback.lliID = Part.lliID 
			LEFT OUTER JOIN T_Matiere_Feedback AS Mf ON Mf.lliID = Part.lliID   
			LEFT OUTER JOIN L_Material_Reason AS lR ON lR.lMatReasonID = Mf.pmmReasonID   
			WHERE NbProc = @NbProc AND Part.ppcID IN (SELECT Part.ppcID 
			FROM Part INNER JOIN (SELECT lliID, MAX(pmmID) AS pmmID FROM T_Matiere_Feedback AS Tmf  
			where Tmf.wsId = @wsId GROUP BY lliID) Mf ON Mf.lliID = Part.lliID WHERE wsEmployeeID = @EmpId) 
			AND dTimeRemnantCreated Is Null and Part.dTimeProcessEnd3 is not null 	
			GROUP BY pmmDateTimeIN, Part.ppcMaterial, Part.ppcThickness, Part.ppcCreationDate, Part.ppcLength, 
			Part.ppcWidth, Part.ppcLength, Part.ppcWidth, Part.PpcNestResultReste1, Part.PpcNestResultReste3, 
			Part.PpcNestResultReste4, Part.PpcNestResultReste5, Part.NbProc,  
			Part.ppcID, Part.ppcPartNumber, Part.mefID, Part.PpcNestResult, Part.pstID,
			Feedback.lliEmployeeAbreviation, Feedback.EmployeeFirstName, Feedback.EmployeeLastName, Part.ppcPartName
			ORDER BY pmmDateTimeIN DESC ";
			
			// The parameters are the same three as in the other label reads, with @NbProc fixed at
			// 3.
			DbCommand cmd = ConnexionManager.Default.GetCommand(query);
			ConnexionManager.Default.AddParameter(cmd, "@wsId", DbType.Int32, wsId);
			ConnexionManager.Default.AddParameter(cmd, "@EmpId", DbType.Int32, empId);
			ConnexionManager.Default.AddParameter(cmd, "@NbProc", DbType.Int32, 3);
			
			dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
			return tbl;
		}
		
		
		/// <summary>
		/// Reads remnant label data for the part ids in pcsIdList, joined to guillotine detail rows
		/// by PpcID. The rows are returned as a bare DataTable.
		/// </summary>
		public static System.Data.DataTable GetForRemantLabels(List<int> pcsIdList)
		{
			SP_DataTable tbl = null;

			// The BL CTE wraps the whole guillotine details view. The LEFT join keeps parts with
			// no detail row, and their BL columns come out null.
			string query = " WITH BL AS (SELECT * FROM VE_Bundle_guillotine_Details_Man) ";
			query += System.Environment.NewLine;
			query += " SELECT DISTINCT BL.blLength, BL.blWidth, Part.PpcMaterial AS Material, Part.PpcThickness AS Thickness,  ";
			query += " Part.PpcLength AS Length, Part.PpcWidth AS Width, BL.PpcPartName, T_Employee.EmployeeFirstName + ' ' + T_Employee.EmployeeLastName AS lliEmployeeName,  ";
			query += " Part.PpcNestResultReste1 AS PreviousPlateStockID, Part.PpcNestResultReste3 AS nextPlateStockID, Part.PpcNestResultReste4 AS LeftOver3, Part.PpcNestResultReste5  ";
			query += " AS LeftOver4, BL.PpcID AS Expr1, BL.blguillotinedquantity AS blQuantity, BL.blguillotinedquantity AS bldFromQuantity, Part.NbProc, Part.ppcPartNumber,Part.ppcAlias  ";
			query += System.Environment.NewLine;
			query += " FROM Part_Piece_Cuts AS Part LEFT OUTER JOIN T_Employee ON T_Employee.EmployeeID = Part.ppcEmployeeID  ";
			query += System.Environment.NewLine;
			query += " LEFT OUTER JOIN T_Employee AS Employee ON Employee.EmployeeAbreviation = Part.ppcEmployeeAbreviation  ";
			query += System.Environment.NewLine;
			query += " LEFT OUTER JOIN BL ON BL.PpcID = Part.ppcID  ";
			query += System.Environment.NewLine;
			query += " LEFT OUTER JOIN t_Matiere_Feedback On T_Matiere_Feedback.lliId = Part.lliID  ";
			query += System.Environment.NewLine;
			// This join compares TA_BundleStatus only to constants. Each part row is paired with
			// every status row having BundleStatus 3 and BundleSubStatus 21. If none exists the
			// result is empty. Several matching rows collapse under DISTINCT and GROUP BY, since
			// no bs column is selected.
			query += " INNER JOIN TA_BundleStatus bs ON bs.BundleStatus = 3 AND bs.BundleSubStatus = 21 ";
			query += System.Environment.NewLine;
			// NbProc is written as the literal 3 here rather than bound. Only the part ids come in
			// as a parameter.
			query += " WHERE (NbProc = 3) AND Part.ppcID IN @pcsId ";
			query += System.Environment.NewLine;
			query += " GROUP BY Part.PpcMaterial, Part.PpcThickness, Part.PpcLength, Part.PpcWidth, T_Employee.EmployeeFirstName,   ";
			query += " T_Employee.EmployeeLastName, Part.PpcNestResultReste1, Part.PpcNestResultReste3, Part.PpcNestResultReste4, Part.PpcNestResultReste5,  ";
			query += " BL.PpcID, BL.blguillotinedquantity, Part.NbProc, Part.ppcPartNumber,Part.ppcAlias,  ";
			query += " BL.blLength, BL.blWidth, BL.PpcPartName ";


			DbCommand cmd = ConnexionManager.Default.GetCommand(query);

			// The whole list is bound as the single parameter @pcsId for the IN test.
			ConnexionManager.PlmMain.AddIntListParameter(cmd, "@pcsId", pcsIdList);
			dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
			return tbl;
		}

		public static System.Data.DataTable GetForRemantLabelsNewStock(List<int> pcsIdList)
		{
			SP_DataTable tbl = null;

			string query = "QUERY_FOR_REMNANT_LABELS_NEW_STOCK";

			DbCommand cmd = ConnexionManager.Default.GetCommand(query);

			ConnexionManager.PlmMain.AddIntListParameter(cmd, "@pcsId", pcsIdList);
			dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);
			return tbl;
		}

		/// <summary>
		/// Lists parts whose second process ended for employee empId in bundles with status 5 and
		/// sub-status 51 and ppcForQMC 0. It leaves out any part number that has feedback in the
		/// date range.
		/// </summary>
		public static Processing_Monitor_Man_Table GetNotProcessed(DateTime startDate,
							DateTime endDate, int empId, int wsId)
		{
			SP_DataTable tbl = null;
			string query = "";
			string queryDateCond = "";

			query = query + "/* Restraire les bundles dans des status manufacturing */" + System.Environment.NewLine;

			// The CTE text is kept apart in queryDateCond and put in front of the main select at
			// the end. It collects part numbers whose labels of one object type have feedback
			// between the two dates.
			queryDateCond = queryDateCond + "/* filtrer à partir des feedbacks dont la date est comprise dans l'intervalle de date  */" + System.Environment.NewLine;
			queryDateCond = queryDateCond + "WITH FeedBackNotProcessed AS ( " + System.Environment.NewLine;
			queryDateCond = queryDateCond + "	SELECT ppc.ppcPartNumber " + System.Environment.NewLine;
			queryDateCond = queryDateCond + "    FROM T_Matiere_Feedback AS MaF " + System.Environment.NewLine;
			queryDateCond = queryDateCond + "    INNER JOIN T_Labeled_Item AS lli ON lli.lliID = MaF.lliID AND lli.lliObjectTypeID = 10076" + System.Environment.NewLine;
			queryDateCond = queryDateCond + "   INNER JOIN Part_Piece_Cuts as ppc ON lli.lliObjectId = ppc.ppcID " + System.Environment.NewLine;
			// BETWEEN includes both bounds, so feedback at exactly startDate or exactly endDate
			// marks the part as processed.
			queryDateCond = queryDateCond + "    WHERE MaF.dTimeEvent BETWEEN @startDate AND @endDate " + System.Environment.NewLine;
			queryDateCond = queryDateCond + " ";




			query = query + "	SELECT ";
			query = query + System.Environment.NewLine;
			query = query + "	   blp.blID,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   blp.blLength,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   blp.blWidth, ";
			query = query + System.Environment.NewLine;
			query = query + "	   blp.blQuantity,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.ppcID AS PpcID, ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.PpcMaterial AS Material,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.PpcThickness AS Thickness, ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.PpcLength AS PpcLength,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.PpcWidth AS PpcWidth,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   blp.PpcPartName,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   T_Employee.EmployeeFirstName + ' ' + T_Employee.EmployeeLastName AS lliEmployeeName, ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.PpcNestResultReste1 AS PreviousPlateStockID,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.PpcNestResultReste3 AS nextPlateStockID, ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.PpcNestResultReste4 AS LeftOver3,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.PpcNestResultReste5 AS LeftOver4, ";
			query = query + System.Environment.NewLine;
			query = query + "	   blp.blQuantity AS bldQuantity,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.NbProc,  ";
			query = query + System.Environment.NewLine;
			query = query + "	   Part.ppcPartNumber, bs.*  ";
			query = query + System.Environment.NewLine;
			query = query + "FROM Part_Piece_Cuts AS Part LEFT OUTER JOIN  ";
			query = query + System.Environment.NewLine;
			query = query + "   T_Employee ON T_Employee.EmployeeID = Part.ppcEmployeeID LEFT OUTER JOIN  ";
			query = query + System.Environment.NewLine;
			query = query + "       T_Employee AS T_Employee_1 ON T_Employee_1.EmployeeAbreviation = Part.ppcEmployeeAbreviation  ";
			query = query + System.Environment.NewLine;
			query = query + "	   INNER JOIN VE_Bundle_Man AS blp ON Part.PpcID = blp.ppcID  ";
			query = query + System.Environment.NewLine;
			query = query + "           INNER JOIN TA_BundleStatus bs ON blp.BundleStatus = bs.BundleStatus AND blp.BundleSubStatus = bs.BundleSubStatus  ";
			query = query + System.Environment.NewLine;


			// This NOT IN is appended right after the TA_BundleStatus join, so it becomes part of
			// that inner join's ON condition and filters like a WHERE test. If the CTE yields any
			// NULL ppcPartNumber, NOT IN is never true and no rows come back.
			query = query + " AND Part.ppcPartNumber NOT in ";
			query = query + System.Environment.NewLine;
			query = query + " (SELECT FeedBackNotProcessed.ppcPartNumber FROM FeedBackNotProcessed)";


			// The date-range exclusion sits in the join above. This WHERE holds the end-time,
			// employee, status and QMC tests.
			query = query + "WHERE Part.dTimeProcessEnd2 Is Not NULL ";
			query = query + System.Environment.NewLine;
			query = query + "	AND T_Employee.EmployeeID = @EmpId ";
			query = query + System.Environment.NewLine;
			query = query + "	AND blp.BundleStatus = 5 ";
			query = query + System.Environment.NewLine;
			query = query + "	AND blp.BundleSubStatus = 51  ";
			query = query + System.Environment.NewLine;
			query = query + "	AND ppcForQMC = 0 ";
			query = query + System.Environment.NewLine;
			query = query + " ";
			query = query + System.Environment.NewLine;
			// The CTE text, its closing parenthesis and the main select are joined in that order.
			// The WITH clause has to come first, and the comment text put into query at the start
			// ends up between the CTE and the SELECT.
			query = queryDateCond + ")" + System.Environment.NewLine + query;
			DbCommand cmdRowCount = ConnexionManager.Default.GetCommand(query);
			// CommandTimeout is in seconds, so this read may run up to five minutes before the
			// provider stops it.
			cmdRowCount.CommandTimeout = 300;
			ConnexionManager.Default.AddParameter(cmdRowCount, "@startDate", DbType.DateTime, startDate);
			ConnexionManager.Default.AddParameter(cmdRowCount, "@endDate", DbType.DateTime, endDate);
			ConnexionManager.Default.AddParameter(cmdRowCount, "@wsId", DbType.Int32, wsId);
			ConnexionManager.Default.AddParameter(cmdRowCount, "@EmpId", DbType.Int32, empId);
			tbl = null;
			// dataAdapter is cleared first, so a failed read does not leave the adapter of an earlier
			// query in place for Save.
			dataAdapter = null;
			dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmdRowCount, ref tbl, false, true);
			// Unlike the label reads, this method wraps tbl in a Processing_Monitor_Man_Table, so
			// the result can be passed to Save. The shared field holds the adapter just returned.
			return new Processing_Monitor_Man_Table(tbl);

		}
	}
}
