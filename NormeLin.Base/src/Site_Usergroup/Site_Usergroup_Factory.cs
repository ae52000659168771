using System;
using System.Data.Common;
using System.Data;
using NormeLin.Base.Storage;

namespace NormeLin.Base.Site_Usergroup
{
	public static partial class Site_Usergroup_Factory
	{
		/// <summary>
		/// Shared by every read here, so Save writes back through the adapter of whichever read ran
		/// last.
		/// </summary>
		private static DbDataAdapter da;

		/// <summary>
		/// Retourne une classe SITE_USERGROUP_Table avec toutes les données 
		/// </summary>
		/// <returns></returns>
		public static Site_Usergroup_Table GetAll()
		{
			return new Site_Usergroup_Table(ConnexionManager.PlmMain.GetSPAll(SP_GET_SITE_USERGROUP_ALL, ref da));
		}


		/// <summary>
		/// Retourne une classe SITE_USERGROUP_Table en fonction d'une ligne de la BD
		/// </summary>
		/// <returns></returns>
		public static Site_Usergroup_Table GetByUgrId(int ugrId)
		{
			Site_Usergroup_Table Site_Usergroup_Tables = new Site_Usergroup_Table(ConnexionManager.PlmMain.GetSPById(SP_GET_SITE_USERGROUP_BY_ID, SP_GET_SITE_USERGROUP_ID, ugrId, ref da));
			// After a load by usergroup, only WS_ID is the key, since UGR_ID is the same on every
			// row of the result.
			Site_Usergroup_Tables.SetPrimaryKey(new string[]{WS_ID});


			return Site_Usergroup_Tables;
		}

		/// <summary>
		/// renseigne une classe  avec toute la table de la base de donnée(déconseillé mais plus rapide)
		/// </summary>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
			// Fills the caller's table in place and also replaces the shared adapter.
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(SP_GET_SITE_USERGROUP_ALL, ref da));
		}

		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll(SP_DELETE_SITE_USERGROUP_ALL);
		}


		/// <summary>
		/// Fonction permettant de connaitre le nombre d'enregistrement dans une table de notre BD avec un select count(*)
		/// </summary>
		/// <returns></returns>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount(SP_COUNT_SITE_USERGROUP);
		}

		/// <summary>
		/// Permet de sauvegarder juste quelques lignes de la table ou l'intégralité d'après la table SITE_USERGROUP
		/// </summary>
		/// <returns></returns>
		public static void Save(Site_Usergroup_Table tblDashboard_Usergroup)
		{
			ConnexionManager.PlmMain.SaveTable(da, tblDashboard_Usergroup);
		}
        #region Sql
        /// <summary>
        /// Returns null on any failure and logs the exception. A usergroup linked to
        /// several companies yields rows only through this company's join.
        /// </summary>
        public static DataTable GetAllSiteForList(int cpyId)
        {
            SP_DataTable SqlData = null;
            string SqlRequest = "";
            try
            {
                // {0} is filled by string.Format with 1000, so the list is capped at 1000 rows.
                SqlRequest += "SELECT TOP {0}  " + System.Environment.NewLine;
                SqlRequest += " SITE_USERGROUP.WS_ID 'SITE_USERGROUP.WS_ID'  " + System.Environment.NewLine;
                SqlRequest += " , SITE_MENU.WS_NAM 'SITE_MENU.WS_NAM'  " + System.Environment.NewLine;
                SqlRequest += " , SITE_USERGROUP.UGR_ID 'SITE_USERGROUP.UGR_ID'  " + System.Environment.NewLine;
                SqlRequest += " , USERGROUP.UGR_NAM 'USERGROUP.UGR_NAM'  " + System.Environment.NewLine;
                // IS_ACTIVE is a constant 1, because this query shows every linked site as active.
                SqlRequest += " , 1 AS 'T_SITE.IS_ACTIVE'  " + System.Environment.NewLine;
                SqlRequest += " , SITE_USERGROUP.ROW_CREAT_DAT 'SITE_USERGROUP.ROW_CREAT_DAT' " + System.Environment.NewLine;
                SqlRequest += " ,SITE_USERGROUP.ROW_CREAT_USR_ID 'SITE_USERGROUP.ROW_CREAT_USR_ID' " + System.Environment.NewLine;
                SqlRequest += " FROM  " + System.Environment.NewLine;
                SqlRequest += " SITE_USERGROUP SITE_USERGROUP " + System.Environment.NewLine;
                SqlRequest += " INNER JOIN SITE_MENU SITE_MENU  " + System.Environment.NewLine;
                SqlRequest += "  ON SITE_USERGROUP.WS_ID = SITE_MENU.WS_ID   " + System.Environment.NewLine;
                SqlRequest += " INNER JOIN USERGROUP USERGROUP  " + System.Environment.NewLine;
                SqlRequest += "  ON SITE_USERGROUP.UGR_ID = USERGROUP.UGR_ID   " + System.Environment.NewLine;
                SqlRequest += "  INNER JOIN USERGROUP_COMPANY USERGROUP_COMPANY  " + System.Environment.NewLine;
                SqlRequest += " ON USERGROUP_COMPANY.UGR_ID = SITE_USERGROUP.UGR_ID   " + System.Environment.NewLine;
				// The company id is concatenated here, not passed through the {1} placeholder. Any
				// brace in the text would break string.Format.
				SqlRequest += " WHERE  USERGROUP_COMPANY.CPY_ID = " + cpyId + System.Environment.NewLine;

                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(string.Format(SqlRequest, 1000, cpyId), ref SqlData);
                return SqlData;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }
		#endregion
	}

	#region SITE_USERGROUP_ROW
	/// <summary>
	/// Classe représentant un Ligne de la table SITE_USERGROUP
	/// </summary>
	public class Site_Usergroup_Row : Row
	{

		/// <summary>
		/// Propriété de type int 
		/// Correspond au Champ WS_ID de la table SITE_USERGROUP
		/// </summary>
		public object WS_ID
		{
			get { return base["WS_ID"]; }
			set { base["WS_ID"] = value; }
		} 	

		/// <summary>
		/// Propriété de type int 
		/// Correspond au Champ UGR_ID de la table SITE_USERGROUP
		/// </summary>
		public object UGR_ID
		{
			get { return base["UGR_ID"]; }
			set { base["UGR_ID"] = value; }
		} 	

		/// <summary>
		/// Constructeur de la class avec fournit la ligne a pointer
		/// </summary>
		/// <param name="dtRow">Ligne de la base de données</param>
		public Site_Usergroup_Row(System.Data.DataRow dtRow) : base(dtRow) { }

		/// <summary>
		/// Constructeur de la classe avec fourni la table dans laquelle rajouter la nouvelle ligne
		/// </summary>
		/// <param name="dt">Datatable</param>
		public Site_Usergroup_Row(System.Data.DataTable dt) : base(dt) { }

		/// <summary>
		/// Affecte la valeur par défaut de chacune des colonnes de la table
		/// </summary>
		public override void SetDefaultValue()
		{
		}
	} 
	#endregion

}
