using System;
using System.Data;
using System.Data.Common;
using NormeLin.Plm.AssemblyTool;

namespace NormeLin.Plm.Import.Bridador_AssemblyTool
{
    // Written here: the staging table of the assembly toolings did not come with the commit. 082's project import
    // (ProjectImportManagerBase) fills it with one assembly-weld tooling line per welded assembly and bulk-saves it; 053's
    // import comparison reads it by COM_NAM/ASS_NAM and saves it. Built as its sibling Bridador_PartTool (the table named
    // as the class, rows of the target table plus the import columns).

    /// <summary>
    /// Table of the assembly toolings of an import.
    /// </summary>
    public class Bridador_AssemblyTool_Table : Table<Bridador_AssemblyTool_Row>
    {
        public Bridador_AssemblyTool_Table(SP_DataTable dt) : base(dt)
        {
        }

        protected override void SetDescription()
        {
            nomTable = "Bridador_AssemblyTool";
            base.CreateColumn("BRIDADOR_ID", "COM_NAM", "ASS_NAM", "ASS_ID", "TOL_ID", "ATO_QTY", "ATO_QT1", "ATO_QT2", "BOO_ADD");
            sChampId = "";
        }

        protected override void GoFactorySave()
        {
            Bridador_AssemblyTool_Factory.Save(this);
        }
    }

    /// <summary>
    /// Factory of Bridador_AssemblyTool; one adapter, the one of the last load, as its siblings.
    /// </summary>
    public static class Bridador_AssemblyTool_Factory
    {
        private static DbDataAdapter goDaAdapter;

        /// <summary>
        /// An empty table (the columns only) to add the lines of an import to.
        /// </summary>
        public static Bridador_AssemblyTool_Table GetTblEmpty()
        {
            SP_DataTable dt = null;
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand("SELECT * FROM Bridador_AssemblyTool WHERE BRIDADOR_ID = 0" + Environment.NewLine);
            goDaAdapter = (DbDataAdapter)ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt, false, false);
            return new Bridador_AssemblyTool_Table(dt);
        }

        public static void Save(Bridador_AssemblyTool_Table tblAssemblyTool)
        {
            ConnexionManager.PlmMain.SaveTable(goDaAdapter, tblAssemblyTool);
        }
    }

    /// <summary>
    /// An assembly tooling line of an import: the assembly tooling columns plus the import id, project and assembly names.
    /// </summary>
    public class Bridador_AssemblyTool_Row : AssemblyTool_Row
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

        public object ASS_NAM
        {
            get { return this["ASS_NAM"]; }
            set { this["ASS_NAM"] = value; }
        }

        public object BOO_ADD
        {
            get { return this["BOO_ADD"]; }
            set { this["BOO_ADD"] = value; }
        }

        public Bridador_AssemblyTool_Row(DataRow dtRow) : base(dtRow) { }
        public Bridador_AssemblyTool_Row(DataTable dt) : base(dt) { }
    }
}
