/*
 * Typed table of WsPathGrp_Row that declares its name, columns and two-column key to the base
 * Table in SetDescription, and sends saves to WsPathGrp_Factory.Save.
 */
#region Using Directives

using NormeLin.Base;

#endregion


namespace NormeLin.Plm.WsPathGrp
{
    public class WsPathGrp_Table : Table<WsPathGrp_Row>
    {
        /// <summary>Column names that the workstation path view reads.</summary>
        public static class Col
        {
            public const string WSP_ID_COL = "WSP_ID";
            public const string WSG_USI_COL = "WSG_USI";
        }


        #region SPACE Constructors
        public WsPathGrp_Table(SP_DataTable dt)
            : base(dt)
        {
	    // sChampId is set empty in both constructors and in SetDescription, and rows are keyed
	    // instead by the two columns passed to CreateKey.
	    sChampId = "";
        }

        public WsPathGrp_Table()
        {
	    sChampId = "";
        }
        #endregion

	protected override void SetDescription()
	{
	    nomTable = StringTable.Get(144084);

	    #region Clé primaire, Champ auto-incrémenté

	    sChampId = "";

	    #endregion

	    #region Columns

	    base.CreateColumn(new string[] { StringTable.Get(143974), StringTable.Get(143998)});

	    #endregion

	    #region DefaultView

	    base.CreateKey(new string[] { StringTable.Get(144014), StringTable.Get(144005) });

	    #endregion

	    #region Columns

	    base.CreateStandardColumn(new string[] { 
		StringTable.Get(144028), StringTable.Get(144017), StringTable.Get(144022), StringTable.Get(143982)});

	    #endregion
	}

        /// <summary>
        /// Goes through the factory's shared adapter, so saving works against whichever query that
        /// class ran last.
        /// </summary>
        protected override void GoFactorySave()
        {
            WsPathGrp_Factory.Save(this);
        }
    }
}
