/*
 * Builds SQL text for fabdet-related reads, runs it through ConnexionManager.PlmMain and hands
 * back the rows, either as a plain DataTable for the export queries or wrapped in a Fabdet_Table.
 * The request methods that wrap their result also store the data adapter from the call in the
 * class's static dataAdapter field, so each new call replaces the adapter kept by the one before.
 * Some queries bind their ids as command parameters, while others put int ids or table and column
 * names straight into the text. The text for GetByMefIdForFormFabJob and GetByMefId(int) comes
 * from RequestGetByMefId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Fabdet
{
    public static partial class Fabdet_Factory
    {
        #region Specific Request
        /// <summary>
        /// On V7 the query is different from V6.5
        /// </summary>
        public static DataTable GetFabDetInfoForDalsanixMefExport(int mefId)
        {
            // Zero and negative ids are rejected before any SQL is built; the exception carries no
            // parameter name.
            if (mefId <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            // Each line of the batch ends in Environment.NewLine, which the "--" comments inside
            // the SQL need: without the break they would run on and comment out the clauses after
            // them.
            string request = string.Empty;

            #region StePlan V7
            // The two variables are filled by the top 1 select below and then filter the main
            // select, so they must be declared first in the same batch.
            request += "DECLARE @StpId int;" + Environment.NewLine;
            request += "DECLARE @StmId int;" + Environment.NewLine;
            request += "	" + Environment.NewLine;
            request += "	" + Environment.NewLine;
            request += "SET NOCOUNT ON;" + Environment.NewLine;
            // Takes one lmfpielst row of the mef whose stsftype row has fam 7; with no order by,
            // which row wins among several is not fixed. If none matches, both variables stay NULL
            // and the main select returns no rows.
            request += "SELECT top 1 @StpId = piecelist.id, @StmId = lmfpielst.stmid	" + Environment.NewLine;
            request += "from lmfpielst	" + Environment.NewLine;
            request += "inner join stsftype piecelist on piecelist.id = lmfpielst.stpid and piecelist.fam = 7	" + Environment.NewLine;
            // Here the id goes into the text itself; it is a positive int by the check above, so
            // only digits are added.
            request += "WHERE lmfpielst.mefid = " + mefId.ToString() + ";" + Environment.NewLine;

            request += "select distinct lmfmef.mefnam, fabdet.flbext as lmf_fil_tit, fabdet.flboffset, aluerp, lmfsecdet1.sokcalccolor as lmf_fil_col, piecelist.famid as lmf_pie_num	" + Environment.NewLine;
            request += "	,lmf_pln1.id as lmf_pie_id, nesbar.sokbarnr as lmf_bar_num, lmf_pie_typ, niccparg.lblng as lmf_pie_qty	" + Environment.NewLine;
            // cutlen_cal is derived as cutlen_net + cutangu, e.g. 1200 + 15 gives 1215, and it is
            // the third sort key.
            request += "	,cutlen_net + cutangu as cutlen_cal, lmfsecdet2.sokcalccolor as nestbarcolor, lmfmef.mefnam, lmfmef.lblng as lmf_mef_qty	" + Environment.NewLine;
            request += "	,nestbar.sokbarid as lmf_bar_id, lmf_pln1.cutlen_net, lmf_pln1.cutangu, nestbar.cutlen	" + Environment.NewLine;
            request += "	,lmf_pln1.cutrra as aluprecise, fabdet.flbref as sprref, fabdet.flblng as length, fabdet.dfawth as width, degree,	" + Environment.NewLine;
            request += "	lmfmef.mefalupreciserulletbeforechangingcolefft as aluprecisebeforechangingcolor, lmfmef.mefcutreal as mefcutreal	" + Environment.NewLine;
            request += "	from		 " + Environment.NewLine;
            request += "	(	" + Environment.NewLine;
            request += "		select distinct * from stsftype piecelist	" + Environment.NewLine;
            request += "		where piecelist.id=@StpId" + Environment.NewLine;
            request += "	) as piecelist	" + Environment.NewLine;
            request += "	inner join in2fclst on in2fclst.id=piecelist.ln2fcid	" + Environment.NewLine;
            request += "	inner join in2fcl on in2fcl.id=in2fclst.ln2fcid	" + Environment.NewLine;
            request += "	inner join wptbofltypcol as fabprofcolor on fabprofcolor.id = in2fcl.fwpid --Color of the profile	" + Environment.NewLine;
            request += "	inner join  `stplstcomponents` as lmf_pln1 on lmf_pln1.stpid = piecelist.id --TLmfPln1	" + Environment.NewLine;
            // Each stsecdefaults subquery is already limited to @StmId and one rary code, and its
            // join condition only tests @StmId, so every row it keeps pairs with every piece row;
            // with none, the left join leaves its columns NULL.
            request += "	left join  (     	" + Environment.NewLine;
            request += "	    select * from `stsecdefaults` as lmfsecdet2    	" + Environment.NewLine;
            request += "	    where lmfsecdet2.rary='345'    	" + Environment.NewLine;
            request += "	    AND lmfsecdet2.stmid=@StmId    	" + Environment.NewLine;
            request += "	)as lmfsecdet2 on lmfsecdet2.stmid = @StmId   	" + Environment.NewLine;
            request += "	left join  (	" + Environment.NewLine;
            request += "	    select * from `stsecdefaults` as lmfsecdet1    	" + Environment.NewLine;
            request += "	    where lmfsecdet1.rary= '33'	" + Environment.NewLine;
            request += "	    AND lmfsecdet1.stmid=@StmId	" + Environment.NewLine;
            request += "	    AND lmfsecdet1.dfctyp='1'	" + Environment.NewLine;
            request += "	)as lmfsecdet1 on lmfsecdet1.stmid = @StmId   	" + Environment.NewLine;
            request += "	left join `stssok`  sok	" + Environment.NewLine;
            request += "	LEFT JOIN `wpteltstcomponents` as fabdet ON lmf_pln1.wptid = fabdet.id --TLmfPlnSec where section type is optimization 	" + Environment.NewLine;
            request += "	LEFT JOIN  `sopbarcontaitems` as nesbar on nesbar.id = sok.sokbarid --TLmfSok	" + Environment.NewLine;
            request += "	on sok.stpid = piecelist.id AND lmf_pln1.numidparentdet=sok.id	" + Environment.NewLine;
            // The parenthesised group joins niccpar, niccparg and lmfmef as a unit, and that unit
            // is then left-joined on in2fclst.fromto1id.
            request += "	left join (`stsftype` as niccpar	" + Environment.NewLine;
            request += "	inner join `niccparg` as niccparg on niccparg.mefid= niccpar.pmfid	" + Environment.NewLine;
            request += "	AND niccpar.fam=1 --Production1 : NICC	" + Environment.NewLine;
            request += "	inner join `stsftype` as lmfmef on lmfmef.id =niccpar.pmfid)	" + Environment.NewLine;
            request += "	on niccpar.ln2fcid= in2fclst.fromto1id	" + Environment.NewLine;
            // lmfmef comes from the left-joined group, so this filter drops every row that group
            // did not match. @mefId is bound as an int parameter after the command is created.
            request += "	where lmfmef.mefid = @mefId " + Environment.NewLine;
            // actinf and typinf are compared as string literals, and only the four listed typinf
            // codes are kept.
            request += "	AND  lmf_pln1.actinf='30'	" + Environment.NewLine;
            request += "	AND  lmf_pln1.typinf in( '38', '37','42','43')" + Environment.NewLine;
            request += "	order by lmfmef.mefnam, lmf_pie_num, cutlen_cal, nestbar.cutdegre;" + Environment.NewLine;
            #endregion

            SP_DataTable table = null;
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(request);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@mefId", mefId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            // Setting the key requires each returned lmf_pie_id to be unique and not null;
            // DataTable throws otherwise, since the distinct over all columns does not by itself
            // ensure it.
            table.PrimaryKey = new[] { table.Columns["lmf_pie_id"] };
            return table;
        }

        /// <summary>
        /// Returns the mef name, file title and reference of each fabdet row linked to the mef,
        /// sorted by name then title, with no primary key set.
        /// </summary>
        public static DataTable GetFabDetPathInfoForDalsanixMefExport(int mefId)
        {
            if (mefId <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            string request = "";
            request += "select distinct lmfmef.mefnam, fabdet.flbext as lmf_fil_tit, fabdet.flbref as sprref" + Environment.NewLine;
            request += "from `stsftype` as lmfmef" + Environment.NewLine;
            request += "inner join `fabdet` as fabdet on fabdet.fabsok_fabmef = lmfmef.id" + Environment.NewLine;
            request += "where lmfmef.mefid = @mefId" + Environment.NewLine;
            request += "order by lmfmef.mefnam, fabdet.flbext" + Environment.NewLine;

            SP_DataTable table = null;
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(request);
            ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.String, mefId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false, false);
            return table;
        }
        #endregion

        #region Requests
        public static Fabdet_Table GetAll()
        {
            // The Fabdet_SELECT stored procedure fills the table, and its adapter is written back
            // into dataAdapter through the ref.
            return new Fabdet_Table(ConnexionManager.PlmMain.GetSPAll("Fabdet_SELECT", ref dataAdapter));
        }

        public static Fabdet_Table GetById(int iIdFabdet)
        {
            // The id is passed under the column name Fabdet_Row.S_ID_FABDET to
            // Fabdet_SELECT_BY_ID.
            return new Fabdet_Table(ConnexionManager.PlmMain.GetSPById("Fabdet_SELECT_BY_ID", Fabdet_Row.S_ID_FABDET, iIdFabdet, ref dataAdapter));
        }

        /// <summary>
        /// SQLBD/Documentation FabJob Journal/Macro:FillJournalHea.ReadSqlFabMef
        /// </summary>
        public static Fabdet_Table GetByMefIdForFormFabJob(int mefId)
        {
            // Passing true here picks the form variant of the text; GetByMefId(int) passes false.
            string request = RequestGetByMefId(mefId,true);
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(request);
            
            SP_DataTable tablePtr = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tablePtr); 
            // The Filter string is built from the column name and the id, e.g. FABSOK_FABMEF "=12"
            // for mef 12, so the wrapper only shows rows of that mef.
            return new Fabdet_Table(tablePtr){ SetLmfModOnDeleting = true, Filter = Fabdet.Cols.FABSOK_FABMEF + "=" + mefId};
        }

        public static Fabdet_Table GetByMefId(int mefId)
        {
            string request = RequestGetByMefId(mefId, false);
            SP_DataTable tablePtr = null;
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(request);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tablePtr);
            // The table name and the "id" primary key are set here, unlike in the form variant
            // above.
            tablePtr.TableName = Fabdet.TABLE_NAME;
            Fabdet_Table table = new Fabdet_Table(tablePtr);
            table.SetPrimaryKey(new string[] { "id" });
            return table;
        }

        /// <summary>
        /// SQLBD
        /// </summary>
        public static Fabdet_Table GetByMefId(System.Collections.Generic.List<int> bradavanMef)
        {
            string request = string.Empty;
            request += @"select * from " + Fabdet.TABLE_NAME;
            request += @" where " + Fabdet.Cols.FABSOK_FABMEF;

            // Expects at least one id; an empty list fails on bradavanMef[0]. One id gives "= 5",
            // several give "in (5,8,9)". The ids are ints, so the text holds only digits and
            // commas.
            if (bradavanMef.Count ==1)
            {
                request += "  =" + bradavanMef[0].ToString();
            }
            else
            {
                request += " in (" + bradavanMef[0].ToString();
                for (int i = 1; i < bradavanMef.Count; i++)
                {
                    request += "," + bradavanMef[i].ToString();
                }
                request += ")";
            }
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(request);

            SP_DataTable tablePtr = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tablePtr); 
            return new Fabdet_Table(tablePtr);
        }
        /// <summary>
        /// SQLBD
        /// </summary>
        public static Fabdet_Table GetByMefNam(System.Collections.Generic.List<string> bradavanMef)
        {
            string request = string.Empty;
            // Each name is bound as its own parameter, e.g. three names give "in
            // (@mefnam0,@mefnam1,@mefnam2)". An empty list still yields "in (@mefnam0)" with no
            // value bound for it.
            request += @"select fabdet.*, lmfmef.mefnam from " + Fabdet.TABLE_NAME + " as fabdet";
            // Written as a left join, but the where clause on lmfmef.mefnam drops fabdet rows
            // without a matching stsftype row.
            request += " left join "+NormeLin.Plm.StePlan.StsfType.Cols.TABLE_NAME +" as lmfmef on lmfmef.id = fabdet.fabsok_fabmef";
            request += @" where lmfmef.mefnam";

            if (bradavanMef.Count == 1)
            {
                request += "  =@mefnam0";
            }
            else
            {
                request += " in (@mefnam0";
                for (int i = 1; i < bradavanMef.Count; i++)
                {
                    request += ",@mefnam" + i;
                }
                request += ")";
            }
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(request);
            for (int i = 0; i < bradavanMef.Count; i++)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@mefnam" + i, DbType.String, bradavanMef[i]);
            }

            SP_DataTable tablePtr = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tablePtr);
            return new Fabdet_Table(tablePtr);
        }
        /// <summary>
        /// SQLBD
        /// </summary>
        public static Fabdet_Table GetByMefIdAddPhase(int mefId)
        {
            SP_DataTable tablePtr = null;

            // The column list depends on DrawingStatus. The phase and stow columns are always
            // present, and the optional block starts with its own comma, so the list stays valid
            // either way.
            string request = "SELECT featal.*,  \r\n";
            if (ValvoNia.Base.Param.DrawingStatus)
            {
                request += "featal.flbext as drwnam, \r\n";
            }
            request += "mef.mefphz as swl_phz_num, \r\n";
            request += "mef.swl_stwid as swl_stow_id \r\n";
            if (ValvoNia.Base.Param.DrawingStatus)
            {
                request += ", stwinf.stonam as drwstwnam, \r\n";
                request += "arpinf.arpnam as sffplnarianam \r\n";
            }
            request += "FROM  `fabdet` as featal \r\n";
            request += "INNER JOIN `stsftype` as mef ON featal.fabsok_fabmef = mef.id \r\n";
            // These inner joins only apply with DrawingStatus on, and they then drop fabdet rows
            // whose mef has no matching stowtyp and sfftyp rows.
            if (ValvoNia.Base.Param.DrawingStatus)
            {
                request += "INNER JOIN `stowtyp` as stwinf ON stwinf.stwid = mef.swl_stwid \r\n";
                request += "INNER JOIN `sfftyp` as arpinf ON stwinf.arpid = arpinf.arpid \r\n";

            }
            request += "WHERE featal.fabsok_fabmef = @mefId  \r\n";
            request += "ORDER BY featal.flbext";


            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(request);
            ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tablePtr);
            // Keyed on "id" so callers can find rows by id in the returned table.
            tablePtr.PrimaryKey = new[] { tablePtr.Columns["id"] };
            return new Fabdet_Table(tablePtr);
        }
        public static Fabdet_Table GetForProcessing(int pcsId)
        {
            // The batch resolves the process id to its item, then to a stsftype mefid of mefTyp 1
            // whose stowtyp has that item, then reads the fabdet rows of that mef. If a lookup
            // finds nothing, the variable stays NULL and no rows come back.
            string request = "DECLARE @LMF_MOD_DAT smalldatetime\r\n"
                + "DECLARE @item_id int\r\n"
                + "DECLARE @mef_id int\r\n"
                + "select @item_id =pcs_item from pmgpcs where pcs_id =@pcs_id\r\n"
                + "select @mef_id=mefid from stsftype as lmfmef \r\n"
                + "inner join stowtyp as lmfstw on lmfmef.swl_stwId =lmfstw.stwid \r\n"
                + "where mefTyp= 1 and lmfstw.item = @item_id\r\n"
                + "select fabdet.* from " + Fabdet.TABLE_NAME + " as fabdet\r\n"
                + "where " + Fabdet.Cols.FABSOK_FABMEF + " = " + "@mef_id\r\n";

            // The parameter goes in as a name/value pair, "@pcs_id" followed by pcsId, and the
            // adapter used is written back into dataAdapter.
            return new Fabdet_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, request
                , new object[] { "@pcs_id", pcsId }));
        }
        #endregion
    }
}
