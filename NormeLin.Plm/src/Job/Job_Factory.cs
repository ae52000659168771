/*
 * Builds query text for jobs and runs it, loading job rows into Job_Table or DataTable results,
 * creating commands for callers to run, and saving changes. Query text is put together from pieces
 * returned by ToolsInline.iwe, with parts added only when an argument asks for them; values are
 * then bound as parameters under matching conditions. Most read methods store their adapter in the
 * shared static dataAdapter, and Save writes through whichever adapter the last such read left
 * there, so a read must come before Save. Error handling differs by method: some return null, some
 * log, some rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.PhaseView;
using PW = NormeLin.Base.Tools.PartWeight;

namespace NormeLin.Plm.Job
{
    /// <summary>
    /// Static holder of job queries; it has no instance state, only the shared adapter field below.
    /// </summary>
    public static class Job_Factory
    {
        /// <summary>
        /// Shared by all callers and threads. It is overwritten by most read methods and by those
        /// passing it by ref. Save sets its DeleteCommand and saves through it, so it belongs to
        /// whichever read ran last.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Returns query text only and runs nothing; iComId is appended as text after the last
        /// piece rather than bound as a parameter.
        /// </summary>
        public static string sRequeteJobForProject(int iComId)
        { 
            string s = ""+
                       Jalvavel.Inl.ToolsInline.iwe(113234)+Environment.NewLine+
                       Jalvavel.Inl.ToolsInline.iwe(113195)+Environment.NewLine+
                       Jalvavel.Inl.ToolsInline.iwe(113187)+Environment.NewLine+
                       Jalvavel.Inl.ToolsInline.iwe(113210)+Environment.NewLine+
                       Jalvavel.Inl.ToolsInline.iwe(113204)+Environment.NewLine+
                       Jalvavel.Inl.ToolsInline.iwe(113164)+iComId+Environment.NewLine; 
            
            return s;
        }

        /// <summary>
        /// Like the method above, iComId is pasted as text onto the last piece, so the caller runs
        /// the result as is, with no parameters to add.
        /// </summary>
        public static string sRequeteIdNamForProject(int iComId)
        {
            string s = "" +
                       Jalvavel.Inl.ToolsInline.iwe(113179)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(113172)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114146)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114160)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114120)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114114)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114142)+iComId+Environment.NewLine;
            return s;
        }

        /// <summary>
        /// Unlike the project variant above, iComId sits in the middle of the text, and two more
        /// pieces follow it.
        /// </summary>
        public static string sRequeteIdNamForProjectWithoutPhase(int iComId)
        {
            string s = "" +
                       Jalvavel.Inl.ToolsInline.iwe(114093)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(113667)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(113681)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114671)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114663)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114673)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114633)+iComId+Environment.NewLine + 
                       Jalvavel.Inl.ToolsInline.iwe(114648)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114654)+Environment.NewLine;
            return s;
        }

        /// <summary>
        /// Same shape as sRequeteIdNamForProject, but the id appended at the end is the phase id
        /// iFasId.
        /// </summary>
        public static string sRequeteIdNamForPhase(int iFasId)
        {
            string s = "" +
                       Jalvavel.Inl.ToolsInline.iwe(114468)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114433)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114410)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114417)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114376)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114370)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114394)+iFasId+Environment.NewLine;
            return s;
        }

        /// <summary>
        /// iProject is appended as text in two places. Some pieces appear more than once, so they
        /// must keep their positions when lines are edited.
        /// </summary>
        public static string sRequetePhaseJobJobDetForProject(int iProject)
        {
            string s = ""+
                       Jalvavel.Inl.ToolsInline.iwe(114345)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114362)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114323)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114291)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114217)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(114231)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147904)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147909)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147934)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147725)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147560)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147570)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147530)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147904)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147909)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147497)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148407)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148270)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(147570)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148284)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148225)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148248)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148242)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148162)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148148)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148069)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148000)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148969)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148963)+iProject+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148936)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148625)+iProject+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(148559)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(149474)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(149489)+Environment.NewLine +
                       Jalvavel.Inl.ToolsInline.iwe(149440)+Environment.NewLine;
            return s;
        }

        /// <summary>
        /// Text is built in stages: a common head, a COM_ID filter, an optional phase filter, one
        /// block chosen by level, and a common tail.
        /// </summary>
        public static string sRequeteJobEmptyOrLevel(int COM_ID, ParamLancement level, string phaseId)
        {
            string s = "";
            // Only -1 is rejected; other negative ids go on into the text.
            if (COM_ID == -1)
                throw (new Exception(Jalvavel.Inl.ToolsInline.iwe(149462)));

            // The last piece here has no newline after it, so it joins straight onto the first
            // piece of the next block.
            s += "" +
                 Jalvavel.Inl.ToolsInline.iwe(149426)+Environment.NewLine + 
                 Jalvavel.Inl.ToolsInline.iwe(149387)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149359)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149350)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149374);
            
             s+= Jalvavel.Inl.ToolsInline.iwe(149786)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149781)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149731)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149759)+COM_ID+Environment.NewLine;
             // The phase filter is added only for a non-null, non-empty phaseId; otherwise the
             // text goes straight to the shared middle part.
             if (!string.IsNullOrEmpty(phaseId))
             {
                 // Keeps only digits, commas and minus signs, because the result is pasted into
                 // the text. For example, "12, 15;x" becomes "12,15". A string with none of these
                 // gives an empty filter value, which is still appended.
                 string safePhaseId = new string(phaseId.Where(ch => char.IsDigit(ch) || ch == ',' || ch == '-').ToArray());
                 s += Jalvavel.Inl.ToolsInline.iwe(149702)+safePhaseId+
                      Environment.NewLine;
             }

             s += 
                 Jalvavel.Inl.ToolsInline.iwe(149665)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149693)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149350)+Environment.NewLine;


            // The three level blocks are the same except for two pieces. Mat uses 150521 and
            // 149505, Part uses 150521 and 150350, and Assembly uses 150306 and 150350. Any other
            // level adds no block, and the tail follows directly.
            if (level == ParamLancement.Mat)
            {
                s += Jalvavel.Inl.ToolsInline.iwe(149640)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149541)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150399)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150460)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149616)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149650)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150407)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150521)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149505)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150481)+COM_ID+Environment.NewLine;
            }
            else if (level == ParamLancement.Part)
            {
                s += Jalvavel.Inl.ToolsInline.iwe(149640)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149541)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150399)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150460)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149616)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149650)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150407)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150521)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150350)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150481)+COM_ID+Environment.NewLine;
            }
            else if (level == ParamLancement.Assembly)
            {
                s += Jalvavel.Inl.ToolsInline.iwe(149640)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149541)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150399)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150460)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149616)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149650)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150407)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150306)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150350)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                     Jalvavel.Inl.ToolsInline.iwe(150481)+COM_ID+Environment.NewLine;
            }

            // The tail is always added and appends COM_ID once more, so the finished text holds
            // the project id in several places.
            s += Jalvavel.Inl.ToolsInline.iwe(150302)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149640)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(151373)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(150399)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(151382)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(151352)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149650)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(151269)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(149602)+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(150481)+COM_ID+Environment.NewLine +
                 Jalvavel.Inl.ToolsInline.iwe(151257)+Environment.NewLine;
            
            return s;
        }

        /// <summary>
        /// fasId -1 adds no phase filter, because GetCommandByProjectId adds one only for values
        /// above 0. withInfos is forced true and dwgId stays -1. Any exception, including one from
        /// a null command, gives null instead of a table.
        /// </summary>
        public static Job_Table GetByProjectIdAndPhaseId(int comId, int fasId = -1, ConnectionMsSql cnxObject = null)
        {
            // Defaults to the main connection, so callers can omit it.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tbl = null;
            try
            {
                DbCommand cmd = GetCommandByProjectId(comId, -1, fasId, true, cnxObject);

                // Replaces the shared adapter, so a later Save goes through this query's adapter.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                return new Job_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the row only when exactly one row comes back; zero rows or several rows both
        /// give null.
        /// </summary>
        public static DataRow GetDataRowByJobId(int JOB_ID)
        {
            // The shared adapter is passed by reference, so this call can replace it as well.
            DataTable dtbl = ConnexionManager.PlmMain.GetSPById(Jalvavel.Inl.ToolsInline.iwe(151100), Jalvavel.Inl.ToolsInline.iwe(151054), JOB_ID, ref dataAdapter);
            if (dtbl.Rows.Count == 1)
                return (DataRow)dtbl.Rows[0];
            else
                return null;
            
        }
        
        
        /// <summary>
        /// Wraps whatever rows the by-id call returns. Unlike GetDataRowByJobId, no count check is
        /// made, so an empty table is possible.
        /// </summary>
        public static Job_Table GetById(int iIdJob)
        {
            return new Job_Table(ConnexionManager.PlmMain.GetSPById(Jalvavel.Inl.ToolsInline.iwe(151045), Jalvavel.Inl.ToolsInline.iwe(151056), iIdJob, ref dataAdapter));
        }

        /// <summary>
        /// Loads every job and, through the ref argument, hands the shared adapter to this call.
        /// </summary>
        public static Job_Table GetAll()
        {
            return new Job_Table(ConnexionManager.PlmMain.GetSPAll(Jalvavel.Inl.ToolsInline.iwe(152004), ref dataAdapter));
        }

        /// <summary>
        /// COM_ID is bound as an Int32 parameter, not pasted into the text. The adapter is kept for
        /// a later Save.
        /// </summary>
        public static Job_Table GetByProjectId(int COM_ID)
        {
            string sReq = "" + Jalvavel.Inl.ToolsInline.iwe(152024) + Environment.NewLine;
            sReq += "" + Jalvavel.Inl.ToolsInline.iwe(151981) + Environment.NewLine
                   + "" + Jalvavel.Inl.ToolsInline.iwe(151971) + Environment.NewLine
                   + "" + Jalvavel.Inl.ToolsInline.iwe(151995) + Environment.NewLine
                   + "" + Jalvavel.Inl.ToolsInline.iwe(151962) + Environment.NewLine
                   + Jalvavel.Inl.ToolsInline.iwe(151954) + Environment.NewLine
                   + Jalvavel.Inl.ToolsInline.iwe(151916) + Environment.NewLine
                   + Jalvavel.Inl.ToolsInline.iwe(151909) + Environment.NewLine
                   + "";
            DbCommand dcmd = ConnexionManager.PlmMain.GetCommand(sReq);
            ConnexionManager.PlmMain.AddParameter(dcmd, Jalvavel.Inl.ToolsInline.iwe(151938), DbType.Int32, COM_ID);
            SP_DataTable dtbl = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dcmd, ref dtbl);
            return new Job_Table(dtbl);
        }

        /// <summary>
        /// Same pattern as GetByProjectId, but it binds through AddIntParameter and uses a
        /// different text.
        /// </summary>
        public static Job_Table GetByProjectIdWithPhase(int comId)
        {
            string req = "" + Jalvavel.Inl.ToolsInline.iwe(151884) + Environment.NewLine
                        + "" + Jalvavel.Inl.ToolsInline.iwe(151878) + Environment.NewLine
                        + Jalvavel.Inl.ToolsInline.iwe(151841) + Environment.NewLine
                        + ""+Jalvavel.Inl.ToolsInline.iwe(151788)+"" + Environment.NewLine
                        + Jalvavel.Inl.ToolsInline.iwe(151799) + Environment.NewLine
                        + Jalvavel.Inl.ToolsInline.iwe(151748) + Environment.NewLine
                        + Jalvavel.Inl.ToolsInline.iwe(151773) + Environment.NewLine
                        + Jalvavel.Inl.ToolsInline.iwe(151718) + Environment.NewLine
                        + "";
            DbCommand dcmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddIntParameter(dcmd, Jalvavel.Inl.ToolsInline.iwe(151828), comId);

            SP_DataTable dtbl = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dcmd, ref dtbl);
            return new Job_Table(dtbl);
        }

        /// <summary>
        /// Builds its text from a fresh start, then binds COM_ID as Int32 and keeps the adapter for
        /// Save.
        /// </summary>
        public static Job_Table GetAllByProjectId(int COM_ID)
        {
            string sReq = "";
            sReq = Jalvavel.Inl.ToolsInline.iwe(151706) + Environment.NewLine;
            sReq += "" + Jalvavel.Inl.ToolsInline.iwe(151673) + Environment.NewLine
                   + Jalvavel.Inl.ToolsInline.iwe(151665) + Environment.NewLine
                   + Jalvavel.Inl.ToolsInline.iwe(151624) + Environment.NewLine
                   + Jalvavel.Inl.ToolsInline.iwe(152425) + Environment.NewLine
                   + Jalvavel.Inl.ToolsInline.iwe(152360) + Environment.NewLine;
            DbCommand dcmd = ConnexionManager.PlmMain.GetCommand(sReq);
            ConnexionManager.PlmMain.AddParameter(dcmd, Jalvavel.Inl.ToolsInline.iwe(151649),System.Data.DbType.Int32,COM_ID);
            
            SP_DataTable dtbl=null;
            dataAdapter=ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dcmd, ref dtbl);
            return new Job_Table(dtbl);
        }

        /// <summary>
        /// Phase-id lookup through the shared by-id helper; the final empty-string argument is
        /// passed as it stands.
        /// </summary>
        public static Job_Table GetByFasId(int FAS_ID)
        {
            return new Job_Table(ConnexionManager.PlmMain.GetSPById(Jalvavel.Inl.ToolsInline.iwe(152372), Jalvavel.Inl.ToolsInline.iwe(152209),FAS_ID,ref dataAdapter, ""));
        }

        /// <summary>
        /// retourne les jobs d'un import
        /// </summary>
        /// <param name="iNoImport"></param>
        /// <returns></returns>
        public static Job_Table GetForImport(int iNoImport)
        {
            // The catch only rethrows, so errors reach the caller unchanged, unlike the
            // null-returning methods in this class.
            try
            {
                DbCommand cmd;
                Job_Table jtbl;
                
                string sRequete = Jalvavel.Inl.ToolsInline.iwe(153260) + Environment.NewLine;
                
                // Pieces 153151 and 153114 are joined with no newline between them.
                sRequete += Jalvavel.Inl.ToolsInline.iwe(153246) + Environment.NewLine +
                    Jalvavel.Inl.ToolsInline.iwe(153159) + Environment.NewLine + 
                    Jalvavel.Inl.ToolsInline.iwe(153151) +
                    Jalvavel.Inl.ToolsInline.iwe(153114) + Environment.NewLine +
                    Jalvavel.Inl.ToolsInline.iwe(154109) + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sRequete);
                // The company filter comes from CurrentCompany.ID, not from an argument, so
                // results depend on the current company state.
                ConnexionManager.PlmMain.AddParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(153167), System.Data.DbType.Int32, CurrentCompany.ID);
                ConnexionManager.PlmMain.AddParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(153127), System.Data.DbType.Int32, iNoImport);
                SP_DataTable stbl = null;
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref stbl);
                jtbl = new Job_Table(stbl);
                return jtbl;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// retourne le job correspondant
        /// </summary>
        /// <param name="idCom"/><param name="name"/>
        /// <returns></returns>
        public static Job_Row GetByComIdAndName(int idCom, string name)
        {           
            // Only the query name comes from iwe. Both values are passed as name/value pairs to
            // GetSP.
            string req = Jalvavel.Inl.ToolsInline.iwe(153988);
           
            // Trims the job name before binding it, so " J1 " matches "J1". A null name throws
            // here. FirstOrDefault gives null when no row matches, and the first row when several
            // match.
            return new Job_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, req, 
                                                                Jalvavel.Inl.ToolsInline.iwe(153834),
                                                                idCom, 
                                                                Jalvavel.Inl.ToolsInline.iwe(153825),
                                                                name.Trim())).FirstOrDefault();
        }
        
        /// <summary>
        /// retourne les noms de jobs correspondants
        /// </summary>
        /// <param name="bradavanComNamesAndJobNames"/>
        /// <returns></returns>
        public static Job_Table GetByComNamesAndJobNames(HashSet<TabGenericStringString> bradavanComNamesAndJobNames)
        {
            // Like GetForImport, the catch rethrows unchanged.
            try
            {
                DbCommand cmd;
                Job_Table jtbl;
                string sRequete = Jalvavel.Inl.ToolsInline.iwe(153849) + Environment.NewLine;
                sRequete += Jalvavel.Inl.ToolsInline.iwe(153847) + Environment.NewLine +
                Jalvavel.Inl.ToolsInline.iwe(153785) + Environment.NewLine +
                Jalvavel.Inl.ToolsInline.iwe(153779) + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sRequete);
                // The whole set of name pairs is bound as one list parameter, so the text needs no
                // change for a different number of pairs.
                ConnexionManager.PlmMain.AddGenericListParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(153764), bradavanComNamesAndJobNames);
                SP_DataTable stbl = null;
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref stbl);
                jtbl = new Job_Table(stbl);
                return jtbl;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// The project ids go in as one list parameter. Any failure, such as a null set, returns
        /// null rather than throwing.
        /// </summary>
        public static Job_Table GetByProjectIds(HashSet<int> comIds)
        {
            try
            {
                string sReq = "";
                sReq += Jalvavel.Inl.ToolsInline.iwe(154565)+ Environment.NewLine;
                sReq += Jalvavel.Inl.ToolsInline.iwe(154568)+ Environment.NewLine;
                sReq += Jalvavel.Inl.ToolsInline.iwe(153653)+ Environment.NewLine;
                sReq += Jalvavel.Inl.ToolsInline.iwe(153632)+ Environment.NewLine;
                sReq += Jalvavel.Inl.ToolsInline.iwe(154622)+ Environment.NewLine;
                sReq += Jalvavel.Inl.ToolsInline.iwe(154579)+ Environment.NewLine;
                sReq += Jalvavel.Inl.ToolsInline.iwe(153612)+ Environment.NewLine;
                DbCommand cmd;
                SP_DataTable stbl = null;
                cmd = ConnexionManager.PlmMain.GetCommand(sReq);
                ConnexionManager.PlmMain.AddIdListParameter(cmd, comIds, Jalvavel.Inl.ToolsInline.iwe(154590));
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref stbl);
                return new Job_Table(stbl);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Retourne la liste des jobs pour lesquels la Planification Projet a ete créé.
        /// </summary>
        /// <param name="comIds"></param>
        /// <returns></returns>
        public static Job_Table GetByJobIdsProjectScheduling(HashSet<int> comIds)
        {
            // Builds nine text pieces, then binds the given id set as one list parameter. This
            // method has no try, so errors reach the caller.
            string sReq = "";
            sReq += Jalvavel.Inl.ToolsInline.iwe(154510)+ Environment.NewLine;
            sReq += Jalvavel.Inl.ToolsInline.iwe(154492)+ Environment.NewLine;
            sReq += Jalvavel.Inl.ToolsInline.iwe(154379)+ Environment.NewLine;
            sReq += Jalvavel.Inl.ToolsInline.iwe(154342)+ Environment.NewLine;
            sReq += Jalvavel.Inl.ToolsInline.iwe(154321)+ Environment.NewLine;
            sReq += Jalvavel.Inl.ToolsInline.iwe(154282)+ Environment.NewLine;
            sReq += Jalvavel.Inl.ToolsInline.iwe(154254)+ Environment.NewLine;
            sReq += Jalvavel.Inl.ToolsInline.iwe(154224)+ Environment.NewLine;
            sReq += Jalvavel.Inl.ToolsInline.iwe(154231)+ Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sReq);
            ConnexionManager.PlmMain.AddIdListParameter(cmd, comIds, Jalvavel.Inl.ToolsInline.iwe(154433));
            SP_DataTable stbl = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref stbl);
            return new Job_Table(stbl);
        }

        /// <summary>
        /// The command comes from GetCommandForOperation. Any exception returns null, and a
        /// successful load replaces the shared adapter.
        /// </summary>
        public static Job_Table GetJobForOperations(int empId, int cpyId= -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tbl = null;
            try
            {
                DbCommand cmd = GetCommandForOperation(empId, cpyId, cnxObject);

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                return new Job_Table(tbl);
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Only ConnectionMsSqlBase connections get the id-list parameter. Any other connection
        /// type throws ArgumentOutOfRangeException before the query runs.
        /// </summary>
        public static Job_Table GetByIds(HashSet<int> jobIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            string req = "" + Jalvavel.Inl.ToolsInline.iwe(154154) + Environment.NewLine;
            DbCommand cmd = cnxObject.GetCommand(req);

            if (cnxObject is ConnectionMsSqlBase)
                ((ConnectionMsSqlBase) cnxObject).AddIdListParameter(cmd, jobIds,
                    Jalvavel.Inl.ToolsInline.iwe(154908));
            else
                throw new ArgumentOutOfRangeException(Jalvavel.Inl.ToolsInline.iwe(154897));


            SP_DataTable dtbl = null;
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtbl);
            return new Job_Table(dtbl);
        }

        /// <summary>
        /// A null connection falls back to the main one. The result is a DataView over the loaded
        /// table, not a Job_Table.
        /// </summary>
        public static DataView GetAdditionalsInformationsForJob(List<int> idList, ConnectionMsSql connection)
        {
            if (connection == null) connection = ConnexionManager.PlmMain;

            string reqSql = "";
            DbCommand cmd;
            // PW.DbField is called twice with the same field name and the same flag, and its
            // output is spliced between the fixed pieces.
            reqSql = Jalvavel.Inl.ToolsInline.iwe(154729) + PW.DbField(Jalvavel.Inl.ToolsInline.iwe(154676), false) +
                     Jalvavel.Inl.ToolsInline.iwe(154633) + PW.DbField(Jalvavel.Inl.ToolsInline.iwe(154676), false) +
                     Jalvavel.Inl.ToolsInline.iwe(155591);

            cmd = connection.GetCommand(reqSql);
            connection.AddIntListParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(154781), idList);
            SP_DataTable dtbl = null;
            // The returned adapter is not stored, so the shared adapter and any later Save are not
            // affected by this read.
            connection.GetSPTableEtDataAdapter(cmd, ref dtbl, false);

            return new DataView(dtbl);
        }

        /// <summary>
        /// Exceptions are logged and then rethrown, so the caller still sees the failure.
        /// </summary>
        public static Job_Table GetForDashboard(int companyId, DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tbl = null;
            
            try
            {
                // StringExtensions.If gives a piece to string.Format only when companyId > 0. The
                // company parameter below is added under the same test, so the text and the
                // parameters stay matched.
                string Req = string.Format(Jalvavel.Inl.ToolsInline.iwe(156321), StringExtensions.If(Jalvavel.Inl.ToolsInline.iwe(156821), companyId > 0));

                DbCommand cmd = cnxObject.GetCommand(Req);
                if (companyId > 0)
                    cnxObject.AddIntParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(157655), companyId);
                // Both bounds keep only the date, so a start at 14:30 becomes midnight of that
                // same day, and the end likewise.
                cnxObject.AddDateParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(157633), startDate.Date);
                cnxObject.AddDateParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(157661), endDate.Date);


                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl, false);
                return new Job_Table(tbl);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same optional company filter as GetForDashboard, but with no date bounds. Errors are
        /// logged and give null.
        /// </summary>
        public static Job_Table GetByCompanyId(int companyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tbl = null;
            
            try
            {
                string Req = string.Format(Jalvavel.Inl.ToolsInline.iwe(157604), StringExtensions.If(Jalvavel.Inl.ToolsInline.iwe(157545), companyId > 0));
   
                
                DbCommand cmd = cnxObject.GetCommand(Req);
                if (companyId > 0)
                    cnxObject.AddIntParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(157461), companyId);

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                return new Job_Table(tbl);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Only builds the command with the project ids as an int-list parameter. The caller runs
        /// it and owns it.
        /// </summary>
        public static DbCommand GetCommandJobUseInProject(int[] comIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            DbCommand cmd;
            string sReq = "";
            sReq = Jalvavel.Inl.ToolsInline.iwe(157213);

            cmd = cnxObject.GetCommand(sReq);
            cnxObject.AddIntListParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(157831), comIds);
            return cmd;
        }

        /// <summary>
        /// The four fixed numbers 0, 60, 20 and 70 are written as text between pieces. The command
        /// is returned unrun.
        /// </summary>
        public static DbCommand GetCommandForOperation(int empId, int cpyId= -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            string req = ""+ Jalvavel.Inl.ToolsInline.iwe(157808) + 0
                           + Jalvavel.Inl.ToolsInline.iwe(158259) + 60
                           + Jalvavel.Inl.ToolsInline.iwe(158259) + 20
                           + Jalvavel.Inl.ToolsInline.iwe(158259) + 70
                           + Jalvavel.Inl.ToolsInline.iwe(159148);
            DbCommand cmd = cnxObject.GetCommand(req);

            // Parameters are added through the main connection, whatever cnxObject was given.
            ConnexionManager.PlmMain.AddIntParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(159040), empId);

            // cpyId is always bound, even at its default of -1, unlike the company filters
            // elsewhere that are skipped for values of 0 or below.
            ConnexionManager.PlmMain.AddIntParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(159166), cpyId);
            return cmd;
        }

        /// <summary>
        /// Joins one text part per contract element, so ColElement must hold at least one item,
        /// since index 0 is read with no check. The last flag is true only on the final part. For
        /// Count 3 the flags run false, false, true; for Count 1 the first call already passes
        /// true.
        /// </summary>
        public static DataTable GetJobDetPossible(int iComId, int iLanId, ParamLancement level, ContractElementDefCollection ColElement, bool bMax, bool bSupZero)
        {
            // Modif pour gerer la ref element en multi
            string sRequete = PhaseView_Factory.sRequeteDwgNamAssNamPceNamForProject(iComId, iLanId, level, ColElement[0], bMax, bSupZero, ColElement.Count == 1);
            int i = 1;
            while (i < ColElement.Count)
            {
                sRequete += PhaseView_Factory.sRequeteDwgNamAssNamPceNamForProject(iComId, iLanId, level, ColElement[i], bMax, bSupZero, ColElement.Count == (i + 1));
                i++;
            }
            // A closing piece follows the per-element parts.
            sRequete += Jalvavel.Inl.ToolsInline.iwe(158780);
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sRequete);
            SP_DataTable dtbl = null;
            // The adapter is thrown away, so this read leaves the shared adapter as it was.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtbl);
            return dtbl;
        }

        /// <summary>
        /// Every filter is optional: a set adds its filter only when non-null and non-empty, and
        /// cpyId only when above 0. With all of them empty, only the first two pieces run. Any
        /// error gives null.
        /// </summary>
        public static DataTable GetJobVentilationInfos(int cpyId, HashSet<int> comIds, HashSet<int> fasIds, HashSet<int> cntIds = null)
        {
            SP_DataTable tbl = null;
            try
            {
                string sReq = "" + Jalvavel.Inl.ToolsInline.iwe(159707) + Environment.NewLine;

                sReq += "" + Jalvavel.Inl.ToolsInline.iwe(159591) + Environment.NewLine;

                // The filter text and the parameters below are added under the same conditions, so
                // each filter always has its parameter.
                if (cntIds != null && cntIds.Count>0)
                    sReq += "" + Jalvavel.Inl.ToolsInline.iwe(159571) + Environment.NewLine;
                if (comIds != null && comIds.Count>0)
                    sReq += "" + Jalvavel.Inl.ToolsInline.iwe(159513) + Environment.NewLine;
                if (fasIds != null && fasIds.Count > 0)
                    sReq += Jalvavel.Inl.ToolsInline.iwe(159439) + Environment.NewLine;
                if(cpyId > 0)
                    sReq += Jalvavel.Inl.ToolsInline.iwe(159408) + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sReq);

                // Parameters are added in a different order than the text pieces: company,
                // contract ids, projects, then phases.
                if (cpyId > 0)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(159340), cpyId);

                if (cntIds != null && cntIds.Count > 0)
                    ConnexionManager.PlmMain.AddIdListParameter(cmd, cntIds, Jalvavel.Inl.ToolsInline.iwe(159332));

                if (comIds != null && comIds.Count > 0)
                    ConnexionManager.PlmMain.AddIdListParameter(cmd, comIds, Jalvavel.Inl.ToolsInline.iwe(159357));

                if (fasIds != null && fasIds.Count>0)
                    ConnexionManager.PlmMain.AddIdListParameter(cmd, fasIds, Jalvavel.Inl.ToolsInline.iwe(159350));

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                return tbl;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the delete command that Save attaches to the shared adapter. It is a stored
        /// procedure whose Int32 parameter is bound to a column named by the fourth argument.
        /// </summary>
        private static DbCommand sSpDeleteCommand()
        {
            string sSpName = Jalvavel.Inl.ToolsInline.iwe(159278);
            DbCommand Cmd = ConnexionManager.PlmMain.GetCommand(sSpName);
            Cmd.CommandType = CommandType.StoredProcedure;
            // DataRowVersion.Original is used because deleted rows keep only their original
            // values, so the key comes from what was loaded.
            ConnexionManager.PlmMain.AddParameter(Cmd, Jalvavel.Inl.ToolsInline.iwe(159287), DbType.Int32, Jalvavel.Inl.ToolsInline.iwe(159247), DataRowVersion.Original);
            return Cmd;
        }

        /// <summary>
        /// The project id is passed as one name/value pair, and the shared adapter is replaced
        /// through ref.
        /// </summary>
        public static Job_Table GetByProjectIdWithJob(int comId)
        {
            string sReq = Jalvavel.Inl.ToolsInline.iwe(159238);
            return new Job_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, sReq, Jalvavel.Inl.ToolsInline.iwe(160543), comId));

        }

        /// <summary>
        /// Calcule le poids et la surface du job
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="poids"></param>
        /// <param name="surface"></param>

        public static void GetPoidsSurfaceInJob(int jobId, out double poids, out double surface)
        {
            // Both outputs start at 0, so a job with no result row reports 0 weight and 0 surface.
            poids = 0;
            surface = 0;

            string sRequete = Jalvavel.Inl.ToolsInline.iwe(161239) + Environment.NewLine;
            // Three lines wrap PW.DbField output between fixed pieces. 161548 closes both of the
            // first two, and 160459 closes the third.
            sRequete += Jalvavel.Inl.ToolsInline.iwe(161184) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(161676) + PW.DbField(Jalvavel.Inl.ToolsInline.iwe(161575), false) + Jalvavel.Inl.ToolsInline.iwe(161548) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(161537) + PW.DbField(Jalvavel.Inl.ToolsInline.iwe(161478), false) + Jalvavel.Inl.ToolsInline.iwe(161548) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160534) + PW.DbField(Jalvavel.Inl.ToolsInline.iwe(160502), false) + Jalvavel.Inl.ToolsInline.iwe(160459) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160455) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160840) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(161779) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160966) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160989) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(161202) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(161074) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(161492) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(161319) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160341) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(161254) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160983) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160943) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160906) + Environment.NewLine +
                        Jalvavel.Inl.ToolsInline.iwe(160901) + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sRequete);
            ConnexionManager.PlmMain.AddParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(160880), DbType.Int32, jobId);
            
            DbDataReader dr = ConnexionManager.PlmMain.GetReader(cmd);
            try
            {
                if (dr.Read())
                {
                    poids = Convert.ToDouble(dr[Jalvavel.Inl.ToolsInline.iwe(163484)]);
                    surface = Convert.ToDouble(dr[Jalvavel.Inl.ToolsInline.iwe(163433)]);
                }
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// Saves through the adapter left by the last read, with its delete command replaced first.
        /// If no read has run yet, dataAdapter is null and this throws. tblJob is expected to come
        /// from that same read.
        /// </summary>
        public static void Save(Job_Table tblJob)
        {
            dataAdapter.DeleteCommand = sSpDeleteCommand();
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblJob);
        }

        /// <summary>
        /// Returns true when the query returns any row for this name and project. The initial true
        /// is always overwritten once the reader opens; if GetReader throws, nothing is returned
        /// and the exception propagates.
        /// </summary>
        public static bool TestJobNameForProject(string nom, int comId)
        {
            //TEST SUR LE NOM [name]  pour project
            string req = "";
            bool exist = true;

            req = Jalvavel.Inl.ToolsInline.iwe(131523);
            DbCommand dcm = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddParameter(dcm,Jalvavel.Inl.ToolsInline.iwe(131427),System.Data.DbType.String,nom);
            ConnexionManager.PlmMain.AddParameter(dcm, Jalvavel.Inl.ToolsInline.iwe(131452), System.Data.DbType.Int32, comId);
            DbDataReader dr=ConnexionManager.PlmMain.GetReader(dcm);
            
            try
            {
                // HasRows is read without calling Read, and the finally closes and disposes the
                // reader either way.
                exist = dr.HasRows;
            }
            finally
            {
                dr.Close();
                dr.Dispose();
            }
            return exist;
        }

        /// <summary>
        /// Returns the command unrun. Any failure, including a null idList, is logged and gives
        /// null, so callers must check for null.
        /// </summary>
        public static DbCommand GetCommandForIdList(List<int> idList)
        {
            string sReq = "";

            sReq = "" + Jalvavel.Inl.ToolsInline.iwe(131308) + Environment.NewLine +
                   Jalvavel.Inl.ToolsInline.iwe(131170) + Environment.NewLine +
                   Jalvavel.Inl.ToolsInline.iwe(131252) + Environment.NewLine +
                   Jalvavel.Inl.ToolsInline.iwe(131197) + Environment.NewLine;


            try
            {

                // The command comes from ConnexionManager.Default, while the parameter is added
                // through PlmMain.
                DbCommand cmd = ConnexionManager.Default.GetCommand(sReq);
                ConnexionManager.PlmMain.AddIntListParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(131930), idList.ToArray());
                return cmd;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, Jalvavel.Inl.ToolsInline.iwe(131935));
                
            }

            return null;
        }

        /// <summary>
        /// cnxObject is accepted but not read here. withInfos adds two pieces. fasId &gt; 0 adds
        /// one piece and its parameter. dwgId &gt; 0 adds four pieces and its parameter. For comId
        /// 5, fasId 12 and dwgId -1, the text gets only the phase piece, and two parameters are
        /// bound.
        /// </summary>
        public static DbCommand GetCommandByProjectId(int comId, int dwgId = -1, int fasId = -1, bool withInfos = false,
            ConnectionFlavorBase cnxObject = null)
        {
            string req = "";
            req = req + Jalvavel.Inl.ToolsInline.iwe(132553) + Environment.NewLine;
            req = req + Jalvavel.Inl.ToolsInline.iwe(131666) + Environment.NewLine;

            if (withInfos)
                req = req + Jalvavel.Inl.ToolsInline.iwe(132546) + Environment.NewLine;

            req = req + Jalvavel.Inl.ToolsInline.iwe(132540) + Environment.NewLine;
            req = req + Jalvavel.Inl.ToolsInline.iwe(132446) + Environment.NewLine;
            
            if (withInfos)
                req = req + Jalvavel.Inl.ToolsInline.iwe(132392) + Environment.NewLine;
            
            req = req + Jalvavel.Inl.ToolsInline.iwe(132280) + Environment.NewLine;
            req = req + Jalvavel.Inl.ToolsInline.iwe(132272) + Environment.NewLine;

            // Values of 0 or below mean no filter, which matches the -1 defaults.
            if (fasId > 0)
                req = req + Jalvavel.Inl.ToolsInline.iwe(132731) + Environment.NewLine;

            if (dwgId > 0)
                req = req + Jalvavel.Inl.ToolsInline.iwe(132698) + Environment.NewLine +
                      Jalvavel.Inl.ToolsInline.iwe(132634) + Environment.NewLine +
                      Jalvavel.Inl.ToolsInline.iwe(132644) + Environment.NewLine +
                      Jalvavel.Inl.ToolsInline.iwe(133598) + Environment.NewLine;
            try
            {
                DbCommand cmd = ConnexionManager.Default.GetCommand(req);

                // comId is always bound; dwgId and fasId are bound under the same > 0 tests that
                // added their text above.
                ConnexionManager.PlmMain.AddIntParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(133531), comId);

                if (dwgId > 0)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(133495), dwgId);

                if (fasId > 0)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, Jalvavel.Inl.ToolsInline.iwe(133455), fasId);
                return cmd;
            }
            catch (Exception ex)
            {
                // Errors are logged with a fixed message and give null; callers such as
                // GetByProjectIdAndPhaseId then go into their own catch.
                Log.WriteLog(ex, Jalvavel.Inl.ToolsInline.iwe(133447));
                return null;
            }
        }

        /// <summary>
        /// Formats the fixed value 3 and jobId straight into the text, then runs it as a non-query
        /// with no parameters, so nothing is returned to the caller.
        /// </summary>
        public static void SetMergeStatus(int jobId)
        {
            string req = string.Format(Jalvavel.Inl.ToolsInline.iwe(133143), 3, jobId);

            DbCommand cmd;

            cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd);
        }
    }
}
