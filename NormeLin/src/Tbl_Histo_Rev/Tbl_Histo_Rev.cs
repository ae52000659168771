using System;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Tbl_Histo_Rev
{
    /// <summary>
    /// Table TBL_HISTORISATION
    /// </summary>
    public class Tbl_Histo_Rev_Table : Tbl_Histo_Rev_Table<Tbl_Histo_Rev_Row>
    {
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="dt">Table qui va nourrir la structure</param>
		public Tbl_Histo_Rev_Table(SP_DataTable dt)
			: base(dt)
        {
        }

		/// <summary>
		/// Constructeur
		/// </summary>
		public Tbl_Histo_Rev_Table()
        {
        }

		/// <summary>
		/// Saving goes through the factory's shared static adapter, which is the one set by the
		/// most recent load call.
		/// </summary>
		protected override void GoFactorySave()
		{
			Tbl_Histo_Rev_Factory.Save(this);
		}
    }

	/// <summary>
    /// Structure générique de la table TBL_HISTO_REV
    /// </summary>
    /// <typeparam name="T">Type des lignes de la table</typeparam>
	public class Tbl_Histo_Rev_Table<T> : Table<T>, ITblHisto where T : Tbl_Histo_Rev_Row
	{
        /// <summary>Nom de la table en base de données</summary>
		public const string Name = "TBL_HISTO_REV";
		
        /// <summary>Revision label</summary>
		public const string THR_REV = "THR_REV";
		
        /// <summary>Description du statut de la révision</summary>
		public const string THR_STA = "THR_STA";

        /// <summary>Diffusion message</summary>
        public const string THR_MES = "THR_MES"; 

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="dt">Table qui va nourrir la structure</param>
		public Tbl_Histo_Rev_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		public Tbl_Histo_Rev_Table() : base()
		{
		}

		protected override void SetDescription()
		{
			// An empty sChampId means this table declares no identity column to read back after an
			// insert.
			nomTable = Name; // Nom dans la base de données

			// Colonne pour stokcer les ID Créé
			sChampId = string.Empty;

			// Création des colonnes 
			CreateColumn(THR_REV, THR_STA, THR_MES);

			// Propriété de la clé de la table
			CreateKey();

			// Création des colonnes standards
			CreateStandardColumn();
		}
    }

	/// <summary>
	/// Factory qui fournit les méthodes de base d'accès à la table TBL_HISTORISATION
	/// </summary>
	public static class Tbl_Histo_Rev_Factory
	{
		#region Attributes

		/// <summary>
		/// One static adapter is shared by every load in this factory. Save uses whichever adapter
		/// the last GetAll, GetByTbhId or history query assigned.
		/// </summary>
		private static DbDataAdapter daTableTHR;

		#endregion Attributes

		#region SP Methods

		/// <summary>
		/// Méthode souvent utilisée pour obtenir la table représentant la totalité des enregistrements de la table TBL_HISTORISATION
		/// </summary>
		/// <returns>Table TBL_HISTORISATION</returns>
		public static Tbl_Histo_Rev_Table GetAll()
		{
			return new Tbl_Histo_Rev_Table(ConnexionManager.PlmMain.GetSPAll("SP_TBL_HISTO_REV_SELECTALL", ref daTableTHR));
		}

		/// <summary>
		/// GetById sur la table TBL_HISTORISATION pour le champ ID
		/// </summary>
		/// <param name="tbhId">Valeur de l'ID servant au filtre</param>
		public static Tbl_Histo_Rev_Table GetByTbhId(int tbhId)
		{
			return new Tbl_Histo_Rev_Table(ConnexionManager.PlmMain.GetSPById("SP_TBL_HISTO_REV_SELECTBYTBH_ID", "@TBH_ID", tbhId, ref daTableTHR));
		}

        /// <summary>
        /// Attrape tout l'historique présent dans <paramref name="table"/>
        /// </summary>
        /// <param name="table">Table dont on veut l'historique</param>
        /// <param name="tbhIds">Ensemble de tbhId pour attraper l'historique</param>
        public static SP_DataTable GetHistoricalDataForTable(SOLVEVAN_Table table, System.Collections.Generic.IEnumerable<int> tbhIds = null)
        {
            if (table == null)
                throw new ArgumentNullException(nameof(table));

            return GetHistoricalDataForTable(table.GetTable(), table.BradavanHistoColumns, tbhIds);
        }

        /// <summary>
        /// Retourne l'historique complet pour une table en se basant sur les identifiants <paramref name="tbhIds"/>
        /// </summary>
        public static SP_DataTable GetHistoricalDataForTable(System.Data.DataTable table, System.Collections.Generic.IEnumerable<string> bradavanHistoColumns, System.Collections.Generic.IEnumerable<int> tbhIds = null)
        {
            SP_DataTable result = null;
            if (table == null)
                throw new ArgumentNullException(nameof(table));

            // At least one history column is needed, since each one becomes a column of the
            // temporary table and of the select list.
            if (bradavanHistoColumns == null || bradavanHistoColumns.Count() == 0)
                throw new ArgumentException(@"bradavanColumns cannot be null or empty");

            if (!table.Columns.Contains("TBH_ID"))
                throw new ArgumentException(@"'table' doesn't contain the column TBH_ID");

            // Without explicit ids, the distinct TBH_ID values of the loaded rows are used, with a
            // null or unconvertible value read as 0.
            if (tbhIds == null)
            {
                System.Collections.Generic.HashSet<int> hs = new System.Collections.Generic.HashSet<int>();
                foreach (System.Data.DataRow row in table.Rows)
                {
                    int tbhId = row["TBH_ID"].ToInt32(0);

                    if (!hs.Contains(tbhId))
                        hs.Add(tbhId);
                }
                tbhIds = hs;
            }

            string cmdText = null;

            //Cmd text for history
            cmdText += @"
if object_id('tmpHisto')is not null
	drop table #tmpHisto";
            cmdText += Environment.NewLine;
            cmdText += @"
create table #tmpHisto(
		THR_ID int,
		THD_FIELD varchar(64)";
            cmdText += Environment.NewLine;
            // Column names are inserted into the SQL text as they are, so they must be valid
            // identifiers. Each is typed by its TBL_HISTO_DET counterpart.
            foreach (var colName in bradavanHistoColumns)
            {
                cmdText += $"\t\t,{colName} {DataColumnExtensions.GetSQLDataType("TBL_HISTO_DET.", $"{Tbl_Histo_Det.Tbl_Histo_Det_Row.GetPropertyNameForColumn(table.Columns[colName])}", table.Columns[colName], false)}";
                cmdText += Environment.NewLine;
            }
            cmdText += ")";
            cmdText += Environment.NewLine;
            //... We need to convert everything to varchar,
            //because it seems impossible to guess per column what the true underlying type of the information 
            //retrieved by a set of SP is, and doing it on 'SQL Variant' type might result in weird behavior and conversion errors
            //depending on the number of columns.
            cmdText += @"
insert into #tmpHisto(THR_ID,THD_FIELD";

            foreach (var colName in bradavanHistoColumns)
            {
                cmdText += $"\r\n\t\t,{colName}";
            }

            cmdText += Environment.NewLine;
            cmdText += ")";
            cmdText += Environment.NewLine;
            cmdText += @"
select d.THR_ID, d.THD_FIELD";

            foreach (var colName in bradavanHistoColumns)
            {
                // Each value is read from the detail column THD_<name>. For example, PRICE reads
                // TBL_HISTO_DET.THD_PRICE, cast to varchar.
                var dataType = $" cast(TBL_HISTO_DET.THD_{colName} as varchar) as {colName}";
                cmdText += $"\r\n\t\t, {dataType}";
            }

            cmdText += Environment.NewLine;
            cmdText += " from TBL_HISTO_DET";
            cmdText += Environment.NewLine;
            // {0} is the placeholder that AddIntListParameter fills with the id list. The THR_ID
            // join limits the details to revisions of those records.
            cmdText += @"
inner join TBL_HISTO_REV on TBL_HISTO_DET.THR_ID = TBL_HISTO_REV.THR_ID
	and TBL_HISTO_REV.TBH_ID in({0})
return{1}
";
            DbCommand cmd = null;
            cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            // Empty tbhIds give an empty IN list, and how that is handled depends on
            // AddIntListParameter.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "{0}", tbhIds);
            daTableTHR = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref result);

            return result;
        }

        #endregion SP Methods

        #region Default Methods


        /// <summary>
        /// Efface la table des TBL_HISTORISATION
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("SP_TBL_HISTO_REV_DELETEALL");
        }

        /// <summary>
        /// Retourne le nombre d'enregistrement de la table TBL_HISTORISATION
        /// </summary>
        /// <returns>int</returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("SP_TBL_HISTO_REV_SELECTSTAT");
        }

        /// <summary>
        /// Met à jour la relation ADO.NET depuis une table passée en paramètre
        /// </summary>
        /// <param name="table">Table qui va effectuer la mise à jour</param>
		public static void Save(Tbl_Histo_Rev_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(daTableTHR, table);
        }

		#endregion Default Methods
	}

	/// <summary>
	/// Ligne de la table TBL_HISTORISATION
	/// </summary>
	public class Tbl_Histo_Rev_Row : Row
	{
		/// <summary>
		/// Constructeur de la ligne
		/// </summary>
		/// <param name="dtRow">DataRow qui va nourrir la ligne</param>
		public Tbl_Histo_Rev_Row(System.Data.DataRow dtRow) : base(dtRow) { }

		/// <summary>
		/// Constructeur de la ligne
		/// </summary>
		/// <param name="dt">DataTable qui va supporter la ligne</param>
		public Tbl_Histo_Rev_Row(System.Data.DataTable dt) : base(dt) { }

		#region Accesseurs
		/// <summary>
		/// Getter/Setter de TBH_ID
		/// </summary>
		public object TBH_ID
		{
			// The accessors return object, so DBNull passes through unchanged and callers must
			// convert it themselves.
			get { return this["TBH_ID"]; }
			set { this["TBH_ID"] = value; }
		}

		/// <summary>
		/// Getter/Setter de THR_REV
		/// </summary>
		public object THR_REV
		{
			get { return this["THR_REV"]; }
			set { this["THR_REV"] = value; }
		}

		/// <summary>
		/// Getter/Setter de THR_STA
		/// </summary>
		public object THR_STA
		{
			get { return this["THR_STA"]; }
			set { this["THR_STA"] = value; }
		}

        /// <summary>
        /// Getter/Setter de THR_MES
        /// </summary>
        public object THR_MES
        {
            get { return this["THR_MES"]; }
            set { this["THR_MES"] = value; }
        }

        #endregion Accesseurs

        /// <summary>
        /// Initialisation à initialiser avant l'ajout d'une ligne
        /// </summary>
        public override void SetDefaultValue()
		{
			base.SetDefaultValue();
		}
	}
}
