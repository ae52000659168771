/*
 * Reads, saves and deletes rows of dbo.PTT_PROCESSINGTT, each holding a PTT_START and a PTT_END
 * value under the composite key PCS_ID plus PTT_ORD. ProcessingTtsTime_Table describes the columns
 * and hands saving to ProcessingTtsTime_Factory.Save, while ProcessingTtsTime_Row exposes each
 * column as an untyped object through the base indexer. The factory keeps one static data adapter,
 * which GetAll and GetByPcsID set and Save writes through. A table should therefore be saved after
 * the load that produced it and before any other load replaces the adapter. The two delete methods
 * build parameterized commands and return them without running them, leaving execution to the
 * caller.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.ProcessingTtsTime
{
    public class ProcessingTtsTime_Table : Table<ProcessingTtsTime_Row>
    {
        /// <summary>
        /// Full table name used when loading all rows; the hand-written queries below name
        /// PTT_PROCESSINGTT without the dbo schema.
        /// </summary>
        public static string Name = "dbo.PTT_PROCESSINGTT";
        /// <summary>
        /// These column names serve both the table description and the row properties' indexer
        /// lookups, so changing one affects both.
        /// </summary>
        public static string PCS_ID = "PCS_ID";
        public static string PTT_ORD = "PTT_ORD";
        public static string PTT_START = "PTT_START";
        public static string PTT_END = "PTT_END";

        public ProcessingTtsTime_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public ProcessingTtsTime_Table() { }


        protected override void SetDescription()
        {
            nomTable = Name;
            // A row is identified by PCS_ID together with PTT_ORD, so one PCS_ID can own several
            // rows told apart by their order value.
            CreateKey(new string[] { PCS_ID, PTT_ORD });
            sChampId = "";

            CreateColumn(new string[] {
                PTT_START,
                PTT_END
            });

            CreateStandardColumn(new string[] {
                "ToD"
            });
        }

        protected override void GoFactorySave()
        {
            // Saving goes through the factory so that the static adapter filled by the last load
            // is the one used.
            ProcessingTtsTime_Factory.Save(this);
        }
    }


    public class ProcessingTtsTime_Factory
    {
        /// <summary>
        /// Shared by every table instance: each GetAll or GetByPcsID call overwrites it and Save
        /// reads it.
        /// </summary>
        static DbDataAdapter _da;

        public static ProcessingTtsTime_Table GetAll()
        {
            // GetSPAll fills the adapter through ref, so this call also replaces the adapter Save
            // will use next.
            return new ProcessingTtsTime_Table(ConnexionManager.PlmMain.GetSPAll(ProcessingTtsTime_Table.Name, ref _da));
        }

        public static ProcessingTtsTime_Table GetByPcsID(int pcsId)
        {
            string sql = "";
            sql += "Select *" + Environment.NewLine;
            sql += "From PTT_PROCESSINGTT" + Environment.NewLine;
            sql += "Where PCS_ID = @PcsID" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            // The id is bound as an Int32 parameter instead of being concatenated into the SQL
            // text.
            ConnexionManager.PlmMain.AddParameter(cmd, "@PcsID", DbType.Int32, pcsId);

            ProcessingTtsTime_Table tblPTT;
            SP_DataTable spdt = null;
            // spdt is filled through ref, and the returned adapter becomes the one Save uses for
            // the next save.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spdt);
            tblPTT = new ProcessingTtsTime_Table(spdt);
            return tblPTT;
        }

        /// <summary>
        /// Builds, but does not run, a delete of every row for the given PCS_ID; the caller
        /// executes the returned command.
        /// </summary>
        public static DbCommand ClearForPcsId(int pcsId)
        {
            string sqlDelete = "DELETE" + Environment.NewLine;
            sqlDelete += "From PTT_PROCESSINGTT" + Environment.NewLine;
            sqlDelete += "Where PCS_ID = @PcsID" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlDelete);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PcsID", DbType.Int32, pcsId);
            return cmd;
        }

        /// <summary>
        /// Verify if datas to archiving exists ...
        /// </summary>
        public static bool HaveDataForMef(int mefId)
        {
            string sql = @"
select pm.MEF_ID from PTT_PROCESSINGTT pc
inner join PCS_PRODUCTCUTTING pm on pc.PCS_ID=pm.PCS_ID
WHERE     (pm.MEF_ID = @MefID)";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MefID", DbType.Int32, mefId);
            // The scalar is the MEF_ID of the first joined row, so any PTT row linked to this
            // MEF_ID gives a value and true, while no match gives no value and false.
            return (!ConnexionManager.PlmMain.ExecDbCommandScalar(cmd, false).IsNullOrDbNull());
        }

        /// <summary>
        /// Builds a delete of every PTT row whose PCS_ID is reached from the given MEF_ID through
        /// composition, component, piece and piece cutting; the command is returned without being
        /// run.
        /// </summary>
        public static DbCommand GetCommandDeleteProcessingTTSTimeForMEF(int mefId)
        {
            string sqlDelete = "DELETE FROM PTT_PROCESSINGTT " + Environment.NewLine;
            sqlDelete += "    WHERE        (PCS_ID IN" + Environment.NewLine;
            sqlDelete += "                              (SELECT     Distinct PCS_ProductCutting_1.PCS_ID" + Environment.NewLine;
            sqlDelete += "                               FROM          MEF_MECANOPROJECT INNER JOIN" + Environment.NewLine;
            sqlDelete += "                                                      CPR_COMPOSITION ON MEF_MECANOPROJECT.CPR_ID = CPR_COMPOSITION.CPR_ID INNER JOIN" + Environment.NewLine;
            sqlDelete += "                                                      CPS_COMPOSANT ON CPR_COMPOSITION.CPS_ID = CPS_COMPOSANT.CPS_ID INNER JOIN" + Environment.NewLine;
            sqlDelete += "                                                      PCE_PIECE ON CPS_COMPOSANT.CPS_ID = PCE_PIECE.CPS_ID INNER JOIN" + Environment.NewLine;
            sqlDelete += "                                                      PCE_PceCutting ON PCE_PIECE.PCE_ID = PCE_PceCutting.PCE_ID INNER JOIN" + Environment.NewLine;
            sqlDelete += "                                                      PCS_ProductCutting AS PCS_ProductCutting_1 ON PCE_PceCutting.PCS_ID = PCS_ProductCutting_1.PCS_ID INNER JOIN" + Environment.NewLine;
            sqlDelete += "                                                      PTT_PROCESSINGTT ON PCS_ProductCutting_1.PCS_ID = PTT_PROCESSINGTT.PCS_ID Where MEF_MECANOPROJECT.MEF_ID=@MEFID))";
            DbCommand cmdDeleteProcessingTTs = ConnexionManager.PlmMain.GetCommand(sqlDelete);
            ConnexionManager.PlmMain.AddParameter(cmdDeleteProcessingTTs, "@MEFID", DbType.Int32, mefId);
            return cmdDeleteProcessingTTs;
        }

        public static void Save(ProcessingTtsTime_Table tblPTT)
        {
            // SaveTable writes the table's changes through _da, which must still be the adapter
            // from the load of this same table.
            ConnexionManager.PlmMain.SaveTable(_da, tblPTT);
        }
    }


    public class ProcessingTtsTime_Row : Row
    {
        /// <summary>
        /// Getters and setters go straight through the base indexer by column name, so values are
        /// typed object and callers convert them.
        /// </summary>
        public object PCS_ID
        {
            get { return this[ProcessingTtsTime_Table.PCS_ID]; }
            set { this[ProcessingTtsTime_Table.PCS_ID] = value; }
        }

        public object PTT_ORD
        {
            get { return this[ProcessingTtsTime_Table.PTT_ORD]; }
            set { this[ProcessingTtsTime_Table.PTT_ORD] = value; }
        }


        public object PTT_START
        {
            get { return this[ProcessingTtsTime_Table.PTT_START]; }
            set { this[ProcessingTtsTime_Table.PTT_START] = value; }
        }

        public object PTT_END
        {
            get { return this[ProcessingTtsTime_Table.PTT_END]; }
            set { this[ProcessingTtsTime_Table.PTT_END] = value; }
        }

        public ProcessingTtsTime_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public ProcessingTtsTime_Row(DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// No default values are applied to new rows.
        /// </summary>
        public override void SetDefaultValue()
        {

        }
    }

}
