/*
 * Reads rows of the MessageEndpoStar table into MessageEndpoint_Table objects and writes them
 * back. Both read methods build their SELECT from getSql and run it through
 * ConnexionManager.PlmMain. They keep the data adapter it returns in the shared static field, and
 * Save later hands that adapter to SaveTable. So a read must come before a save, and the save uses
 * whichever adapter the last read left.
 */
using System ;
using System.Data.Common ;
using System.Text ;
using ValvoNia.Base.Enums ;
using NormeLin.Base.Filter ;
using NormeLin.Base.Param ;
using NormeLin.Base.Properties ;
using Jalvavel.Logic.Objects ;

namespace NormeLin.Base.Messagerie
{
	public static class MessageEndpoint_Factory
	{
		/// <summary>
		/// Replaced by every read and shared by all callers, so a later read changes the adapter an
		/// earlier table is saved with.
		/// </summary>
		private static DbDataAdapter ada;
		
		public static void Save(MessageEndpoint_Table tblMessageEndpoint)
		{
			ConnexionManager.PlmMain.SaveTable(ada, tblMessageEndpoint);
		}
		//-----------------------------------------------------	
		// Recupère tous les enregistrements
		//-----------------------------------------------------	
		public static MessageEndpoint_Table GetAll()
		{
			DbCommand cmd;
			MessageEndpoint_Table tblMessageEndpoint;
			SP_DataTable dt = null;

			try
			{
				string sql = getSql();

				cmd = ConnexionManager.PlmMain.GetCommand(sql);
				// Fills dt through the ref parameter and returns the adapter that Save will reuse.
				ada = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
				dt.TableName = "MessageEndpoint" ;
				tblMessageEndpoint = new MessageEndpoint_Table(dt);

			}
			catch (Exception )
			{
				// Any failure while building or running the query returns null instead of
				// throwing, so callers must check for null.
				tblMessageEndpoint = null;
			}
			return tblMessageEndpoint;
		}
		//-----------------------------------------------------	
		// Recupère les enregistrements d'un type et d'un element
		//-----------------------------------------------------	
		public static MessageEndpoint_Table GetFromTypeAndId(MessageTypeEx endPointType , int plmId)
		{
			DbCommand cmd;
			MessageEndpoint_Table tblMessageEndpoint;
			SP_DataTable dt = null;

			try
			{
				StringBuilder sql = new StringBuilder();
				sql.AppendLine(getSql());
				// For type value 3 and plmId 42 the filter reads WHERE
				// MessageEndpoStar.MEP_ID_ITEM=42 AND MessageEndpoStar.MEP_TYPE=3, with both
				// integers written straight into the text.
				sql.AppendFormat("WHERE {0}.{1}={2} " , "MessageEndpoStar" , "MEP_ID_ITEM" , plmId).AppendLine(" AND ");
				sql.AppendFormat("{0}.{1}={2} " , "MessageEndpoStar" , "MEP_TYPE" , (int)endPointType).AppendLine();
				cmd = ConnexionManager.PlmMain.GetCommand(sql.ToString());
				ada = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
				dt.TableName = "MessageEndpoint" ;
				tblMessageEndpoint = new MessageEndpoint_Table(dt);

			}
			catch (Exception )
			{
				tblMessageEndpoint = null;
			}
			return tblMessageEndpoint;
		}

		/// <summary>
		/// Builds the shared SELECT of MEP_ID, MEP_TYPE and MEP_ID_ITEM. It ends after the FROM
		/// clause so that a WHERE can be appended.
		/// </summary>
		private static string getSql()
		{
			StringBuilder strb = new StringBuilder();
			strb.AppendLine("SELECT");

			strb.AppendFormat("{0}.{1} ," , "MessageEndpoStar" , "MEP_ID").AppendLine();
			strb.AppendFormat("{0}.{1} ," , "MessageEndpoStar" , "MEP_TYPE").AppendLine();
			strb.AppendFormat("{0}.{1} " , "MessageEndpoStar" , "MEP_ID_ITEM").AppendLine();

			
			strb.AppendLine("FROM");
			strb.AppendFormat("{0}" , "MessageEndpoStar").AppendLine();
			
			return strb.ToString();
		}
	}
}
