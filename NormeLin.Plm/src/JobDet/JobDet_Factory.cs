/*
 * Reads and saves rows of the JobDet table and builds the SQL that joins those rows to launches,
 * drawings, assemblies, pieces and their properties. Some methods only return SQL text for the
 * caller to run. Others run a query through ConnexionManager.PlmMain and wrap the result in a
 * JobDet_Table, or return a raw DataTable or an open reader. Most table-returning reads store
 * their data adapter in one static field, and Save writes back through whichever adapter was
 * stored last. Save must therefore follow the read that produced the table being saved, with no
 * other such read in between.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Jalvavel.Logic.Objects;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Job;

namespace NormeLin.Plm.JobDet
{
	/// <summary>
	/// Classe JobDet_Factory : les fonctions statiques d'accès à la table "JobDet".
	/// </summary>
	public static class JobDet_Factory
	{
		/// <summary>
		/// Shared by every caller, and replaced by each read that passes it or assigns it. Save
		/// uses the current value, so a table saved after a different read goes through that later
		/// read's adapter.
		/// </summary>
		private static DbDataAdapter aDataAdapter;

		/// <summary>
		/// Returns SQL text only and runs nothing. DISTINCT collapses duplicate (drawing, assembly,
		/// piece) triples found for the launch id into one row each.
		/// </summary>
		public static string sRequeteDwgIdAssIdPceIdForLanId(int iLanId)
		{
			return "SELECT DISTINCT  JobDet.DWG_ID,  JobDet.ASS_ID,  JobDet.PCE_ID  FROM JobDet  WHERE   JobDet.LAN_ID = " + iLanId;
		}

		/// <summary>
		/// Same triple query as the launch-id variant, filtered on JOB_ID instead.
		/// </summary>
		public static string sRequeteDwgIdAssIdPceIdForJobId(int iJobId)
		{
			return "SELECT DISTINCT  JobDet.DWG_ID,  JobDet.ASS_ID,  JobDet.PCE_ID  FROM JobDet  WHERE   JobDet.JOB_ID = " + iJobId;
		}

		/// <summary>
		/// Returns SQL whose columns all carry the JOBDET_ prefix, the same aliases
		/// GetAllJobDetInJobForJobDet produces. LAN rows are kept only if their LAN_ID appears in
		/// JobDet for the job. The comma joins are inner joins, so a launch whose job has no FAS
		/// row, or whose drawing, assembly or piece row is missing, is dropped.
		/// </summary>
		public static string sRequeteLanIdDwgNamAssNamPceNamLanQtyLanCmtForJobId(int iJobId)
		{
			return "SELECT "
//---------------------------Select JobDet 
+ "JobDet.LAN_ID  AS JOBDET_LAN_ID,"+Environment.NewLine
//--------------------------- JobDet.DWG_ID N° Plan
+ "JobDet.DWG_ID  AS JOBDET_DWG_ID,"+Environment.NewLine
//--------------------------- JobDet.ASS_ID N° Ensemble
+ "JobDet.ASS_ID  AS JOBDET_ASS_ID,"+Environment.NewLine
//--------------------------- JobDet.PCE_ID N° Pièce
+ "JobDet.PCE_ID  AS JOBDET_PCE_ID"+Environment.NewLine
//--------------------------- SELECT EMG.DES_NAME NamDwg
+ ",EMG.DES_NAME  AS JOBDET_DWGDES_NAME"+Environment.NewLine
//--------------------------- ASB.DES_NAME NamAss
+ ",ASB.DES_NAME  AS JOBDET_ASSDES_NAME"+Environment.NewLine
//--------------------------- PCE.DES_NAME  NamPce
+ ",PCE.DES_NAME  AS JOBDET_PCEDES_NAME"+Environment.NewLine
//--------------------------- LAN.LAN_QTY QtyLan
+ ",LAN.LAN_QTY  AS JOBDET_LAN_QTY"+Environment.NewLine
//--------------------------- LAN.LAN_CMT  CmtLan
+ ",LAN.LAN_CMT  AS JOBDET_LAN_CMT"+Environment.NewLine
//--------------------------- SELECT EMG.DWG_CLA ClaDwg
+ ",EMG.DWG_CLA  AS JOBDET_DWGCLA_ID"+Environment.NewLine
//--------------------------- ASB.ASS_CLA ClaAss
+ ",ASB.ASS_CLA  AS JOBDET_ASSCLA_ID"+Environment.NewLine
//--------------------------- PCE.PCE_CLA  ClaPce
+ ",PCE.PCE_CLA  AS JOBDET_PCECLA_ID"+Environment.NewLine
//--------------------------- LAN.LAN_ID IdLan
+ ",LAN.LAN_ID  AS JOBDET_LANDATA_ID"+Environment.NewLine
//--------------------------- FROM
+ "FROM FAS,JOB,LAN,dwg EMG,ASS ASB,PCE"+Environment.NewLine
//--------------------------- WHERE
+ "WHERE FAS.FAS_ID = JOB.FAS_ID "
+ "AND JOB.JOB_ID = LAN.JOB_ID "
+ "AND EMG.DWG_ID  = LAN.DWG_ID "
+ "AND ASB.ASS_ID  = LAN.ASS_ID "
+ "AND PCE.PCE_ID = LAN.PCE_ID"+Environment.NewLine
//--------------------------- Sous-requête JobDet
+ "AND LAN.LAN_ID IN ( SELECT LAN_ID FROM JobDet"+Environment.NewLine
+ "WHERE JOB_ID = " +
iJobId.ToString()+")";
		}

		/// <summary>
		/// Passing -1 as LAN_ID filters the inner subquery on JOB_ID, and any other LAN_ID filters
		/// on LAN_ID with JOB_ID ignored. For example (5, -1) yields "JobDet.JOB_ID = 5", and (-1,
		/// 12) yields "JobDet.LAN_ID = 12".
		/// </summary>
		public static string sRequeteGetByJobIdLanIdForDataGrid(int JOB_ID,int LAN_ID)
		{
			string sRequete="";

//--------------------------- Select Dwg
			sRequete+="SELECT DWG.DWG_CLA,DWG.DWG_NAME,"+Environment.NewLine;
			sRequete+="DWG.DWG_DES,DWG.DWG_DEC,DWG.DWG_TST,"+Environment.NewLine;
			sRequete+="DWG.DWG_USE,DWG.DWG_PEN,DWG.DWG_DAT,"+Environment.NewLine;
			sRequete+="DWG.DWG_REV,DWG.DWG_CMT,DWG.DWG_ACT,"+Environment.NewLine;
//--------------------------- Select Des et demande de modification en cours
			sRequete+="DES.DES_CLA,DES.DES_NAME,DES.DES_STA,DES.DES_ID,DWG_MEM.DWGMEM_CODE"+Environment.NewLine;
//--------------------------- Requete
			sRequete+="FROM "+Environment.NewLine;
			// The DWG_MEM subquery pairs each JobDet drawing with a working-space code and groups
			// by both, so a drawing appears once per distinct code.
			sRequete+="DWG LEFT JOIN ( SELECT SPACE.WORKING_SPACE_CODE AS DWGMEM_CODE,JOBDET.DWG_ID AS DWG_ID"+Environment.NewLine;
//--------------------------- Select WORKING_DOCUMENT
			sRequete+="FROM ( SELECT WORKING_DOCUMENT.WORKING_ID AS WORKING_ID,WORKING_DOCUMENT.WORKING_DOCUMENT_ID AS WORKING_DOCUMENT_ID"+Environment.NewLine;
			sRequete+="FROM WORKING_DOCUMENT INNER JOIN WORKING ON WORKING_DOCUMENT.WORKING_ID=WORKING.WORKING_ID"+Environment.NewLine;
			sRequete+="GROUP BY WORKING_DOCUMENT.WORKING_DOCUMENT_ID,WORKING_DOCUMENT.WORKING_ID"+Environment.NewLine;
			sRequete+=") AS WORKING INNER JOIN "+Environment.NewLine;
//--------------------------- Select WORKING_SPACE
			sRequete+="( SELECT WORKING_SPACE.WORKING_SPACE_ID AS WORKING_SPACE_ID,WORKING_SPACE.WORKING_SPACE_CODE AS WORKING_SPACE_CODE"+Environment.NewLine;
			sRequete+="FROM "+Environment.NewLine;
			sRequete+="WORKING_SPACE INNER JOIN WORKING ON WORKING_SPACE.WORKING_ID=WORKING.WORKING_ID"+Environment.NewLine;
			sRequete+="GROUP BY WORKING_SPACE.WORKING_SPACE_ID,WORKING_SPACE.WORKING_SPACE_CODE"+Environment.NewLine;
			sRequete+=") AS SPACE"+Environment.NewLine;
//--------------------------- ON
			sRequete+="ON "+Environment.NewLine;
			sRequete+="WORKING.WORKING_ID = SPACE.WORKING_SPACE_ID"+Environment.NewLine;
			sRequete+="LEFT JOIN "+Environment.NewLine;
			sRequete+="JOBDET "+Environment.NewLine;
			sRequete+="ON SPACE.WORKING_SPACE_CODE"+Environment.NewLine;
			sRequete+="= JOBDET.JOB_ID"+Environment.NewLine;
			// This WHERE belongs to the DWG_MEM subquery and is completed by the branch below, so
			// the grouping that follows must stay after it.
			sRequete+="WHERE "+Environment.NewLine;

//--------------------------- Select Dwg
if(LAN_ID==-1)
{
			sRequete+="JobDet.JOB_ID = "+JOB_ID+Environment.NewLine;
}
else
{
			sRequete+="JobDet.LAN_ID = "+LAN_ID+Environment.NewLine;
}
			sRequete+="GROUP BY JOBDET.DWG_ID ,SPACE.WORKING_SPACE_CODE ) AS DWG_MEM "+Environment.NewLine;
//--------------------------- ON
			sRequete+="ON "+Environment.NewLine;
			sRequete+="DWG.DWG_ID=DWG_MEM.DWG_ID"+Environment.NewLine;
			sRequete+="LEFT JOIN "+Environment.NewLine;
			sRequete+="DES  "+Environment.NewLine;
			sRequete+="ON  "+Environment.NewLine;
			sRequete+="DWG.DES_ID = DES.DES_ID "+Environment.NewLine;
			// DWG_MEM.DWG_ID IS NOT NULL discards drawings that had no match in the subquery. The
			// outer LEFT JOIN therefore keeps only drawings of the chosen job or launch, and DES
			// columns may still be null.
			sRequete+="WHERE  "+Environment.NewLine;
			sRequete+="DWG_MEM.DWG_ID IS NOT NULL"+Environment.NewLine;
			sRequete+="ORDER BY "+Environment.NewLine;
			sRequete+="DWG.DWG_NAME"+Environment.NewLine;

			return sRequete;
		}

		/// <summary>
		/// Despite the parameter name, the query filters by launch id, because JOB_ID is passed as
		/// -1. The method returns the row only when exactly one drawing matches; zero or several
		/// rows give null.
		/// </summary>
		public static DataRow GetDataRowByJobIdForDataGrid(int LAN_ID)
		{
			DbCommand aCommande;
			int iRowCount=0;
			SP_DataTable aTable=null;
			string sRequete=sRequeteGetByJobIdLanIdForDataGrid(-1,LAN_ID);
			aCommande=ConnexionManager.PlmMain.GetCommand(sRequete);
			aDataAdapter=ConnexionManager.PlmMain.GetSPTableEtDataAdapter(aCommande,ref aTable);
			iRowCount=aTable.Rows.Count;
			if(iRowCount!=1)
			{
				return null;
			}
			else
			{
				return aTable.Rows[0];
			}
		}

		/// <summary>
		/// Runs a stored procedure by name. The adapter it returns replaces the shared one, so a
		/// later Save writes through it.
		/// </summary>
		public static JobDet_Table  GetById(int iLanId)
		{ 
			return new JobDet_Table(ConnexionManager.PlmMain.GetSPById("sJobDet_GetById", "Impossible de sélectionner JobDet", iLanId, ref aDataAdapter,""));
		}

		public static JobDet_Table  GetAll()
		{
			// Loads every JobDet row through a stored procedure and keeps its adapter for Save.
			return new JobDet_Table(ConnexionManager.PlmMain.GetSPAll("sJobDet_GetAll", ref aDataAdapter));
		}

		/// <summary>
		/// Loads the JobDet rows of one job through a stored procedure and keeps its adapter for
		/// Save.
		/// </summary>
		public static JobDet_Table  GetByJobId(int iJobId)
		{
			return new JobDet_Table(ConnexionManager.PlmMain.GetSPById("sJobDet_GetByJobId", "Impossible de récupérer les jobdets du job", iJobId, ref aDataAdapter,""));
		}

		/// <summary>
		/// Uses the job branch of the grid query by passing -1 as LAN_ID. The adapter is kept for
		/// Save, and UpdateLmfMod is set on the returned table.
		/// </summary>
		public static JobDet_Table  GetByJobIdForDataGrid(int iJobId)
		{ 
			DbCommand aCommande;
			SP_DataTable aTable=null;
			string sRequete=sRequeteGetByJobIdLanIdForDataGrid(iJobId,-1);
			aCommande=ConnexionManager.PlmMain.GetCommand(sRequete);
			aDataAdapter=ConnexionManager.PlmMain.GetSPTableEtDataAdapter(aCommande,ref aTable);
			JobDet_Table  thePlmSqlUser=new JobDet_Table(aTable)
			{UpdateLmfMod=true};
			return thePlmSqlUser;
		}

		/// <summary>
		/// The query has a single ? placeholder and the parameter binds comId to it, so the value
		/// is compared with JobDet.JOB_ID. Unlike the string-built variant, the selected columns
		/// have no aliases, so the three DES_NAME columns share a source name.
		/// </summary>
		public static JobDet_Table GetByProjectId(int comId)
		{
			DbCommand aCommande;
			SP_DataTable aTable=null;
			string sRequete=
			"SELECT "
			//--------------------------- Select JobDet                                           
			+"JobDet.LAN_ID "
			+ ",JobDet.DWG_ID "
			+ ",JobDet.ASS_ID "
			+ ",JobDet.PCE_ID "
			//--------------------------- Select 
			+ ",EMG.DES_NAME "
			+ ",ASB.DES_NAME "
			+ ",PCE.DES_NAME "
			//--------------------------- Select 
			+ ",LAN.LAN_QTY "
			+ ",LAN.LAN_CMT "
			//--------------------------- Select 
			+ ",EMG.DWG_CLA "
			+ ",ASB.ASS_CLA "
			+ ",PCE.PCE_CLA "
			+ ",LAN.LAN_ID "
			//--------------------------- FROM
			+"FROM FAS,JOB,LAN,dwg EMG,ASS ASB,PCE "
			//--------------------------- WHERE
			+"WHERE "
			+"FAS.FAS_ID = JOB.FAS_ID "
			+"AND "
			+"JOB.JOB_ID = LAN.JOB_ID "
			+"AND "
			+"EMG.DWG_ID  = LAN.DWG_ID "
			+"AND "
			+"ASB.ASS_ID  = LAN.ASS_ID "
			+"AND "
			+"PCE.PCE_ID = LAN.PCE_ID "
			+"AND "
			+"LAN.LAN_ID IN "
			+"( "
			+"SELECT LAN_ID "
			+"FROM JobDet "
			+"WHERE "
			+"JOB_ID = ?)"+Environment.NewLine;

			aCommande=ConnexionManager.PlmMain.GetCommand(sRequete);
			ConnexionManager.PlmMain.AddIntParameter(aCommande,"@JOB_ID",comId);
			aDataAdapter=ConnexionManager.PlmMain.GetSPTableEtDataAdapter(aCommande,ref aTable);
			return new JobDet_Table(aTable);
		}

		/// <summary>
		/// The innermost subquery finds the JOB_ID of the given launch, and JOBDET2 then holds
		/// every JobDet row of that same job. For example, if launch 40 belongs to job 7, all job-7
		/// lines are returned, launch 40 included.
		/// </summary>
		public static JobDet_Table GetAllJobDetInJobForJobDet(int iLanId)
		{
			DbCommand aCommande;
			SP_DataTable aTable=null;
			string sRequete="";
			//--------------------------- Select JobDet                                           
			sRequete+="SELECT JOBDET2.LAN_ID AS JOBDET_LAN_ID,JOBDET2.DWG_ID AS JOBDET_DWG_ID,JOBDET2.ASS_ID AS JOBDET_ASS_ID,JOBDET2.PCE_ID AS JOBDET_PCE_ID,"+Environment.NewLine;
			sRequete+="DWG.DES_NAME AS JOBDET_DWGDES_NAME,ASS.DES_NAME AS JOBDET_ASSDES_NAME,PCE.DES_NAME AS JOBDET_PCEDES_NAME,LAN.LAN_QTY AS JOBDET_LAN_QTY,LAN.LAN_CMT AS JOBDET_LAN_CMT,"+Environment.NewLine;
			sRequete+="DWG.DWG_CLA AS JOBDET_DWGCLA_ID,ASS.ASS_CLA AS JOBDET_ASSCLA_ID,PCE.PCE_CLA AS JOBDET_PCECLA_ID,LAN.LAN_ID AS JOBDET_LANDATA_ID"+Environment.NewLine;
			// --------------------------- Lignes du même job
			sRequete+="FROM (SELECT JOBDET.* FROM JOBDET,( SELECT JOBDET.JOB_ID FROM JOBDET WHERE LAN_ID=?) AS JOBDET_DES WHERE JOBDET.JOB_ID=JOBDET_DES.JOB_ID) AS JOBDET2"+Environment.NewLine;
			// --------------------------- ---  LEFT JOIN --
			sRequete+="LEFT JOIN (SELECT LAN.* FROM LAN LEFT JOIN  JOB ON LAN.JOB_ID = JOB.JOB_ID) AS LAN"+Environment.NewLine;
			// LAN is matched on job, drawing, assembly and piece together. A line with no matching
			// LAN row is still returned, with null quantity, comment and LANDATA id.
			sRequete+="ON   JOBDET2.JOB_ID=LAN.JOB_ID AND JOBDET2.DWG_ID=LAN.DWG_ID AND JOBDET2.ASS_ID=LAN.ASS_ID AND JOBDET2.PCE_ID=LAN.PCE_ID"+Environment.NewLine;
			//--------------------------- FromLeftJoin
			sRequete+="LEFT JOIN dwg DWG ON JOBDET2.DWG_ID = DWG.DWG_ID LEFT JOIN ass ASS ON JOBDET2.ASS_ID = ASS.ASS_ID LEFT JOIN pce PCE ON JOBDET2.PCE_ID = PCE.PCE_ID"+Environment.NewLine;
//---------------------------    
			sRequete+="ORDER BY JOBDET2.JOB_ID,ASS.ASS_ID,DWG.DWG_ID"+Environment.NewLine;

			aCommande=ConnexionManager.PlmMain.GetCommand(sRequete);
			ConnexionManager.PlmMain.AddParameter(aCommande,"@LAN_ID",System.Data.DbType.Int32,iLanId);

			aDataAdapter=ConnexionManager.PlmMain.GetSPTableEtDataAdapter(aCommande,ref aTable);
			return new JobDet_Table (aTable);
		}

		/// <summary>
		/// Returns all JobDet columns for the job id given as iNoImport, bound to the ?
		/// placeholder. The adapter is kept for Save.
		/// </summary>
		public static JobDet_Table GetForImport(int iNoImport)
		{
			DbCommand aCommande;
			try
			{
				SP_DataTable aTable=null;
				string sRequete="SELECT *"+Environment.NewLine;
				sRequete+="FROM JOBDET"+Environment.NewLine;
				sRequete+="WHERE"+Environment.NewLine;
				sRequete+="JOB_ID = ?"+Environment.NewLine;
				aCommande=ConnexionManager.PlmMain.GetCommand(sRequete);
				ConnexionManager.PlmMain.AddParameter(aCommande,"@JOB_ID",System.Data.DbType.Int32,iNoImport);
				aDataAdapter=ConnexionManager.PlmMain.GetSPTableEtDataAdapter(aCommande,ref aTable);
				return new JobDet_Table (aTable);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns an open reader that the caller owns and must close, as HasLevelDistinct does
		/// with its own reader.
		/// </summary>
		public static System.Data.Common.DbDataReader drDistinctLanIdForJob(int jobId)
		{
			string sRequete="SELECT DISTINCT LAN_ID FROM JOBDET WHERE JOB_ID = "+jobId.ToString()
			;
			return ConnexionManager.PlmMain.GetReader(sRequete);
		}


		/// <summary>
		/// ROW_NUMBER ranks the FAS rows of each DES_ID by descending FAS_ID, and ROWRANG = 1 keeps
		/// only the highest one. If DES_ID 3 has phases 10 and 14, fasId 14 returns launch ids and
		/// fasId 10 returns none. The caller must close the reader.
		/// </summary>
		public static System.Data.Common.DbDataReader drDistinctLanIdForPhase(int fasId)
		{
			string sRequete="SELECT DISTINCT JOBDET.LAN_ID FROM JOBDET "
			+"JOIN JOB ON JOBDET.JOB_ID=JOB.JOB_ID "
			+"JOIN (SELECT FAS_ID, ROW_NUMBER() OVER(PARTITION BY DES_ID ORDER BY FAS_ID DESC) AS ROWRANG FROM FAS) AS FAS "
			+"ON FAS.FAS_ID=JOB.FAS_ID AND FAS.ROWRANG=1 "
			+"WHERE FAS.FAS_ID = "+fasId.ToString()
			;
			return ConnexionManager.PlmMain.GetReader(sRequete);
		}

/// <summary>
/// When PCE_ID is not -1, the query keeps lines of that piece and ignores ASS_ID. When PCE_ID is
/// -1, it keeps assembly-level lines, those with PCE_ID null, for ASS_ID. Both branches select the
/// same aliased columns.
/// </summary>
public static System.Data.DataTable GetTablePropertiesForDataGrid(int PCE_ID,int ASS_ID)
{
		string sRequete=string.Empty;
//--------------------------- requete 
sRequete+="SELECT "+Environment.NewLine;

if(PCE_ID!=-1)
{
//--------------------------- Select JOBDET_PROPERTIES
sRequete+="JOBDET.DWG_ID AS JOBDET_DWG_ID,JOBDET.ASS_ID AS JOBDET_ASS_ID,JOBDET.PCE_ID AS JOBDET_PCE_ID,"
+"JPROPERTIES.JPR_ID AS JOBDET_JPR_ID,JPROPERTIES.JPR_LEN AS JOBDET_JPR_LEN,JPROPERTIES.JPR_WID AS JOBDET_JPR_WID,"
+"JPROPERTIES.JPR_THI AS JOBDET_JPR_THI,JPROPERTIES.JPR_LGP AS JOBDET_JPR_LGP,JPROPERTIES.JPR_OWP AS JOBDET_JPR_OWP,"
+"JPROPERTIES.JPR_HGP AS JOBDET_JPR_HGP,JPROPERTIES.JPR_DES AS JOBDET_JPR_DES,"
+"PROPERTIES.PPA_CODE AS PROPERTIES_PPA_CODE"+Environment.NewLine;
//--------------------------- Requete
sRequete+="FROM (JOBDET INNER JOIN JPROPERTIES ON JOBDET.JPR_ID=JPROPERTIES.JPR_ID) "
+"LEFT JOIN PROPERTIES ON JPROPERTIES.PPA_ID=PROPERTIES.PPA_ID"+Environment.NewLine;
//--------------------------- WHERE
sRequete+="WHERE JOBDET.PCE_ID = "+PCE_ID+Environment.NewLine;
}
else
{
//--------------------------- Select JOBDET_PROPERTIES
sRequete+="JOBDET.DWG_ID            AS JOBDET_DWG_ID,"+Environment.NewLine;
sRequete+="JOBDET.ASS_ID            AS JOBDET_ASS_ID,"+Environment.NewLine;
sRequete+="JOBDET.PCE_ID            AS JOBDET_PCE_ID,"+Environment.NewLine;
sRequete+="JPROPERTIES.JPR_ID       AS JOBDET_JPR_ID,"+Environment.NewLine;
sRequete+="JPROPERTIES.JPR_LEN      AS JOBDET_JPR_LEN,"+Environment.NewLine;
sRequete+="JPROPERTIES.JPR_WID      AS JOBDET_JPR_WID,"+Environment.NewLine;
sRequete+="JPROPERTIES.JPR_THI      AS JOBDET_JPR_THI,"+Environment.NewLine;
sRequete+="JPROPERTIES.JPR_LGP      AS JOBDET_JPR_LGP,"+Environment.NewLine;
sRequete+="JPROPERTIES.JPR_OWP      AS JOBDET_JPR_OWP,"+Environment.NewLine;
sRequete+="JPROPERTIES.JPR_HGP      AS JOBDET_JPR_HGP,"+Environment.NewLine;
sRequete+="JPROPERTIES.JPR_DES      AS JOBDET_JPR_DES,"+Environment.NewLine;
//--------------------------- Select PROPERTIES
sRequete+="PROPERTIES.PPA_CODE AS PROPERTIES_PPA_CODE"+Environment.NewLine;
//--------------------------- Requete
sRequete+="FROM (JOBDET INNER JOIN JPROPERTIES ON JOBDET.JPR_ID=JPROPERTIES.JPR_ID) LEFT JOIN PROPERTIES ON JPROPERTIES.PPA_ID=PROPERTIES.PPA_ID"+Environment.NewLine;
//--------------------------- WHERE
sRequete+="WHERE JOBDET.PCE_ID IS NULL AND JOBDET.ASS_ID = "+ASS_ID+Environment.NewLine;
}

// This overload takes SQL text and its returned adapter is not stored, so the result cannot be
// saved through Save.
SP_DataTable aTable=null;
ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sRequete,ref aTable);
return aTable;
}

		public static void  Save(JobDet_Table tblJobDet)
		{
			ConnexionManager.PlmMain.SaveTable(aDataAdapter, tblJobDet);
		}

		/// <summary>
		/// Returns true when the job has at least one line that falls outside the given drawing ids
		/// (Job level), outside the assemblies or drawings (Assembly level), or, at any other
		/// level, outside them on a line that has a piece. With no such line, it returns false.
		/// </summary>
		public static bool HasLevelDistinct(JobType Level, int iJobId, List<int> bradavanDrawingID ,List<int> bradavanAssemblyID)
		{
			string sRequete=string.Empty;
			string drawing=string.Empty;
			string ass=string.Empty;
			bool blnResult=true;
			sRequete="SELECT LAN.LAN_ID "+Environment.NewLine;
			sRequete+="FROM JOBDET INNER JOIN LAN ON JOBDET.LAN_ID= LAN.LAN_ID AND JOBDET.JOB_ID=LAN.JOB_ID "
			+"JOIN DWG ON JOBDET.DWG_ID=DWG.DWG_ID "
			+"JOIN ASS ON ASS.ASS_ID=JOBDET.ASS_ID WHERE JOBDET.JOB_ID=? "+Environment.NewLine;
			// bradavanDrawingID must hold at least one ID. With zero IDs the do-while still reads index
			// 0 and throws. One ID gives "= n"; several give "IN (a,b,c)".
			if(bradavanDrawingID.Count==1)
			{
				drawing=" = "+bradavanDrawingID[0].ToString();
			}
			else
			{
				// Example: ids [4, 9] produce " IN (4,9)".
				drawing=" IN (";
				int i=0;
				do
				{
					if(i==0)
					{
						drawing+=bradavanDrawingID[i].ToString();
					}
					else
					{
						drawing+=","+bradavanDrawingID[i].ToString();
					}
					i++;
				}while(i<bradavanDrawingID.Count);
				drawing+=")";
			}
			// At Job level only the drawing list is applied.
			if(Level==JobType.Job)
			{
				sRequete+="AND JOBDET.DWG_ID NOT IN (SELECT DWG.DWG_ID FROM DWG WHERE DWG.DWG_ID"+drawing+Environment.NewLine;
				sRequete+=")";
			}
			else
			{
				// bradavanAssemblyID is read only below Job level, and then it must also be non-empty
				// for the same reason.
				if(bradavanAssemblyID.Count==1)
				{
					ass="="+bradavanAssemblyID[0].ToString();
				}
				else
				{
					ass=" IN(";
					int i=0;
					do
					{
						if(i==0)
						{
							ass+=bradavanAssemblyID[i].ToString();
						}
						else
						{
							ass+=","+bradavanAssemblyID[i].ToString();
						}
						i++;
					}while(i<bradavanAssemblyID.Count);
					ass+=")";
				}
				// SQL AND binds tighter than OR. In the other branch, each PCE_ID IS NOT NULL test
				// therefore applies only to its own alternative, and the outer parentheses keep
				// the OR inside the earlier AND on JOB_ID.
				if(Level==JobType.Assembly)
				{
					sRequete+="AND (JOBDET.ASS_ID NOT IN (SELECT JOBDET_1.ASS_ID FROM JOBDET JOBDET_1 WHERE JOBDET_1.ASS_ID"+ass+")"+Environment.NewLine;
					sRequete+="OR JOBDET.DWG_ID NOT IN (SELECT DWG.DWG_ID FROM DWG WHERE DWG.DWG_ID"+drawing+"))";
				}
				else
				{
					sRequete+="AND (JOBDET.ASS_ID NOT IN (SELECT JOBDET_1.ASS_ID FROM JOBDET JOBDET_1 WHERE JOBDET_1.ASS_ID"+ass+") AND JOBDET.PCE_ID IS NOT NULL"+Environment.NewLine;
					sRequete+="OR JOBDET.DWG_ID NOT IN (SELECT DWG.DWG_ID FROM DWG WHERE DWG.DWG_ID"+drawing+") AND JOBDET.PCE_ID IS NOT NULL)";
				}
			}
			// The job id is bound to the ? in the base query, while the id lists are written into
			// the text.
			DbCommand aCommande=ConnexionManager.PlmMain.GetCommand(sRequete);
			ConnexionManager.PlmMain.AddParameter(aCommande,"  @JOB_ID  ",System.Data.DbType.Int32,iJobId);
			System.Data.Common.DbDataReader oReader=null;
			try
			{
				oReader=ConnexionManager.PlmMain.GetReader(aCommande);
				if(!oReader.HasRows)
				{
					blnResult=false;
				}
			}
			finally
			{
				if(oReader!=null)
				{
					oReader.Close();
					oReader.Dispose();
				}
			}
			return blnResult;
		}

		/// <summary>
		/// Purchase-type rows derive their launch parameter from the element's levels, and other
		/// rows take it from the row itself. A single-element list is then passed to
		/// Job_Factory.GetJobDetPossible, and MAX_QTE is read from the first result row.
		/// </summary>
		public static int GetMaxQtyForJobDet(JobDet_Row jobdetRow, int comId, int lanId)
		{
			ContractElementDef element=jobdetRow.GetElementDef();
			ParamLancement paramLaunch;

			ContractElementDefCollection listElements=new ContractElementDefCollection();
			listElements.Add(element);
			DataTable tableResult=null;

			if(jobdetRow.GetJobType()==JobType.Purchase)
			{
				paramLaunch=GetParamLancement(element);
			}
			else
			{
				paramLaunch=jobdetRow.GetParamLancement();
			}
			// When plan quantities are off and the element stops at Level3 (Level4 and Level5 both
			// -1), the maximum is fixed at 1 and no query runs.
			if(Param.bQuantitePlan==false && element.Level3.ID!=-1 && (element.Level4.ID==-1 && element.Level5.ID==-1))
			{
				return 1;
			}
			tableResult= Job_Factory.GetJobDetPossible(comId,lanId, paramLaunch,listElements,true,true);
			// A null MAX_QTE means no quantity is available, so 0 is returned.
			if(tableResult.Rows[0]["MAX_QTE"]==DBNull.Value)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(tableResult.Rows[0]["MAX_QTE"]);
			}
		}

		/// <summary>
		/// A level ID of -1 means the level is unset, and the deepest set level decides the result.
		/// Level5 = 8 gives Launch whatever Level4 holds. Level5 = -1 with Level4 = 3 gives
		/// Drawing. Both -1 give Nothing.
		/// </summary>
		public static ParamLancement GetParamLancement(ContractElementDef Element)
		{
			if(Element.Level5.ID!=-1)
			{
				return ParamLancement.Launch;
			}
			else
			{
				if(Element.Level4.ID!=-1)
				{
					return ParamLancement.Drawing;
				}
				else
				{
					return ParamLancement.Nothing;
				}
			}
		}
	} // Fin de la classe JobDet_Factory
} // Fin du namespace
