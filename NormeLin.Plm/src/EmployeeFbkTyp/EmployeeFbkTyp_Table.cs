/*
 * Describes the employee/feedback-type table to the base table class: its name, its columns, and a
 * key made of EMP_ID, FDB_TYP_ID and SCD_ID. GoFactorySave routes saves through
 * EmployeeFbkTyp_Factory. CanDeleteRows is the flag that rows consult through CanDeleteObject.
 */
namespace NormeLin.Plm.EmployeeFbkTyp
{  
    public class EmployeeFbkTyp_Table : Table<EmployeeFbkTyp_Row>
    {
        public static class Description
        {
            public const string Name = "EMPLOYEE_FBK_TYP";

            public static class Fields
            {
                public const string EMP_ID = "EMP_ID";
                public const string FDB_TYP_ID = "FDB_TYP_ID";
                public const string SCD_ID = "SCD_ID";
                public const string EFB_DATE = "EFB_DATE";
                public const string EFB_DUR = "EFB_DUR";
            }
        }


        /// <summary>
        /// False by default, so rows report that they cannot be deleted until a caller enables it.
        /// </summary>
        private bool _CanDeleteRows;
        private bool _AllowSavingIfError = true;   

        public bool CanDeleteRows { get => _CanDeleteRows; set => _CanDeleteRows = value; }



        public bool AllowSavingIfError
        {
            get => _AllowSavingIfError;
            set => _AllowSavingIfError = value;
        }

        #region Constructeurs
        public EmployeeFbkTyp_Table(SP_DataTable dt)
            : base(dt) { }

        public EmployeeFbkTyp_Table() { }
        #endregion Constructeurs

        /// <summary>
        /// SCD_ID is part of the three-column key, even though only EMP_ID and FDB_TYP_ID are
        /// created as plain columns.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;

            base.CreateColumn("EMP_ID", "FDB_TYP_ID");
            base.CreateKey("EMP_ID", "FDB_TYP_ID", "SCD_ID");
            base.CreateStandardColumn("EFB_DATE", "EFB_DUR", "STD_USR", "STD_UDATE");
        }



        /// <summary>
        /// Uses the factory's shared adapter, so the table should come from that factory's most
        /// recent load.
        /// </summary>
        protected override void GoFactorySave()
        {
            EmployeeFbkTyp_Factory.Save(this);
        }
    }
}
