/*
 * Builds SQL text for the PLM tables and runs it through ConnexionManager, returning a success
 * flag, a set of ids, a table or a scalar. The duplicate delete and the bar-weight update turn any
 * exception into false. The guid lookup, the part-bar read and the last-id query let exceptions
 * pass to the caller. UpdateFeedbackBarWeight takes an upper FFC_ID bound of the kind GetLastFfcId
 * returns.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Tools;
namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
	public static partial class FeedbackFbkCsl_Factory
	{
		/// <summary>Suppression des doublons dans le retour affaire (process) avec la clé [RAF_AFF, RAF_INDICE, RAF_FLN_PROCESS, RAF_FLN_OPERATION, RAF_DATE]
		/// </summary>
		public static bool DeleteFeedbackFbkCslDuplicated(int batchSize, int companyId = -1)
		{
			string s = "";
			// A positive batchSize caps each call with TOP, and the rows picked are in no stated
			// order. Zero or less deletes every duplicate in one statement.
			if (batchSize > 0)
			{
				s = s + "DELETE TOP (@BATCH_SIZE) RAFDEL" + Environment.NewLine;
			}
			else
			{
				s = s + "DELETE RAFDEL" + Environment.NewLine;
			}
			s = s + "  FROM dbo.PLM_RAF_FEEDBACK_FABRICATION RAFDEL" + Environment.NewLine;
			s = s + " WHERE EXISTS (SELECT 1 FROM dbo.PLM_RAF_FEEDBACK_FABRICATION RAF" + Environment.NewLine;
			s = s + "                WHERE RAF.RAF_AFF         = RAFDEL.RAF_AFF" + Environment.NewLine;
			s = s + "                  AND RAF.RAF_INDICE      = RAFDEL.RAF_INDICE" + Environment.NewLine;
			s = s + "                  AND RAF.RAF_FLN_PROCESS = RAFDEL.RAF_FLN_PROCESS" + Environment.NewLine;
			s = s + "                  AND RAF.RAF_FLN_OPERATION = RAFDEL.RAF_FLN_OPERATION" + Environment.NewLine;
			s = s + "                  AND RAF.RAF_DATE        = RAFDEL.RAF_DATE" + Environment.NewLine;
			// The row with the lowest RAF_ID in each key group survives. For example, if ids 5, 9
			// and 12 share a key, 9 and 12 each have 5 below them and are deleted, while 5 stays.
			s = s + "                  AND RAF.RAF_ID          < RAFDEL.RAF_ID)" + Environment.NewLine;
			// The default of -1, or zero, skips this filter, so duplicates of every company are
			// removed. Otherwise only keys that match a row whose affair has AFF_FCY_ID equal to
			// companyId are touched.
			if (companyId > 0)
			{
				s = s + " AND EXISTS (SELECT 1 FROM dbo.PLM_RAF_FEEDBACK_FABRICATION RAFCMP" + Environment.NewLine;
				s = s + "              INNER JOIN dbo.PLM_AFF_AFFAIRE AFFCMP" + Environment.NewLine;
				s = s + " ON RAFCMP.RAF_AFF  = AFFCMP.AFF_AFF" + Environment.NewLine;
				s = s + " WHERE RAFCMP.RAF_AFF       = RAFDEL.RAF_AFF" + Environment.NewLine;
				s = s + "   AND RAFCMP.RAF_INDICE    = RAFDEL.RAF_INDICE" + Environment.NewLine;
				s = s + "   AND RAFCMP.RAF_FLN_PROCESS = RAFDEL.RAF_FLN_PROCESS" + Environment.NewLine;
				s = s + "   AND RAFCMP.RAF_FLN_OPERATION = RAFDEL.RAF_FLN_OPERATION" + Environment.NewLine;
				s = s + "   AND RAFCMP.RAF_DATE      = RAFDEL.RAF_DATE" + Environment.NewLine;
				s = s + "   AND AFFCMP.AFF_FCY_ID = @COMPANY_ID)" + Environment.NewLine;
			}
			s = s + ";" + Environment.NewLine;
			DbCommand command = ConnexionManager.PlmMain.GetCommand(s);
			// Parameters are added under the same conditions as their placeholders, so the SQL
			// text and the parameter set stay in step.
			if (batchSize > 0)
			{
				ConnexionManager.PlmMain.AddIntParameter(command, "BATCH_SIZE", batchSize);
			}
			if (companyId > 0)
			{
				ConnexionManager.PlmMain.AddIntParameter(command, "COMPANY_ID", companyId);
			}
			try
			{
				ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, false);
				return true;
			}
			catch
			{
				// The exception is discarded, so a caller cannot tell a timeout from any other
				// failure.
				return false;
			}
		}
		/*
		* Special request
		*/
		/// <summary>Récupérer la liste d'identifiants uniques dans le retour fabrication qui correspond à un guid suite à l'appel d'une fonction de base de données
		/// </summary>
		public static HashSet<int> GetFfcIdPartForGuid(string guid)
		{
			HashSet<int> result=null;
			string sql = "SELECT Result" + Environment.NewLine;
			sql = sql + "  FROM [dbo].[ufn_GetFfcIdForGuid](" + Environment.NewLine;
			sql = sql + "@GUID);";
			DbCommand command=ConnexionManager.Default.GetCommand(sql);
			DbParameter guidParameter = command.CreateParameter();
			guidParameter.ParameterName = "@GUID";
			// A null guid is sent as an empty string rather than a database null.
			guidParameter.Value = guid ?? string.Empty;
			command.Parameters.Add(guidParameter);
			result=new HashSet<int>();
			using(DbDataReader reader=ConnexionManager.PlmMain.GetReader(command))
			{
				while(reader.Read())
				{
					// Ids returned more than once by the function collapse into one entry in the
					// set.
					result.Add(reader["Result"].ToInt32(0));
				}
				reader.Close();
			}
			return result;
		}
		/// <summary>Récupérer les barres des pièces correspondant à la liste d'identifiants du retour fabrication
		/// </summary>
		public static FeedbackFbkCsl_Table GetPartBarForGuid(List<int> ffcIdList)
		{
			string procedureName = "dbo.PLM_GetPartBarForGuid";
			// The whole list is passed as the value of the single @FFC_ID_LIST parameter.
			return new FeedbackFbkCsl_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, procedureName, new object[] { "@FFC_ID_LIST", ffcIdList }));
		}
		/// <summary>Mettre à jour le poids barre du feedback fabrication. Retourne True en cas de transaction réussie
		/// </summary>
		public static bool UpdateFeedbackBarWeight(int lastFfcId)
		{
			// ISNULL keeps the stored bar weight whenever the left joins find no material weight.
			// That happens with no RAF row, no RPM row with RPM_IS_GEN = 0, or a null MMA_WEIGHT.
			// Every row up to the bound is rewritten, not just newer ones.
			string sql ="UPDATE FFC" + Environment.NewLine +
				"   SET FFC." + PartWeight.DbField("BarWeight", false) + "=ISNULL(MAT.MMA_WEIGHT, FFC." + PartWeight.DbField("BarWeight", false) + ")" + Environment.NewLine +
				"  FROM dbo.PLM_FFC_FEEDBACK_FABRICATION FFC" + Environment.NewLine +
				"  LEFT JOIN dbo.PLM_RAF_FEEDBACK_FABRICATION RAF" + Environment.NewLine +
				"    ON RAF.RAF_ID = FFC.FFC_RAF_ID" + Environment.NewLine +
				"  LEFT JOIN dbo.PLM_RPM_REF_PSE_BAR RPM" + Environment.NewLine +
				"    ON RPM.RPM_COM_ID = RAF.RAF_PSE_ID" + Environment.NewLine +
				"   AND RPM.RPM_IS_GEN = 0" + Environment.NewLine +
				"  LEFT JOIN dbo.PLM_MMA_MATERIAL MAT"+Environment.NewLine+
				"    ON MAT.MMA_ID = RPM.RPM_MMA_ID"+Environment.NewLine+
				" WHERE FFC.FFC_ID <= @FFC_ID;";
			DbCommand command=ConnexionManager.PlmMain.GetCommand(sql);
			ConnexionManager.PlmMain.AddIntParameter(command, "FFC_ID", lastFfcId);
			try
			{
				ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, false);
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>Retourne le dernier identifiant unique de la table retour fabrication
		/// </summary>
		public static int GetLastFfcId()
		{
			string sql = "SELECT FFC_ID FROM PLM_FFC_FEEDBACK_FABRICATION ORDER BY FFC_ID DESC;";
			// ExecuteScalar reads the first row of the descending sort, which is the highest id.
			// An empty table yields no value, and ToInt32 is given 0 as its fallback.
			return ConnexionManager.PlmMain.GetCommand(sql).ExecuteScalar().ToInt32(0);
		}		
	}
}
