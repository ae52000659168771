/*
 * Maps the FABDET_MONITOR table to a typed table of Fabdet_Monitor_Row and adjusts the SQL that
 * the base Table class builds for it. SetDescription declares the columns and the LMM_ID key,
 * GoFactorySave hands saving to Fabdet_Monitor_Factory, and each of the three Build…Command
 * overrides takes the base command and adds a statement before or after its text, but only when
 * the wrapped row is a Fabdet_Monitor_Row.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.Fabdet_Monitor
{
    public class Fabdet_Monitor_Table : Table<Fabdet_Monitor_Row>
    {
        #region Fields
        /// <summary>
        /// The column-name constants are used both in the column description and in the SQL text,
        /// while LMM_DAT has no constant and appears as a literal in SetDescription and in the
        /// insert read-back.
        /// </summary>
        public const string Name = "FABDET_MONITOR";
        public const string LMM_ID = "LMM_ID";
        public const string LMF_ID = "LMF_ID";
        public const string WS_ID = "WS_ID";
        public const string LMM_QTY = "LMM_QTY";
        public const string LMM_TYP = "LMM_TYP";
        public const string LMM_DAT_START = "LMM_DAT_START";
        public const string LMM_DAT_END = "LMM_DAT_END";
        public const string LMM_DUR = "LMM_DUR";

        #endregion


        #region Constructors

        public Fabdet_Monitor_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public Fabdet_Monitor_Table()
            : base()
        {
        }

        #endregion

        #region Table methods

        protected override void SetDescription()
        {
            this.nomTable = Fabdet_Monitor_Table.Name;
            // LMM_ID and LMF_ID are created as standard columns and the rest as plain columns;
            // LMM_ID alone is both the key and the id field.
            this.CreateStandardColumn(new string[] { LMM_ID, LMF_ID });
            this.CreateColumn(new string[] 
            { 
                WS_ID,
                "LMM_DAT",
                LMM_QTY,
                LMM_TYP,
                LMM_DAT_START,
                LMM_DAT_END,
                LMM_DUR
            });
            this.CreateKey(new string[] { LMM_ID });
            this.sChampId = LMM_ID;
        }

        protected override void GoFactorySave()
        {
            Fabdet_Monitor_Factory.Save(this);
        }

        #endregion
        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            DbCommand dcm = base.BuildDeleteCommand(row);
            if (row.Row is Fabdet_Monitor_Row)
            {
                // This DELETE is placed ahead of the base command text and removes the row only
                // while LMF_ID is null or 0; it relies on an @LMM_ID parameter being bound on the
                // command.
                string sRequest = "DELETE MONITORING.FABDET_MONITOR WHERE LMM_ID = @LMM_ID AND (LMF_ID IS NULL OR LMF_ID = 0)" + Environment.NewLine;
                dcm.CommandText = sRequest + dcm.CommandText;
            }
            return dcm;
        }

        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            DbCommand dcm = base.BuildInsertCommand(row);

            if (row.Row is Fabdet_Monitor_Row)
            {
                string insertField = dcm.CommandText;
                // After the base insert text, this SELECT reads back the stored column values for
                // the same LMM_ID, so the command also returns the row's values as a result set.
                insertField = insertField + "SELECT WS_ID, LMM_DAT, LMM_QTY, LMM_TYP, LMM_DAT_START, LMM_DAT_END, LMM_DUR, LMF_ID FROM MONITORING.FABDET_MONITOR WHERE LMM_ID = @LMM_ID" + Environment.NewLine;
                dcm.CommandText = insertField;
            }
            return dcm;
        }

        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            DbCommand dcm = base.BuildUpdateCommand(row);

            if (row.Row is Fabdet_Monitor_Row)
            {
                // The extra UPDATE is added only when LMF_ID is among the changed fields; it then
                // writes LMM_QTY and LMM_TYP again for the same LMM_ID after the base update has
                // run.
                if (this.IsFieldUpdate((DataRow)row, Fabdet_Monitor_Table.LMF_ID))
                {
                    string sRequest = dcm.CommandText;
                    sRequest = sRequest + "UPDATE MONITORING.FABDET_MONITOR SET " + Fabdet_Monitor_Table.LMM_QTY + " = @" + Fabdet_Monitor_Table.LMM_QTY + " , " + Fabdet_Monitor_Table.LMM_TYP + " = @" + Fabdet_Monitor_Table.LMM_TYP + " WHERE " + Fabdet_Monitor_Table.LMM_ID + " = @" + Fabdet_Monitor_Table.LMM_ID + Environment.NewLine;
                    dcm.CommandText = sRequest;
                }
            }
            return dcm;
        }
    }
}
