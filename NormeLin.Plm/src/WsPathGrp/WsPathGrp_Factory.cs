/*
 * Assembles command text from StringTable fragments, runs it through ConnexionManager.PlmMain and
 * wraps the resulting data in WsPathGrp_Table, and writes such tables back with Save. GetByWsId
 * and GetByCpyId assign the shared static adapter da, and GetByGrpId and GetAll pass it by
 * reference. Save writes through whatever adapter da then holds, so a table should be saved only
 * after it was the last one loaded through this class.
 */
#region Using Directives

using NormeLin.Base;

#endregion


namespace NormeLin.Plm.WsPathGrp
{
    public static class WsPathGrp_Factory
    {
        /// <summary>
        /// Only returns the command text, with fragments separated by Environment.NewLine and the
        /// id appended as plain text at the end; id 12 ends the last line with "12". It runs
        /// nothing and leaves da untouched.
        /// </summary>
        public static string RequeteWsPathGrpForGrpId(int iIdGrp)
        {
            return StringTable.Get(143928) + System.Environment.NewLine +
                StringTable.Get(143921) + System.Environment.NewLine +
                StringTable.Get(143897) + System.Environment.NewLine +
                StringTable.Get(144864) + System.Environment.NewLine +
                StringTable.Get(144871) + System.Environment.NewLine +
                StringTable.Get(144887) + System.Environment.NewLine +
                StringTable.Get(144847) + iIdGrp;
        }

	    /// <summary>
	    /// Adapter shared by every loader in the class; whichever load ran last decides which table
	    /// Save writes through.
	    /// </summary>
	    static System.Data.Common.DbDataAdapter da;
	    public static WsPathGrp_Table GetByGrpId(int grpId)
	    {
		    var dataTable = ConnexionManager.PlmMain.GetSPById(StringTable.Get(144801), StringTable.Get(144827), grpId, ref da, "");
        return new WsPathGrp_Table(dataTable);
	    }
	    /// <summary>
	    /// A start id above 0 adds a fragment followed by that id, while 0 or a negative id adds a
	    /// different fragment instead. The end id is always appended, so start 0 and end 7 give the
	    /// alternate line and then a line ending in 7.
	    /// </summary>
	    public static WsPathGrp_Table GetByWsId(int startWorkstationId, int endWorkstationId)
	    {
		    var sCmd = "";
		    System.Data.Common.DbCommand dbCmd;
		    SP_DataTable dtSqlVectocar = null;
		    sCmd += StringTable.Get(144783) + System.Environment.NewLine;
		    sCmd += StringTable.Get(146387) + System.Environment.NewLine;
		    sCmd += StringTable.Get(144714) + System.Environment.NewLine;
		    sCmd += StringTable.Get(144818) + System.Environment.NewLine;
		    sCmd += StringTable.Get(144705) + System.Environment.NewLine;
		    sCmd += StringTable.Get(144792) + System.Environment.NewLine;
		    if (startWorkstationId > 0)
		    {
			    sCmd += StringTable.Get(146341) + startWorkstationId + System.Environment.NewLine;
		    }
		    else
		    {
			    sCmd += StringTable.Get(144750) + System.Environment.NewLine;
		    }
		    sCmd += StringTable.Get(146999) + System.Environment.NewLine;
		    sCmd += StringTable.Get(146957) + endWorkstationId + System.Environment.NewLine;
		    dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
		    da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dtSqlVectocar);
		    return new WsPathGrp_Table(dtSqlVectocar);
	    }
	    /// <summary>
	    /// Unlike GetByWsId, cpyId is bound as an Int32 command parameter instead of being pasted
	    /// into the text. When withoutAutoEnd is true, two more fragments are appended.
	    /// </summary>
	    public static WsPathGrp_Table GetByCpyId(int cpyId, bool withoutAutoEnd = false)
	    {
		    System.Data.Common.DbCommand dbCmd;
		    var sCmd = "";
		    sCmd += StringTable.Get(146965) + System.Environment.NewLine;
		    sCmd += StringTable.Get(180593) + System.Environment.NewLine;
		    sCmd += StringTable.Get(180547) + System.Environment.NewLine;
		    sCmd += StringTable.Get(180585) + System.Environment.NewLine;
		    sCmd += StringTable.Get(180718) + System.Environment.NewLine;
		    sCmd += StringTable.Get(180671) + System.Environment.NewLine;
		    sCmd += StringTable.Get(180601) + System.Environment.NewLine;
		    sCmd += StringTable.Get(180692) + System.Environment.NewLine;
		    if (withoutAutoEnd)
		    {
			    sCmd += StringTable.Get(180570) + System.Environment.NewLine;
			    sCmd += StringTable.Get(180560) + System.Environment.NewLine;
		    }
		    SP_DataTable dt = null;
		    dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
		    ConnexionManager.PlmMain.AddParameter(dbCmd, StringTable.Get(180519), System.Data.DbType.Int32, cpyId);
		    da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);
		    return new WsPathGrp_Table(dt);
	    }

	    public static WsPathGrp_Table GetAll()
        {
            return new WsPathGrp_Table(ConnexionManager.PlmMain.GetSPAll(StringTable.Get(180495), ref da));
        }

        /// <summary>
        /// Uses the adapter from the most recent load, not one tied to tblWsPathGrp.
        /// </summary>
        public static void Save(WsPathGrp_Table tblWsPathGrp)
        {
            ConnexionManager.PlmMain.SaveTable(da, tblWsPathGrp);
        }
    }
}
