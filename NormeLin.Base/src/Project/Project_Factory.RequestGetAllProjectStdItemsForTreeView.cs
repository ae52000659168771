/*
 * Builds SQL text for, and runs queries on, rows of the CLI_ST_PRO table and the tables joined to
 * it. The Request methods only return SQL strings for a caller to execute, with integer ids
 * concatenated straight into the text. The tree-view queries tag every row with a constant
 * TYPE_TREE column: '1' for item rows and '2' for definition and article rows. The remaining
 * methods execute through ConnexionManager connections and return a DataRow or a Project_Table.
 * Every executing method stores the adapter it gets back in the shared static _dataAdapter, so
 * each call overwrites what the previous call left there.
 */
using System;
using System.Linq;
using System.Data.Common;
using NormeLin.Base.Filter;
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory
    {
        /// <summary>
        /// Returns three SELECTs joined by UNION ALL for project comId. The first part gives items
        /// linked directly through COM_STD_ITEM. The second and third parts give items reached
        /// through STD_ITEM_PREFERENT, on its ITM_ID_PREFERENT and ITM_ID_ORIGIN columns. comRev
        /// decides which of two shapes the text takes.
        /// </summary>
        public static string RequestGetAllProjectStdItemsForTreeView(int comId, int comRev = -1)
        {
            // comId must be positive; zero or a negative id throws before any text is built.
            if (comId <= 0)
                throw new ArgumentOutOfRangeException();
            string requ = "";

            // Any comRev at or below -1 takes this branch, so comRev = -5 gives exactly the same
            // SQL as the default -1. Every part pins CLI_ST_PRO.COM_REV to -1 and joins
            // CLI_ST_PRO_CPY on CRC_KEY, keeping only COM_STD_ITEM rows whose CPC_ID matches that
            // table.
            if (comRev <= -1)
            {
                requ +=      @"SELECT     STD_ITEM.ITM_ID, STD_ITEM.ITM_COD,        
                                         STD_ITEM_LIBELLE.ITM_LIB ITM_LIB, '1' TYPE_TREE        
													FROM         CLI_ST_PRO, COM_STD_ITEM, CLI_ST_PRO_ITEM, STD_ITEM_LIBELLE, STD_ITEM, CLI_ST_PRO_CPY    " + Environment.NewLine;
                // In each of the three WHERE blocks, the label revision is taken from
                // CLI_ST_PRO_ITEM.IVE_ACTIVE. The blocks differ only in how STD_ITEM is joined at
                // the end.
                requ += @"    WHERE    CLI_ST_PRO.COM_ID = " + comId.ToString() + @" and CLI_ST_PRO.COM_REV = -1 and   
                                               CLI_ST_PRO_CPY.CRC_KEY = CLI_ST_PRO.CRC_KEY AND 
                                               COM_STD_ITEM.COM_ID = CLI_ST_PRO.COM_ID AND 
                                                CLI_ST_PRO_CPY.CPC_ID = COM_STD_ITEM.CPC_ID and
                                                 CLI_ST_PRO_ITEM.COM_ID = COM_STD_ITEM.COM_ID and  
                                               CLI_ST_PRO_ITEM.COM_REV = COM_STD_ITEM.COM_REV and  
                                               CLI_ST_PRO_ITEM.STD_ID = COM_STD_ITEM.STD_ID AND 
                                               STD_ITEM_LIBELLE.STD_ID = COM_STD_ITEM.STD_ID AND 
                                               STD_ITEM_LIBELLE.ITM_ID = COM_STD_ITEM.ITM_ID AND 
                                               STD_ITEM_LIBELLE.ITM_REV = CLI_ST_PRO_ITEM.IVE_ACTIVE AND 
                                               STD_ITEM.ITM_ID = COM_STD_ITEM.ITM_ID " + Environment.NewLine;

                // UNION ALL keeps duplicates. An item that is both linked directly and reachable
                // through STD_ITEM_PREFERENT therefore yields one row per matching part.
                requ += @"UNION ALL                     

                       SELECT     STD_ITEM.ITM_ID,  STD_ITEM.ITM_COD,       
                                  STD_ITEM_LIBELLE.ITM_LIB ITM_LIB, '1' TYPE_TREE        
													FROM    CLI_ST_PRO, COM_STD_ITEM, CLI_ST_PRO_ITEM, STD_ITEM_LIBELLE, STD_ITEM_PREFERENT, STD_ITEM, CLI_ST_PRO_CPY " + Environment.NewLine;
                // STD_ITEM is joined on ITM_ID_PREFERENT here. The row's ITM_ID and ITM_COD
                // therefore belong to that linked item, while ITM_LIB is still the label of the
                // project's own item.
                requ += @"    WHERE    CLI_ST_PRO.COM_ID = " + comId.ToString() + @" and CLI_ST_PRO.COM_REV = -1 and   
                                               CLI_ST_PRO_CPY.CRC_KEY = CLI_ST_PRO.CRC_KEY AND 
                                               COM_STD_ITEM.COM_ID = CLI_ST_PRO.COM_ID AND 
                                                CLI_ST_PRO_CPY.CPC_ID = COM_STD_ITEM.CPC_ID and
                                               CLI_ST_PRO_ITEM.COM_ID = COM_STD_ITEM.COM_ID and  
                                               CLI_ST_PRO_ITEM.COM_REV = COM_STD_ITEM.COM_REV and  
                                               CLI_ST_PRO_ITEM.STD_ID = COM_STD_ITEM.STD_ID AND 
                                               STD_ITEM_LIBELLE.STD_ID = COM_STD_ITEM.STD_ID AND 
                                               STD_ITEM_LIBELLE.ITM_ID = COM_STD_ITEM.ITM_ID AND 
                                               STD_ITEM_LIBELLE.ITM_REV = CLI_ST_PRO_ITEM.IVE_ACTIVE AND     
                                               STD_ITEM_PREFERENT.ITM_ID = STD_ITEM_LIBELLE.ITM_ID AND 
                                               STD_ITEM_PREFERENT.ITM_REV = STD_ITEM_LIBELLE.ITM_REV AND 
                                               STD_ITEM.ITM_ID = STD_ITEM_PREFERENT.ITM_ID_PREFERENT " + Environment.NewLine;

                requ += @"UNION ALL                                   

                       SELECT     STD_ITEM.ITM_ID,     
                                  STD_ITEM.ITM_COD, STD_ITEM_LIBELLE.ITM_LIB ITM_LIB, '1' TYPE_TREE        
													FROM    CLI_ST_PRO, COM_STD_ITEM, CLI_ST_PRO_ITEM, STD_ITEM_LIBELLE, STD_ITEM_PREFERENT, STD_ITEM, CLI_ST_PRO_CPY " + Environment.NewLine;

                // Same joins as the previous part, but STD_ITEM is matched on ITM_ID_ORIGIN, which
                // gives the other end of the STD_ITEM_PREFERENT link.
                requ += @"    WHERE    CLI_ST_PRO.COM_ID = " + comId.ToString() + @" and CLI_ST_PRO.COM_REV = -1 and   
                                               CLI_ST_PRO_CPY.CRC_KEY = CLI_ST_PRO.CRC_KEY AND 
                                               COM_STD_ITEM.COM_ID = CLI_ST_PRO.COM_ID AND 
                                               CLI_ST_PRO_CPY.CPC_ID = COM_STD_ITEM.CPC_ID and
                                               CLI_ST_PRO_ITEM.COM_ID = COM_STD_ITEM.COM_ID and  
                                               CLI_ST_PRO_ITEM.COM_REV = COM_STD_ITEM.COM_REV and  
                                               CLI_ST_PRO_ITEM.STD_ID = COM_STD_ITEM.STD_ID AND 
                                               STD_ITEM_LIBELLE.STD_ID = COM_STD_ITEM.STD_ID AND 
                                               STD_ITEM_LIBELLE.ITM_ID = COM_STD_ITEM.ITM_ID AND 
                                               STD_ITEM_LIBELLE.ITM_REV = CLI_ST_PRO_ITEM.IVE_ACTIVE AND     
                                               STD_ITEM_PREFERENT.ITM_ID = STD_ITEM_LIBELLE.ITM_ID AND 
                                               STD_ITEM_PREFERENT.ITM_REV = STD_ITEM_LIBELLE.ITM_REV AND 
                                               STD_ITEM.ITM_ID = STD_ITEM_PREFERENT.ITM_ID_ORIGIN " + Environment.NewLine;
            }
            else
            {
                // This branch has no CLI_ST_PRO_CPY join, so no CPC_ID filter applies to the items
                // returned.
                requ += @"SELECT     STD_ITEM.ITM_ID, STD_ITEM.ITM_COD,        
                                         STD_ITEM_LIBELLE.ITM_LIB ITM_LIB, '1' TYPE_TREE        
													FROM         CLI_ST_PRO, COM_STD_ITEM, CLI_ST_PRO_ITEM, STD_ITEM_LIBELLE, STD_ITEM   " + Environment.NewLine;
                // The WHERE line ends after the comId test. Each following line adds exactly one
                // "and" condition with its own newline, so conditions can be inserted or removed
                // line by line.
                requ += @"    WHERE    CLI_ST_PRO.COM_ID = " + comId.ToString() + Environment.NewLine;
                if (comRev >= 0)
                {
                    // With comRev = 3, this appends "and CLI_ST_PRO.COM_REV = 3" to this part of
                    // the union.
                    requ += "    and CLI_ST_PRO.COM_REV = " + comRev.ToString() + Environment.NewLine;

                }

                requ += "    and  COM_STD_ITEM.COM_ID = CLI_ST_PRO.COM_ID " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.COM_ID = COM_STD_ITEM.COM_ID " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.COM_REV = COM_STD_ITEM.COM_REV " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.STD_ID = COM_STD_ITEM.STD_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.STD_ID = COM_STD_ITEM.STD_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.ITM_ID = COM_STD_ITEM.ITM_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.ITM_REV = CLI_ST_PRO_ITEM.IVE_ACTIVE" + Environment.NewLine;
                requ += "    and  STD_ITEM.ITM_ID = COM_STD_ITEM.ITM_ID" + Environment.NewLine;

                // Second part of the union, where STD_ITEM is reached through
                // STD_ITEM_PREFERENT.ITM_ID_PREFERENT.
                requ += @"UNION ALL                                   

                       SELECT     STD_ITEM.ITM_ID,     
                                  STD_ITEM.ITM_COD,        
                                  STD_ITEM_LIBELLE.ITM_LIB ITM_LIB, '1' TYPE_TREE        
		        		FROM    CLI_ST_PRO, COM_STD_ITEM, CLI_ST_PRO_ITEM, 
                                  STD_ITEM_LIBELLE, STD_ITEM_PREFERENT, STD_ITEM   " + Environment.NewLine;

                // Each part of the union has its own WHERE clause, so the comId and revision
                // filters are repeated for every SELECT.
                requ += @"WHERE    CLI_ST_PRO.COM_ID = " + comId.ToString() + Environment.NewLine;
                if (comRev >= 0)
                {
                    requ += "    and CLI_ST_PRO.COM_REV = " + comRev.ToString() + Environment.NewLine;

                }

                requ += "    and  COM_STD_ITEM.COM_ID = CLI_ST_PRO.COM_ID " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.COM_ID = COM_STD_ITEM.COM_ID " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.COM_REV = COM_STD_ITEM.COM_REV " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.STD_ID = COM_STD_ITEM.STD_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.STD_ID = COM_STD_ITEM.STD_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.ITM_ID = COM_STD_ITEM.ITM_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.ITM_REV = CLI_ST_PRO_ITEM.IVE_ACTIVE" + Environment.NewLine;
                requ += "    and  STD_ITEM_PREFERENT.ITM_ID = STD_ITEM_LIBELLE.ITM_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_PREFERENT.ITM_REV = STD_ITEM_LIBELLE.ITM_REV" + Environment.NewLine;
                requ += "    and  STD_ITEM.ITM_ID = STD_ITEM_PREFERENT.ITM_ID_PREFERENT" + Environment.NewLine;

                // Third part of the union, matching STD_ITEM on STD_ITEM_PREFERENT.ITM_ID_ORIGIN.
                requ += @"UNION ALL                                   

                       SELECT     STD_ITEM.ITM_ID,     
                                  STD_ITEM.ITM_COD,      
                                  STD_ITEM_LIBELLE.ITM_LIB ITM_LIB, '1' TYPE_TREE        
			        	FROM    CLI_ST_PRO, COM_STD_ITEM, CLI_ST_PRO_ITEM, 
                                  STD_ITEM_LIBELLE, STD_ITEM_PREFERENT, STD_ITEM    " + Environment.NewLine;

                requ += @"WHERE    CLI_ST_PRO.COM_ID = " + comId.ToString() + Environment.NewLine;
                if (comRev >= 0)
                {
                    requ += "    and CLI_ST_PRO.COM_REV = " + comRev.ToString() + Environment.NewLine;

                }
                requ += "    and  COM_STD_ITEM.COM_ID = CLI_ST_PRO.COM_ID " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.COM_ID = COM_STD_ITEM.COM_ID " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.COM_REV = COM_STD_ITEM.COM_REV " + Environment.NewLine;
                requ += "    and  CLI_ST_PRO_ITEM.STD_ID = COM_STD_ITEM.STD_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.STD_ID = COM_STD_ITEM.STD_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.ITM_ID = COM_STD_ITEM.ITM_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_LIBELLE.ITM_REV = CLI_ST_PRO_ITEM.IVE_ACTIVE" + Environment.NewLine;
                requ += "    and  STD_ITEM_PREFERENT.ITM_ID = STD_ITEM_LIBELLE.ITM_ID" + Environment.NewLine;
                requ += "    and  STD_ITEM_PREFERENT.ITM_REV = STD_ITEM_LIBELLE.ITM_REV" + Environment.NewLine;
                requ += "    and  STD_ITEM.ITM_ID = STD_ITEM_PREFERENT.ITM_ID_ORIGIN" + Environment.NewLine;
            }
            return requ;
        }

        /// <summary>
        /// Returns two SELECTs joined by UNION for company cpyId. The first gives STD_DEFINITION
        /// rows referenced by CLI_ST_PRO.SDF_ID. The second gives CAT_ARTICLE rows referenced by
        /// CLI_ST_PRO.CAR_ID. Plain UNION removes rows that are identical across both parts.
        /// </summary>
        public static string RequestGetAllProjectStdForTreeView(int cpyId)
        {
            // Starting from null works because C# string concatenation treats a null operand as
            // empty.
            string requ = null;
            requ += @"select DISTINCT STD_DEFINITION.SDF_ID, SDF_COD, SDF_LIB, '2' TYPE_TREE from CLI_ST_PRO, STD_DEFINITION " + Environment.NewLine;
            requ += @"    WHERE CLI_ST_PRO.CPY_ID = " + cpyId.ToString() + Environment.NewLine;
            // Param.GestionRevision selects COM_REV -1 when true and 1 otherwise. The same choice
            // is repeated for the second SELECT so that both parts filter alike.
            if (Param.GestionRevision)
            {
                requ += @" and CLI_ST_PRO.COM_REV = -1" + Environment.NewLine;
            }
            else
            {
                requ += @" and CLI_ST_PRO.COM_REV = 1" + Environment.NewLine;
            }
            requ += @" and CLI_ST_PRO.SDF_ID = STD_DEFINITION.SDF_ID" + Environment.NewLine;
            requ += @"union" + Environment.NewLine;
            // The LEFT JOIN keeps articles that have no CAT_LIBELLE row at revision CAR_ID_CAL;
            // for those, CAR_LIB comes back null.
            requ += @"SELECT CAT_ARTICLE.CAR_ID, CAR_COD, CL.CAL_LIB CAR_LIB, '2' TYPE_TREE    
                        FROM CAT_ARTICLE 
                        LEFT JOIN CAT_LIBELLE CL ON CL.CAR_ID = CAT_ARTICLE.CAR_ID AND 
                        CL.CAR_REV = CAT_ARTICLE.CAR_ID_CAL"  + Environment.NewLine;
            // CLI_ST_PRO is added as a comma join after the LEFT JOIN. Its link to CAT_ARTICLE is
            // therefore a WHERE condition, appended last.
            requ += @" ,CLI_ST_PRO " + Environment.NewLine;
            requ += @"    WHERE CLI_ST_PRO.CPY_ID = " + cpyId.ToString() + Environment.NewLine;
            if (Param.GestionRevision)
            {
                requ += @" and CLI_ST_PRO.COM_REV = -1" + Environment.NewLine;
            }
            else
            {
                requ += @" and CLI_ST_PRO.COM_REV = 1" + Environment.NewLine;
            }
            requ += @" and CLI_ST_PRO.CAR_ID = CAT_ARTICLE.CAR_ID" + Environment.NewLine;
            return requ;
        }

        /// <summary>
        /// Returns the CLI_ST_PRO rows whose STD_ID and STD_REV match a MET_STD_COMPO row for
        /// mefId. DISTINCT collapses repeats when several composition rows match the same row.
        /// </summary>
        public static string RequestGetByMefId(int mefId)
        {
            string requ = null;
            requ += @"select distinct CLI_ST_PRO.* from CLI_ST_PRO, MET_STD_COMPO " + Environment.NewLine;
            requ += @" where CLI_ST_PRO.STD_ID = MET_STD_COMPO.STD_ID "  + Environment.NewLine;
            requ += @" and CLI_ST_PRO.STD_REV = MET_STD_COMPO.STD_REV " + Environment.NewLine;
            requ += @" and MET_STD_COMPO.MEF_ID = " + mefId.ToString()+ Environment.NewLine;
            requ += @" order by STD_ID, STD_REV, COM_ID, COM_REV"+ Environment.NewLine;
            return requ;
        }

        /// <summary>
        /// Returns the CLI_ST_PRO rows reached through CLI_ST_PRO_CPY and PRO_CLIENT. The cliId
        /// test sits inside the inner join condition, so rows for other clients are dropped.
        /// </summary>
        public static string RequestGetByCliId(int cliId)
        {
            string requ = null;
            requ += @"select distinct CLI_ST_PRO.* from CLI_ST_PRO "  + Environment.NewLine;
            requ += @"inner join CLI_ST_PRO_CPY on CLI_ST_PRO_CPY.CRC_KEY = CLI_ST_PRO.CRC_KEY " + Environment.NewLine;
            requ += @"inner join PRO_CLIENT on PRO_CLIENT.CPY_ID = CLI_ST_PRO_CPY.CPY_ID and PRO_CLIENT.CLI_ID = " + cliId.ToString() + Environment.NewLine;
            requ += @"order by STD_ID, STD_REV, COM_ID, COM_REV"+ Environment.NewLine;
            return requ;
        }

        /// <summary>
        /// Loads the query built by sRequeteGetByCpyIdCntIdComId, passing -1 for its first two ids
        /// and COM_ID as the third. A row is returned only when exactly one row comes back; zero
        /// rows or several rows give null.
        /// </summary>
        public static DataRow GetDataRowByComId(Int32 COM_ID, bool OnlyProjectWithPhase, bool WithCliNam)
        {
            string requete;
            DbCommand cmd;
            SP_DataTable table = null;

            requete = sRequeteGetByCpyIdCntIdComId(-1, -1, COM_ID, OnlyProjectWithPhase, false, WithCliNam, null);
            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            // The ref argument fills table, and the returned adapter replaces the shared
            // _dataAdapter.
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            if (table.Rows.Count != 1)
                return null;

            return table.Rows[0];
        }

        /// <summary>
        /// Any cpyId below 1, including the default -1, runs STD_PROP_REQU followed by
        /// STD_NEEDCALCPROD_REQU on ConnexionManager.Default, with 0 passed alongside the
        /// Project_Strings_Tag.CPYID tag. A positive id is handed to the two-argument overload with
        /// a null connection, which then uses PlmMain.
        /// </summary>
        public static Project_Table GetNeedCalcProd(Int32 cpyId = -1)
        {
            if (cpyId < 1)
            {
                string requ = Resources.STD_PROP_REQU
                                + Resources.STD_NEEDCALCPROD_REQU;

                return new Project_Table(ConnexionManager.Default.GetSPById(requ, Project_Strings_Tag.CPYID, 0, ref _dataAdapter, ""));
            }
            else
                return GetNeedCalcProd(cpyId, null);
        }

        /// <summary>
        /// Runs only the STD_PROP_REQU text, on cnxObject or on PlmMain when none is given.
        /// </summary>
        public static Project_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            return new Project_Table(cnxObject.GetSPAll(Resources.STD_PROP_REQU, ref _dataAdapter));
        }

        /// <summary>
        /// A call with a single int binds to the one-argument overload, because C# prefers a
        /// candidate that omits no optional parameters. This overload is reached with one argument
        /// only through that method's positive-id path.
        /// </summary>
        public static Project_Table GetNeedCalcProd(Int32 cpyId, ConnectionFlavorBase cnxObject = null)
        {            
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            string sqlText;
            DbCommand cmd;
            SP_DataTable table = null;

            sqlText = Resources.STD_PROP_REQU + Resources.STD_NEEDCALCPROD_REQU; ;
            // The by-company fragment is appended after the two base fragments, so the final text
            // is the base query followed by the cpyId condition.
            sqlText += string.Concat(Resources.STD_NEEDCALCPROD_BY_CPYID_REQ, Environment.NewLine);

            cmd = cnxObject.GetCommand(sqlText);

            // cpyId is bound as an Int32 parameter under Project_Strings_Tag.CPYID rather than
            // written into the SQL text.
            ConnexionManager.PlmMain.AddParameter(cmd, Project_Strings_Tag.CPYID, DbType.Int32, cpyId);

            // The ref argument fills table; the adapter is kept in _dataAdapter before the table
            // is wrapped in a Project_Table.
            _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);

            return new Project_Table(table);
        }
    }
}
