/*
 * Loads part rows as Part_Table objects by running SQL text through ConnexionManager.Default.
 * GetByMefId and GetForMefIdWithvVirtualPart build their query from string pieces chosen by flags,
 * while GetPartInProject picks a PartReq query by which ids are given. GetPartVerifGrp and
 * GetPartVerifGrpList run SQL text passed in by the caller. Each method fills an SP_DataTable
 * through GetSPTableEtDataAdapter and stores the adapter in the shared static _da field, so every
 * call replaces the adapter left by the previous call.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using BaseParam = ValvoNia.Base.Param;

namespace NormeLin.Plm.Part {

	public static partial class Part_Factory {

		public static Part_Table GetByMefId(int mefId, bool withProductPart = true, bool withPrfCat = false, Profile_Category[] excludedCategory=null, bool withPaintingInfo = false, bool excludedErrorImport = false, CheckPartFilter filter= CheckPartFilter.AllParts,bool withToolList=false ) {
			SP_DataTable sp_dtTbl = null;
			string req ="";

			// Every column fragment starts with a comma and ends with a newline, so the blocks can
			// be appended in any combination the flags turn on.
			if (withToolList)  {
				req +="";
				req+=",PRF_CAT_ID,PRF2.PRF_NAM PRF_CAT_NAM" +System.Environment.NewLine;

				req+=",PRT_DRW_QTY "+System.Environment.NewLine;
				req+=",PRT_DRW_NAM " +System.Environment.NewLine;
           	    // PRT_DRW is only the part id when there is no drawing name. Otherwise it is the
           	    // id with spaces replaced by '-', then '~', then the name. For example, id 42 with
           	    // drawing name A7 gives "42~A7".
           	    req+=",(CASE WHEN PRT_DRW_NAM IS NULL"+System.Environment.NewLine;
				req+="        THEN CAST(PRT_ID AS VARCHAR) "+System.Environment.NewLine;
				req+="        ELSE CAST(REPLACE(CAST(PRT1.PRT_ID AS NVARCHAR), ' ', '-') AS VARCHAR) +'~'+ISNULL(CAST(CAST(PRT_DRW_NAM AS VARCHAR) AS NVARCHAR),'ND') END)  PRT_DRW "+System.Environment.NewLine;
				// The description comes from the PRF2 profile only when PRT_SRV_CUL_ID is 38.
				// Every other value, including NULL, takes PRFS.PRF_DES.
				req+=",(CASE WHEN PRT1.PRT_SRV_CUL_ID = 38  "+System.Environment.NewLine;
				req+="		 THEN PRF2.PRF_DES "+System.Environment.NewLine;
				req+="		 ELSE PRFS.PRF_DES "+System.Environment.NewLine;
				req+="		 END)  PRF_DES "+System.Environment.NewLine;
				// Each of these correlated subqueries reads one value from the part's own MEF row
				// or from one of its two DIS references. A missing reference gives NULL instead of
				// dropping the part.
				req+=",(SELECT MEF_QTY FROM dbo.MFA_MEF WHERE MEF_ID = PRV_MEF1.MEF_ID)     PRV_MEF_QTY"+System.Environment.NewLine;
				req+=",PRV_MEF1.MEF_ID PRV_MEF_ID" +System.Environment.NewLine;
				req+=",PRV_MEF1.MEF_CHF MEF_CHF  " +System.Environment.NewLine;
				req+=",(SELECT DIS_NAM FROM dbo.MFA_DIS WHERE DIS_ID =PRV_MEF1.MEF_DIS1_ID)    DIS_NAM1   " +System.Environment.NewLine;
				req+=",(SELECT DIS_NAM FROM dbo.MFA_DIS WHERE DIS_ID =PRV_MEF1.MEF_DIS2_ID)    DIS_NAM2" +System.Environment.NewLine;
				req+=",(SELECT DIS_OUTNUM_NAM FROM dbo.MFA_DIS WHERE DIS_ID =PRV_MEF1.MEF_DIS1_ID)    DIS_OUT1_NAM" +System.Environment.NewLine;
				req+=",(SELECT DIS_OUTNUM_NAM FROM dbo.MFA_DIS WHERE DIS_ID =PRV_MEF1.MEF_DIS2_ID)    DIS_OUT1_NAM2" +System.Environment.NewLine;
				req+=",T06.GRO_NAM" +System.Environment.NewLine;
				req+=",T07.GRO_NAM TRF_NAM " +System.Environment.NewLine;
				// ALLOW_DEL_PRT is 0 when at least one matching pending-free MEF row of type 2
				// exists for this part, and 1 when none does. SELECT TOP 1 1 returns NULL on no
				// match, and the IS NOT NULL test turns that into the flag.
				req+=",CASE WHEN ((SELECT TOP 1 1 FROM dbo.MFA_MEF WHERE MEF_PRT_ID =PRT1.PRT_ID AND MEF_TYP_ID=CAST(2 AS BIGINT) AND MEF_SUP_ID IS NULL AND MEF_GRO_OSCAR IN ( -1, 2)   AND MEF_IS_PEND = 0 AND ISNULL(MEF_QTY,1) > 0 AND MEF_SUP_ID IS NULL ) IS NOT NULL) THEN 0 ELSE 1 END ALLOW_DEL_PRT"+System.Environment.NewLine;
				req+=",T08.GRO_NAM MAT_NAM " +System.Environment.NewLine;
				req+=",PRT_AMGNAM "+System.Environment.NewLine;
			}
			if(BaseParam.GestionNormeEN1090){
				req +=" ,COM_IS_EN1090 COM_EXE_CLS";
			}
			req +=",T09.GRO_NAM PRF_MAT_NAM " + System.Environment.NewLine;
			req +=",MAT_SUB " + System.Environment.NewLine+",MCO_NAM " + System.Environment.NewLine;

			if(withPrfCat){
					req +=",TTYP.TCH_NAM TRA_TYP_NAM" + System.Environment.NewLine;
					req +=",TYPT.TCH_NAM TSK_TYP_NAM" + System.Environment.NewLine;
			}

			if(withPaintingInfo){
				req +=",PAINT_COAT_1.PNT_REF PNT_REF1" + System.Environment.NewLine;
				req +=",PAINT_COAT_2.PNT_REF PNT_REF2" + System.Environment.NewLine;
				req +=",PAINT_COAT_3.PNT_REF PNT_REF3" + System.Environment.NewLine;
			}

			if (withToolList)  {
				req +=",TEMPERATURE_TABLE.TMP_NAM TMP_NAM " + System.Environment.NewLine;
			}

			if(BaseParam.GestionNormeEN1090){
				// COM_EXE_SCR is 1 when some WPA_CVR_TPS row for the part's MEF has CVR_CHK_WH =
				// 0. When there is no such row, the subquery returns no row and the column is
				// NULL.
				req +=",(select top 1 CAST((case when r.cvr_id is null then 0 else 1 end) as bit) from WPA_CVR_TPS r where r.CVR_MEF_ID = PRT_MEF_ID and r.CVR_CHK_WH=0) COM_EXE_SCR" + System.Environment.NewLine;
			}

			// MET_NAM joins the integer thickness and the coating name, then strips every space.
			// For example, MEC_TK 12.0 and MCO_NAM "AB C" give "12ABC". When the part has no
			// MEC_TK, MET_NAM is NULL.
			req +=",(CASE WHEN MEC_TK IS NULL" + System.Environment.NewLine;
			req +="        THEN NULL" + System.Environment.NewLine;
			req +="        ELSE REPLACE(CONCAT( CAST(MEC_TK AS int) ,' ', MCO_NAM ),' ', '') " + System.Environment.NewLine;
			req +="        END ) MET_NAM " + System.Environment.NewLine;

			req +="		FROM dbo.WPA_PRT_LINK PRT1" + System.Environment.NewLine;

			req +="	INNER JOIN dbo.WPC_PRF PRF2 ON PRF2.PRF_ID = PRT1.PRT_PRF_ID" + System.Environment.NewLine;

			// This join is inner, so a part whose PRT_MEF_ID has no MFA_MEF row is not returned.
			// The assembly, drawing and material joins that follow are outer, so missing rows
			// there leave their columns NULL.
			req +="		INNER JOIN dbo.MFA_MEF PRV_MEF1 ON PRV_MEF1.MEF_ID = PRT1.PRT_MEF_ID" + System.Environment.NewLine;
			req +="		LEFT OUTER JOIN dbo.WPA_ASS_LINK AS ASS1 ON ASS1.ASS_ID = PRV_MEF1.MEF2_ASS_ID" + System.Environment.NewLine;
			req +="		LEFT OUTER JOIN dbo.WPA_DWG_LINK AS DWG1 ON DWG1.DWG_ID = PRV_MEF1.MEF_DWG_ID" + System.Environment.NewLine;
			req +="		LEFT OUTER JOIN  dbo.MAT_MAT AS MAT1 ON MAT1.MAT_ID = PRT1.PRT_MAT_ID" + System.Environment.NewLine;
			req +="		LEFT OUTER JOIN	 dbo.MAT_MAT_SUB AS MAT3 ON MAT1.MAT_ID = MAT3.MAT_ID   AND MAT3.MAT_SUB_VAL = PRT1.PRT_QUA OR MAT1.MAT_SUB_VAL IS NULL   AND MAT1.MAT_ID = MAT3.MAT_ID   AND MAT3.MAT_SUB_VAL = DBO.WPA_FNC_HELPER_QUA(PRT_PRF_ID,1,0)   AND MAT3.MAT_ID = MAT3.MAT_ID   AND MAT3.MAT_SUB_VAL = DBO.WPA_FNC_HELPER_QUA(PRT_PRF_ID,2,0)" + System.Environment.NewLine;
			req +="		LEFT OUTER JOIN dbo.MAT_MAT_SUB AS PRF_MAT_SUB ON MAT1.MAT_ID = PRF_MAT_SUB.MAT_ID   AND PRF_MAT_SUB.MAT_SUB_VAL = ''   AND PRF_MAT_SUB.MAT_ID = PRF_MAT_SUB.MAT_ID   AND PRF_MAT_SUB.MAT_SUB_VAL = PRF2.PRF_QUA" + System.Environment.NewLine;


			req +="       LEFT OUTER JOIN dbo.MAT_MAT AS PRF_MAT ON PRF2.PRF_MAT_ID = PRF_MAT.MAT_ID" + System.Environment.NewLine;
			// ISNULL maps a missing coating id to -1 before the join, so parts without a coating
			// get NULL coating columns and are still returned.
			req +="       LEFT OUTER JOIN dbo.MAT_MAT AS MCO_MAT1 ON MCO_MAT1.MAT_ID = ISNULL(PRT_MCO_ID,-1)" + System.Environment.NewLine;
			req +="       LEFT OUTER JOIN dbo.WPA_MEC_CUR ON MEC_ID = PRT_MEC_ID" + System.Environment.NewLine;

			if (withPrfCat || (excludedCategory != null && excludedCategory.Length != 0)) {
				req +="" + System.Environment.NewLine;
			}

			if (withPaintingInfo) {
				req +="" + System.Environment.NewLine;
			}

			if (withToolList) {
				req +="" + System.Environment.NewLine;
				req +="" + System.Environment.NewLine;
				req +="" + System.Environment.NewLine;
				req +="" + System.Environment.NewLine;
				req +="" + System.Environment.NewLine;
				req +="" + System.Environment.NewLine;
			}

			if (BaseParam.GestionNormeEN1090) {
				req +="" + System.Environment.NewLine;
			}

			// The part must belong to the requested MEF. It must also meet one of three
			// conditions: its MEF has no assembly, or both the assembly and MEF quantities are
			// above zero, or its MEF_GRO_OSCAR is one of the listed codes. A NULL quantity counts
			// as 1.
			req+="WHERE PRT1.PRT_MEF_ID = @PRV_MEF1_ID" + System.Environment.NewLine;
			req+="AND (MEF2_ASS_ID is NULL " + System.Environment.NewLine;
			req+="OR   (ISNULL(ASS1.ASS_QTY,1) >0  AND ISNULL(MEF_QTY,1) >0 AND MEF2_ASS_ID IS NOT NULL)" + System.Environment.NewLine;
			req+="OR   (MEF_GRO_OSCAR IN (-1,2,-3,-4 ) AND MEF2_ASS_ID IS not NULL))" + System.Environment.NewLine;

			if (!withProductPart) {
				req+="" + System.Environment.NewLine;
				req+="" + System.Environment.NewLine;
			}

			// Each excluded category adds its own AND condition on PRF_CAT_ID. Two categories give
			// two conditions. A null or empty array adds none.
			if(!(excludedCategory==null  ||  excludedCategory.Length ==0))		{
				foreach (Profile_Category ss in excludedCategory) {
					req += "" + System.Environment.NewLine ;
					req += "AND PRF_CAT_ID <> " + (char)ss + System.Environment.NewLine ;
				}
			}

			if(excludedErrorImport){
				req+="AND PRV_MEF1.MEF_GRO_OSCAR <> -6" + System.Environment.NewLine ;
			}
			// Only OnlyPartUsed narrows the result, to rows with PRT_IS_LNK = 1. Any other filter
			// value leaves all parts in.
			if(filter == CheckPartFilter.OnlyPartUsed){
				req+="AND PRT_IS_LNK=1" + System.Environment.NewLine ;
			}

			// Only mefId is passed as a parameter. Every other condition is already written into
			// the text by the time the command is created.
			DbCommand com = ConnexionManager.Default.GetCommand(req);
			ConnexionManager.Default.AddParameter(com, "@PRV_MEF1_ID", DbType.Int32, mefId);

			_da = ConnexionManager.Default.GetSPTableEtDataAdapter(com, ref sp_dtTbl);

			Part_Table oTable = new Part_Table(sp_dtTbl);

			return oTable;
		}

		/// <summary>
		/// Returns the parts of one MEF for the current company, keyed by part id, with name and
		/// description columns that fall back to the part's own PRT_DES.
		/// </summary>
		public static Part_Table GetForMefIdWithvVirtualPart(int mefId) {
			try {
				SP_DataTable sp_dtTbl = null;
				string req;
				req  = "" + System.Environment.NewLine;
				req +=System.Environment.NewLine + "  SELECT PRT_ID " ;
				req +=System.Environment.NewLine + " , PRF2.PRF_NAM PRF_NAM" ;
				// PRF_NAM1 uses the profile name and falls back to PRT_DES when the profile has
				// none.
				req +=System.Environment.NewLine + " , (CASE WHEN PRF2.PRF_NAM IS NULL THEN PRT_DES else PRF2.PRF_NAM END) PRF_NAM1 " ;
				// PRF_DES1 tries the unqualified PRF_DES, then PRF1.PRF_DES, then PRT_DES, and
				// keeps the first one that is not NULL.
				req +=System.Environment.NewLine + " , (CASE WHEN PRF_DES IS NULL THEN (CASE WHEN PRF1.PRF_DES IS NULL THEN PRT_DES else PRF1.PRF_DES END) else PRF_DES END) PRF_DES1 ";
				req +=System.Environment.NewLine + " , PRT_DRW_QTY " ;
				// Built like PRT_DRW in GetByMefId, except that a missing drawing name is written
				// as 'ND'. For example, part 42 with no drawing name gives "42~ND".
				req +=System.Environment.NewLine + " , CAST(CAST(REPLACE(CAST(PRT1.PRT_ID AS NVARCHAR), ' ', '-') AS VARCHAR) + '~'" ;
				req +=System.Environment.NewLine + " + CAST(ISNULL(CAST(PRT_DRW_NAM AS VARCHAR), 'ND') AS NVARCHAR) AS NVARCHAR) PRT_DRW";
				req +=System.Environment.NewLine + "  FROM dbo.WPA_PRT_LINK PRT1";
				req +=System.Environment.NewLine + " INNER JOIN  dbo.MFA_MEF PRV_MEF1 ON PRV_MEF1.MEF_ID = PRT1.PRT_MEF_ID" ;
				req +=System.Environment.NewLine + " INNER JOIN  dbo.WPA_PRF_LINK PRF1 ON PRF1.PRF_ID = PRT1.PRT_PRF_ID" ;
				req +=System.Environment.NewLine + " INNER JOIN  dbo.WPC_PRF PRF2 ON PRF2.PRF_ID = PRT1.PRT_PRF_ID" ;
				// These inner joins drop any part whose MEF_GRO_OSCAR has no MAT_MAT_TYP row or no
				// MFA_GRO row with the same id.
				req +=System.Environment.NewLine + " INNER JOIN  dbo.MAT_MAT_TYP TYP4 ON TYP4.MAT_TYP_ID = MEF_GRO_OSCAR" ;
				req +=System.Environment.NewLine + " INNER JOIN  dbo.MFA_GRO GRO3 ON GRO3.GRO_ID = TYP4.MAT_TYP_ID" ;
				req +=System.Environment.NewLine + "LEFT OUTER JOIN WPA_COM_LINK ON(COM_ID = MEF_COM_ID)";
				req +=System.Environment.NewLine + " WHERE PRT1.PRT_MEF_ID =@PRV_MEF1_ID";
				// The company filter is tested in WHERE. Because of that, rows with no
				// WPA_COM_LINK match are removed even though that join is outer.
				req +=System.Environment.NewLine + "   AND COM_COM_ID =" + CurrentCompany.ID;
				// A NULL group code is treated as -1 and so passes the first test. Code 16 passes
				// only when the MEF that owns the part's drawing has a quantity other than zero.
				req +=System.Environment.NewLine + "   AND (ISNULL(PRV_MEF1.MEF_GRO_OSCAR,-1) IN (-1, 2, -3, -4)";
				req +=System.Environment.NewLine + "   or (PRV_MEF1.MEF_GRO_OSCAR IN (16)";
				req +=System.Environment.NewLine + "   AND (SELECT MEF_QTY FROM dbo.MFA_MEF";
				req +=System.Environment.NewLine + "   WHERE MEF_ID = (SELECT DWG_MEF_ID FROM dbo.WPA_DWG_LINK";
				req +=System.Environment.NewLine + "   WHERE DWG_ID=PRV_MEF1.MEF_DWG_ID)) <>0))	";
				DbCommand com = ConnexionManager.Default.GetCommand(req);

				ConnexionManager.Default.AddParameter(com, "@PRV_MEF1_ID", DbType.Int32, mefId);

				_da = ConnexionManager.Default.GetSPTableEtDataAdapter(com, ref sp_dtTbl, true);

				Part_Table oTable = new Part_Table(sp_dtTbl);
				// Setting part id as the primary key lets callers find rows by part id. It
				// requires every PRT_ID in the result to be unique.
				oTable.SetPrimaryKey(new string[] { Prt_El.prt_id_col });

				return oTable;
			} catch {
				throw;
			}
		}

		/// <summary>
		/// Returns the raw part columns for every part whose MEF comes from the import source
		/// iNoImport. The same number is used as MEF_HELPER_SRC and as a DWG_ID.
		/// </summary>
		public static Part_Table GetForImport(int iNoImport) {
			try {
				SP_DataTable sp_dtTbl = null;
				string req;
				req  = "" + System.Environment.NewLine;
				req +=System.Environment.NewLine + " SELECT PRT_ID" ;
				req +=System.Environment.NewLine + ",PRT_NAM" ;
				req +=System.Environment.NewLine + ",PRT_QTY" ;
				req +=System.Environment.NewLine + ",PRT_TK" ;
				req +=System.Environment.NewLine + ",PRT_TW" ;
				req +=System.Environment.NewLine + ",PRT_LN1" ;
				req +=System.Environment.NewLine + ",PRT_LN2" ;
				req +=System.Environment.NewLine + ",PRT_RNB" ;
				req +=System.Environment.NewLine + ",PRT_RNB2" ;
				req +=System.Environment.NewLine + ",(SELECT MAT_NAM FROM dbo.MAT_MAT WHERE MAT_ID =PRT_MAT_ID) MAT_NAM" ;
				req +=System.Environment.NewLine + ",PRT_TYP_ID" ;
				req +=System.Environment.NewLine + ",PRT_CLA" ;
				req +=System.Environment.NewLine + ",PRT_MIX" ;
				req +=System.Environment.NewLine + ",PRT_NAV" ;
				req +=System.Environment.NewLine + ",PRT_DRW" ;
				req +=System.Environment.NewLine + ",PRT_SU1" ;
				req +=System.Environment.NewLine + ",PRT_SU2" ;
				req +=System.Environment.NewLine + ",PRT_MEC_ID" ;
				req +=System.Environment.NewLine + ",PRT_SUF" ;
				req +=System.Environment.NewLine + ",PRT_WEI" ;
				req +=System.Environment.NewLine + ",PRT_COL" ;
				req +=System.Environment.NewLine + ",PRT_WPS" ;
				req +=System.Environment.NewLine + ",PRT_MWA" ;
				req +=System.Environment.NewLine + ",PRT_MEF_ID" ;
				req +=System.Environment.NewLine + ",PRT_IS_WPS" ;
				req +=System.Environment.NewLine + ",PRT_PEO_ID" ;
				req +=System.Environment.NewLine + ",PRT_PRF_ID" ;
				req +=System.Environment.NewLine + ",PRT_MCO_ID" ;
				req +=System.Environment.NewLine + ",PRT_PNT_ID" ;
				req +=System.Environment.NewLine + ",PRT_SUR" ;
				req +=System.Environment.NewLine + ",PRT_UINT" ;
				req +=System.Environment.NewLine + ",PRT_UMAX" ;
				req +=System.Environment.NewLine + ",PRT_UMIN";
				req +=System.Environment.NewLine + ",PRF_QUA prt_qua"	;
				req +=System.Environment.NewLine + ",PRT_SRV_CUL_ID	";
				req +=System.Environment.NewLine + ",PRT_IS_LNK	";
				req +=System.Environment.NewLine + ",PRT_MDCTY_ID	";
				req +=System.Environment.NewLine + ",PRT_ED1	";
				req +=System.Environment.NewLine + ",PRT_ED1_USR	";
				req +=System.Environment.NewLine + ",PRT_ED2	";
				req +=System.Environment.NewLine + ",PRT_ED2_USR	";
				req +=System.Environment.NewLine + ",PRT_ED3	";
				req +=System.Environment.NewLine + ",PRT_ED3_USR	";
				req +=System.Environment.NewLine + ",PRT_ED4	";
				req +=System.Environment.NewLine + ",PRT_ED4_USR	";
				req +=System.Environment.NewLine + ",PRT_ED5	";
				req +=System.Environment.NewLine + ",PRT_ED5_USR	";
				req +=System.Environment.NewLine + ",PRT_ED6	";
				req +=System.Environment.NewLine + ",PRT_ED6_USR	";
				req +=System.Environment.NewLine + ",PRT_ED7	";
				req +=System.Environment.NewLine + ",PRT_ED7_USR	";
				req +=System.Environment.NewLine + ",PRT_ED8	";
				req +=System.Environment.NewLine + ",PRT_ED8_USR	";
				req +=System.Environment.NewLine + ",PRT_ED9	";
				req +=System.Environment.NewLine + ",PRT_ED9_USR	";
				req +=System.Environment.NewLine + ",PRT_ED10	";
				req +=System.Environment.NewLine + ",PRT_ED10_USR	";
				req +=System.Environment.NewLine + ",PRT_AMGNAM	";

				req +=System.Environment.NewLine + " FROM dbo.WPA_PRT_LINK PRT1" ;
				req +=System.Environment.NewLine + " INNER JOIN  dbo.WPC_PRF PRF2" ;
				req +=System.Environment.NewLine + " ON PRF2.PRF_ID =PRT1.PRT_PRF_ID" ;
				// The part's MEF must be in one of three sets. The first is MEFs whose helper
				// source is iNoImport. The other two are MEFs whose helper source is the MEF of a
				// drawing sharing the import value found for drawing iNoImport. UNION ALL keeps
				// duplicate ids, which does not change the IN test.
				req +=System.Environment.NewLine + " WHERE PRT1.PRT_MEF_ID IN" ;
				req +=System.Environment.NewLine + " (SELECT MEF_ID FROM  dbo.MFA_MEF WHERE MEF_HELPER_SRC = @PRV_MEF1_ID" ;
				req +=System.Environment.NewLine + "        UNION  ALL SELECT MEF_ID FROM  dbo.MFA_MEF  WHERE MEF_HELPER_SRC IN  (SELECT DWG_MEF_ID  FROM dbo.WPA_DWG_LINK" ;
				req +=System.Environment.NewLine + " INNER JOIN  dbo.MFA_MEF on (MEF_ID=DWG_MEF_ID) WHERE DWG_IMPORT = (SELECT MEF_IMPORT FROM  dbo.WPA_DWG_LINK WHERE DWG_ID = @PRV_MEF1_ID ) )" ;
				req +=System.Environment.NewLine + " UNION  ALL SELECT MEF_ID FROM  dbo.MFA_MEF WHERE MEF_HELPER_SRC IN (SELECT MEF_ID FROM  dbo.WPA_DWG_LINK" ;
				req +=System.Environment.NewLine + " INNER JOIN  dbo.MFA_MEF ON (MEF_ID=DWG_MEF_ID) where DWG_IMPORT=(SELECT MEF_IMPORT FROM  dbo.WPA_DWG_LINK WHERE DWG_ID =@PRV_MEF1_ID))	)";
				DbCommand com = ConnexionManager.Default.GetCommand(req);

				ConnexionManager.Default.AddParameter(com, "@PRV_MEF1_ID", DbType.Int32, iNoImport);
				ConnexionManager.Default.AddParameter(com, "", DbType.Int32, CurrentCompany.ID);
				_da = ConnexionManager.Default.GetSPTableEtDataAdapter(com, ref sp_dtTbl, false,false);

				return new Part_Table(sp_dtTbl);
			} catch {
				throw;
			}
		}

		/// <summary>
		/// Picks one of three stored queries by which ids are present, using -1 to mean "not
		/// given". ASS_ID wins over DWG_ID. For example, DWG_ID 5 with ASS_ID 7 runs ForAssemble,
		/// and DWG_ID 5 with ASS_ID -1 runs ForDrawing. Any exception is logged and null is
		/// returned instead of a table.
		/// </summary>
		public static Part_Table GetPartInProject(int COM_ID, int DWG_ID, int ASS_ID) {
			SP_DataTable sp_dtTbl = null;
			System.Data.Common.DbCommand dbCom = null;
			try {
			// Only when both ids are -1 does the query cover the whole component given by COM_ID.
			// In the other branches COM_ID is not used.
			if (DWG_ID == -1 && ASS_ID == -1)
			{
				dbCom = ConnexionManager.Default.GetCommand(PartReq.ForComponent);
				ConnexionManager.Default.AddParameter(dbCom, "@COM_ID", DbType.Int32, COM_ID);
			}
			else
			{
				if (ASS_ID != -1)
				{
					dbCom = ConnexionManager.Default.GetCommand(PartReq.ForAssemble);
					ConnexionManager.Default.AddParameter(dbCom, "@DWG_ASS_ID", DbType.Int32, ASS_ID);
				}
				else
				{
					dbCom = ConnexionManager.Default.GetCommand(PartReq.ForDrawing);
					ConnexionManager.Default.AddParameter(dbCom, "@DWG_ID", DbType.Int32, DWG_ID);
				}
			}

			_da = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCom, ref sp_dtTbl);

			return new Part_Table(sp_dtTbl);
			}catch(Exception ex) {
				Log.WriteLog(ex,"Error","",false);
				return null;
			}
		}


		/// <summary>
		/// Loads the parts of the component named comNam and keys the table by part id. When comNam
		/// is null or blank, no command is built and dbCom is passed on as null. Any exception is
		/// logged and the method returns null.
		/// </summary>
		public static Part_Table GetPartInProject(string comNam) {
			SP_DataTable sp_dtTbl = null;
			DbCommand dbCom = null;
			try {
				if (!string.IsNullOrWhiteSpace(comNam)) {
					dbCom = ConnexionManager.Default.GetCommand(PartReq.ForComponent2);
					ConnexionManager.Default.AddStringParameter (dbCom, "@COM_NAM", comNam);
				}

				_da=ConnexionManager.Default.GetSPTableEtDataAdapter(dbCom, ref sp_dtTbl);

				Part_Table oTable=new Part_Table(sp_dtTbl);
				oTable.SetPrimaryKey(new string[]{ Prt_El.prt_id_col});

				return oTable;
			}catch(Exception ex){
				Log.WriteLog(ex,"Error","",false);
				return null;
			}
		}

		/// <summary>
		/// Runs the caller's SQL text exactly as given and wraps the result. The catch rethrows, so
		/// errors reach the caller with their original stack.
		/// </summary>
		public static Part_Table GetPartVerifGrp(string requete) {
			try {
				System.Data.Common.DbCommand dbCom =ConnexionManager.Default.GetCommand(requete);
				SP_DataTable sp_dtTbl = null;
				_da = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCom, ref sp_dtTbl);
				return new Part_Table(sp_dtTbl);
			} catch { throw; }
		}

		/// <summary>
		/// Runs the caller's SQL and collects each row's part id through ToInt32(0). The HashSet
		/// keeps each id once, so a part that appears in several rows is listed once. The query
		/// must return the column named by Prt_El.prt_id_col.
		/// </summary>
		public static System.Collections.Generic.HashSet<int> GetPartVerifGrpList(string requete) {
			System.Data.Common.DbCommand dbCom = dbCom = ConnexionManager.Default.GetCommand(requete);
			SP_DataTable sp_dtTbl = null;
			System.Collections.Generic.HashSet<int> hashSet = new System.Collections.Generic.HashSet<int>();
			_da = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCom, ref sp_dtTbl);
			foreach (System.Data.DataRow dr in sp_dtTbl.Rows) {
				hashSet.Add(dr[Prt_El.prt_id_col].ToInt32(0));
			}
			return hashSet;
		}
	}
}
