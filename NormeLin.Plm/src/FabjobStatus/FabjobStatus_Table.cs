/*
 * Describes the fabrication job status table and loads, counts, clears and saves it through the
 * main PLM connection. The factory keeps one static data adapter that GetAll and GetByMefId each
 * replace. Save, reached through the table's GoFactorySave, writes with whichever adapter was set
 * last. So a table should be saved after the load that produced it and before any other load.
 */
using ValvoNia.Base.Enums;
using NormeLin;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.FabjobStatus
{
    public class FabjobStatus_Table : Table<FabjobStatus_Row>
    {
        public FabjobStatus_Table(SP_DataTable dt)
			: base(dt)
		{
        }
        public FabjobStatus_Table()
            : base()
        {
        }

        /// <summary>
        /// Sets the table name, builds the columns, declares a two-column composite key and
        /// registers the standard columns.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = EncodedStrings.Get(1104304);
            this.CreateColumn();
            this.CreateKey(new[] { EncodedStrings.Get(1104274), EncodedStrings.Get(1104224) });
            this.CreateStandardColumn(new[] { EncodedStrings.Get(1104248), EncodedStrings.Get(1111256) });
        }


        protected override void GoFactorySave()
        {
            FabjobStatus_Factory.Save(this);
        }


    }

    //*********************************************************
    // Classe de Méthodes
    //*********************************************************
    public static class FabjobStatus_Factory
	{
        /// <summary>
        /// Shared by every load and save in this factory, and null until a load has run.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static FabjobStatus_Table GetAll()
        {
            return new FabjobStatus_Table(ConnexionManager.PlmMain.GetSPAll(EncodedStrings.Get(1111248), ref dataAdapter));
        }

		public static FabjobStatus_Table GetByMefId(int mefId)
		{
			// The query is built line by line from encoded fragments joined with newlines. The MEF
			// id is bound as an Int32 parameter rather than pasted into the text.
			var query = string.Empty;

            query += EncodedStrings.Get(1111069) + Environment.NewLine;
            query += EncodedStrings.Get(1111795) + Environment.NewLine;
            query += EncodedStrings.Get(1112051) + Environment.NewLine;
            query += EncodedStrings.Get(1111214) + Environment.NewLine;
            query += EncodedStrings.Get(1112014) + Environment.NewLine;
            query += EncodedStrings.Get(1111839) + Environment.NewLine;
            query += EncodedStrings.Get(1111846) + Environment.NewLine;
            query += EncodedStrings.Get(1112996) + Environment.NewLine;
            query += EncodedStrings.Get(1111890) + Environment.NewLine;
            query += EncodedStrings.Get(1111913) + Environment.NewLine;
            query += EncodedStrings.Get(1111815) + Environment.NewLine;
            query += EncodedStrings.Get(1112726) + Environment.NewLine;
            query += EncodedStrings.Get(1111820) + Environment.NewLine;
            query += EncodedStrings.Get(1111063) + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, EncodedStrings.Get(1113004), DbType.Int32, mefId);

            SP_DataTable dt = null;
            // dt is filled through the ref argument, and the returned adapter replaces the shared
            // one, so a later Save targets this query.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new FabjobStatus_Table(dt);
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(EncodedStrings.Get(1112663));
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(EncodedStrings.Get(1112632));
        }

        public static void Save(FabjobStatus_Table tbl)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tbl);
        }
    }
}
