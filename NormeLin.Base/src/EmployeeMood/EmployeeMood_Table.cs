/*
 * Describes the EMPLOYEE_MOOD table to its Table base: one data column, a two-part key and the
 * standard columns, with saving routed to EmployeeMood_Factory.Save.
 */
using NormeLin;

namespace NormeLin.Base.EmployeeMood 
{
	public class EmployeeMood_Table : Table<EmployeeMood_Row>
	{ 
        public class Description 
        {
            public const string Name = "EMPLOYEE_MOOD";

            public Description()
            {
            }

	        #region Nested type
	        /// <summary>
	        /// EMP_ID, EMD_DAT and EMD_MOOD match the names passed to CreateColumn and CreateKey in
	        /// SetDescription, so a rename must change both places.
	        /// </summary>
	        public static class Fields
	        {                
                public const string EMP_ID = "EMP_ID";
                public const string EMD_DAT = "EMD_DAT";
                public const string EMD_MOOD = "EMD_MOOD";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
	        #endregion
        }

        protected override void SetDescription()
        {
            this.nomTable = "EMPLOYEE_MOOD";

            this.CreateColumn(new string[] 
			{ 
				"EMD_MOOD"
			});

            this.sChampId = "";

            // The key is the pair of employee and date rather than a single field.
            this.CreateKey(new string[] { "EMP_ID", "EMD_DAT" });

            this.CreateAllStandardColumn();
		}

        protected override void GoFactorySave()
        {
		    // The table itself is handed to the factory, with null as the second argument.
		    EmployeeMood_Factory.Save (this, null);
	    }
        
        public EmployeeMood_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public EmployeeMood_Table()
        {
        }

    }
}
