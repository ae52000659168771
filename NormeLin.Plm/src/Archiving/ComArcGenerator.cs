/*
 * Builds SQL script text that moves one project's rows between the current database and an archive
 * database whose name is passed to the constructor; nothing here runs the SQL. Each read of Script
 * rebuilds the whole text. It joins five sections in a fixed order: inserts into tables qualified
 * with the archive prefix, deletes from unqualified tables, then the fabjob, try-on and queue
 * sections, each closed by a marker comment. Most statements come from CommonTools helpers, each
 * given a table type and a WHERE text built in a reused StringBuilder. The project id and LIKE
 * patterns are read from class members such as ARC_PROJECT_ID and V_ARCRP_CD_PATTERN, and
 * DropScript is built on its own, apart from Script.
 */
using System;
using System.Linq;
using System.Text;
using ZalneBex.Enums;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.PartBlockTooling;
using NormeLin.Plm.PartBreak;
using NormeLin.Plm.PartChamfer;
using NormeLin.Plm.PartContour;
using NormeLin.Plm.PartDeformation;
using NormeLin.Plm.PartDeformationItem;
using NormeLin.Plm.PartFold;
using NormeLin.Plm.PartHole;
using NormeLin.Plm.PartHoleOptions;
using NormeLin.Plm.PartLeadcut;
using NormeLin.Plm.PartMacro;
using NormeLin.Plm.PartMarking;
using NormeLin.Plm.PartMilling;
using NormeLin.Plm.PartScribing;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Revision;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Item;
using NormeLin.Plm.Drawing_Status_Evol;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.SubAssembly_Guid;
using NormeLin.Base.Customer;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Job;
using NormeLin.Base.Equivalence;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.PartPbGeometry;
using NormeLin.Plm.PartPbProcess;
using NormeLin.Plm.PartPbSuivi;
using NormeLin.Plm.PartPbTool;

namespace NormeLin.Plm.Archiving {
    public partial class ComArcGenerator {
        StringBuilder mScript = new StringBuilder();
        String ARC_DB_NAME = "";
        /// <summary>
        /// Archive name plus a dot, put in front of table names so they point at the archive
        /// database, as in "arcdb." giving "arcdb.KEYASS".
        /// </summary>
        String ARC_DB_PREFIX = "";

        /// <summary>
        /// An empty name is rejected with InvalidOperationException, and a null name fails earlier
        /// on the Length read with NullReferenceException. For example "arcdb" is stored as is and
        /// gives the prefix "arcdb.".
        /// </summary>
        public  ComArcGenerator(string arcDbName) {
            if (arcDbName.Length <= 0) {
                throw new InvalidOperationException("Unexpected invalid Arc DB name for archiving");
            }
            ARC_DB_NAME = arcDbName;

            ARC_DB_PREFIX = ARC_DB_NAME + ".";
       }

        /// <summary>
        /// Builds a new text on every read through BuildScript, so two reads give equal strings
        /// only while the members that feed the patterns, dates and project id stay the same.
        /// </summary>
        public String Script
        {
            get 
            {
                return BuildScript();
            }
        }

        /// <summary>
        /// Returns only the drop text; it is built apart from Script, and reading one does not
        /// build the other.
        /// </summary>
        public String DropScript
        {
            get
            {
                return BuildDropScript();
            }
        }


