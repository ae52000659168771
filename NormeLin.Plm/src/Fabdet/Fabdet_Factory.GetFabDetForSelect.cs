/*
 * Builds SQL text for fabrication detail records and either runs it or hands it back as a command.
 * GetFabDetForSelect and GetFabDetError build a query, bind their integer parameter through
 * ConnexionManager.PlmMain, fill an SP_DataTable with GetSPTableEtDataAdapter and wrap it in a
 * Fabdet_Table. The other methods only build and return a parameterised DbCommand for an UPDATE or
 * DELETE, so running it, in which order and inside which transaction, is up to the caller. Several
 * statements restrict pieces to the two MefTypes values Pce and DetailedLayout, written into the
 * SQL through E2I when the text is built.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Fabdet
{
	//======================================================
	public static partial class Fabdet_Factory
	//======================================================
	{

		//------------------------------------------------------
		public static Fabdet_Table GetFabDetForSelect(int slcId, MefCheckingMode mode, bool withGuid = false)
		//------------------------------------------------------
		{
			string q;
			DbCommand comm;
			// The empty table is passed by ref to GetSPTableEtDataAdapter, which fills it, and is
			// then wrapped in the returned Fabdet_Table.
			var dt = new SP_DataTable();
			q = @"";
			q += @"SELECT " + System.Environment.NewLine;
			// Keeps the part of DWG_LIB before its first dot, e.g. "A12.dwg" gives CHARINDEX 4 and
			// length 3, so "A12". With no dot, CHARINDEX returns 0 and the length becomes -1,
			// which SQL Server rejects with an error, so every joined DWG_LIB needs a dot.
			q += @"SUBSTRING(dbo.PLM_FABDET_DWG.DWG_LIB, 1, CHARINDEX('.', dbo.PLM_FABDET_DWG.DWG_LIB) - 1) AS dwgLibFileName, " + System.Environment.NewLine;
			// Each optional column added under withGuid has a matching entry in the withGuid GROUP
			// BY branch below. Any column added to the select list outside an aggregate must also
			// be added to both GROUP BY lists, or SQL Server rejects the query.
			if (withGuid)
			{
				q += @"dbo.PLM_FABDET_ASS.ASS_Guid as assGuid, " + System.Environment.NewLine;
			}
			q += @"dbo.PLM_FABDET_ASS.ASS_DESCRIPTION AS assDescription, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_TRT_SURF_MAIN AS pceFaceSurfTrt, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_REF AS pceRef, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_MEF.MEF_ID AS mefId, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_MEF.MEF_DES AS mefDes, " + System.Environment.NewLine;
			if (withGuid)
			{
				q += @"dbo.PLM_FABDET_MEF.MEF_Guid AS mefGuid, " + System.Environment.NewLine;
			}
			q += @"dbo.PLM_FABDET_PCE.PCE_ID AS pceId, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_NAME AS pceName, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.QTE AS pceQte, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PRE_PERCENT AS pcePrePercent, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_MEF.MEF_TMP AS mefTmp, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_MEF.MEF_TYPE AS mefType, " + System.Environment.NewLine;

			if (withGuid)
			{
				q += @"dbo.PLM_FABDET_PCE.PCE_Guid AS pceGuid, ";
				q += @"dbo.PLM_FABDET_GROUPE.GRP_ID AS grpId, " + System.Environment.NewLine;
				q += @"dbo.PLM_FABDET_GROUPE.GRP_Guid AS grpGuid, " + System.Environment.NewLine;
			}

			q += @"dbo.PLM_FABDET_DWG.DWG_ID AS dwgId, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG.DWG_CRN AS dwgCrn, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG.DWG_PATH AS dwgPath, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG.DWG_TARGET AS dwgTarget, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG.DWG_LIB AS dwgLib, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG.DWG_NAME AS dwgName, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG.DWG_DESCRIPTION AS dwgDescription, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG.DWG_ZONE AS dwgZone, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG.DWG_DATE AS dwgDate, " + System.Environment.NewLine;

			q += @"dbo.PLM_FABDET_PCE.DET_PLI_NUM AS pceDetPli, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.DET_PLI_LIB AS pceDetPliLib, " + System.Environment.NewLine;

			q += @"dbo.PLM_FABDET_PCE.DET_PLIU_NUM AS pceDetPliu, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.DET_PLIU_LIB AS pceDetPliuLib, " + System.Environment.NewLine;

			q += @"dbo.PLM_FABDET_PCE.DET_PSUP_NUM AS pceDetPsup, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.DET_PSUP_LIB AS pceDetPsupLib, " + System.Environment.NewLine;

			q += @"dbo.PLM_FABDET_PCE.DET_PINF_NUM AS pceDetPinf, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.DET_PINF_LIB AS pceDetPinfLib, " + System.Environment.NewLine;

			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPX1 AS pceMtxVpx1, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPX2 AS pceMtxVpx2, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPX3 AS pceMtxVpx3, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPY1 AS pceMtxVpy1, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPY2 AS pceMtxVpy2, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPY3 AS pceMtxVpy3, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPZ1 AS pceMtxVpz1, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPZ2 AS pceMtxVpz2, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPZ3 AS pceMtxVpz3, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPTX AS pceMtxVptx, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPTY AS pceMtxVpty, " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE.PCE_MTX_VPTZ AS pceMtxVptz, " + System.Environment.NewLine;

			q += @"dbo.PLM_FABDET_GROUPE.GRP_NB_ELEMENT AS grpNbElement, " + System.Environment.NewLine;

			// Correlated subquery evaluated per row: it looks for a PLM_STACK row pointing at any
			// piece of the same MEF_ID and maps a found value to 1 and NULL to 0. It depends only
			// on MEF_ID, which is grouped, so it is allowed next to the GROUP BY.
			q += @"IIF((SELECT TOP(1) DORREVIK_ID FROM dbo.PLM_STACK WHERE PLM_STACK.PCE_ID IN (SELECT PCE_ID FROM dbo.PLM_FABDET_PCE WHERE MEF_ID = PLM_FABDET_MEF.MEF_ID)) IS NULL, 0, 1) AS mefIsUsed, " + System.Environment.NewLine;
			// Last select column, so it has no trailing comma before FROM.
			q += @"PLM_FABDET_DWG.DWG_BLOC_MODEL AS dwgBlocModel " + System.Environment.NewLine;
			q += @"FROM " + System.Environment.NewLine;
			// The query starts from stack rows and every join is INNER. A piece is returned only
			// if it sits in at least one stack row that has a stack group, and only if its MEF,
			// assembly, drawing and group rows all exist. A piece whose GRP_ID matches no group
			// row is dropped.
			q += @"dbo.PLM_STACK INNER JOIN " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_PCE ON dbo.PLM_STACK.PCE_ID = dbo.PLM_FABDET_PCE.PCE_ID INNER JOIN " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_MEF ON dbo.PLM_FABDET_PCE.MEF_ID = dbo.PLM_FABDET_MEF.MEF_ID INNER JOIN " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_ASS ON dbo.PLM_FABDET_PCE.ASS_ID = dbo.PLM_FABDET_ASS.ASS_ID INNER JOIN " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_DWG ON dbo.PLM_FABDET_ASS.DWG_ID = dbo.PLM_FABDET_DWG.DWG_ID INNER JOIN " + System.Environment.NewLine;
			// The stack group is joined in both modes. Even in StackOnly mode, stack rows without
			// a matching PLM_STACK_GRP row are excluded.
			q += @"dbo.PLM_STACK_GRP ON dbo.PLM_STACK.STKG_ID = dbo.PLM_STACK_GRP.STKG_ID INNER JOIN " + System.Environment.NewLine;
			q += @"dbo.PLM_FABDET_GROUPE ON dbo.PLM_FABDET_PCE.GRP_ID = dbo.PLM_FABDET_GROUPE.GRP_ID " + System.Environment.NewLine;
			q += @"WHERE " + System.Environment.NewLine;
			q += @"(dbo.PLM_FABDET_PCE.ARCHIVE = 0) " + System.Environment.NewLine;
			// StackOnly filters on the stack row's own SLC_ID. Every other mode value filters on
			// the SLC_ID of the stack group the row belongs to.
			if (mode == MefCheckingMode.StackOnly)
			{
				q += @"AND (dbo.PLM_STACK.SLC_ID = @SLC_ID) " + System.Environment.NewLine;
			}
			else
			{
				q += @"AND (dbo.PLM_STACK_GRP.SLC_ID = @SLC_ID) " + System.Environment.NewLine;
			}
			// Rows with MEF_TYPE equal to 1 are left out. Together with the archive tests on the
			// piece and on the MEF, this means only active rows are returned.
			q += @"AND (dbo.PLM_FABDET_MEF.MEF_TYPE <> 1) " + System.Environment.NewLine;
			q += @"AND (dbo.PLM_FABDET_MEF.MEF_ARCHIVE = 0) " + System.Environment.NewLine;
			// The GROUP BY here removes duplicates rather than aggregating. A piece found through
			// three stack rows of the slice gives three joined rows with identical selected
			// values, and grouping turns them into one row. No PLM_STACK column is selected, so
			// the stack rows do not keep them apart.
			if (!withGuid)
			{
				q += @"GROUP BY (dbo.PLM_FABDET_DWG.DWG_LIB), (dbo.PLM_FABDET_ASS.ASS_Guid), dbo.PLM_FABDET_ASS.ASS_DESCRIPTION, dbo.PLM_FABDET_PCE.PCE_TRT_SURF_MAIN, dbo.PLM_FABDET_PCE.PCE_REF, dbo.PLM_FABDET_MEF.MEF_ID, dbo.PLM_FABDET_MEF.MEF_DES, dbo.PLM_FABDET_MEF.MEF_Guid, dbo.PLM_FABDET_PCE.PCE_ID, dbo.PLM_FABDET_PCE.PCE_NAME, dbo.PLM_FABDET_PCE.PCE_NUM_PIECE, dbo.PLM_FABDET_PCE.QTE, dbo.PLM_FABDET_PCE.PRE_PERCENT, dbo.PLM_FABDET_MEF.MEF_TMP, dbo.PLM_FABDET_MEF.MEF_TYPE, dbo.PLM_FABDET_DWG.DWG_ID, dbo.PLM_FABDET_DWG.DWG_CRN, dbo.PLM_FABDET_DWG.DWG_PATH, dbo.PLM_FABDET_DWG.DWG_TARGET, dbo.PLM_FABDET_DWG.DWG_LIB, dbo.PLM_FABDET_DWG.DWG_NAME, dbo.PLM_FABDET_DWG.DWG_DESCRIPTION, dbo.PLM_FABDET_DWG.DWG_ZONE, dbo.PLM_FABDET_DWG.DWG_DATE, dbo.PLM_FABDET_PCE.DET_PLI_NUM, dbo.PLM_FABDET_PCE.DET_PLI_LIB, dbo.PLM_FABDET_PCE.DET_PLIU_NUM, dbo.PLM_FABDET_PCE.DET_PLIU_LIB, dbo.PLM_FABDET_PCE.DET_PSUP_NUM, dbo.PLM_FABDET_PCE.DET_PSUP_LIB, dbo.PLM_FABDET_PCE.DET_PINF_NUM, dbo.PLM_FABDET_PCE.DET_PINF_LIB, dbo.PLM_FABDET_PCE.PCE_MTX_VPX1, dbo.PLM_FABDET_PCE.PCE_MTX_VPX2, dbo.PLM_FABDET_PCE.PCE_MTX_VPX3, dbo.PLM_FABDET_PCE.PCE_MTX_VPY1, dbo.PLM_FABDET_PCE.PCE_MTX_VPY2, dbo.PLM_FABDET_PCE.PCE_MTX_VPY3, dbo.PLM_FABDET_PCE.PCE_MTX_VPZ1, dbo.PLM_FABDET_PCE.PCE_MTX_VPZ2, dbo.PLM_FABDET_PCE.PCE_MTX_VPZ3, dbo.PLM_FABDET_PCE.PCE_MTX_VPTX, dbo.PLM_FABDET_PCE.PCE_MTX_VPTY, dbo.PLM_FABDET_PCE.PCE_MTX_VPTZ, dbo.PLM_FABDET_GROUPE.GRP_NB_ELEMENT, PLM_FABDET_DWG.DWG_BLOC_MODEL " + System.Environment.NewLine;
			}
			else
			{
				// Same grouping as the other branch, plus PCE_Guid, GRP_ID and GRP_Guid, which are
				// selected only when withGuid is true.
				q += @"GROUP BY (dbo.PLM_FABDET_DWG.DWG_LIB), (dbo.PLM_FABDET_ASS.ASS_Guid), dbo.PLM_FABDET_ASS.ASS_DESCRIPTION, dbo.PLM_FABDET_PCE.PCE_TRT_SURF_MAIN, dbo.PLM_FABDET_PCE.PCE_REF, dbo.PLM_FABDET_MEF.MEF_ID, dbo.PLM_FABDET_MEF.MEF_DES, dbo.PLM_FABDET_MEF.MEF_Guid, dbo.PLM_FABDET_PCE.PCE_ID, dbo.PLM_FABDET_PCE.PCE_Guid, dbo.PLM_FABDET_PCE.PCE_NAME, dbo.PLM_FABDET_PCE.PCE_NUM_PIECE, dbo.PLM_FABDET_PCE.QTE, dbo.PLM_FABDET_PCE.PRE_PERCENT, dbo.PLM_FABDET_MEF.MEF_TMP, dbo.PLM_FABDET_MEF.MEF_TYPE, dbo.PLM_FABDET_DWG.DWG_ID, dbo.PLM_FABDET_DWG.DWG_CRN, dbo.PLM_FABDET_DWG.DWG_PATH, dbo.PLM_FABDET_DWG.DWG_TARGET, dbo.PLM_FABDET_DWG.DWG_LIB, dbo.PLM_FABDET_DWG.DWG_NAME, dbo.PLM_FABDET_DWG.DWG_DESCRIPTION, dbo.PLM_FABDET_DWG.DWG_ZONE, dbo.PLM_FABDET_DWG.DWG_DATE, dbo.PLM_FABDET_PCE.DET_PLI_NUM, dbo.PLM_FABDET_PCE.DET_PLI_LIB, dbo.PLM_FABDET_PCE.DET_PLIU_NUM, dbo.PLM_FABDET_PCE.DET_PLIU_LIB, dbo.PLM_FABDET_PCE.DET_PSUP_NUM, dbo.PLM_FABDET_PCE.DET_PSUP_LIB, dbo.PLM_FABDET_PCE.DET_PINF_NUM, dbo.PLM_FABDET_PCE.DET_PINF_LIB, dbo.PLM_FABDET_PCE.PCE_MTX_VPX1, dbo.PLM_FABDET_PCE.PCE_MTX_VPX2, dbo.PLM_FABDET_PCE.PCE_MTX_VPX3, dbo.PLM_FABDET_PCE.PCE_MTX_VPY1, dbo.PLM_FABDET_PCE.PCE_MTX_VPY2, dbo.PLM_FABDET_PCE.PCE_MTX_VPY3, dbo.PLM_FABDET_PCE.PCE_MTX_VPZ1, dbo.PLM_FABDET_PCE.PCE_MTX_VPZ2, dbo.PLM_FABDET_PCE.PCE_MTX_VPZ3, dbo.PLM_FABDET_PCE.PCE_MTX_VPTX, dbo.PLM_FABDET_PCE.PCE_MTX_VPTY, dbo.PLM_FABDET_PCE.PCE_MTX_VPTZ, dbo.PLM_FABDET_GROUPE.GRP_Guid, dbo.PLM_FABDET_GROUPE.GRP_ID, dbo.PLM_FABDET_GROUPE.GRP_NB_ELEMENT, PLM_FABDET_DWG.DWG_BLOC_MODEL " + System.Environment.NewLine;
			}
			// Rows with equal MEF_DES come back in no guaranteed order.
			q += @"ORDER BY PLM_FABDET_MEF.MEF_DES " + System.Environment.NewLine;

			comm = ConnexionManager.PlmMain.GetCommand(q);
			// @SLC_ID is bound as Int32 and is used once, in whichever SLC_ID test the mode chose.
			ConnexionManager.PlmMain.AddParameter(comm, "@SLC_ID", DbType.Int32, slcId);
			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(comm, ref dt, false, false);

			return new Fabdet_Table(dt);
		}

		///<summary>
		///Identifie tous les enregistrements autres que le MEF identifié, pour lesquels il y a en tout cas le même PCE_REF
        ///et qui sont nécessaires d'une manière ou d'une autre au chargeur du Workshop Display
		///</summary>
		//------------------------------------------------------
		public static Fabdet_Table GetFabDetError(int mefId)
		//------------------------------------------------------
		{
			string q;
			DbCommand comm;
			var dt = new SP_DataTable();
			q = @"";
			// The result comes from three nested steps. PCE_AFFECTED lists piece ids of the given
			// MEF that are listed in PLM_ObjIncludeInList or PLM_STACK. STRUCT lists active pieces
			// whose PCE_REF equals a reference used by the given MEF. The two are joined on
			// PCE_ID, and the outer filter keeps rows whose MEF_ID differs from the given one.
			q += @"SELECT " + System.Environment.NewLine;
			// Every column is renamed with the autre prefix, so callers read these names rather
			// than the ones from GetFabDetForSelect.
			q += @"PCE_HIJACK.MEF_DES AS autreMef, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.MEF_Guid AS autreMefGuid, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.PCE_REF AS autrePceRef, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.DWG_LIB AS autreDwgLib, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.ASS_ID AS autreAssId, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.PCE_ID AS autrePceId, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.PCE_NAME AS autrePceName, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.PCE_Guid AS autrePceGuid, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.QTE AS autrePceQte, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.PRE_PERCENT AS autrePcePrePercent, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.DWG_ID AS autreDwgId, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.DWG_PATH AS autreDwgPath, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.DWG_TARGET AS autreDwgTarget, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.DWG_LIB AS autreDwgLib, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.DWG_NAME AS autreDwgName, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.DWG_DESCRIPTION AS autreDwgDescription, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.DWG_ZONE AS autreDwgZone, " + System.Environment.NewLine;
			q += @"PCE_HIJACK.MEF_ID AS autreMefId " + System.Environment.NewLine;
			q += @"FROM " + System.Environment.NewLine;
			q += @"(SELECT " + System.Environment.NewLine;
			q += @"STRUCT.MEF_DES, " + System.Environment.NewLine;
			q += @"STRUCT.MEF_Guid, " + System.Environment.NewLine;
			q += @"STRUCT.PCE_REF, " + System.Environment.NewLine;
			q += @"STRUCT.DWG_LIB, " + System.Environment.NewLine;
			q += @"PLM_FABDET_ASS.ASS_ID, " + System.Environment.NewLine;
			q += @"STRUCT.PCE_ID, " + System.Environment.NewLine;
			q += @"STRUCT.PCE_NAME, " + System.Environment.NewLine;
			q += @"STRUCT.PCE_Guid, " + System.Environment.NewLine;
			q += @"STRUCT.QTE, " + System.Environment.NewLine;
			q += @"STRUCT.PRE_PERCENT, " + System.Environment.NewLine;
			q += @"STRUCT.DWG_ID, " + System.Environment.NewLine;
			q += @"STRUCT.DWG_PATH, " + System.Environment.NewLine;
			q += @"STRUCT.DWG_TARGET, " + System.Environment.NewLine;
			q += @"STRUCT.DWG_NAME, " + System.Environment.NewLine;
			q += @"STRUCT.DWG_DESCRIPTION, " + System.Environment.NewLine;
			q += @"STRUCT.DWG_ZONE, " + System.Environment.NewLine;
			q += @"STRUCT.MEF_ID " + System.Environment.NewLine;

			//Seuls les PCE_ID nécessaires au WorkshopDisplay chargeur sont impactés
			q += @"FROM(SELECT PCE_ID FROM PLM_ObjIncludeInList WHERE PLM_ObjIncludeInList.PCE_ID IN (SELECT PLM_FABDET_PCE.PCE_ID FROM PLM_FABDET_PCE WHERE PLM_FABDET_PCE.MEF_ID = @MEF_ID) " + System.Environment.NewLine;
			// UNION drops duplicate ids, so a piece found in both the include list and the stack
			// appears once in PCE_AFFECTED.
			q += @"UNION SELECT PCE_ID FROM PLM_STACK WHERE PCE_ID IN (SELECT PLM_FABDET_PCE.PCE_ID FROM PLM_FABDET_PCE WHERE PLM_FABDET_PCE.MEF_ID = @MEF_ID)) AS PCE_AFFECTED " + System.Environment.NewLine;

			q += @"INNER JOIN " + System.Environment.NewLine;
			q += @"(SELECT " + System.Environment.NewLine;
			q += @"PLM_FABDET_MEF.MEF_DES, " + System.Environment.NewLine;
			q += @"PLM_FABDET_MEF.MEF_Guid, " + System.Environment.NewLine;
			q += @"PLM_FABDET_PCE.QTE, " + System.Environment.NewLine;
			q += @"PLM_FABDET_PCE.PRE_PERCENT, " + System.Environment.NewLine;
			q += @"PLM_FABDET_DWG.DWG_ID, " + System.Environment.NewLine;
			q += @"PLM_FABDET_DWG.DWG_PATH, " + System.Environment.NewLine;
			q += @"PLM_FABDET_DWG.DWG_TARGET, " + System.Environment.NewLine;
			q += @"PLM_FABDET_DWG.DWG_LIB, " + System.Environment.NewLine;
			q += @"PLM_FABDET_DWG.DWG_NAME, " + System.Environment.NewLine;
			q += @"PLM_FABDET_DWG.DWG_DESCRIPTION, " + System.Environment.NewLine;
			q += @"PLM_FABDET_DWG.DWG_ZONE, " + System.Environment.NewLine;
			q += @"PLM_FABDET_PCE.PCE_REF, " + System.Environment.NewLine;
			q += @"PLM_FABDET_PCE.PCE_ID, " + System.Environment.NewLine;
			q += @"PLM_FABDET_PCE.PCE_NAME, " + System.Environment.NewLine;
			q += @"PLM_FABDET_PCE.PCE_Guid, " + System.Environment.NewLine;
			q += @"PLM_FABDET_PCE.ASS_ID, " + System.Environment.NewLine;
			q += @"PLM_FABDET_MEF.MEF_ID " + System.Environment.NewLine;
			q += @"FROM " + System.Environment.NewLine;
			// Takes the reference of every piece of the given MEF, with no archive test. If two of
			// its pieces share a reference, the value appears twice, and each matching piece is
			// joined twice because nothing removes the duplicates.
			q += @"(SELECT PCE_REF FROM PLM_FABDET_PCE WHERE PLM_FABDET_PCE.MEF_ID = @MEF_ID) AS PCE_REF " + System.Environment.NewLine;
			// Matching is by equality, so pieces whose PCE_REF is NULL never match.
			q += @"INNER JOIN PLM_FABDET_PCE ON PCE_REF.PCE_REF = PLM_FABDET_PCE.PCE_REF " + System.Environment.NewLine;
			q += @"INNER JOIN PLM_FABDET_DWG ON PLM_FABDET_PCE.DWG_ID = PLM_FABDET_DWG.DWG_ID " + System.Environment.NewLine;
			q += @"INNER JOIN PLM_FABDET_MEF ON PLM_FABDET_PCE.MEF_ID = PLM_FABDET_MEF.MEF_ID " + System.Environment.NewLine;
			q += @"INNER JOIN PLM_FABDET_ASS ON PLM_FABDET_ASS.ASS_ID = PLM_FABDET_PCE.ASS_ID " + System.Environment.NewLine;
			q += @"WHERE " + System.Environment.NewLine;
			// These archive tests apply to the matched pieces and their MEF, not to the pieces
			// that supplied the references.
			q += @"(PLM_FABDET_PCE.ARCHIVE = 0) " + System.Environment.NewLine;
			q += @"AND (PLM_FABDET_MEF.MEF_ARCHIVE = 0)) AS STRUCT " + System.Environment.NewLine;
			q += @"ON PCE_AFFECTED.PCE_ID = STRUCT.PCE_ID " + System.Environment.NewLine;
			q += @"INNER JOIN PLM_FABDET_ASS " + System.Environment.NewLine;
			q += @"ON STRUCT.ASS_ID = PLM_FABDET_ASS.ASS_ID " + System.Environment.NewLine;
			q += @"WHERE " + System.Environment.NewLine;
			q += @"(STRUCT.MEF_ID <> @MEF_ID)) AS PCE_HIJACK " + System.Environment.NewLine;

			comm = ConnexionManager.PlmMain.GetCommand(q);
			// A single @MEF_ID parameter serves all four places in the text that name it.
			ConnexionManager.PlmMain.AddParameter(comm, "@MEF_ID", DbType.Int32, mefId);
			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(comm, ref dt, false, false);

			return new Fabdet_Table(dt);
		}

		///<summary>
		///Met à jour le pourcentage de pré-perçage, associé à un PCE_ID spécifique, d’un PCE_REF donné.
		///<param name="preId">Le pourcentage</param>
		///<param name="pceId">Le PCE_ID, à mettre à jour avec la valeur demandée</param>
		///</summary>
		//------------------------------------------------------
		public static DbCommand GetCommandUpdateFabdetPrePce(int preId, int pceId)
		//------------------------------------------------------
		{
			DbCommand ccomm;
			// Sets PRE_PERCENT for one piece only when its type column holds one of the two
			// allowed MefTypes values. The values come from E2I while the string is built, so the
			// text is fixed and only @PRE_ID and @PCE_ID vary. An unknown pceId or another type
			// updates zero rows without raising an error.
			var q = @""
				+ "UPDATE PLM_FABDET_PCE SET PLM_FABDET_PCE.PRE_PERCENT = @PRE_ID  WHERE PCE_ID = @PCE_ID"
				+ $@" AND {PlmFabdetMefTable.col.TYPE} IN({MefTypes.Pce.E2I()},{MefTypes.DetailedLayout.E2I()})" //sont en usage uniquement ceux-là.
				+ System.Environment.NewLine;

			// The command is only built and bound here. Executing it is left to the caller.
			ccomm = ConnexionManager.PlmMain.GetCommand(q);
			ConnexionManager.PlmMain.AddParameter(ccomm, "@PRE_ID", DbType.Int32, preId);
			ConnexionManager.PlmMain.AddParameter(ccomm, "@PCE_ID", DbType.Int32, pceId);

			return ccomm;
		}

		///<summary>
		///Met à jour le nombre de croquis d'un assemblage, sans compter le PCE_ID donné
		///</summary>
		//------------------------------------------------------
		public static DbCommand GetCommandUpdateFabdetAssPce(int assId, int pceId)
		//------------------------------------------------------
		{
			DbCommand ccomm;
			var q = @"";

			// Recounts the assembly's sketches as the pieces of allowed type that belong to it,
			// excluding pceId. For example, four such pieces including pceId store 3. COUNT(*)
			// always returns one row, so an assembly whose only piece is pceId still matches NUMST
			// and gets 0 rather than keeping its old count.
			q = q
				+ "UPDATE PLM_FABDET_ASS SET ASS_NB_CROQUIS = NUMST.NB_CROQUIS " + System.Environment.NewLine
				+ "FROM ( " + System.Environment.NewLine
				+ $"SELECT COUNT(*) AS NB_CROQUIS, @ASS_ID AS ASS_ID FROM PLM_FABDET_PCE WHERE PLM_FABDET_PCE.ASS_ID = @ASS_ID AND PCE_ID <> @PCE_ID AND {PlmFabdetMefTable.col.TYPE} IN({MefTypes.Pce.E2I()},{MefTypes.DetailedLayout.E2I()})" + System.Environment.NewLine
				+ ") AS NUMST " + System.Environment.NewLine
				+ "WHERE(PLM_FABDET_ASS.ASS_ID = NUMST.ASS_ID) " + System.Environment.NewLine
				+ System.Environment.NewLine;


			ccomm = ConnexionManager.PlmMain.GetCommand(q);
			// @ASS_ID is used both as a selected value and in the filter. It is selected in NUMST
			// so that the outer WHERE can match the assembly row to the count.
			ConnexionManager.PlmMain.AddParameter(ccomm, "@ASS_ID", DbType.Int32, assId);
			ConnexionManager.PlmMain.AddParameter(ccomm, "@PCE_ID", DbType.Int32, pceId);

			return ccomm;
		}

		///<summary>
		///Compte le nombre d'assemblages d'un dessin et met à jour la table PLM_FABDET_DWG
		///<param name="dwgId">Le DWG_ID du dessin</param>
		///<param name="assId">Le ASS_ID, passé en paramètre de la commande</param>
		///</summary>
		//------------------------------------------------------
		public static DbCommand GetCommandUpdateFabdetDwgAss(int dwgId, int assId)
		//------------------------------------------------------
		{
			DbCommand ccomm;
			// The subquery counts every PLM_FABDET_ASS row pointing at the drawing, with no
			// archive or type filter. A drawing with no assemblies gets 0, because COUNT(*) over
			// no rows returns 0.
			var q = @""
				+ "UPDATE PLM_FABDET_DWG SET DWG_NB_ASSEMBLAGE = (SELECT COUNT(*) FROM  PLM_FABDET_ASS WHERE  PLM_FABDET_ASS.DWG_ID = @DWG_ID) " + System.Environment.NewLine
				+ "WHERE(PLM_FABDET_DWG.DWG_ID = @DWG_ID) " + System.Environment.NewLine;

			ccomm = ConnexionManager.PlmMain.GetCommand(q);
			ConnexionManager.PlmMain.AddParameter(ccomm, "@DWG_ID", DbType.Int32, dwgId);
			ConnexionManager.PlmMain.AddParameter(ccomm, "@ASS_ID", DbType.Int32, assId);

			return ccomm;
		}

        ///<summary>
        ///Compte le nombre d'assemblages d'un dessin et met à jour la table PLM_FABDET_DWG
        ///<param name="dwgId">Le DWG_ID du dessin</param>
        ///</summary>
        //------------------------------------------------------
        public static DbCommand GetCommandUpdateFabdetDwg(int dwgId)
        //------------------------------------------------------
        {
            DbCommand ccomm;
            // Runs the same statement as GetCommandUpdateFabdetDwgAss, bound with @DWG_ID only.
            var q = @""
                + "UPDATE PLM_FABDET_DWG SET DWG_NB_ASSEMBLAGE = (SELECT COUNT(*) FROM  PLM_FABDET_ASS WHERE  PLM_FABDET_ASS.DWG_ID = @DWG_ID) " + System.Environment.NewLine
                + "WHERE(PLM_FABDET_DWG.DWG_ID = @DWG_ID) " + System.Environment.NewLine;

            ccomm = ConnexionManager.PlmMain.GetCommand(q);
            ConnexionManager.PlmMain.AddParameter(ccomm, "@DWG_ID", DbType.Int32, dwgId);

            return ccomm;
        }

        ///<summary>
        ///Détruit la GRP et tous les enregistrements liés (STACK_GRP)
        ///<param name="grpId">dans la table PLM_FABDET_GRP</param>
        ///</summary>
        //------------------------------------------------------
        public static DbCommand GetCommandDeleteGrpId(int grpId)
        //------------------------------------------------------
        {
            DbCommand ccomm;
            // The three statements are appended into one batch sent as a single command, and they
            // run in the order they were appended: first the group row is deleted, then the pieces
            // carrying the group id are updated, then the stack group rows are deleted. All three
            // use the single @GRP_ID parameter bound below.
            var q = @""
                + "DELETE FROM PLM_FABDET_GROUPE  WHERE PLM_FABDET_GROUPE.GRP_ID = @GRP_ID " + System.Environment.NewLine;

            q = q + "UPDATE PLM_FABDET_PCE SET PLM_FABDET_PCE.GRP_ID = @GRP_ID"
            + System.Environment.NewLine
            + ", PLM_FABDET_PCE.QTE = UPDATE_GRP.QTE" + System.Environment.NewLine
            + ", PLM_FABDET_PCE.PCE_NUM_PIECE = UPDATE_ASS.ASS_NB_CROQUIS*UPDATE_GRP.QTE" + System.Environment.NewLine
            + "FROM (SELECT PLM_FABDET_PCE.PCE_NUM_PIECE, PLM_FABDET_ASS.ASS_ID, PLM_FABDET_PCE.QTE, PLM_FABDET_PCE.PCE_ID  FROM PLM_FABDET_PCE " + System.Environment.NewLine
            + "INNER JOIN(PLM_FABDET_ASS INNER JOIN PLM_FABDET_DWG ON PLM_FABDET_ASS.DWG_ID = PLM_FABDET_DWG.DWG_ID) ON PLM_FABDET_PCE.ASS_ID = PLM_FABDET_ASS.ASS_ID " + System.Environment.NewLine
            + ") AS UPDATE_ASS, " + System.Environment.NewLine
            + "(SELECT PLM_FABDET_PCE.QTE, PLM_FABDET_PCE.PCE_ID  FROM(PLM_FABDET_PCE) WHERE PLM_FABDET_PCE.GRP_ID = @GRP_ID ) AS UPDATE_GRP" + System.Environment.NewLine
            + "WHERE(PLM_FABDET_PCE.GRP_ID = @GRP_ID) AND (UPDATE_ASS.PCE_ID = PLM_FABDET_PCE.PCE_ID)  AND(UPDATE_GRP.PCE_ID = PLM_FABDET_PCE.PCE_ID) " + System.Environment.NewLine;

            // Deletes every PLM_STACK_GRP row whose STKG_GRP_ID equals the group id.
            q = q + "DELETE FROM PLM_STACK_GRP" + System.Environment.NewLine + "WHERE(STKG_GRP_ID = @GRP_ID)" + System.Environment.NewLine;

            ccomm = ConnexionManager.PlmMain.GetCommand(q);
            ConnexionManager.PlmMain.AddParameter(ccomm, "@GRP_ID", DbType.Int32, grpId);
            return ccomm;
        }

        /// <summary>
        /// crée la requete d'update des groupes.
        /// </summary>
        /// <param name="idList"></param>
        /// <param name="wsIdPathDeletedList">Id des supports impactés (Item1 == -1 si tous les PCE_ID du Workshop ou tous les PCE_ID d'une GRP)</param>
        /// <returns></returns>
        public static DbCommand GetUpdateCommandForGrpList(List<int> idList, List<Tuple<int,int>> wsIdPathDeletedList = null)
        {
            // The statement recomputes pieces of the listed groups. Each piece's QTE is written
            // back from UPDATE_PCE, which reads that same piece's QTE, and PCE_NUM_PIECE is set to
            // its assembly's ASS_NB_CROQUIS times that quantity. For example, 3 sketches and QTE 2
            // store 6. The LEFT OUTER JOIN keeps pieces without an assembly, whose NULL sketch
            // count gives a NULL piece number.
            DbCommand ccomm = null;
            //recalcule les quantités des groupes qui vont changer et les numéros de pcs.
            var q =

                //la partie qui copie la quantité du groupe la première fois.
                @"UPDATE PLM_FABDET_PCE " +
                    " SET PLM_FABDET_PCE.QTE = UPDATE_PCE.QTE " +
                    " , PLM_FABDET_PCE.PCE_NUM_PIECE = UPDATE_ASS.ASS_NB_CROQUIS * UPDATE_PCE.QTE  " + System.Environment.NewLine +
                    " FROM ( " +
                //  sélection des éléments dont la qté changera.
                    @"SELECT PLM_FABDET_PCE.QTE 
                    , PLM_FABDET_PCE.GRP_ID
                    , PLM_FABDET_PCE.PCE_NUM_PIECE
                    , PLM_FABDET_PCE.ASS_ID
                    , PLM_FABDET_ASS.ASS_NB_CROQUIS
                    , PLM_FABDET_PCE.PCE_ID
                    FROM PLM_FABDET_PCE 
                    LEFT OUTER JOIN PLM_FABDET_ASS ON PLM_FABDET_PCE.ASS_ID = PLM_FABDET_ASS.ASS_ID 
                    WHERE (PCE_ID IN (  SELECT PCE_ID FROM PLM_FABDET_PCE WHERE PLM_FABDET_PCE.GRP_ID IN @GRP_ID_LIST ) OR PLM_FABDET_PCE.GRP_ID IN @GRP_ID_LIST)" +
                ") AS UPDATE_ASS " + System.Environment.NewLine;

                //on prend juste les pcs dont les valeurs seront changées. On unit les requetes avec UDPATE_ASS
                q += "INNER JOIN(SELECT PLM_FABDET_PCE.QTE, PLM_FABDET_PCE.PCE_ID  FROM(PLM_FABDET_PCE) " +
                        "WHERE PCE_ID IN (  SELECT PCE_ID FROM PLM_FABDET_PCE WHERE PLM_FABDET_PCE.GRP_ID IN @GRP_ID_LIST )" +

                        //seulement dessins de la fabrication ou tout le wsId je choisi
                        $@" AND {PlmFabdetMefTable.col.TYPE} IN({MefTypes.Pce.E2I()}, { MefTypes.DetailedLayout.E2I() }) " + System.Environment.NewLine;


					//Les supports pour lesquels tous les tracés doivent être mis à jour
					if (wsIdPathDeletedList != null && wsIdPathDeletedList.Count > 0)
                    {
						// With support tuples given, UPDATE_PCE is further limited to pieces that
						// are in the listed groups or whose drawing matches one of the tuples. The
						// drawing is reached through the piece's assembly.
						q += @"	AND PCE_ID IN (
                        SELECT PLM_FABDET_PCE.PCE_ID 
	                        FROM PLM_FABDET_PCE 
		                        INNER JOIN PLM_FABDET_ASS ON PLM_FABDET_PCE.ASS_ID = PLM_FABDET_ASS.ASS_ID
		                        INNER JOIN PLM_FABDET_DWG ON PLM_FABDET_ASS.DWG_ID = PLM_FABDET_DWG.DWG_ID
	                        WHERE 
	                        PLM_FABDET_PCE.GRP_ID IN @GRP_ID_LIST
	                        or ";
						// Builds an OR chain, one condition per tuple. For example, [(-1, 7), (5,
						// 7)] gives "(WORKSHOP_ID = 7) or (DWG_PATH = 5 and WORKSHOP_ID = 7)".
						// Item1 -1 selects the whole workshop Item2, and any other Item1 selects
						// that DWG_PATH inside the workshop. The values are written into the text
						// as numbers, not bound as parameters.
						string s = "";
                        bool isFirst = true;
                        foreach(var p in wsIdPathDeletedList)
                        {
							// The flag keeps "or" off the front of the first condition.
							if (!isFirst) s += @"	or ";
							if (p.Item1 == -1)// on met à jour tout l'assemblage
                            {
								s += $@" (PLM_FABDET_DWG.WORKSHOP_ID = {p.Item2}) " +
									System.Environment.NewLine;
							}
							else
                            {
								s += $@" (PLM_FABDET_DWG.DWG_PATH = {p.Item1} and PLM_FABDET_DWG.WORKSHOP_ID = {p.Item2}) " +
									System.Environment.NewLine;
							}
                            isFirst = false;
                        }
                        // Closes the PCE_ID IN ( subquery opened above.
                        q += s+ @" ) ";
                        q += $@" AND {PlmFabdetMefTable.col.TYPE} IN({MefTypes.Pce.E2I()},{MefTypes.DetailedLayout.E2I()})";
					}

					// Closes UPDATE_PCE. Only pieces present in both derived tables are updated,
					// and the WHERE ties each target row to its UPDATE_PCE row by PCE_ID.
					q +=
                    //add the last condition.
                    ") AS UPDATE_PCE ON UPDATE_ASS.PCE_ID = UPDATE_PCE.PCE_ID WHERE PLM_FABDET_PCE.PCE_ID = UPDATE_PCE.PCE_ID "
                    + System.Environment.NewLine;

            // Any exception while building the command or binding the id list is logged and turns
            // into a null return, so callers must check for null. A null idList also ends up here,
            // because idList.ToArray() throws on it.
            try
            {
                ccomm = ConnexionManager.Default.GetCommand(q);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(ccomm, "@GRP_ID_LIST", idList.ToArray());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "GetUpdateCommandForGrpList", "", false);
                ccomm = null;
            }
            return ccomm;
        }
    }
}
