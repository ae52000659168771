using System;
using System.Data;
using System.Data.Common;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Finish
{
	///<summary>
	///	Factory partielle  de la table des traitements de surface (SP_T_FINISH).<br />
	///</summary>
	public static class Finish_Factory
	{
		/// <summary>
		/// Shared by all Finish reads; Save always uses the adapter from the most recent read.
		/// </summary>
		private static DbDataAdapter dataAdapter;
		///<summary>
		///Renvoi la liste de tous les objets de la table.
		///</summary>
		public static Finish_Table GetAll()
		{
			return new Finish_Table(
				ConnexionManager.PlmMain.GetSPAll("SP_F__FINISH_GET_ALL", ref dataAdapter));
		}

		///<summary>
		///Renvoi la liste des finish identifié par leur Id.<br />
		///</summary>
		public static Finish_Table GetById(int iIdFinish)
		{
			return new Finish_Table(ConnexionManager.PlmMain.GetSPById("SP_D__FINISH_GET_BY_ID", "IdFinish", iIdFinish, ref dataAdapter, ""));
		}

		///<summary>
		///Retourne le Finish à partir de son nom.<br />
		///</summary>
		public static Finish_Table GetByFIN_NAM(string FIN_NAM)
		{
			Finish_Table tbFinish;
			SP_DataTable tbl = null;

			try
			{
				// contruction de la requete
				string request = "SELECT * FROM SP_T_FINISH" + Environment.NewLine;
				// The name is passed as a parameter and compared for exact equality, so no pattern
				// matching is done.
				request += "WHERE FIN_NAM = @FIN_NAMParam" + Environment.NewLine;
				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(request);
				ConnexionManager.PlmMain.AddParameter(cmd, "FIN_NAMParam", DbType.String, FIN_NAM);

				// execution de la requete
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

				// Construction du resultat
				tbFinish = new Finish_Table(tbl);
			}
			catch
			{
				tbFinish = null;
			}

			return tbFinish;
		}

		///<summary>
		///Supprime toutes les données de la table
		///</summary>
		public static void DeleteAll()
		{
			// Unlike the family factory, the SQL is passed directly here and not the name of a
			// stored procedure.
			ConnexionManager.PlmMain.DeleteAll("SP_T_FINISH");
		}

		///<summary>
		///Nombres d'enregistrements dans la table
		///</summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("SP_T_FINISH");
		}

		///<summary>
		///Sauvegarde de la table en base
		///</summary>
		///<param name="tblFinish">Objet table de type Finish_Table à sauvegarder</param>
		public static void Save(Finish_Table tblFinish)
		{
			// Fails to save as expected unless a read set dataAdapter first in this process.
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblFinish);
		}
	}
}
