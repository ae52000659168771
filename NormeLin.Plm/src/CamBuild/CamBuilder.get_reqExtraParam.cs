/*
 * Builds command text for four queries run from CamBuilder. Each method appends numbered lm.iwe
 * pieces and the output of the class's helper methods, choosing pieces by the Sousbar,
 * SousbarAsPart and Param.GestionGuid flags. It then runs the text on ConnexionManager.PlmMain
 * with a 300-second timeout. Three methods fill an SP_DataTable through GetSPTableEtDataAdapter,
 * while get_reqExportToCam returns a reader. The methods store nothing between calls: each reads
 * the flags when called and builds its text from scratch, so changing a flag only affects the next
 * call.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.CamBuild {
    public partial class CamBuilder {

        /// <summary>
        /// Builds the longest command of the file in two stages. A first block is always emitted; a
        /// second block follows only when Sousbar is false, and otherwise three closing pieces are
        /// added. Most pieces end with Environment.NewLine, so each lands on its own line of the
        /// command text.
        /// </summary>
        DataTable get_reqExtraParam() {
            SP_DataTable dt = new SP_DataTable();
            // Order matters here: the DeclareBarExportOK output comes first, then the
            // GetBarExportOK output after a blank line, and only then the GetCteSrc prefix, ahead
            // of every lm.iwe piece.
            string cmdText = DeclareBarExportOK() + Environment.NewLine;
            cmdText += Environment.NewLine + GetBarExportOK() + Environment.NewLine;
            cmdText += GetCteSrc();
            // With Sousbar false, two pieces are added, or three when SousbarAsPart is also false.
            if (!Sousbar) {
                if (!SousbarAsPart) cmdText += lm.iwe(2327879) + Environment.NewLine;
                cmdText += lm.iwe(2328435) + Environment.NewLine;
                cmdText += lm.iwe(2328386) + Environment.NewLine;
                
            }
            cmdText += lm.iwe(2328388) + Environment.NewLine;
            // Only the combination of both flags false picks 2328360. For example, Sousbar false
            // with SousbarAsPart true, or Sousbar true, both fall to 2328232.
            if (!Sousbar && !SousbarAsPart) cmdText += lm.iwe(2328360) + Environment.NewLine;
            else cmdText += lm.iwe(2328232) + Environment.NewLine;
            cmdText += lm.iwe(2328218) + Environment.NewLine;
            cmdText += lm.iwe(2328170) + Environment.NewLine;
            cmdText += lm.iwe(2328190) + Environment.NewLine;
            if (Param.GestionGuid) {
                cmdText += lm.iwe(2328130) + Environment.NewLine;
                cmdText += lm.iwe(2328115) + Param.PartGuidSeparator + lm.iwe(2329051) + Environment.NewLine;
                cmdText += lm.iwe(2328840) + Environment.NewLine;
                cmdText += lm.iwe(2328805) + Param.PartGuidSeparator + lm.iwe(2328757) +
                           Environment.NewLine;
            } else {
                cmdText += lm.iwe(2329570) + Environment.NewLine;
                cmdText += lm.iwe(2329591) + Environment.NewLine;
            }

            cmdText += lm.iwe(2329560) + Environment.NewLine;
            if (SousbarAsPart) cmdText += lm.iwe(2329515) + Environment.NewLine;
            cmdText += lm.iwe(2329524) + Environment.NewLine;
            if (SousbarAsPart) cmdText += lm.iwe(2329498) + Environment.NewLine;
            cmdText += lm.iwe(2329445) + Environment.NewLine;
            cmdText += lm.iwe(2329461) + Environment.NewLine;
            cmdText += lm.iwe(2329414) + Environment.NewLine;
            cmdText += lm.iwe(2329384) + Environment.NewLine;
            cmdText += lm.iwe(2329396) + Environment.NewLine;
            // Exactly one of 2329369 or 2329326 is emitted, depending on SousbarAsPart.
            if (SousbarAsPart)
            {
                cmdText += lm.iwe(2329369) + Environment.NewLine;
            }
            else
            {
                cmdText += lm.iwe(2329326) + Environment.NewLine;
            }
            cmdText += lm.iwe(2329335) + Environment.NewLine;
            // Sousbar adds 2329310, plus two more pieces when SousbarAsPart is false. So Sousbar
            // true with SousbarAsPart false yields three pieces here.
            if (Sousbar)
            {
                cmdText += lm.iwe(2329310) + Environment.NewLine;

                if (!SousbarAsPart)
                {
                    cmdText += lm.iwe(2329253) + Environment.NewLine;
                    cmdText += lm.iwe(2329221) + Environment.NewLine;

                }

            }
            cmdText += lm.iwe(2329190) + Environment.NewLine;

            // The GetNestingBarre output carries no trailing newline of its own here; the next
            // piece follows it directly.
            cmdText += GetNestingBarre();

            cmdText += lm.iwe(2329213) + Environment.NewLine;
            cmdText += lm.iwe(2329122) + Environment.NewLine;
            cmdText += lm.iwe(2329110) + Environment.NewLine;
            cmdText += lm.iwe(2330051) + Environment.NewLine;
            cmdText += lm.iwe(2330035) + Environment.NewLine;
            if (!Sousbar) {
                cmdText += lm.iwe(2329955) + Environment.NewLine;
                cmdText += lm.iwe(2329917) + Environment.NewLine;
            }
            cmdText += lm.iwe(2329847) + Environment.NewLine;
            cmdText += lm.iwe(2329791) + Environment.NewLine;
            cmdText += lm.iwe(2329721) + Environment.NewLine;
            cmdText += lm.iwe(2329645) + Environment.NewLine;
            cmdText += lm.iwe(2329629) + Environment.NewLine;
            // The two GestionGuid pieces come just before the GetConditionBarre output, which is
            // then followed by a newline.
            if (Param.GestionGuid)
            {
                cmdText += lm.iwe(2330517) + Environment.NewLine;
                cmdText += lm.iwe(2330421) + Environment.NewLine;
            }

            GetConditionBarre();
            cmdText += GetConditionBarre() + Environment.NewLine;


            // The second block runs only when Sousbar is false. It reuses many first-block pieces,
            // such as 2328388 through 2328190 and 2329560 through 2329335, in a partly different
            // order.
            if (!Sousbar) {
                cmdText += lm.iwe(2330244) + Environment.NewLine;
                cmdText += lm.iwe(2330267) + Environment.NewLine;
                cmdText += lm.iwe(2330258) + Environment.NewLine;

                cmdText += lm.iwe(2328388) + Environment.NewLine;
                cmdText += lm.iwe(2328232) + Environment.NewLine;
                cmdText += lm.iwe(2328218) + Environment.NewLine;
                cmdText += lm.iwe(2328170) + Environment.NewLine;
                cmdText += lm.iwe(2328190) + Environment.NewLine;
                if (Param.GestionGuid) {
                    cmdText += lm.iwe(2330261) + Environment.NewLine;
                    cmdText += lm.iwe(2330206) + Environment.NewLine;
                    cmdText += lm.iwe(2328840) + Environment.NewLine;
                    cmdText += lm.iwe(2328805) + Param.PartGuidSeparator + lm.iwe(2328757) + Environment.NewLine;
                } else {
                    cmdText += lm.iwe(2329570) + Environment.NewLine;
                    cmdText += lm.iwe(2329591) + Environment.NewLine;
                }
                cmdText += lm.iwe(2329560) + Environment.NewLine;
                cmdText += lm.iwe(2329524) + Environment.NewLine;
                cmdText += lm.iwe(2329414) + Environment.NewLine;
                cmdText += lm.iwe(2329445) + Environment.NewLine;
                cmdText += lm.iwe(2329461) + Environment.NewLine;
                cmdText += lm.iwe(2329396) + Environment.NewLine;
                cmdText += lm.iwe(2329369) + Environment.NewLine;
                cmdText += lm.iwe(2329515) + Environment.NewLine;
                cmdText += lm.iwe(2329326) + Environment.NewLine;
                cmdText += lm.iwe(2329335) + Environment.NewLine;

                cmdText += lm.iwe(2330128) + Environment.NewLine;
                cmdText += lm.iwe(2331077) + Environment.NewLine;
                if (!SousbarAsPart)
                {
                    cmdText += lm.iwe(2331069) + Environment.NewLine;
                    cmdText += lm.iwe(2330985) + Environment.NewLine;

                }
                cmdText += lm.iwe(2329190) + Environment.NewLine;

                cmdText += GetNestingBarre();
                cmdText += lm.iwe(2330920).FormatString(
                               lm.iwe(2330911).If(SousbarAsPart)) + Environment.NewLine;

                cmdText += lm.iwe(2330819) + Environment.NewLine;
                cmdText += lm.iwe(2330754).FormatString(
                               lm.iwe(2330721).If(SousbarAsPart)) + Environment.NewLine;
                cmdText += lm.iwe(2330726) + Environment.NewLine;
                cmdText += lm.iwe(2330688) + Environment.NewLine;
                cmdText += lm.iwe(2330705) + Environment.NewLine;
                if (Param.GestionGuid) {
                    cmdText += lm.iwe(2328840) + Environment.NewLine;
                    cmdText += lm.iwe(2331491) + Param.PartGuidSeparator + lm.iwe(2331407) + Environment.NewLine;
                } else {
                    cmdText += lm.iwe(2331259) + Environment.NewLine;
                }

                cmdText += lm.iwe(2332127) + Environment.NewLine;
                cmdText += GetNestingBarre();
                cmdText += lm.iwe(2333477) + Environment.NewLine;
                cmdText += lm.iwe(2333433) + Environment.NewLine;
                cmdText += lm.iwe(2333312) + Environment.NewLine;
                if (Param.GestionGuid)
                    cmdText += lm.iwe(2333261) + Environment.NewLine;
                cmdText += GetConditionBarre() + Environment.NewLine;
                cmdText += lm.iwe(2334120) + Environment.NewLine;
                cmdText += lm.iwe(2334143) + Environment.NewLine;
                cmdText += lm.iwe(2340973) + Environment.NewLine;
                if (Param.GestionGuid) {
                    cmdText += lm.iwe(2328840) + Environment.NewLine;
                    cmdText += lm.iwe(2331491) + Param.PartGuidSeparator + lm.iwe(2331407) + Environment.NewLine;
                } else {
                    cmdText += lm.iwe(2331259) + Environment.NewLine;
                }
                cmdText += lm.iwe(2332127) + Environment.NewLine;

                cmdText += lm.iwe(2341648) + Environment.NewLine;
                cmdText += lm.iwe(2341380) + Environment.NewLine;
                // Because of the two checks, SousbarAsPart false yields 2342290 then 2342158,
                // while SousbarAsPart true yields only 2342215.
                if (!SousbarAsPart)
                    cmdText += lm.iwe(2342290) + Environment.NewLine;
                if (SousbarAsPart)
                    cmdText += lm.iwe(2342215) + Environment.NewLine;
                else
                    cmdText += lm.iwe(2342158) + Environment.NewLine;

                cmdText += lm.iwe(2342088) + Environment.NewLine;
                if (SousbarAsPart)
                    cmdText += lm.iwe(2341985) + Environment.NewLine;
                if (Param.GestionGuid)
                    cmdText += lm.iwe(2341888) + Environment.NewLine;
                cmdText += GetNestingBarre() + Environment.NewLine;
                cmdText += lm.iwe(2333477) + Environment.NewLine;
                cmdText += lm.iwe(2342890) + Environment.NewLine;
                cmdText += lm.iwe(2342831) + Environment.NewLine;
                cmdText += lm.iwe(2342788) + Environment.NewLine;
                cmdText += lm.iwe(2342704) + Environment.NewLine;
                if (!Param.GestionGuid)
                    cmdText += lm.iwe(2333261) + Environment.NewLine;
                cmdText += GetConditionBarre() + Environment.NewLine;
                cmdText += lm.iwe(2342529) + Environment.NewLine;
                cmdText += lm.iwe(2342474) + Environment.NewLine;
                cmdText += lm.iwe(2376929).FormatString(
                               lm.iwe(2330721).If(SousbarAsPart)) + Environment.NewLine;
                cmdText += lm.iwe(2376847) + Environment.NewLine;
                cmdText += lm.iwe(2376780) + Environment.NewLine;
                cmdText += GetConditionBarre() + Environment.NewLine;
                cmdText += lm.iwe(2376713) + Environment.NewLine;
                cmdText += lm.iwe(2376715) + Environment.NewLine;
                cmdText += lm.iwe(2377615) + Environment.NewLine;
                // One pair of pieces is chosen by SousbarAsPart before the closing 2378349, which
                // ends the text in both outer branches.
                if (SousbarAsPart) {
                    cmdText += lm.iwe(2378737) + Environment.NewLine;
                    cmdText += lm.iwe(2378546) + Environment.NewLine;
                }
                else {
                    cmdText += lm.iwe(2378489) + Environment.NewLine;
                    cmdText += lm.iwe(2378450) + Environment.NewLine;
                }
                cmdText += lm.iwe(2378349) + Environment.NewLine;
                cmdText += lm.iwe(2378355).FormatString(
                               lm.iwe(2378308).If(SousbarAsPart)) + Environment.NewLine;
                cmdText += lm.iwe(2378320).FormatString(
                               lm.iwe(2378308).If(SousbarAsPart)) + Environment.NewLine;
            }else {
                // Sousbar true skips the second block and closes with three pieces, starting with
                // the same 2378349 that ends the other branch.
                cmdText += lm.iwe(2378349) + Environment.NewLine;
                cmdText += lm.iwe(2378273) + Environment.NewLine;
                cmdText += lm.iwe(2378252) + Environment.NewLine;
            }
            // The finished text becomes a command on PlmMain, and the table is filled through the
            // ref parameter so the caller receives dt as loaded.
            var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            cmd.CommandTimeout = 300;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return dt;
        }

        /// <summary>
        /// Builds a shorter query ending with the GetRequestDistinctPart output and returns it as a
        /// filled SP_DataTable.
        /// </summary>
        DataTable get_reqBarresPlomb() {
            DbCommand cmd = null;
            SP_DataTable dt = new SP_DataTable();
            string cmdText = "";
            // Unlike the other three methods, this one prepends the GetCteSrc output only when
            // Sousbar is false. With Sousbar true, the text begins directly at 2380996.
            if (!Sousbar)
                cmdText += GetCteSrc();
            cmdText += lm.iwe(2380996) + Environment.NewLine;
            // The SousbarAsPart piece must stay between 2380996 and 2380910 to keep its position
            // in the command.
            if (SousbarAsPart)
                cmdText += lm.iwe(2380990) + Environment.NewLine;
            cmdText += lm.iwe(2380910) + Environment.NewLine;
            cmdText += lm.iwe(2380925) + Environment.NewLine;
            cmdText += lm.iwe(2380877) + Environment.NewLine;
            cmdText += lm.iwe(2380865) + Environment.NewLine;
            cmdText += lm.iwe(2380888) + Environment.NewLine;
            // GetRequestDistinctPart supplies the end of the text with no newline added after it.
            cmdText += GetRequestDistinctPart();
            cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            cmd.CommandTimeout = 300;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return dt;
        }

        /// <summary>
        /// Builds a query that wraps the GetRequestDistinctPart output, loads it into an
        /// SP_DataTable, and keys the table on two columns so rows can be found by that pair.
        /// </summary>
        DataTable get_reqPartWithoutBound() {
            SP_DataTable dt = null;
            var cmdText = GetCteSrc();
            cmdText += lm.iwe(2381645) + Environment.NewLine;
            cmdText += lm.iwe(2381689) + Environment.NewLine;
            cmdText += lm.iwe(2381568) + Environment.NewLine;
            // Sousbar false inserts 2380863 just before the wrapped GetRequestDistinctPart output.
            if (!Sousbar)
                cmdText += lm.iwe(2380863) + Environment.NewLine;
            cmdText += lm.iwe(2380840) + GetRequestDistinctPart() + lm.iwe(2380832);
            cmdText += lm.iwe(2381753);
            cmdText += lm.iwe(2381637);
            var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            cmd.CommandTimeout = 300;
            // The table is created only after the command is ready, since GetSPTableEtDataAdapter
            // fills it by reference.
            dt = new SP_DataTable();
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            // The key is set after loading. DataTable requires the loaded rows to hold unique
            // value pairs in these two columns for the key to be accepted.
            dt.PrimaryKey = new DataColumn[] {dt.Columns[lm.iwe(2381739)], dt.Columns[lm.iwe(2381730)] };
            return dt;
        }

        /// <summary>
        /// Builds the export query and returns a data reader rather than a table. Rows are read as
        /// the caller consumes them, and closing the reader is left to the caller.
        /// </summary>
        DbDataReader get_reqExportToCam() {
            DbCommand cmd = null;
            string cmdText = string.Empty;
            var str = GetCteSrc();
            // Only a GetCteSrc result that differs from string.Empty replaces the initial text.
            if (str != string.Empty) {
                cmdText = str;
            }

            cmdText += lm.iwe(2381530) + Environment.NewLine;


            cmdText += lm.iwe(2381483) + Environment.NewLine;
            // With GestionGuid, 2381456 is added between 2381483 and 2381316.
            if (Param.GestionGuid)
                cmdText += lm.iwe(2381456) + Environment.NewLine;
            cmdText += lm.iwe(2381316) + Environment.NewLine;

            // Three forms are possible. Sousbar false with SousbarAsPart true splices
            // Param.PartGuidSeparator after 2382309. Sousbar false alone uses 2381995 after
            // 2382309. Sousbar true splices the separator between 2381976 and 2381864.
            if (!Sousbar) {
                cmdText += lm.iwe(2382309) + Environment.NewLine;
                if (SousbarAsPart)
                    cmdText += lm.iwe(2382294) + Param.PartGuidSeparator + lm.iwe(2382206) + Environment.NewLine;
                else
                    cmdText += lm.iwe(2381995) + Environment.NewLine;
            }
            else {
                cmdText += lm.iwe(2381976) + Param.PartGuidSeparator +
                                            lm.iwe(2381864) + Environment.NewLine;
            }
            cmdText += lm.iwe(2382725) + Environment.NewLine;
            cmdText += lm.iwe(2382697) + Environment.NewLine;

            cmdText += lm.iwe(2382713) + Environment.NewLine;
            if (Param.GestionGuid)
                cmdText += lm.iwe(2382663) + Environment.NewLine;
            else
                cmdText += lm.iwe(2382580) + Environment.NewLine;
            // The GetDataExportPart output is enclosed between two pieces on one line.
            cmdText += lm.iwe(2382531) + GetDataExportPart() + lm.iwe(2382553) + Environment.NewLine;
            if (!Sousbar)
                cmdText += lm.iwe(2382551) + Environment.NewLine;
            else
                cmdText += lm.iwe(2382492) + Environment.NewLine;

            cmdText += lm.iwe(2382402) + Environment.NewLine;
            cmdText += lm.iwe(2382344) + Environment.NewLine;
            if (!Sousbar)
                cmdText += lm.iwe(2383344) + Environment.NewLine;
            else
                cmdText += lm.iwe(2383277) + Environment.NewLine;
            // GestionGuid adds one piece; without it, two pieces are added instead.
            if (Param.GestionGuid)
                cmdText += lm.iwe(2383259) + Environment.NewLine;
            else {
                cmdText += lm.iwe(2383180) + Environment.NewLine;
                cmdText += lm.iwe(2383073) + Environment.NewLine;
            }


            cmdText += lm.iwe(2382941);

            cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            cmd.CommandTimeout = 300;
            // The reader comes from GetReader on the same PlmMain connection manager used for the
            // command.
            return ConnexionManager.PlmMain.GetReader(cmd);
        }
    }
}
