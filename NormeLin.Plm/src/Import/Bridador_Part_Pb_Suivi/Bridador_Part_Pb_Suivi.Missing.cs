using System;
using System.Data;
using System.Data.Common;
using NormeLin.Plm.Import.Bridador_Part;
using NormeLin.Plm.PartPbSuivi;

namespace NormeLin.Plm.Import.Bridador_Part_Pb_Suivi
{
    // Written here: the staging table of the part problems found at import did not come with the commit. 082's project
    // import (ProjectImportManagerBase.CheckPartProblems) builds it empty, adds one line per problem of an imported part
    // (import problem codes 1001-1013, the PBS_TYP >= 1000 range that PartPbManager reads as import errors) and bulk-saves
    // it. Built as its siblings Bridador_* (the staging lines name the project and part, plus the import id) over the
    // columns of PART_PB_SUIVI.

    /// <summary>
    /// Table of the part problems of an import.
    /// </summary>
    public class Bridador_Part_Pb_Suivi_Table : Table<Bridador_Part_Pb_Suivi_Row>
    {
        public Bridador_Part_Pb_Suivi_Table(SP_DataTable dt) : base(dt)
        {
        }

        protected override void SetDescription()
        {
            nomTable = "BRIDADOR_PART_PB_SUIVI";
            base.CreateColumn("BRIDADOR_ID", "COM_NAM", "PCE_NAM", PartPbSuivi_Table.KEY_PCE_ID, PartPbSuivi_Table.KEY_PBS_TYP);
            sChampId = "";
        }

        protected override void GoFactorySave()
        {
            Bridador_Part_Pb_Suivi_Factory.Save(this);
        }

        /// <summary>
        /// Adds a problem line of the given type for an imported part (its import id, project, name and id, when it has one).
        /// </summary>
        public Bridador_Part_Pb_Suivi_Row AddError(Bridador_Part_Row part, int errorType)
        {
            Bridador_Part_Pb_Suivi_Row row = new Bridador_Part_Pb_Suivi_Row(GetTable());
            row.BRIDADOR_ID = part.BRIDADOR_ID;
            row.COM_NAM = part.COM_NAM;
            row.PCE_NAM = part.PCE_NAM;
            row.PCE_ID = part.PCE_ID ?? DBNull.Value;
            row.PBS_TYP = errorType;
            NewRow(row);
            return row;
        }
    }

    /// <summary>
    /// Factory of Bridador_Part_Pb_Suivi; one adapter, the one of the last load, as its siblings.
    /// </summary>
    public static class Bridador_Part_Pb_Suivi_Factory
    {
        private static DbDataAdapter goDaAdapter;

        /// <summary>
        /// An empty table (the columns only) to add the problems of an import to.
        /// </summary>
        public static Bridador_Part_Pb_Suivi_Table GetEmptyTable()
        {
            SP_DataTable dt = null;
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand("SELECT * FROM BRIDADOR_PART_PB_SUIVI WHERE BRIDADOR_ID = 0" + Environment.NewLine);
            goDaAdapter = (DbDataAdapter)ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt, false, false);
            return new Bridador_Part_Pb_Suivi_Table(dt);
        }

        public static void Save(Bridador_Part_Pb_Suivi_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(goDaAdapter, table);
        }
    }

    /// <summary>
    /// A problem line of an import: the import id, project and part names, the part id and the problem type.
    /// </summary>
    public class Bridador_Part_Pb_Suivi_Row : Row
    {
        public object BRIDADOR_ID
        {
            get { return this["BRIDADOR_ID"]; }
            set { this["BRIDADOR_ID"] = value; }
        }

        public object COM_NAM
        {
            get { return this["COM_NAM"]; }
            set { this["COM_NAM"] = value; }
        }

        public object PCE_NAM
        {
            get { return this["PCE_NAM"]; }
            set { this["PCE_NAM"] = value; }
        }

        public object PCE_ID
        {
            get { return this[PartPbSuivi_Table.KEY_PCE_ID]; }
            set { this[PartPbSuivi_Table.KEY_PCE_ID] = value; }
        }

        public object PBS_TYP
        {
            get { return this[PartPbSuivi_Table.KEY_PBS_TYP]; }
            set { this[PartPbSuivi_Table.KEY_PBS_TYP] = value; }
        }

        public Bridador_Part_Pb_Suivi_Row(DataRow dtRow) : base(dtRow) { }
        public Bridador_Part_Pb_Suivi_Row(DataTable dt) : base(dt) { }
    }
}
