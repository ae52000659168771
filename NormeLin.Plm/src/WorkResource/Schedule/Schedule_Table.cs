/*
 * Describes the Schedule table (name, SCD_ID key, column lists) for the generic Table base, sends
 * saving to Schedule_Factory.Save, and adds rows with a length-limited name through AddNew;
 * GetScheduleByCompanyQry only builds SQL text.
 */
using System;
using System.Dynamic;

namespace NormeLin.Plm.WorkResource.Schedule
{
    public class Schedule_Table : Table<Schedule_Row>
    {
        #region Constructor

        /// <summary>
        /// Constructeur de la classe Schedule
        /// </summary>
        /// <param name="dt">Une table project drive</param>
		public Schedule_Table(SP_DataTable dt) : base(dt) { }


        public Schedule_Table() : base() { }
        #endregion

        #region Constants

        /// <summary>
        /// Maximum length of SCD_NAM; AddNew cuts longer names to this size.
        /// </summary>
        public int SCD_NAM_LENGTH { get { return 31; } }

        #endregion

        #region Methods
        protected override void SetDescription()
        {
            // table Schedule
            this.nomTable = "schedule";

            this.CreateKey(new string[] { "SCD_ID" });
            this.sChampId = "SCD_ID";

            this.CreateColumn(new string[] { "SCD_ID", "SCD_NAM", "CPY_ID" });

            this.CreateStandardColumn(new string[] { "SCD_NAM_LENGTH", "SHIFT", "STD_LAST_INS", "STD_LAST_UPD" });

        }

        protected override void GoFactorySave()
        {
            Schedule_Factory.Save(this);
        }


        /// <summary>
        /// Creates a row on the underlying DataTable, stores the trimmed name and the company id,
        /// then registers it with NewRow; a name 40 characters long after trimming keeps only its
        /// first 31, and a null name skips the length check but then throws at Trim.
        /// </summary>
        public Schedule_Row AddNew(int cpyId, string nom)
        {
            Schedule_Row returnValue = new Schedule_Row((System.Data.DataTable)base.GetTable());
            if (nom != null && nom.Trim().Length > SCD_NAM_LENGTH)
            {
                nom = nom.Trim().Substring(0, SCD_NAM_LENGTH);
            }
            returnValue.SCD_NAM = nom.Trim();
            returnValue.CPY_ID = cpyId;
            this.NewRow(returnValue);

            return returnValue;
        }

        #endregion

        #region Querys
        public static string GetScheduleByCompanyQry(int cpyId)
        {
            // The LEFT JOIN keeps schedules that have no matching Company, with null company
            // columns; the id is formatted into the text.
            return "SELECT S.SCD_ID, S.SCD_NAM, Company.CPY_ID, Company.CPY_LIBELLE " + System.Environment.NewLine +
                    " FROM Schedule AS [S] LEFT JOIN Company ON S.CPY_ID = Company.CPY_ID " + System.Environment.NewLine +
                    String.Format(" WHERE S.CPY_ID = {0} ", cpyId) + System.Environment.NewLine;
        }

        #endregion
    }
}
