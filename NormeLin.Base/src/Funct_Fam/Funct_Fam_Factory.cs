using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Funct_Fam
{
	///<summary>
	///	factory partielle  de la table de fonctions element ( SP_T_FUNCT_FAM).<br />
	///</summary>
	public static partial class Funct_Fam_Factory
	{
		/// <summary>
		/// Shared by every reader below: each query overwrites it, and Save writes through
		/// whichever adapter was set last, so a load from another query between load and save
		/// changes what Save uses.
		/// </summary>
		private static DbDataAdapter dataAdapter;

		///<summary>
		///Renvoi la liste de tous les objets de la table.
		///</summary>
		public static Funct_Fam_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{
			// Without a connection the default one is used; GetById and the other methods always
			// go through PlmMain instead.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			return new Funct_Fam_Table(cnxObject.GetSPAll("SP_F_FUNCT_FAM_GET_ALL", ref dataAdapter));
		}

		///<summary>
		///Renvoi la liste des fonctions element identifiés par leur Id.<br />
		///</summary>
		public static Funct_Fam_Table GetById(int iIdFunctFam)
		{
			return new Funct_Fam_Table(ConnexionManager.PlmMain.GetSPById("SP_D_FUNCT_FAM_GET_BY_ID", "IdFunctFam", iIdFunctFam, ref dataAdapter, ""));
		}

		public static Funct_Fam_Table GetByIds(HashSet<int> functFamIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			// Only an MS SQL connection can pass an id set; any other connection type throws
			// ArgumentOutOfRangeException before the database is touched.
			switch (cnxObject)
			{
				case ConnectionMsSqlBase mySql:
					return new Funct_Fam_Table(mySql.GetSPByIds("SP_D_FUNCT_FAM_GET_BY_IDS", "functFamIds", functFamIds, ref dataAdapter, ""));
				default:
					throw new ArgumentOutOfRangeException("Type de connection incompatible..");
			}
		}

		///<summary>
		/// Récupérer la famille d'une fonction équipement à partir de son ID et en remontant la hierarchie jusqu'à la premiere famille non nulle 
		///</summary>
		public static Funct_Fam_Table GetInheritedById(int iIdFunctFam)
		{
			DbCommand cmd;
			SP_DataTable tbl = null;
			Funct_Fam_Table functFamTable;

			try
			{
				// The left joins keep a family with no structure object or dimension, so
				// FAM_DIM_COUNT is 0 for it rather than the row being dropped.
				string request = "SELECT F.FAM_ID, F.FAM_PID, F.FAM_NAME, F.FAM_DES, F.FAM_SYS, F.FAM_MAJO, COUNT(SFD.SFD_ID) AS FAM_DIM_COUNT, F.FAM_PRD_HINT_SPEC1, F.FAM_PRD_HINT_SPEC2, F.FAM_PRD_HINT_SPEC3, F.FAM_PRD_HINT_SPEC4, F.FAM_PRD_HINT_SPEC5" + Environment.NewLine;
				request += "FROM SP_T_FUNCT_FAM F" + Environment.NewLine;
				request += "LEFT JOIN SP_T_STRUCT_OBJECT O ON O.SOC_FAM_ID = F.FAM_ID" + Environment.NewLine;
				request += "LEFT JOIN SP_T_STRUCT_FAM_DIM SFD ON SFD.SFD_SOC_ID = O.SOC_ID" + Environment.NewLine;
				request += "WHERE F.FAM_ID = @Id" + Environment.NewLine;
				// Every selected family column must be listed here, or the grouping needed for
				// COUNT fails on the server.
				request += "GROUP BY F.FAM_ID, F.FAM_PID, F.FAM_NAME, F.FAM_DES, F.FAM_SYS, F.FAM_MAJO, F.FAM_PRD_HINT_SPEC1, F.FAM_PRD_HINT_SPEC2, F.FAM_PRD_HINT_SPEC3, F.FAM_PRD_HINT_SPEC4, F.FAM_PRD_HINT_SPEC5" + Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand(request);
				ConnexionManager.PlmMain.AddParameter(cmd, "Id", DbType.Int32, iIdFunctFam);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

				// Construction du resultat
				functFamTable = new Funct_Fam_Table(tbl);
			}
			catch
			{
				functFamTable = null;
			}

			return functFamTable;
		}

		///<summary>
		///Renvoi la liste de toutes les FUNCT_FAM triées par nom etc.
		///</summary>
		public static Funct_Fam_Table GetAllSorted()
		{
			DbCommand cmd;
			Funct_Fam_Table functFamTable;
			SP_DataTable tbl = null;

			try
			{
				string request = Resources.FUNCT_FAM_GET_ALL_SORTED + Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand(request);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

				// Construction du resultat
				functFamTable = new Funct_Fam_Table(tbl);
			}
			catch
			{
				functFamTable = null;
			}

			return functFamTable;
		}
		
		/// <summary>
		/// Renvoi la liste de toutes les Familles fonctionnelles
		/// </summary>
		public static Funct_Fam_Table GetFunctionalFamily( int assId = 1, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			SP_DataTable tbl = null;

			// UNION removes duplicate (family, master) pairs; a system family already used in the
			// assembly with SFD_MASTER false appears only once.
			string request = "SELECT DISTINCT SFD.SFD_FAM_ID, SFD.SFD_MASTER " + Environment.NewLine;
			request += "FROM SP_T_STRUCT_FAM_DIM SFD" + Environment.NewLine;
			request += "WHERE SFD.SFD_SOC_ID IN (" + Environment.NewLine;
			// assId is concatenated as text, which is possible only because it is an int; family 1
			// is excluded from the assembly part.
			request += "SELECT SOC_ID FROM SP_T_STRUCT_OBJECT WHERE NOT SOC_FAM_ID = 1 AND SOC_ASS_ID = " + assId + Environment.NewLine;
			request += ")" + Environment.NewLine;
			request += "UNION" + Environment.NewLine;
			// System families are added with SFD_MASTER set to false, so they appear even if the
			// assembly has no structure object.
			request += "SELECT FAM_ID AS SFD_FAM_ID, CAST('False' AS BIT) AS SFD_MASTER" + Environment.NewLine;
			request += "FROM SP_T_FUNCT_FAM " + Environment.NewLine;
			request += "WHERE FAM_SYS > 0";

			DbCommand cmd = cnxObject.GetCommand(request);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);

			// Construction du resultat
			return new Funct_Fam_Table(tbl);
		}
		
		///<summary>
		///supprime tout de la table
		///</summary>
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("SP_D_FUNCT_FAM_DELETE_ALL");
		}

		///<summary>
		///Renvoi le nombre d'enregistrement de la table
		///</summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("SP_T_FUNCT_FAM");
		}

		///<summary>
		///Sauvegarde de la table en base
		///</summary>
		///<param name="tblFunctFam">Objet table de type Funct_Fam_Table à sauvegarder</param>
		public static void Save(Funct_Fam_Table tblFunctFam)
		{
			// Uses the adapter left by the last read, so the table must come from a read made in
			// this factory.
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblFunctFam);
		}

		public static int FamilleSystemeBoulon()
		{
			// Stays -1 when the query returns no row.
			int id = -1;
			DbDataReader reader = ConnexionManager.PlmMain.GetReader("" + 1.ToString());
			if (reader.Read())
			{
				id = Convert.ToInt32(reader[""]);
			}
			// The reader is closed and disposed only when Read and the conversion succeed; an
			// exception skips both.
			reader.Close();
			reader.Dispose();

			return id;
		}
	}
}
