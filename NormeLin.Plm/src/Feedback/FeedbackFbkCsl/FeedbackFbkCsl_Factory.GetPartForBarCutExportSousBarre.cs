/*
 * Builds and runs SQL queries that read nested bar-cut rows (nestbar) joined to their feedback
 * records (cfeedback) and return them as DataTables for export. Each method assembles its SQL text
 * as a string, binds its integer inputs as parameters and passes the command to
 * ConnexionManager.PlmMain.GetSPTableEtDataAdapter, returning the table that comes back through
 * the ref argument. The two BarCutExport methods change their columns, joins and filters according
 * to typeCodeAffaire. All methods except GetFeedBackBarForCompany keep only rows whose id is at
 * least lastId, and each method stores the adapter of its latest query in the shared static field.
 */
using System;
using System.Data;
using System.Data.Common;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
	public static partial class FeedbackFbkCsl_Factory
	{
		/// <summary>
		/// Each method here assigns the adapter from its latest query to this static field, so
		/// after a call it holds whichever adapter was assigned most recently.
		/// </summary>
		private static DbDataAdapter lk_SdaDataAdaptor;


		/// <summary>
		/// Returns one row per nestbar entry, with converted length and mass, project, drawing,
		/// profile and item columns. With typeCodeAffaire 1 or 3, the project type is read from
		/// cfeedback and rows are filtered on SEG_ID = -9 and NBR_ID; any other value uses
		/// cfeedbackprod and filters on NBR_ID_G, and both compare against lastId. Only
		/// typeCodeAffaire 1 reports the real FNB_ID: with 3, for example, both cfeedback branches
		/// are taken, yet the test 3 &gt; 1 sets FNB_ID to 0. Exceptions are logged and rethrown.
		/// </summary>
		public static DataTable GetPartForBarCutExportSousBarre(int lastId, int typeCodeAffaire)
		{
			DbCommand cmd = null;
			DataTable res = null;
			SP_DataTable Ata = null;
			try
			{
				string sqlCmd = @"declare @AffaireTypeCode int" + Environment.NewLine;
				// The batch first declares @AffaireTypeCode and fills it from the project of the
				// feedback row whose id equals lastId, looking it up in cfeedback for 1 and 3 and
				// in cfeedbackprod for anything else.
				if (typeCodeAffaire == 1 || typeCodeAffaire == 3)
					sqlCmd += @"select @AffaireTypeCode = AffaireTypeCode from Affaire_G inner join cfeedback on FFC_PROJECT_ID = DAF_ID where FFC_ID = @NBR_ID_G" + Environment.NewLine;
				else
					sqlCmd += @"select @AffaireTypeCode = AffaireTypeCode from Affaire_G inner join cfeedbackprod on FFC_PROJECT_ID = DAF_ID where FFC_ID = @NBR_ID_G" + Environment.NewLine;
				sqlCmd += @"select" + Environment.NewLine;
				if (typeCodeAffaire > 1)
				{
					sqlCmd += @"  FNB_ID =  0," + Environment.NewLine;
				}
				else
				{
					sqlCmd += @"  FNB_ID =  FNB_ID," + Environment.NewLine;
				}
				// REF_CLI takes the part mark and falls back to FEEDBACK_PART_KEY when the mark is
				// null or empty: mark 'A12' gives 'A12', while mark '' gives the key.
				sqlCmd += @"  REF_CLI =  case when isnull(FFC_PART_MARK, '') = '' then FEEDBACK_PART_KEY else FFC_PART_MARK end,"+ Environment.NewLine;
				sqlCmd += @"  PAR_REFERENCE_MAT =  case when isnull(FFC_PART_MARK, '') = '' then FFC_PART_MARK else FEEDBACK_PART_KEY end," + Environment.NewLine;
				// Lengths and masses pass through the ValvoNia conversion functions, with
				// @MEASURE_SYSTEM_ID and @iSys as the measure-system arguments.
				sqlCmd += @"  NBR_LONGUEUR_COUPE =  ValvoNia.Fnc_ConvertLenth_Float(NBR_LONGUEUR_COUPE,@MEASURE_SYSTEM_ID,@iSys),"+ Environment.NewLine;
				sqlCmd += @"  NBR_QTY =  ValvoNia.Fnc_ConvertMass_Float(NBR_QTY,@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;
				sqlCmd += @"  FFC_PROJECT_ID =  DAF_ID," + Environment.NewLine;
				// Shows DAF_OF_SERIE when it is non-empty, otherwise DAF_PROJECT_CODE.
				sqlCmd += @"  DAF_PROJECT_CODE =  case when isnull(DAF_OF_SERIE, '') = '' then DAF_PROJECT_CODE else DAF_OF_SERIE end," + Environment.NewLine;
				sqlCmd += @"  DAS_DRAWING_NO =  SDA_NUM," + Environment.NewLine;
				sqlCmd += @"  DAS_VERSION =  SDA_VERSION," + Environment.NewLine;
				sqlCmd += @"  CBM_PARTNO =  COM_CODE," + Environment.NewLine;
				sqlCmd += @"  FFC_WEIGHT =  ValvoNia.Fnc_ConvertMass_Float(com.COM_POIDS,@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;
				// Under SQL Server's default null concatenation, this is null whenever the profile
				// code or the designation is missing, for example when the left joins find no
				// profile.
				sqlCmd += @"  VAL_PROFILE =  PRF_CODE +' '+ PPR_DESIGNATION," + Environment.NewLine;
				sqlCmd += @"  VAL_NB_BUN =  NBR_NB_BUN," + Environment.NewLine;
				sqlCmd += @"  VAL_LENGTH_BUN =  ValvoNia.Fnc_ConvertLenth_Float(par_length,@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;
				sqlCmd += @"  PPR_ID =  FFC_PROFIL_ID," + Environment.NewLine;
				sqlCmd += @"  NBR_ID_G =  par.FFC_ID," + Environment.NewLine;
				sqlCmd += @"  NBR_ID_Bar =  fnb.FFC_ID,"+ Environment.NewLine;
				sqlCmd += @"  NBR_BUNDLE_NO = FFC_BUNDLE_NO" + Environment.NewLine;
				// nestbar is joined to cfeedback twice: fnb through FNB_ID and par through
				// NBR_ID_G. These two joins and the project join are inner joins, so a nestbar row
				// missing any of them is dropped. The drawing, profile and item joins are left
				// joins and leave null columns instead.
				sqlCmd += @"from nestbar inner join"+ Environment.NewLine;
				sqlCmd += @"cfeedback fnb on FNB_ID = fnb.FFC_ID inner join"+ Environment.NewLine;
				sqlCmd += @"cfeedback par on NBR_ID_G = par.FFC_ID inner join"+ Environment.NewLine;
				sqlCmd += @"Affaire_G on FFC_PROJECT_ID = DAF_ID left join"+ Environment.NewLine;
				sqlCmd += @"alm_Class.SDashDrawingRevision on par.FFC_DRAWING_ID = SDA_ID left join"+ Environment.NewLine;
				sqlCmd += @"Ref_Profil on FFC_PROFIL_ID = Ref_Profil.ID left join"+ Environment.NewLine;
				sqlCmd += @"Ref_ProfilRev on SDA_PROFILE_REV_ID = Ref_ProfilRev.ID left join"+ Environment.NewLine;
				sqlCmd += @"Ref_Complement as com on com.COM_ID = par.FFC_ITEM_ID and COM_TYPE = 0" + Environment.NewLine;
				if (typeCodeAffaire == 1 || typeCodeAffaire == 3)
				{
					sqlCmd += @"where SEG_ID = -9" + Environment.NewLine;
					// The -- starts a SQL line comment that ends at the appended newline, so the
					// and-conditions added after it still apply.
					sqlCmd += @"and NBR_ID >= @NBR_ID_G --and NBR_TYP_G IN (@FFC_TYP_G_DEFAULT,@FFC_TYP_G_DEFAULT2)" + Environment.NewLine;
				}
				else
				{
					sqlCmd += @"where NBR_ID_G >= @NBR_ID_G" + Environment.NewLine;
				}

				// The row type comes from FFC_TYP_G_DEFAULT and the company from
				// CurrentCompany.ID, both bound below, so the results are limited to the current
				// company.
				sqlCmd += @" and NBR_TYP_G = @FFC_TYP_G_DEFAULT" + Environment.NewLine;
				// Part (par) and bar (fnb) feedback rows with status -2 are both excluded.
				sqlCmd += @"and par.FFC_STATUS <> -2"+ Environment.NewLine;
				sqlCmd += @"and fnb.FFC_STATUS <> -2" + Environment.NewLine;
				sqlCmd += @"and NBR_COMPANY_ID = @CompanyId" + Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand( sqlCmd);
				// CommandTimeout is in seconds, so the query may run for up to five minutes.
				cmd.CommandTimeout = 300;
				ConnexionManager.PlmMain.AddParameter(cmd, "@FFC_TYP_G_DEFAULT", DbType.Int32, FFC_TYP_G_DEFAULT);
				ConnexionManager.PlmMain.AddParameter(cmd, "@NBR_ID_G", DbType.Int32, lastId);
				ConnexionManager.PlmMain.AddParameter(cmd, "@CompanyId", DbType.Int32, CurrentCompany.ID);
				// The table comes back through the ref argument Ata. res is set only when no
				// exception occurs, and the catch rethrows, so a failure reaches the caller as an
				// exception rather than as a result.
				lk_SdaDataAdaptor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref Ata);
				res = Ata;
			}
			catch (Exception ex)
			{
				// Logs under the label GetPartForBarCutExport; the bare throw keeps the original
				// stack trace.
				Log.WriteLog(ex, "GetPartForBarCutExport, ", "", false);
				throw;
			}

			return res;
		}

		/// <summary>
		/// Runs two queries and returns the table of the second. The first groups nestbar rows by
		/// part and sums NBR_QTY. It is filled once and then executed again through a reader, whose
		/// HasRows decides whether the second query is wrapped in an outer select with a further
		/// group by. The columns follow typeCodeAffaire: 1 gives the real FNB_ID and a project of
		/// 0, 2 gives FNB_ID 0 and DAF_ID, and 3 gives both real values.
		/// </summary>
		public static DataTable GetPartForBarCutExportNestitem(int lastId, int typeCodeAffaire)
		{
			DbCommand cmd = null;
			DataTable res = null;
			SP_DataTable Ata = null;
			DbDataReader Dr = null;

			try
			{
				string sqlCmd = @"declare @AffaireTypeCode int" + Environment.NewLine;
				if (typeCodeAffaire == 1 || typeCodeAffaire == 3)
					sqlCmd += @"select @AffaireTypeCode = AffaireTypeCode from Affaire_G inner join cfeedback on FFC_PROJECT_ID = DAF_ID where FFC_ID = @NBR_ID_G" + Environment.NewLine;
				else
					sqlCmd += @"select @AffaireTypeCode = AffaireTypeCode from Affaire_G inner join cfeedbackprod on FFC_PROJECT_ID = DAF_ID where FFC_ID = @NBR_ID_G" + Environment.NewLine;

				sqlCmd += @"select" + Environment.NewLine;
				if ((typeCodeAffaire == 1 || typeCodeAffaire == 3))
				{
					sqlCmd += @"  FNB_ID =  FNB_ID," + Environment.NewLine;
				}
				else
				{
					sqlCmd += @"  FNB_ID =  0," + Environment.NewLine;
				}

				if (typeCodeAffaire > 1)
				{
					sqlCmd += @"  FFC_PROJECT_ID =  DAF_ID," + Environment.NewLine;
				}
				else
				{
					sqlCmd += @"  FFC_PROJECT_ID =  0," + Environment.NewLine;
				}
				sqlCmd += @"  REF_CLI =  case when isnull(FFC_PART_MARK, '') = '' then FEEDBACK_PART_KEY else FFC_PART_MARK end,"+ Environment.NewLine;
				sqlCmd += @"  PAR_REFERENCE_MAT =  case when isnull(FFC_PART_MARK, '') = '' then FFC_PART_MARK else FEEDBACK_PART_KEY end,"+ Environment.NewLine;
				sqlCmd += @"  NBR_LONGUEUR_COUPE =  ValvoNia.Fnc_ConvertLenth_Float(NBR_LONGUEUR_COUPE,@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;
				// Quantities are summed over each group of the group by below, with null
				// quantities counted as 0, and the total is then converted.
				sqlCmd += @"  NBR_QTY =  ValvoNia.Fnc_ConvertMass_Float(sum(isnull(NBR_QTY,0)),@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;

				sqlCmd += @"  FEEDBACK_PART_LONGUEUR =  ValvoNia.Fnc_ConvertLenth_Float(FEEDBACK_PART_LONGUEUR,@MEASURE_SYSTEM_ID,@iSys),"+ Environment.NewLine;
				sqlCmd += @"  DAF_PROJECT_CODE =  case when isnull(DAF_OF_SERIE, '') = '' then DAF_PROJECT_CODE else DAF_OF_SERIE end," + Environment.NewLine;
				sqlCmd += @"  DAS_DRAWING_NO =  SDA_NUM," + Environment.NewLine;
				sqlCmd += @"  DAS_VERSION =  SDA_VERSION," + Environment.NewLine;
				sqlCmd += @"  COM_CODE =  COM_CODE," + Environment.NewLine;
				sqlCmd += @"  CBM_PARTNO =  COM_CODE," + Environment.NewLine;
				sqlCmd += @"  FFC_WEIGHT =  ValvoNia.Fnc_ConvertMass_Float(COM_POIDS,@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;
				// IDENTIFIANT and ENTReseau are fixed empty strings, and NbPiece is a fixed 0 in
				// this first query.
				sqlCmd += @"  IDENTIFIANT = '',"+ Environment.NewLine;
				sqlCmd += @"  ENTReseau = ''," + Environment.NewLine;
				sqlCmd += @"  NbPiece = 0," + Environment.NewLine;
				sqlCmd += @"  VAL_PROFILE =  PRF_CODE +' '+ PPR_DESIGNATION," + Environment.NewLine;
				sqlCmd += @"  PPR_ID =  FFC_PROFIL_ID," + Environment.NewLine;
				sqlCmd += @"  NBR_ID_G =  par.FFC_ID," + Environment.NewLine;
				sqlCmd += @"  NBR_BUNDLE_NO =  FFC_BUNDLE_NO,"+ Environment.NewLine;
				// Joins each acronym to its revision. A pair with a null side becomes '' through
				// the isnull, so the other pair still shows.
				sqlCmd += @" isnull(DAF_ACRONYM + DAF_ACRONYM_REVISION, '') + isnull(DAF_ACRONYM_1 + DAF_ACRONYM_REVISION_1, '') as AcronymsName" + Environment.NewLine;

				sqlCmd += @"from nestbar inner join"+ Environment.NewLine;
				sqlCmd += @"cfeedback as par on NBR_ID_G = par.FFC_ID inner join" + Environment.NewLine;
				sqlCmd += @"Affaire_G on par.FFC_PROJECT_ID = DAF_ID left join" + Environment.NewLine;
				sqlCmd += @"alm_Class.SDashDrawingRevision on FFC_DRAWING_ID = SDA_ID left join" + Environment.NewLine;
				sqlCmd += @"Ref_Profil on FFC_PROFIL_ID = Ref_Profil.ID left join"+ Environment.NewLine;
				sqlCmd += @"Ref_ProfilRev on SDA_PROFILE_REV_ID = Ref_ProfilRev.ID left join"+ Environment.NewLine;
				sqlCmd += @"Ref_Complement as com on com.COM_ID = par.FFC_ITEM_ID and COM_TYPE = 0" + Environment.NewLine;
				if ((typeCodeAffaire == 1 || typeCodeAffaire == 3))
				{
					sqlCmd += @"where SEG_ID = -9" + Environment.NewLine;
					sqlCmd += @"and NBR_ID >= @NBR_ID_G --and NBR_TYP_G IN (@FFC_TYP_G_DEFAULT,@FFC_TYP_G_DEFAULT2)" + Environment.NewLine;
				}
				else //Affaire de type production
				{
					sqlCmd += @"where NBR_ID_G >= @NBR_ID_G" + Environment.NewLine;
				}

				// The original-id filter is bound to 0 when typeCodeAffaire is above 1 and to 97
				// otherwise.
				if (typeCodeAffaire > 1) {
					sqlCmd += @" and par.FFC_ORIGINAL_ID = @SP_CONSTANTE_CFEEDBACK_PROD" + Environment.NewLine;
				} else {
					sqlCmd += @" and par.FFC_ORIGINAL_ID = @SP_CONSTANTE_CFEEDBACK" + Environment.NewLine;
				}

				sqlCmd += @" and NBR_TYP_G = @FFC_TYP_G_DEFAULT" + Environment.NewLine;
				sqlCmd += @"and par.FFC_STATUS <> -2" + Environment.NewLine;

				// Above 1, the company is matched on the nestbar row and the production project
				// type must be 1 or 8. Otherwise, the company is matched on the part feedback
				// row's DAF_COMPANY_ID.
				if (typeCodeAffaire > 1) {
					sqlCmd += @"and NBR_COMPANY_ID = @CompanyId " + Environment.NewLine;
					sqlCmd += @"and par.FFC_PROJECT_TYPE_PROD IN (1,8) " + Environment.NewLine;
				} else {
					sqlCmd += @"and par.DAF_COMPANY_ID = @CompanyId" + Environment.NewLine;
				}

				sqlCmd += @"group by FNB_ID ,FFC_PROJECT_ID  ,FFC_PART_MARK ,FEEDBACK_PART_KEY,NBR_LONGUEUR_COUPE ,DAF_ID , COM_ID ,DAF_OF_SERIE ,DAF_PROJECT_CODE " + Environment.NewLine;
				sqlCmd += @",SDA_NUM    ,SDA_VERSION    ,COM_CODE  ,COM_CODE ,COM_POIDS ,FEEDBACK_PART_LONGUEUR ,PRF_CODE ,PPR_DESIGNATION ,FFC_PROFIL_ID ,par.FFC_ID ,FFC_BUNDLE_NO,DAF_ACRONYM,DAF_ACRONYM_REVISION descs,DAF_ACRONYM_1,DAF_ACRONYM_REVISION_1 " + Environment.NewLine;

				cmd = ConnexionManager.Default.GetCommand( sqlCmd);
				cmd.CommandTimeout = 300;
				ConnexionManager.PlmMain.AddParameter(cmd, "@FFC_TYP_G_DEFAULT", DbType.Int32, FFC_TYP_G_DEFAULT);
				ConnexionManager.PlmMain.AddParameter(cmd, "@SP_CONSTANTE_CFEEDBACK", DbType.Int32, 97);
				ConnexionManager.PlmMain.AddParameter(cmd, "@SP_CONSTANTE_CFEEDBACK_PROD", DbType.Int32, 0);
				ConnexionManager.PlmMain.AddParameter(cmd, "@NBR_ID_G", DbType.Int32, lastId);
				ConnexionManager.PlmMain.AddParameter(cmd, "@CompanyId", DbType.Int32, CurrentCompany.ID);
				// res is overwritten by the second query further down. Next, this same command is
				// run again as a probe.
				lk_SdaDataAdaptor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref Ata);
				res = Ata;
				// Executes the command a second time. Only HasRows is read from this reader, which
				// stays open until the finally block closes it.
				Dr = ConnexionManager.Default.GetReader(cmd);

				// The prefix opened here must be matched by the ') as t' suffix that is added
				// under the same HasRows test after the inner group by.
				if (Dr.HasRows) {
					sqlCmd = @"select * from ( " + Environment.NewLine;
				} else {
					sqlCmd = "";
				}
				// When the probe returns no rows, this query runs unwrapped.
				sqlCmd += @"select distinct" + Environment.NewLine;
				if ((typeCodeAffaire == 1 || typeCodeAffaire == 3))
				{
					sqlCmd += @"  isnull(FNB_ID, 0) as FNB_ID," + Environment.NewLine;
				}
				else
				{
					sqlCmd += @"  0 as FNB_ID," + Environment.NewLine;
				}
				if (typeCodeAffaire > 1)
				{
					sqlCmd += @"  DAF_ID as FFC_PROJECT_ID," + Environment.NewLine;
				}
				else
				{
					sqlCmd += @"  0 as FFC_PROJECT_ID," + Environment.NewLine;
				}

				sqlCmd += @"  REF_CLI =  case when isnull(FFC_PART_MARK, '') = '' then FEEDBACK_PART_KEY else FFC_PART_MARK end,"+ Environment.NewLine;
				sqlCmd += @"  PAR_REFERENCE_MAT =  case when isnull(FFC_PART_MARK, '') = '' then FFC_PART_MARK else FEEDBACK_PART_KEY end," + Environment.NewLine;

				sqlCmd += @"  NBR_LONGUEUR_COUPE =  ValvoNia.Fnc_ConvertLenth_Float(NBR_LONGUEUR_COUPE,@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;
				sqlCmd += @"  NBR_QTY =  ValvoNia.Fnc_ConvertMass_Float(sum(isnull(NBR_QTY,0)),@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;

				sqlCmd += @"  FEEDBACK_PART_LONGUEUR =  ValvoNia.Fnc_ConvertLenth_Float(FEEDBACK_PART_LONGUEUR,@MEASURE_SYSTEM_ID,@iSys),"+ Environment.NewLine;
				sqlCmd += @"  DAF_PROJECT_CODE =  case when isnull(DAF_OF_SERIE, '') = '' then DAF_PROJECT_CODE else DAF_OF_SERIE end," + Environment.NewLine;
				sqlCmd += @"  DAS_DRAWING_NO =  SDA_NUM," + Environment.NewLine;
				sqlCmd += @"  DAS_VERSION =  SDA_VERSION," + Environment.NewLine;
				sqlCmd += @"  COM_CODE =  COM_CODE," + Environment.NewLine;
				sqlCmd += @"  CBM_PARTNO =  COM_CODE," + Environment.NewLine;
				sqlCmd += @"  FFC_WEIGHT =  ValvoNia.Fnc_ConvertMass_Float(COM_POIDS,@MEASURE_SYSTEM_ID,@iSys)," + Environment.NewLine;
				sqlCmd += @"  IDENTIFIANT = '',"+ Environment.NewLine;
				sqlCmd += @"  ENTReseau = ''," + Environment.NewLine;
				// Unlike the first query, the piece count comes from NBR_NB_PCE, with null read as
				// 0, and that column also appears in the group by.
				sqlCmd += @"  NbPiece = isnull(NBR_NB_PCE, 0)," + Environment.NewLine;
				sqlCmd += @"  VAL_PROFILE =  PRF_CODE +' '+ PPR_DESIGNATION," + Environment.NewLine;
				sqlCmd += @"  PPR_ID =  FFC_PROFIL_ID," + Environment.NewLine;
				sqlCmd += @"  NBR_ID_G =  par.FFC_ID," + Environment.NewLine;
				sqlCmd += @"  NBR_BUNDLE_NO =  FFC_BUNDLE_NO,"+ Environment.NewLine;

				sqlCmd += @" isnull(DAF_ACRONYM + DAF_ACRONYM_REVISION, '') + isnull(DAF_ACRONYM_1 + DAF_ACRONYM_REVISION_1, '') as AcronymsName" + Environment.NewLine;
				// This query starts from cfeedback with left joins. However, the where conditions
				// on nestbar columns are true only for matched rows, so parts with no nestbar
				// entry still drop out.
				sqlCmd += @"from cfeedback as par left join"+ Environment.NewLine;
				sqlCmd += @"Ref_Complement as com on com.COM_ID = par.FFC_ITEM_ID and COM_TYPE = 0 left join"+ Environment.NewLine;
				sqlCmd += @"Ref_Profil on FFC_PROFIL_ID = Ref_Profil.ID  left join" + Environment.NewLine;
				sqlCmd += @"Ref_ProfilRev on par.FFC_PROFILE_REV_ID = Ref_ProfilRev.ID left join" + Environment.NewLine;
				sqlCmd += @"nestbar  on FFC_ID = nestbar.NBR_ID_G left join" + Environment.NewLine;
				sqlCmd += @"Affaire_G on FFC_PROJECT_ID = DAF_ID left join" + Environment.NewLine;
				sqlCmd += @"alm_Class.SDashDrawingRevision on FFC_DRAWING_ID = SDA_ID" + Environment.NewLine;

				if ((typeCodeAffaire == 1 || typeCodeAffaire == 3))
				{
					sqlCmd += @"where SEG_ID = -9" + Environment.NewLine;
					sqlCmd += @"and NBR_ID >= @NBR_ID_G --and NBR_TYP_G IN (@FFC_TYP_G_DEFAULT,@FFC_TYP_G_DEFAULT2)" + Environment.NewLine;
				}
				else
				{
					sqlCmd += @"where NBR_ID_G >= @NBR_ID_G" + Environment.NewLine;
				}

				if (typeCodeAffaire > 1)
				{
					sqlCmd += @" and par.FFC_ORIGINAL_ID = @SP_CONSTANTE_CFEEDBACK_PROD" + Environment.NewLine;
				}
				else
				{
					sqlCmd += @" and par.FFC_ORIGINAL_ID = @SP_CONSTANTE_CFEEDBACK" + Environment.NewLine;
				}
				sqlCmd += @" and NBR_TYP_G = @FFC_TYP_G_DEFAULT" + Environment.NewLine;
				sqlCmd += @"and par.FFC_STATUS <> -2" + Environment.NewLine;
				// Adds a nestbar status filter that the first query does not have.
				sqlCmd += @"and nestbar.NBR_STATUS <> -2" + Environment.NewLine;

				if (typeCodeAffaire > 1)
				{
					sqlCmd += @"and NBR_COMPANY_ID = @CompanyId" + Environment.NewLine;
					sqlCmd += @"and par.FFC_PROJECT_TYPE_PROD IN (1,8) " + Environment.NewLine;
				}
				else
				{
					sqlCmd += @"and par.DAF_COMPANY_ID = @CompanyId" + Environment.NewLine;
				}

				sqlCmd += @"group by FNB_ID ,DAF_ID ,FFC_PART_MARK ,FEEDBACK_PART_KEY ,NBR_LONGUEUR_COUPE ,FEEDBACK_PART_LONGUEUR ,DAF_OF_SERIE ,DAF_PROJECT_CODE ,SDA_NUM ,SDA_VERSION ,COM_CODE ,COM_POIDS ,NBR_NB_PCE ,PRF_CODE ,PPR_DESIGNATION ,FFC_PROFIL_ID ,par.FFC_ID ,FFC_BUNDLE_NO ,DAF_ACRONYM ,DAF_ACRONYM_REVISION ,DAF_ACRONYM_1 ,DAF_ACRONYM_REVISION_1" + Environment.NewLine;

				// Closes the derived table opened under the same HasRows test and groups its rows
				// again.
				if (Dr.HasRows) {
					sqlCmd += @") as t " + Environment.NewLine;
					sqlCmd += @"group by FNB_ID ,FFC_PROJECT_ID  ,FFC_PART_MARK ,FEEDBACK_PART_KEY,NBR_LONGUEUR_COUPE ,DAF_ID , COM_ID ,DAF_OF_SERIE ,DAF_PROJECT_CODE,SDA_NUM    ,SDA_VERSION    ,COM_CODE  ,COM_CODE ,COM_POIDS,FEEDBACK_PART_LONGUEUR ,PRF_CODE ,PPR_DESIGNATION ,FFC_PROFIL_ID ,NBR_ID_G ,FFC_BUNDLE_NO,DAF_ACRONYM,DAF_ACRONYM_REVISION,NBR_NB_PCE descs,DAF_ACRONYM_1,DAF_ACRONYM_REVISION_1" + Environment.NewLine;
				}

				// A new command object is built, so every parameter is bound again and the timeout
				// is set before the fill.
				cmd = ConnexionManager.PlmMain.GetCommand( sqlCmd);
				ConnexionManager.PlmMain.AddParameter(cmd, "@FFC_TYP_G_DEFAULT", DbType.Int32, FFC_TYP_G_DEFAULT);
				// The value 97 is bound to @SP_CONSTANTE_CFEEDBACK here and in the first command,
				// whose typeCodeAffaire <= 1 branch also refers to it.
				ConnexionManager.PlmMain.AddParameter(cmd, "@SP_CONSTANTE_CFEEDBACK", DbType.Int32, 97);
				ConnexionManager.PlmMain.AddParameter(cmd, "@SP_CONSTANTE_CFEEDBACK_PROD", DbType.Int32, 0);
				ConnexionManager.PlmMain.AddParameter(cmd, "@NBR_ID_G", DbType.Int32, lastId);
				ConnexionManager.PlmMain.AddParameter(cmd, "@CompanyId", DbType.Int32, CurrentCompany.ID);
				cmd.CommandTimeout = 300;
				// This second table replaces res and is what the method returns.
				lk_SdaDataAdaptor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref Ata);
				res = Ata;
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "GetPartForBarCutExportNestitem, ", "", false);
				throw;
			} finally {
				// Runs on both success and failure, so the probe reader is closed before the
				// method exits.
				if (Dr != null) {
					Dr.Close();
					Dr = null;
				}
			}

			return res;
		}

		/// <summary>
		/// Returns fixed-width, zero-padded article and quantity fields for nestbar rows of type 70
		/// that are not at status -2, have an NBR_ID of at least lastId and belong to cpyId. Each
		/// row needs matching part (C) and bar (F) feedback rows, though only C's columns are read.
		/// Any exception is swallowed and null is returned, so callers must test the result for
		/// null.
		/// </summary>
		public static DataTable GetForGarraNixFb1Export(int cpyId, int lastId)
		{
			string cmdTxt;
			DbCommand cmd = null;
			SP_DataTable Ata = null;

			try
			{
				cmdTxt = "";
				cmdTxt += "select" + Environment.NewLine;
				cmdTxt += "N.NBR_ID," + Environment.NewLine;
				// Pads FFC_ARTICLE_1 with leading zeros to 11 characters, so 4521 becomes
				// 00000004521. Values of 11 or more characters take the first branch and are
				// returned whole instead of being cut by right().
				cmdTxt += "case when (len(cast(isnull(C.FFC_ARTICLE_1, 0) as nvarchar(50))) >= 11) " + Environment.NewLine;
				cmdTxt += "	then cast(isnull(C.FFC_ARTICLE_1, 0) as nvarchar(50)) " + Environment.NewLine;
				cmdTxt += "	else right('00000000000' + cast(isnull(C.FFC_ARTICLE_1, 0) as nvarchar(11)), 11) " + Environment.NewLine;
				cmdTxt += "end as FFC_ARTICLE_1," + Environment.NewLine;
				// FFC_ARTICLE_3 is cast to bigint before zero-padding to 12, so any fractional
				// part is dropped, and a null becomes twelve zeros.
				cmdTxt += "right('000000000000' + cast(cast(isnull(C.FFC_ARTICLE_3, 0) as bigint) as nvarchar(12)), 12) as FFC_ARTICLE_3," + Environment.NewLine;
				// NBR_QTY is padded to 9 characters. It has no isnull, so under default null
				// concatenation a null quantity gives null rather than zeros.
				cmdTxt += "right('000000000' + cast(N.NBR_QTY as nvarchar(9)), 9) as NBR_QTY," + Environment.NewLine;
				// A constant 0 column between the quantity and FFC_ARTICLE_6.
				cmdTxt += "0 as NotUsed,"+ Environment.NewLine;
				cmdTxt += "right('00000000' + cast(cast(isnull(C.FFC_ARTICLE_6, 0) as nvarchar(8)) as nvarchar(8)), 8) as FFC_ARTICLE_6" + Environment.NewLine;
				cmdTxt += "from dbo.nestbar as N " + Environment.NewLine;
				cmdTxt += "inner join dbo.cfeedback as C on N.NBR_ID_G = C.FFC_ID " + Environment.NewLine;
				cmdTxt += "inner join dbo.cfeedback as F on N.FNB_ID = F.FFC_ID" + Environment.NewLine;
				cmdTxt += "where" + Environment.NewLine;
				cmdTxt += "N.NBR_TYP_G = 70" + Environment.NewLine;
				cmdTxt += "and N.NBR_STATUS <> -2" + Environment.NewLine;
				cmdTxt += "and N.NBR_ID >= @NBR_ID" + Environment.NewLine;
				cmdTxt += "and N.NBR_COMPANY_ID = @CpyId"+ Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand( cmdTxt);
				ConnexionManager.PlmMain.AddParameter(cmd, "@CpyId", DbType.Int32, cpyId);
				ConnexionManager.PlmMain.AddParameter(cmd, "@NBR_ID", DbType.Int32, lastId);
				lk_SdaDataAdaptor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref Ata);
				return Ata;
			}
			catch
			{
				// Errors are not logged here, unlike in the BarCutExport methods.
				return null;
			}
		}


		/// <summary>
		/// Returns a similar fixed-width layout for every qualifying row of cpyId, with no lastId
		/// limit. PartId is fixed at 0 and the fields are space-padded. The third join links
		/// nestbar.nbr_id to a second cfeedback row, which must have original id 93. The status
		/// test &gt; -2 also drops any status below -2, which the &lt;&gt; -2 filters elsewhere
		/// keep. There is no try/catch, so failures propagate to the caller.
		/// </summary>
		public static DataTable GetFeedBackBarForCompany(int cpyId)
		{
			string cmdTxt;
			DbCommand cmd = null;
			SP_DataTable Ata = null;

			cmdTxt = "";
			// Same field widths as GetForGarraNixFb1Export, but padded on the left with spaces
			// instead of zeros. For example, 4521 in an 11-character field becomes seven spaces
			// followed by 4521.
			cmdTxt += @"select *
					from 
					(
						select 
							0 as PartId 
							, right(space(11) + cast(isnull(FFC_ARTICLE_1, 0) as nvarchar(11)), 11) as PartArticle1 
							, right(space(12) + cast(cast(isnull(FFC_ARTICLE_3, 0) as bigint) as nvarchar(12)), 12) as PartArticle3 
							, right(space(9) + cast(cast(NBR_QTY as bigint) as nvarchar(9)), 9) as QtyToProduceInAffaire 
							, '' as notUsedNow
							, right(space(8) + cast(cast(FFC_ARTICLE_6 as bigint) as nvarchar(8)),8) as PartArticle6 
						from cfeedback as feedback 
						inner join nestbar on feedback.ffc_id = nestbar.nbr_id_g  
						inner join cfeedback as feedbackFbk_Csl_1 on feedbackFbk_Csl_1.ffc_id = nestbar.nbr_id
						where feedbackFbk_Csl_1.ffc_original_id = 93 
							and nbr_typ_g = 70 and nbr_status > -2 
							and nbr_company_id = @CpyId
					) as XML_rowset";

			cmd = ConnexionManager.PlmMain.GetCommand( cmdTxt);
			ConnexionManager.PlmMain.AddParameter(cmd, "@CpyId", DbType.Int32, cpyId);
			// The resulting table is read back from the ref argument Ata.
			lk_SdaDataAdaptor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd,ref Ata);

			return Ata;
		}
	}
}