        /// <summary>
        /// Builds the first section. With foreign-key checks off, it clears some target rows, then
        /// adds one insert command per table type from CommonTools, each given the archive prefix
        /// and a WHERE text. It ends by turning checks back on and marking the archive's project
        /// row. lWhereCondition is cleared and refilled before each group, and every call in a
        /// group reuses the same text, so a table added to a group gets that group's filter.
        /// </summary>
        private String BuildInsertScript() {
            StringBuilder  lInsertScript = new StringBuilder();
            StringBuilder lWhereCondition = new StringBuilder();
            // MySQL session switch: with checks off, the inserts below can load a row before a row
            // it refers to, so their table order is not bound the way the delete section's order
            // is.
            lInsertScript.AppendLine("SET FOREIGN_KEY_CHECKS=0;");

            // on supprime pour ne pas prendre des colonnes auto incrementations existante

            lInsertScript.AppendLine("delete from "+ARC_DB_PREFIX+"KEYASS where V_ARCRP_CD = KEYASS.V_ARCRP_CD;");
            lInsertScript.AppendLine("delete from "+ARC_DB_PREFIX+"KEYDWG where V_ARCRP_CD = KEYDWG.V_ARCRP_CD;");

            // les  tables generiques qui reposent directement sur une table fabjob
            lInsertScript.AppendLine(CommonTools.GetDeleteFbkEquByProjectCommand("equivalence").ToString());
            lInsertScript.AppendLine(CommonTools.GetDeleteFbkEquByProjectCommand("fabjobtype").ToString());
            lInsertScript.AppendLine(CommonTools.GetDeleteFbkEquByProjectCommand("projectsite").ToString());
            lInsertScript.AppendLine(CommonTools.GetDeleteFbkEquByProjectCommand("subcontractor").ToString());

            // les  tables unkinkées des rapports
            lInsertScript.AppendLine(CommonTools.GetUnlinkFbkProjectCommand(Passqs.TABLE_NAME, true).ToString());
            // Together with the line above, each of Passqs and Passqs_A is unlinked once with true
            // and once with false, which gives four unlink commands.
            lInsertScript.AppendLine(CommonTools.GetUnlinkFbkProjectCommand(Passqs_A.TABLE_NAME, true).ToString());
            lInsertScript.AppendLine(CommonTools.GetUnlinkFbkProjectCommand(Passqs.TABLE_NAME, false).ToString());
            lInsertScript.AppendLine(CommonTools.GetUnlinkFbkProjectCommand(Passqs_A.TABLE_NAME, false).ToString());

            lWhereCondition.Clear();
            // Each WHERE text carries its own closing semicolon, which ends up wherever
            // CommonTools puts the condition in its command; this one compares the id column with
            // the same column qualified by the table name.
            lWhereCondition.AppendLine(Customer_Table.COL_I_ID+" = "+Customer_Table.TABLE_NAME+"."+Customer_Table.COL_I_ID+";");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Customer_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lWhereCondition.Clear();
            lWhereCondition.AppendLine(Project_Table.COL_I_ID + " = " + Project_Table.TABLE_NAME + "." + Project_Table.COL_I_ID + ";");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Project_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lWhereCondition.Clear();
            // Tooling rows are picked through a subquery on projectdnc for ARC_PROJECT_ID, placed
            // between single quotes; this is the only insert call here that passes true as the
            // last argument.
            lWhereCondition.AppendLine(Tooling_Table.COL_I_ID + " in (select I_DNC from projectdnc where P_ID= '" + ARC_PROJECT_ID + "');");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Tooling_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(),true).ToString());

