/*
 * Loads NESTDET_FILE rows into NestdetFile_Table objects by detail id, stack id, MEF_ID, id lists
 * or full key, and saves a table back. Each loader builds a command through
 * ConnexionManager.PlmMain and stores the returned adapter in the shared static dda. Save then
 * passes that adapter to SaveTable, so a save uses whichever adapter the most recent load or
 * GetEmpty call left there. Most query loaders set NED_ID plus NEF_TYPE as the loaded table's
 * primary key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.NestdetFile
{
      public static class NestdetFile_Factory
{
	#region Data Access
	/// <summary>
	/// Shared by every method here: each loader overwrites it, and Save reads it.
	/// </summary>
	private static DbDataAdapter dda;

	// Récupération de la table 
	public static NestdetFile_Table GetByNedId(int nedId)
	{
		// Loads through GetSPById on NED_ID and, unlike the query loaders, sets no primary key
		// here.
		return new NestdetFile_Table(ConnexionManager.PlmMain.GetSPById("NESTDET_FILE", "NED_ID", nedId, ref dda, ""));
	}

	// Récupération de la table 
	public static NestdetFile_Table GetByNesId(int nesId)
	{

		#region CMD de requete classique
		// The subquery picks every detail whose NESTDET_STACK row has this NES_ID. Unlike the
		// other filtered loaders, this one keeps rows with NEF_TYPE 36.
		string sCmd = "select * FROM NESTDET_FILE WHERE  NED_ID IN (SELECT NED_ID FROM NESTDET_STACK WHERE NES_ID = " + nesId.ToString() + ")";
		DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
		#endregion

		SP_DataTable dt = null;
		dda = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt, false);
		dt.PrimaryKey = new DataColumn[] { dt.Columns["NED_ID"], dt.Columns["NEF_TYPE"] };
		return new NestdetFile_Table(dt);
	}

	//Récupération de la table 
	public static NestdetFile_Table GetByMefId(int mefId)
	{

		#region CMD de requete classique
		string sCmd = "select * FROM NESTDET_FILE WHERE MEF_ID=" + mefId.ToString() + "  and NEF_TYPE<>36";
		DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
		#endregion

		SP_DataTable dt = null;
		dda = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt, false);
		// Keyed by detail and file type, so two types for one detail in the same file
		// each keep their own row.
		dt.PrimaryKey = new DataColumn[] { dt.Columns["NED_ID"], dt.Columns["NEF_TYPE"] };
		return new NestdetFile_Table(dt);

	}
	/// <summary>
	/// Récupérer une liste de NESTDET_FILE par MEF_ID in liste
	/// </summary>
	/// <param name="bradavanMefIdsDeleted"></param>
	/// <returns></returns>
	public static NestdetFile_Table GetByMefIdList(List<int> bradavanMefIdsDeleted)
	{
		// A null or empty list returns null instead of an empty table, since an empty list would
		// leave the IN clause with nothing in it.
		if (bradavanMefIdsDeleted == null || bradavanMefIdsDeleted.Count == 0) return null;
		// For example, ids 12, 40 and 7 give "12,40,7".
		string sMefIds = string.Join(",", bradavanMefIdsDeleted);
		//requete
		string sCmd = "SELECT * FROM NESTDET_FILE N WHERE MEF_ID IN ( " + sMefIds + " )  and NEF_TYPE<>36";
		// initialise la commande à envoyer
		DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
		SP_DataTable dt = null;
		dda = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt, false);
		dt.PrimaryKey = new DataColumn[] { dt.Columns["NED_ID"], dt.Columns["NEF_TYPE"] };
		return new NestdetFile_Table(dt);
	}

	public static NestdetFile_Table GetByNedIdList(HashSet<int> nedIdList)
	{
		// Same null rule as GetByMefIdList. The HashSet keeps the ids distinct.
		if (nedIdList == null || nedIdList.Count == 0) return null;
		string nedIds = string.Join(",", nedIdList);
		//requete
		string sCmd = "SELECT * FROM NESTDET_FILE N WHERE NED_ID IN ( " + nedIds + " )  and NEF_TYPE<>36";
		// initialise la commande à envoyer
		DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
		SP_DataTable dt = null;
		dda = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt, false);
		dt.PrimaryKey = new DataColumn[] { dt.Columns["NED_ID"], dt.Columns["NEF_TYPE"] };
		return new NestdetFile_Table(dt);
	}

	// Récupération de la table 
	public static NestdetFile_Table GetByPrimaryKey(int nedId, int nefType)
	{

		#region CMD de requete classique
		// Filters on both key columns and, unlike the list loaders, keeps type 36.
		string sCmd = "select * FROM NESTDET_FILE WHERE  NED_ID=" + nedId.ToString() + " AND NEF_TYPE = " + nefType.ToString();
		DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
		#endregion

		SP_DataTable dt = null;
		dda = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt, false);
		dt.PrimaryKey = new DataColumn[] { dt.Columns["NED_ID"], dt.Columns["NEF_TYPE"] };
		return new NestdetFile_Table(dt);
	}

	/// <summary>
	/// Copies rows into a new table and maps each NED_ID through the dictionary. Rows whose id has
	/// no entry are skipped. For example, with {5→81}, a row with NED_ID 5 becomes NED_ID 81 with
	/// the same type, dates, users, value and option, and a row with NED_ID 6 is dropped. GetEmpty
	/// also replaces dda.
	/// </summary>
	public static NestdetFile_Table GetByNestDestProvisoire(Dictionary<int, int> dicNedIdToNewtId, NestdetFile_Table nestdetProvisoireFileTable)
	{
		NestdetFile_Table nestDestFileTable = GetEmpty();
		foreach (var item in nestdetProvisoireFileTable)
		{
			if (!dicNedIdToNewtId.TryGetValue(item.NED_ID.ToInt32(0), out var newNedId))
				continue;

			NestdetFile_Row newNestDestFile = new NestdetFile_Row(nestDestFileTable.GetTable());
			newNestDestFile.DATM = item.DATM;
			newNestDestFile.NEF_TYPE = item.NEF_TYPE;
			newNestDestFile.DATC = item.DATC;
			newNestDestFile.USR_IDC = item.USR_IDC;
			newNestDestFile.NED_ID = newNedId;
			newNestDestFile.NEF_OPTION = item.NEF_OPTION;
			newNestDestFile.NEF_DATE = item.NEF_DATE;
			newNestDestFile.NEF_VALUE = item.NEF_VALUE;
			newNestDestFile.USR_IDM = item.USR_IDM;

			nestDestFileTable.NewRow(newNestDestFile);
		}
		return nestDestFileTable;
	}

	/// <summary>
	/// Récupération des types de nesting détail fille par nesting détail
	/// </summary>
	/// <param name="nedId"></param>
	/// <param name="nefType"></param>
	/// <returns></returns>
	public static NestdetFile_Table GetByPrimaryKey(int nedId, NestdetFileType nefType)
	{
		// The enum is stored as a byte, as in NEF_TYPE_ENUM, and is widened here to call the int
		// overload.
		return GetByPrimaryKey(nedId, (byte)nefType);
	}

	/// <summary>
	/// Retourne une table vide
	/// </summary>
	/// <returns></returns>
	public static NestdetFile_Table GetEmpty()
	{
		// Asks for NED_ID -1 to get the table's columns with no matching rows. This also sets dda.
		return new NestdetFile_Table(ConnexionManager.PlmMain.GetSPById("NESTDET_FILE", "NED_ID", -1, ref dda, ""));
	}

	// Sauvegarde de la table
	public static void Save(NestdetFile_Table table)
	{
		ConnexionManager.PlmMain.SaveTable(dda, table);
	}

	#endregion
}
    }
