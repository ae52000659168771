/*
 * Holds a set of operation rows and answers questions about them: whether any row has its input
 * done, whether every such row carries a COM_ID or WS_ID, and the summed duration of validated
 * operations. SetDescription builds the column layout around the OPERATION name and the OPE_ID
 * key. OnAddingNew creates and fills in defaults for each row added through binding. Saving goes
 * through GoFactorySave to Operation_Factory, and OnBeforeSave runs first to log rows that have a
 * COM_NAM but no COM_ID. The nested Description class supplies the table and column names used
 * throughout.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Operation;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace NormeLin.Base.Operation
{
    public partial class Operation_Table : Table<Operation_Row>
    {
        #region Methods

        /// <summary>
        /// True only when at least one row has INPUT_DONE set; an empty table gives false.
        /// </summary>
        public bool HasInputDone()
        {
            if (this.Count > 0)
            {
                return this.Any(op => op.INPUT_DONE);
            }

            return false;
        }

        /// <summary>
        /// Returns false as soon as a row with INPUT_DONE has both editCOM_ID and editWS_ID at zero
        /// or below. An empty table, or one with no done rows, gives true. For example, a done row
        /// with editCOM_ID 0 and editWS_ID 5 passes, while 0 and 0 fails.
        /// </summary>
        public bool AllInputDoneHasProjectOrWs()
        {
            if (this.Count > 0)
            {
                foreach (Operation_Row op in this)
                {
                    if (op.INPUT_DONE)
                    {
                        if (op.editCOM_ID.ToInt32() <= 0 && op.editWS_ID.ToInt32() <= 0)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        protected override void SetDescription()
        {
            nomTable = Operation_Table.Description.NAME;
            // OPE_ID becomes the id column and is not in the CreateColumn list; CreateKey runs
            // after this assignment and after the other columns are created.
            sChampId = Operation_Table.Description.Fields.OPE_ID;

            base.CreateColumn(
                Description.Fields.OTY_ID
                , Description.Fields.COM_ID
                , Description.Fields.COM_NAM
                , Description.Fields.EMP_ID
                , Description.Fields.EMP_NAME
                , Description.Fields.WS_ID
                , Description.Fields.WS_NAM
                , Description.Fields.OPE_DUR
                , Description.Fields.OPE_DAT_END
                , Description.Fields.OPE_DAT_STA
                , Description.Fields.OPE_VAL
                , Description.Fields.TBH_ID
                , Description.Fields.FAS_ID
                , Description.Fields.FAS_NAM
                , Description.Fields.JOB_ID
                , Description.Fields.JOB_NAM
                , Description.Fields.DWG_ID
                , Description.Fields.DWG_NAM);
            base.CreateKey();
            base.CreateAllStandardColumn();
            base.SetHistoColumn(Description.BradavanHistoColumns);
        }

        protected override void GoFactorySave()
        {
            Operation_Factory.Save(this);
        }

        protected override void OnBeforeSave()
        {
            base.OnBeforeSave();

            // This loop only logs, and nothing here stops the save: a row whose COM_NAM is set
            // while COM_ID is null or DBNull gets an error entry built from its EMP_ID and
            // OPE_DAT_END.
            for (int i = 0; i < this.Count; i++)
            {
                Operation_Row opRow = this[i];

                // State is tested before COM_NAM is read, so fields are only read from rows that
                // are not deleted.
                if (opRow.State != DataRowState.Deleted &&
                  opRow.COM_NAM != null)
                {
                    if (opRow.COM_NAM != System.DBNull.Value && (opRow.COM_ID == null || opRow.COM_ID == System.DBNull.Value))
                    {
                        Log.WriteLog(LogEventType.Error, ed.azm(467355) + opRow.EMP_ID + ed.azm(467323) + opRow.OPE_DAT_END?.ToString());
                    }
                }
            }
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            Operation_Row tr = new Operation_Row(base.GetTable());
            base.OnAddingNew(e);
            // The row built against the underlying table replaces whatever base.OnAddingNew placed
            // in e.NewObject, and its defaults are set before NewRow registers it, so it enters
            // the table already filled.
            e.NewObject = tr;
            tr.SetDefaultValue();
            NewRow(tr);
        }

        #endregion Methods

        #region Constructors

        public Operation_Table(SP_DataTable dt)
                    : base(dt)
        {
        }

        public Operation_Table()
            : base()
        { }

        #endregion Constructors

        /// <summary>
        /// Sums OPE_DUR as integers over rows where both OPE_VAL and OPE_DUR are above zero. Rows
        /// (VAL 1, DUR 30), (VAL 0, DUR 20) and (VAL 1, DUR 0) give 30, and an empty table gives 0.
        /// </summary>
        public double GetTotalOperationTime()
        {
            return this.Where(opeRow => opeRow.OPE_VAL.ToInt32() > 0 && opeRow.OPE_DUR.ToInt32() > 0)
                        .Sum(opeRow => opeRow.OPE_DUR.ToInt32());
        }

        public static class Description
        {
            #region Fields

            /// <summary>
            /// Table name assigned to nomTable in SetDescription.
            /// </summary>
            public const string NAME = "OPERATION";
            /// <summary>
            /// Column list handed to SetHistoColumn at the end of SetDescription.
            /// </summary>
            public static string[] BradavanHistoColumns = { ed.azm(467292) };

            #endregion Fields

            #region Classes

            public static class Fields
            {
                #region Fields

                public const string OPE_ID = "OPE_ID";
                public const string OTY_ID = "OTY_ID";
                public const string COM_ID = "COM_ID";
                public const string COM_NAM = "COM_NAM";
                public const string EMP_ID = "EMP_ID";
                public const string EMP_NAME = "EMP_NAME";
                public const string WS_ID = "WS_ID";
                public const string WS_NAM = "WS_NAM";
                public const string OPE_DUR = "OPE_DUR";
                public const string OPE_DAT_END = "OPE_DAT_END";
                public const string OPE_DAT_STA = "OPE_DAT_STA";
                public const string OPE_VAL = "OPE_VAL";
                public const string TBH_ID = "TBH_ID";
                public const string FAS_ID = "FAS_ID";
                public const string FAS_NAM = "FAS_NAM";
                public const string JOB_ID = "JOB_ID";
                public const string JOB_NAM = "JOB_NAM";
                public const string DWG_ID = "DWG_ID";
                public const string DWG_NAM = "DWG_NAM";
                #endregion Fields
            }

            #endregion Classes
        }
    }
}
