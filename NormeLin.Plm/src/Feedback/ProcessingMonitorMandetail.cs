/*
 * Exposes seven columns of a Row as object-typed properties that read and write through the base
 * indexer by column name, and supplies starting values for a new row.
 */
using System;

using NormeLin;
using NormeLin.Base;

using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;


namespace NormeLin.Plm.Feedback
{
    public class ProcessingMonitorManDetail_Row : Row
    {

        /// <summary>
        /// Each property passes straight through to this[name], so the stored value keeps whatever
        /// type was assigned and callers must cast on read.
        /// </summary>
        public object CHJ_ID { get { return this["CHJ_ID"]; } set { this["CHJ_ID"] = value; } }


        public object EMP_ID { get { return this["EMP_ID"]; } set { this["EMP_ID"] = value; } }


        public object PMP_DAT_STA { get { return this["PMP_DAT_STA"]; } set { this["PMP_DAT_STA"] = value; } }


        public object PMP_DAT_END { get { return this["PMP_DAT_END"]; } set { this["PMP_DAT_END"] = value; } }


        public object PMP_DUR { get { return this["PMP_DUR"]; } set { this["PMP_DUR"] = value; } }

        public object PMP_TYP { get { return this["PMP_TYP"]; } set { this["PMP_TYP"] = value; } }

        public object FBR_ID { get { return this["FBR_ID"]; } set { this["FBR_ID"] = value; } }

        public ProcessingMonitorManDetail_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }

        public ProcessingMonitorManDetail_Row(System.Data.DataTable dt) : base(dt)
        {

        }

        /// <summary>
        /// Writes more columns than the properties expose, including CURRENT_USER_ID,
        /// BRADAVAN_MUT_USR and BRADAVAN_MUT_DAT. The start time takes the local clock, while the
        /// end time and modification date get DateTime.MinValue, and PMP_DUR, PMP_LNG, EDIT_TYP and
        /// PMP_SEC get 0.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["CURRENT_USER_ID"] = CurrentUser.ID;
            this["BRADAVAN_MUT_USR"] = CurrentUser.ID;
            this["PMP_DAT_STA"] = DateTime.Now;
            this["PMP_DAT_END"] = DateTime.MinValue;
            this["PMP_DUR"] = 0;
            this["BRADAVAN_MUT_DAT"] = DateTime.MinValue;
            this["PMP_LNG"] = 0;

            // Stored as the enum member's name string, for example "Manual", not as its numeric
            // value.
            this["PMP_TYP"] = ProcessingCheckingProductionType.Manual.ToString();
            this["EDIT_TYP"] = 0;
            this["PMP_SEC"] = 0;
        }
    }
}