            lWhereCondition.Clear();
            // The same project-id condition is built again and shared by the seven calls from
            // Phase_Table through Revision_Table.
            lWhereCondition.AppendLine(Project_Table.COL_I_ID + " = " + Project_Table.TABLE_NAME + "." + Project_Table.COL_I_ID + ";");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Phase_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Job_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Part_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Drawing_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Assembly_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Equivalence_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Revision_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lWhereCondition.Clear();
            // JobDet rows are picked by a LIKE on V_HOBJNAME: the pattern member followed by the
            // literal text [%].
            lWhereCondition.AppendLine("V_HOBJNAME like '"+V_HOBGNAME_PATTERN+"[%]';");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<JobDet_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lWhereCondition.Clear();
            // This condition on V_Description is not cleared until the KeyAss group, so it filters
            // all twenty-one inserts from SubAssembly_Table through PartTool_Table.
            lWhereCondition.AppendLine("V_Description like 'USER[%]';");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<SubAssembly_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<SubAssembly_Item_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartBlockTooling_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartBreak_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartChamfer_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartContour_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartDeformation_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartDeformationItem_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartFold_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartHole_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartHoleOptions_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartLeadcut_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartMacro_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartMarking_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartMilling_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartScribing_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartPbGeometry_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartPbProcess_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartPbSuivi_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartPbTool_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<PartTool_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lWhereCondition.Clear();
            // KeyAss and its item table share a filter on V_ARCRP_CD alone, while the group below
            // also requires V_DRAWINGNAME.
            lWhereCondition.AppendLine("V_ARCRP_CD like '"+V_ARCRP_CD_PATTERN+"';");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<KeyAss_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<KeyAss_Item_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lWhereCondition.Clear();
            // The first part has no semicolon because the AND clause is added after it; the
            // semicolon closes the joined text.
            lWhereCondition.AppendLine("V_ARCRP_CD like '" + V_ARCRP_CD_PATTERN + "'");
            lWhereCondition.AppendLine(" AND V_DRAWINGNAME LIKE '"+V_DRAWINGNAME_PATTERN+"';");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<Drawing_Status_Evol_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<KeyDwg_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<KeyDwg_Item_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lWhereCondition.Clear();
            // From here the conditions refer to a table alias MT and end with a closing
            // parenthesis that has no opening one in the text, so they only make valid SQL inside
            // the command CommonTools builds around them.
            lWhereCondition.AppendLine("MT.V_ARCRP_CD = " + KeyDwg_Guid_Table.TABLE_NAME + "." + KeyDwg_Guid_Table.COL_V_ARCRP_CD);
            lWhereCondition.AppendLine("and MT.V_DRAWINGPARENT = " + KeyDwg_Guid_Table.TABLE_NAME + "." + KeyDwg_Guid_Table.COL_V_DRAWINGPARENT);
            lWhereCondition.AppendLine("and MT.V_ARCRP_CD like '" + V_ARCRP_CD_PATTERN + "');");
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<KeyDwg_Guid_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            lWhereCondition.Clear();
            // KeyAss_Guid rows are matched on six columns plus the code pattern; this text ends
            // with a bare parenthesis and lacks the semicolon the KeyDwg_Guid condition has.
            lWhereCondition.AppendLine("MT.V_ARCRP_CD = " + KeyAss_Guid_Table.TABLE_NAME + "." + KeyAss_Guid_Table.COL_V_ARCRP_CD);
            lWhereCondition.AppendLine("and MT.V_ASSEMBLYNAME = " + KeyAss_Guid_Table.TABLE_NAME + "." + KeyAss_Guid_Table.COL_V_ASSEMBLYNAME);
            lWhereCondition.AppendLine("and MT.V_DRAWING_GUID = " + KeyAss_Guid_Table.TABLE_NAME + "." + KeyAss_Guid_Table.COL_V_DRAWING_GUID);
            lWhereCondition.AppendLine("and MT.V_SUBASSEMBLYNAME = " + KeyAss_Guid_Table.TABLE_NAME + "." + KeyAss_Guid_Table.COL_V_SUBASSEMBLYNAME);
            lWhereCondition.AppendLine("and MT.I_SUBASSEMBLYINDEX = " + KeyAss_Guid_Table.TABLE_NAME + "." + KeyAss_Guid_Table.COL_I_SUBASSEMBLYINDEX);
            lWhereCondition.AppendLine("and MT.I_SUBITEMINDEX = " + KeyAss_Guid_Table.TABLE_NAME + "." + KeyAss_Guid_Table.COL_I_SUBITEMINDEX);
            lWhereCondition.AppendLine("and MT.V_ARCRP_CD like '" + V_ARCRP_CD_PATTERN + "')");

            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<KeyAss_Guid_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());
            // SubAssembly_Guid_Table reuses the condition built from KeyAss_Guid_Table column
            // names.
            lInsertScript.AppendLine(CommonTools.GetInsertByConditionCommand<SubAssembly_Guid_Table>(ARC_DB_PREFIX, lWhereCondition.ToString(), false).ToString());

            // Checks are turned back on after every insert, so any statement added below this line
            // runs with foreign keys enforced.
            lInsertScript.AppendLine("SET FOREIGN_KEY_CHECKS=1;");
            // Sets the column named by ARC_COL_V_ARCRP_CD to 'I' and the start-date column to
            // ARC_STRT_DATE in the archive's project table, for the row whose intcode is
            // ARC_PROJECT_ID.
            lInsertScript.AppendLine("UPDATE " + ARC_DB_PREFIX + "project SET "+ARC_COL_V_ARCRP_CD+" = 'I', "+ ARC_PRJ_D_ARC_STRT+ " = '"+ARC_STRT_DATE+"' WHERE intcode = '" + ARC_PROJECT_ID + "';");
            lInsertScript.AppendLine();

            // Written as an SQL comment, so it is part of the script text but does nothing when
            // run.
            lInsertScript.AppendLine("-- Integrated script only working on Mono Part assemblies");
            return lInsertScript.ToString();
        }

        /// <summary>
        /// Fabjob section: blank lines, a delete command built with an empty argument, then the
        /// fabjob unlink command with true and with false. The project id and patterns are not
        /// passed to these helpers.
        /// </summary>
        private String BuildFabjobScript()
        {
            StringBuilder lScript = new StringBuilder();
            lScript.AppendLine("");
            lScript.AppendLine("");
            lScript.AppendLine("");
            lScript.AppendLine(CommonTools.GetDeleteFbkEquByFabjobCommand("").ToString());
            lScript.AppendLine(CommonTools.GetUnlinkFbkFabjobCommand(true).ToString());
            lScript.AppendLine(CommonTools.GetUnlinkFbkFabjobCommand(false).ToString());
            lScript.AppendLine();
            lScript.AppendLine("");
            return lScript.ToString();
        }

        /// <summary>
        /// Queue section output is only whitespace, five line breaks, which BuildScript still wraps
        /// with its marker line.
        /// </summary>
        private String BuildQueueScript()
        {
            StringBuilder lDeleteScript = new StringBuilder();
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine();
            lDeleteScript.AppendLine("");
            return lDeleteScript.ToString();
        }
        /// <summary>
        /// Try-on section output is likewise only seven line breaks, with no statements.
        /// </summary>
        private String BuildTryOnScript()
        {
            StringBuilder lDeleteScript = new StringBuilder();
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine();
            lDeleteScript.AppendLine("");
            return lDeleteScript.ToString();
        }
 
        /// <summary>
        /// Builds the second section: deletes from unqualified table names, which the server
        /// resolves in the connection's current database, not the archive. Foreign-key checks are
        /// not switched off here, so the order matters. The tables run roughly opposite to the
        /// insert order, from the GUID and key tables down to Phase_Table, and the section ends by
        /// marking the current project row.
        /// </summary>
        private String BuildDeleteScript() {
            StringBuilder lDeleteScript = new StringBuilder();

            StringBuilder lWhereCondition = new StringBuilder();
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine("");
            lDeleteScript.AppendLine("");
            lWhereCondition.Clear();
            // Unlike the insert section, the GUID deletes filter only on the code pattern, with no
            // column joins and no MT alias.
            lWhereCondition.AppendLine("V_ARCRP_CD like '"+V_ARCRP_CD_PATTERN+"';");
            // pour ne pas toucher les bases de données en production L'appel à cette transact devra avoir lieu auparavant.
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<KeyAss_Guid_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<SubAssembly_Guid_Table>(lWhereCondition.ToString()).ToString());

            lWhereCondition.Clear();
            lWhereCondition.AppendLine("V_ARCRP_CD like '" + V_ARCRP_CD_PATTERN + "'");
            // KeyDwg_Guid rows must match the drawing pattern on both the parent and the child
            // drawing column.
            lWhereCondition.AppendLine(" AND V_DRAWINGPARENT LIKE '" + V_DRAWINGNAME_PATTERN + "'");
            lWhereCondition.AppendLine(" AND V_DRAWINGCHILD LIKE '" + V_DRAWINGNAME_PATTERN + "';");
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<KeyDwg_Guid_Table>(lWhereCondition.ToString()).ToString());

            lWhereCondition.Clear();
            lWhereCondition.AppendLine("V_ARCRP_CD like '" + V_ARCRP_CD_PATTERN + "'");
            lWhereCondition.AppendLine(" AND V_DRAWINGNAME LIKE '" + V_DRAWINGNAME_PATTERN + "';");
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<KeyDwg_Item_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<KeyDwg_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<Drawing_Status_Evol_Table>(lWhereCondition.ToString()).ToString());

            lWhereCondition.Clear();
            lWhereCondition.AppendLine("V_ARCRP_CD like '" + V_ARCRP_CD_PATTERN + "'");
            // Tables keyed by assembly are filtered on V_ASSEMBLYNAME with their own pattern
            // member, a column the insert section does not filter them on.
            lWhereCondition.AppendLine(" AND V_ASSEMBLYNAME LIKE '" + V_ASSEMBLYNAME_PATTERN + "';");
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<KeyAss_Item_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<KeyAss_Table>(lWhereCondition.ToString()).ToString());

            lWhereCondition.Clear();
            // This drawing filter is shared by the part detail deletes and by
            // SubAssembly_Item_Table and SubAssembly_Table, while the insert section picked those
            // rows by V_Description.
            lWhereCondition.AppendLine("V_ARCRP_CD like '" + V_ARCRP_CD_PATTERN + "'");
            lWhereCondition.AppendLine(" AND V_DRAWINGNAME LIKE '" + V_DRAWINGNAME_PATTERN + "';");
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartTool_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartPbTool_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartPbSuivi_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartPbProcess_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartPbGeometry_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartScribing_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartMilling_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartMarking_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartMacro_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartLeadcut_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartHoleOptions_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartHole_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartFold_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartDeformationItem_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartDeformation_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartContour_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartChamfer_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartBreak_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<PartBlockTooling_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<SubAssembly_Item_Table>(lWhereCondition.ToString()).ToString());

            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<SubAssembly_Table>(lWhereCondition.ToString()).ToString());

            lWhereCondition.Clear();
            // JobDet deletion uses the literal code pattern 'IDM-ETUDE[%]' instead of
            // V_ARCRP_CD_PATTERN, joined with the same V_HOBJNAME pattern the insert used; the
            // text between slash-star marks is an SQL comment inside the condition.
            lWhereCondition.AppendLine("V_ARCRP_CD like 'IDM-ETUDE[%]'");
            lWhereCondition.AppendLine("/* condition sur le filtre de l'importeur. Command CSV */ AND V_HOBJNAME like '" + V_HOBGNAME_PATTERN + "[%]';");
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<JobDet_Table>(lWhereCondition.ToString()).ToString());

            lWhereCondition.Clear();
            // The same literal filter, with its semicolon, is reused for Revision_Table down to
            // Phase_Table.
            lWhereCondition.AppendLine("V_ARCRP_CD like 'IDM-ETUDE[%]';");
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<Revision_Table>(lWhereCondition.ToString()).ToString());
           
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<Equivalence_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<Assembly_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<Drawing_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<Part_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<Job_Table>(lWhereCondition.ToString()).ToString());
            lDeleteScript.AppendLine(CommonTools.GetDeleteByConditionCommand<Phase_Table>(lWhereCondition.ToString()).ToString());

            // Plain statements then clear KEYASS and KEYDWG rows matching the code pattern, using
            // the column name held in ARC_COL_V_ARCRP_CD.
            lDeleteScript.AppendLine("DELETE FROM KEYASS WHERE "+ARC_COL_V_ARCRP_CD+" like '" + V_ARCRP_CD_PATTERN + "';");
            lDeleteScript.AppendLine("DELETE FROM KEYDWG WHERE "+ARC_COL_V_ARCRP_CD+" like '" + V_ARCRP_CD_PATTERN + "';");
            lDeleteScript.AppendLine();
            // Marks the current database's project row with 'R' and ARC_FIN_DATE in the end-date
            // column, the counterpart of the 'I' mark the insert section puts on the archive's
            // row.
            lDeleteScript.AppendLine("UPDATE project SET "+ARC_COL_V_ARCRP_CD+" = 'R', " + ARC_PRJ_D_ARC_FIN+ " = '"+ARC_FIN_DATE+"' WHERE intcode = '" + ARC_PROJECT_ID + "';");
            return lDeleteScript.ToString();
        }

        /// <summary>
        /// Joins the five sections so the insert statements come before the deletes of the rows
        /// they select when the script runs top to bottom. Each section is followed by a blank
        /// line, the same marker comment and another blank line, so the marker appears five times
        /// and does not on its own tell sections apart.
        /// </summary>
        private String BuildScript() {
            StringBuilder lUnArchive = new StringBuilder();
            lUnArchive.Append(BuildInsertScript());
            lUnArchive.AppendLine();
            lUnArchive.AppendLine("-- End of Unarchive script part");
            lUnArchive.AppendLine();
            lUnArchive.Append(BuildDeleteScript());
            lUnArchive.AppendLine();
            lUnArchive.AppendLine("-- End of Unarchive script part");
            lUnArchive.AppendLine();
            lUnArchive.Append(BuildFabjobScript());
            lUnArchive.AppendLine();
            lUnArchive.AppendLine("-- End of Unarchive script part");
            lUnArchive.AppendLine();
            lUnArchive.Append(BuildTryOnScript());
            lUnArchive.AppendLine();
            lUnArchive.AppendLine("-- End of Unarchive script part");
            lUnArchive.AppendLine();
            lUnArchive.Append(BuildQueueScript());
            lUnArchive.AppendLine();
            lUnArchive.AppendLine("-- End of Unarchive script part");
            lUnArchive.AppendLine();
            
            return lUnArchive.ToString();
        }

        /// <summary>
        /// Builds the drop text: the checks-off statement followed by fourteen empty lines and no
        /// other statement.
        /// </summary>
        private String BuildDropScript()
        {
            StringBuilder lUnArchive = new StringBuilder();
            lUnArchive.AppendLine("SET FOREIGN_KEY_CHECKS=0;");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            lUnArchive.AppendLine("");
            return lUnArchive.ToString();
        }

    }
}
