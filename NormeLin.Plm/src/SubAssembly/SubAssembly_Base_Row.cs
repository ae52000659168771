
/*
 * Wraps one data row and exposes five of its columns as untyped properties, each reading and
 * writing its value through the base Row indexer by column name. The constructors wrap an existing
 * DataRow, start a row for a DataTable, or start one for a table and copy key values from another
 * row.
 */
namespace NormeLin.Plm.SubAssembly
{
    #region Using Directives

    using System.Data;

    #endregion Using Directives

    public class SubAssembly_Base_Row : Row
    {
        #region Properties
        public object PRE_ID 
	    { 
		    get { return this["PRE_ID"];}
		    set { this["PRE_ID"] = value;}
	    }
        public object PCE_ID 
	    { 
		    get { return this["PCE_ID"];}
		    set { this["PCE_ID"] = value;}
	    }
        public object PREASS_QTE 
	    { 
		    get { return this["PREASS_QTE"];}
		    set { this["PREASS_QTE"] = value;}
	    }
        public object PRE_PLANE 
	    { 
		    get { return this["PRE_PLANE"];}
		    set { this["PRE_PLANE"] = value;}
	    }

     
        public object PRE_ORD 
	    { 
		    get { return this["PRE_ORD"];}
		    set { this["PRE_ORD"] = value;}
	    }
        #endregion Properties
        #region Constructors
        public SubAssembly_Base_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public SubAssembly_Base_Row(DataTable dt) : base(dt)
        {
        }
        /// <summary>
        /// Copies only PRE_ID, PCE_ID and PREASS_QTE, each taken from the Original version of obj's
        /// row, so PRE_PLANE and PRE_ORD keep their starting values; a newly added obj row has no
        /// Original version, and these reads then throw.
        /// </summary>
        public SubAssembly_Base_Row(DataTable dt, SubAssembly_Base_Row obj) : base(dt)
        {
            PRE_ID = obj.DataRow["PRE_ID", DataRowVersion.Original];
            PCE_ID = obj.DataRow["PCE_ID", DataRowVersion.Original];
            PREASS_QTE = obj.DataRow["PREASS_QTE", DataRowVersion.Original];
        }
        #endregion Constructors
    }
}
