/*
 * Maps project revision records onto a typed table and row pair, and loads and saves them through
 * one shared data adapter. Project_Rev_Table declares its key, standard and ordinary columns in
 * SetDescription, and its save hook hands the table to Project_Rev_Factory.Save. The factory's
 * load call fills the static adapter by reference, so a load must run before any save.
 */
using System.ComponentModel.Design;
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Data.Common;

namespace NormeLin.Base.Project_Rev
{
	public class Project_Rev_Table : Table<Project_Rev_Row>
	{
		// The names SetDescription hands CreateStandardColumn; no part holds them. colId is the id field (sChampId
		// below); colCOLUMNNAME is chosen: the name itself.
		private const string colId = "COM_PROJET_REV_ID";
		private const string colCOLUMNNAME = "colCOLUMNNAME";

		public Project_Rev_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public Project_Rev_Table() : base()
		{
		}
		protected override void SetDescription()
		{
			this.nomTable = NormeLin.Base.Properties.Resources.Project_Rev;
			// The key spans two fields, the revision id and the quote revision id, while sChampId
			// below names only the first.
			CreateKey(
				"COM_PROJET_REV_ID",
				"COM_DEVIS_REVISION_ID");

			CreateStandardColumn(nomTable,
				colId,
				colCOLUMNNAME,
				"CRE_DATE");

			CreateColumn(nomTable,
				"COM_PROJET_REV_ID",
				"COM_REV_VALEUR",
				"COM_REV_DESC",
				"CRE_DATE",
				"COM_TVA_ID",
				"FC_STA_ID",
				"COM_REV_MARGE",
				"COM_REV_VENTE_HT",
				"COM_REV_VENTE_TTC",
				"COM_TA_DEBUT_ID",
				"COM_TA_FIN_ID",
				"COM_REV_TITRE",
				"COM_REV_CAUSE_REFUS",
				"COM_REV_COM",
				"COM_REV_STADE_PREV",
				"COM_REV_STADE_REAL",
				"COM_REV_STADE_TERM",
				"COM_REV_X_DEVIS",
				"COM_REV_X_COMD",
				"COM_REV_X_FACT",
				"COM_REV_X_REGLT",
				"COM_REV_NOTE",
				"COM_REV_DEB");

			sChampId = "COM_PROJET_REV_ID";
		}

		protected override void GoFactorySave()
		{
			NormeLin.Base.Project_Rev.Project_Rev_Factory.Save(this);
		}
	}
	public static class Project_Rev_Factory
	{
		/// <summary>
		/// Only GetProjectRevEmpty sets this, through its ref argument, and every table from this
		/// factory shares it, so the latest load decides which adapter Save uses.
		/// </summary>
		private static DbDataAdapter dataAdapter;

		public static Project_Rev_Table GetProjectRevEmpty()
		{
			// Asks the stored procedure for id -1 and stores the adapter it builds for later
			// saves.
			return new Project_Rev_Table(NormeLin.ConnexionManager.PlmMain.GetSPById("PRC_GET_PROJET_REV", "COM_PROJET_REV_ID", -1, ref dataAdapter, ""));
		}
		public static void Save(Project_Rev_Table tblProjectRev)
		{
			// Before any load the adapter is still null.
			NormeLin.ConnexionManager.PlmMain.SaveTable(dataAdapter, tblProjectRev);
		}
	}

	public class Project_Rev_Row : NormeLin.Base.Project.Project_Base_Row
	{
		#region Public Properties
		/// <summary>
		/// Both properties read and write the row by column name and return the value uncast.
		/// </summary>
		public object COM_REV_DEB { get { return this["COM_REV_DEB"]; } set { this["COM_REV_DEB"] = value; } }
		public object COM_REV_FIN { get { return this["COM_REV_FIN"]; } set { this["COM_REV_FIN"] = value; } }
		#endregion

		public Project_Rev_Row(DataRow dtRow) : base(dtRow) { }

		public Project_Rev_Row(DataTable dt) : base(dt) { }
		/// <summary>
		/// Hands the parent project row to the base constructor along with the table.
		/// </summary>
		public Project_Rev_Row(DataTable dt, NormeLin.Base.Project.Project_Row projectrow) : base(dt, projectrow) { }
	}
}
