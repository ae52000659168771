/*
 * Defines the drawing status evolution table and a static factory that loads it from the PLM
 * database and saves it back. Each loader fills an SP_DataTable through ConnexionManager.PlmMain
 * and stores the data adapter it gets in one static field. Save then hands that adapter to
 * SaveTable, and the table's GoFactorySave routes saves there. So a save uses the adapter from the
 * most recent load by any of the four loaders.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using System.Data.Common;


namespace NormeLin.Plm.Drawing_Status_Evol
{
    public partial class Drawing_Status_Evol_Table : Table<Drawing_Status_Evol_Row>
    {
        #region Constructeurs
        public Drawing_Status_Evol_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public Drawing_Status_Evol_Table()
            : base()
        {

        }
        #endregion

        protected override void SetDescription()
        {
            nomTable = lm.iwe(506211);

            // The id field name and the key are both set to empty strings, unlike NestItem_Table,
            // which names them.
            sChampId = string.Empty;

            CreateColumn(lm.iwe(506231), lm.iwe(506190), lm.iwe(506154));

            CreateKey(string.Empty);

            base.CreateStandardColumn(lm.iwe(505976), lm.iwe(505981));
        }

        protected override void GoFactorySave()
        {
            Drawing_Status_Evol_Factory.Save(this);
        }
    }

    public static class Drawing_Status_Evol_Factory
    {
		/// <summary>
		/// Shared by every load and save of this table type. Each loader overwrites it, so loading
		/// a second table before saving the first makes Save use the adapter of the second load.
		/// </summary>
		private static DbDataAdapter adapterDbDataAdapter;

		public static Drawing_Status_Evol_Table GetByDwgId(int iIdDrawing)
        {
            return new Drawing_Status_Evol_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(326060), lm.iwe(326026), iIdDrawing, ref adapterDbDataAdapter));
        }

        public static Drawing_Status_Evol_Table GetByDwgIdWithNam(int iIdDrawing)
        {
            // The query text is built from fixed fragments, each ended by a newline except the
            // last; the drawing id goes in as an Int32 parameter.
            var sqlCmd = string.Empty;
            DbCommand cmd = null;
			SP_DataTable table = null;

            sqlCmd = lm.iwe(326722) + Environment.NewLine;

            sqlCmd += lm.iwe(327518) + Environment.NewLine;

            sqlCmd += lm.iwe(327264) + Environment.NewLine;

            sqlCmd += lm.iwe(325817) + Environment.NewLine;

            sqlCmd += lm.iwe(327205) + Environment.NewLine;

            sqlCmd += lm.iwe(327358) + Environment.NewLine;

            sqlCmd += lm.iwe(327316) + Environment.NewLine;

            sqlCmd += lm.iwe(326236) + Environment.NewLine;

            // The current language is written into the text as its integer enum value, not passed
            // as a parameter; a Langue value of 2 appends the digit 2 after this fragment.
            sqlCmd += lm.iwe(326187) + (int)Variables.Langue + Environment.NewLine;

            sqlCmd += lm.iwe(326626) + Environment.NewLine;

            sqlCmd += lm.iwe(327480) + Environment.NewLine;

            sqlCmd += lm.iwe(327415) + Environment.NewLine;

			sqlCmd += lm.iwe(325885) + Environment.NewLine;

            sqlCmd += lm.iwe(325684) + Environment.NewLine;

            sqlCmd += lm.iwe(327139);

            cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(326655), DbType.Int32, iIdDrawing);

            // GetSPTableEtDataAdapter fills table through the ref argument and returns the adapter
            // that Save will later use.
            adapterDbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);

            return new Drawing_Status_Evol_Table(table);
        }

        public static Drawing_Status_Evol_Table GetByComId(int comId)
        {
            var sqlCmd = string.Empty;
            DbCommand cmd = null;
            SP_DataTable table = null;

            sqlCmd += lm.iwe(295314);

            cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(295159), DbType.Int32, comId);

            adapterDbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);

            return new Drawing_Status_Evol_Table(table);
        }

        public static Drawing_Status_Evol_Table GetAll()
        {
			return new Drawing_Status_Evol_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(295119), ref adapterDbDataAdapter));
        }

        public static void Save(Drawing_Status_Evol_Table tblDrawingStatusEvolTable)
        {
            ConnexionManager.PlmMain.SaveTable(adapterDbDataAdapter, tblDrawingStatusEvolTable);
        }
    }
}
