/*
 * Builds database queries and row operations for the fabrication detail rows of one production
 * unit identified by mefId. GetReaderFabdetWithWayPossible assembles a long SQL text and returns a
 * reader over it. GetNewQuantityFabdetModify runs a parameterised command and returns a reader.
 * AddToFabjob merges a selected row into an in-memory Fabdet_Table and passes quantity changes to
 * Nestdet_Factory through a ref nestdet table. DeleteAll, NbEnregistrement and Save act on the
 * whole table through ConnexionManager.PlmMain, with Save writing the in-memory table back through
 * the class's dataAdapter.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Base;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Fabdet
{
    public static partial class Fabdet_Factory
    {
        /// <summary>
        /// Returns a reader over one SQL statement assembled fragment by fragment from lm.iwe text.
        /// Three sections differ depending on whether Fabjob_Factory.HaveSousBar reports true for
        /// mefId. The mefId value is written into the text as its decimal digits rather than bound
        /// as a parameter, so each call produces a statement specific to that id.
        /// </summary>
        public static DbDataReader GetReaderFabdetWithWayPossible(int mefId)
        {
            string sqlStm = String.Empty;
            // Queried once and reused by the three branches below, so every variant section of one
            // statement agrees on the same answer.
            bool _HaveSousBar = Fabjob_Factory.HaveSousBar(mefId);
            sqlStm = sqlStm + global::lm.iwe(422121) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421752) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421645) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421837) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(422163) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421869) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(420974) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(420817) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(420643) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(422187) + Environment.NewLine;
            // Bare line breaks only separate blocks of the text; they add no SQL content.
            sqlStm = sqlStm + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421871) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421837) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(422163) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421869) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(420974) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(420915) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(420643) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421035) + Environment.NewLine;
            sqlStm = sqlStm + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(422049) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421566) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(422392) + Environment.NewLine;
            // No line break follows this fragment, so whichever branch fragment comes next
            // continues the same text line.
            sqlStm = sqlStm + global::lm.iwe(421545);
            if (_HaveSousBar)
            {
                sqlStm = sqlStm + global::lm.iwe(422067) + Environment.NewLine;
            }
            else
            {
                sqlStm = sqlStm + global::lm.iwe(422021) + Environment.NewLine;
            }
            sqlStm = sqlStm + global::lm.iwe(422035) + Environment.NewLine;

            sqlStm = sqlStm + global::lm.iwe(425094) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(425034) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(422786) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(393255) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421932) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421962) + Environment.NewLine;
            // Integer literals here and in the next two lines are concatenated as their decimal
            // text, for example 65537 becomes "65537". With no line breaks in between, all three
            // lines build one continuous text line that ends with the fragment on the next line.
            sqlStm = sqlStm + global::lm.iwe(425118) + 1 + global::lm.iwe(421960) + 65537;
            sqlStm = sqlStm + global::lm.iwe(422009) + 131073 + global::lm.iwe(421960) + 262145 + global::lm.iwe(421960) + 7 + global::lm.iwe(421960) + 196615;
            sqlStm = sqlStm + global::lm.iwe(422009) + 65543 + global::lm.iwe(421960) + 262151 + global::lm.iwe(421960) + 131079;
            sqlStm = sqlStm + global::lm.iwe(422825) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(425522) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(425494) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(421994) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(393294) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(393683) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(424257) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(425566) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(422850) + Environment.NewLine;
            // mefId is inserted as text, for example 42 becomes "42" directly after the fragment.
            sqlStm = sqlStm + global::lm.iwe(422661) + mefId.ToString() + Environment.NewLine;
            // This block is added only when HaveSousBar is true; otherwise the statement goes
            // straight on to the shared fragments below.
            if (_HaveSousBar)
            {
                sqlStm = sqlStm + global::lm.iwe(395423) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(395366) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(424257) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(395353) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(395302) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(396285) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(396177) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(422850) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(396117) + mefId.ToString() + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(396043) + Environment.NewLine;
            }
            sqlStm = sqlStm + global::lm.iwe(396007) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(395897) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(398586) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(398483) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(398420) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(398361) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(399269) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(399005) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(398891) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(398909) + Environment.NewLine;
            // Both branches start with the same four fragments, including the mefId insertion.
            // They then diverge: the true branch adds two more mefId insertions, three in all, and
            // the false branch adds one more, two in all.
            if (_HaveSousBar)
            {
                sqlStm = sqlStm + global::lm.iwe(425094) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403735) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403639) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(443910) + mefId.ToString() + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(404434) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403735) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444632) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403535) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403466) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444736) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444702) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(398849) + mefId.ToString() + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(399867) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(404434) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444009) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444632) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403535) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444601) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(446027) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403466) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444736) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444702) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(398849) + mefId.ToString() + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(399867) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444927) + Environment.NewLine;
            }
            else
            {
                sqlStm = sqlStm + global::lm.iwe(425094) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403735) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(403639) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(443910) + mefId.ToString() + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(404434) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(446963) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(447324) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(447265) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(447218) + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(443910) + mefId.ToString() + Environment.NewLine;
                sqlStm = sqlStm + global::lm.iwe(444927) + Environment.NewLine;
            }
            sqlStm = sqlStm + global::lm.iwe(398909) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(447126) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(398909) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(446988) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(447965) + Environment.NewLine;
            // The literal -1 is appended as the text "-1".
            sqlStm = sqlStm + global::lm.iwe(447957) + (-1) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(447851) + Environment.NewLine;
            sqlStm = sqlStm + global::lm.iwe(447846) + Environment.NewLine;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(sqlStm);
            // DbCommand.CommandTimeout is in seconds, so this statement may run for up to five
            // minutes before the provider aborts it.
            command.CommandTimeout = 300;
            return ConnexionManager.PlmMain.GetReader(command);
        }

        /// <summary>
        /// Unlike the method above, the statement text here is fixed. mefId and the constants 3 and
        /// 4 are bound as Int32 parameters whose names come from lm.iwe fragments, and the reader
        /// over the result is returned.
        /// </summary>
        public static DbDataReader GetNewQuantityFabdetModify(int mefId)
        {
            DbCommand cmdFabdet = null;
            string sqlCmd = string.Empty;

            sqlCmd = global::lm.iwe(450735);
            cmdFabdet = ConnexionManager.PlmMain.GetCommand(sqlCmd);
            ConnexionManager.PlmMain.AddParameter(cmdFabdet, global::lm.iwe(454969), DbType.Int32, mefId);
            ConnexionManager.PlmMain.AddParameter(cmdFabdet, global::lm.iwe(448046), DbType.Int32, 3);
            ConnexionManager.PlmMain.AddParameter(cmdFabdet, global::lm.iwe(448997), DbType.Int32, 4);

            return ConnexionManager.PlmMain.GetReader(cmdFabdet);
        }

        /// <summary>
        /// Adds the quantity of selectedFabdetRow to fabdetTable and returns the affected row. The
        /// method first looks for a row matching drawing, assembly, piece and up to four key
        /// values. If one exists, its LMF_QTY is increased and the nest detail quantities are
        /// updated. Otherwise a new row is built from the selected row and added. nestdetTable is
        /// passed by ref, so the Nestdet_Factory calls may leave the caller holding a different
        /// table instance.
        /// </summary>
        public static Fabdet_Row AddToFabjob(int mefId, Fabdet_Table fabdetTable, Fabdet_Row selectedFabdetRow, ref Nestdet_Table nestdetTable, Action<Fabdet_Row> initFabdetRow = null, bool resetFabdetDisplayValue = false)
        {
            // Only preAssiId starts as DBNull; the other three are assigned in both branches below
            // before use.
            object lanId, keyDiId, keyRiId, preAssiId = DBNull.Value;
            // With Param.bPhase off, preAssiId stays DBNull and the lookup does not match on it.
            if (Param.bPhase)
                preAssiId = selectedFabdetRow.LAN_ID;
            if (!Param.GestionGuid)
            {
                lanId = DBNull.Value;
                keyDiId = DBNull.Value;
                keyRiId = DBNull.Value;
            }
            else
            {
                // The three lookup keys are taken from the selected row's KEYDI_ID, KEYRI_ID and
                // PREASSI_ID, in that order.
                lanId = selectedFabdetRow.KEYDI_ID;
                keyDiId = selectedFabdetRow.KEYRI_ID;
                keyRiId = selectedFabdetRow.PREASSI_ID;
            }
            // ToInt32(0) is given 0 as its fallback for each id. Matching also uses preAssiId and
            // the three key values chosen above.
            Fabdet_Row row = fabdetTable.FindByDwgAssPceJob(selectedFabdetRow.DWG_ID.ToInt32(0), selectedFabdetRow.ASS_ID.ToInt32(0), selectedFabdetRow.PCE_ID.ToInt32(0), preAssiId, lanId, keyDiId, keyRiId);
            if (CompareFunctions.NullOrDbNull(row))
            {
                // The new row is created against the underlying table of fabdetTable but only
                // joins it at NewRow further down.
                row = new Fabdet_Row(fabdetTable.GetTable());
                // The optional initialiser runs before the copies below, so any column it sets
                // that is also copied here is overwritten by the selected row's value.
                if (initFabdetRow != null)
                    initFabdetRow(row);
                row.MEF_ID = mefId;
                row.DWG_NAM = selectedFabdetRow.DWG_NAM;
                row.DWG_ID = selectedFabdetRow.DWG_ID;
                row.ASS_ID = selectedFabdetRow.ASS_ID;
                row[global::lm.iwe(454838)] = selectedFabdetRow[global::lm.iwe(454838)];
                row.PCE_ID = selectedFabdetRow.PCE_ID;
                row.ASS_NAM = selectedFabdetRow.ASS_NAM;
                row.COM_NAM = selectedFabdetRow.COM_NAM;
                row.PCE_NAM = selectedFabdetRow.PCE_NAM;
                if (Param.bPhase)
                {
                    row.FAS_NAM = selectedFabdetRow.FAS_NAM;
                    row.LAN_ID = selectedFabdetRow.LAN_ID;
                    row.JOB_NAM = selectedFabdetRow.JOB_NAM;
                }
                row.LMF_QTY = selectedFabdetRow.LMF_QTY;
                // New rows are marked 99 unless the key-based check below finds an existing
                // keyless row and sets 0.
                row.LMF_MOD = 99;
                if (Param.GestionGuid)
                {
                    row.KEYDI_ID = selectedFabdetRow.KEYDI_ID;
                    row.PREASSI_ID = selectedFabdetRow.PREASSI_ID;
                    row.KEYDG_GUID_INT_PREASS = selectedFabdetRow.KEYDG_GUID_INT_PREASS;
                    row.KEYRG_GUID_INT = selectedFabdetRow.KEYRG_GUID_INT;
                    row.KEYDG_GUID_INT = selectedFabdetRow.KEYDG_GUID_INT;
                    row.KEYRI_ID = selectedFabdetRow.KEYRI_ID;
                    // lanId holds the selected row's KEYDI_ID at this point; when that converts to
                    // a positive number, a row for the same drawing, assembly and piece that
                    // carries none of the three keys is looked up.
                    if (lanId.ToInt32(0) > 0)
                    {
                        Fabdet_Row rDelete = fabdetTable.FindByDwgAssPceJob(selectedFabdetRow.DWG_ID.ToInt32(0), selectedFabdetRow.ASS_ID.ToInt32(0), selectedFabdetRow.PCE_ID.ToInt32(0), preAssiId, null, null, null);
                        // When such a row exists, the new row is marked 0. The found row and the
                        // selected quantity are then passed to UpdateNestdetQte, instead of the
                        // new row that has not yet been added.
                        if (rDelete != null)
                        {
                            row.LMF_MOD = 0;
                            Nestdet_Factory.UpdateNestdetQte(rDelete, selectedFabdetRow.LMF_QTY.ToInt32(0), ref nestdetTable);
                        }
                    }
                }

                // These optional columns are copied only when the row exposes them, so the same
                // method works for tables that lack some of the columns.
                if (row.ContainProperty(global::lm.iwe(454662)))
                    row[global::lm.iwe(454662)] = selectedFabdetRow.MAT_NAM;

                if (row.ContainProperty(global::lm.iwe(455624)))
                    row[global::lm.iwe(455624)] = selectedFabdetRow.PRF_NAM;

                if (row.ContainProperty(global::lm.iwe(455574)))
                    row[global::lm.iwe(455574)] = selectedFabdetRow.GRP_NAM;

                if (row.ContainProperty(global::lm.iwe(455534)))
                    row[global::lm.iwe(455534)] = selectedFabdetRow.PCE_LEN;

                if (row.ContainProperty(global::lm.iwe(455485)))
                    row[global::lm.iwe(455485)] = selectedFabdetRow.PCE_WDT;

                if (row.ContainProperty(global::lm.iwe(455477)))
                    row[global::lm.iwe(455477)] = selectedFabdetRow.PCE_UNI;

                if (row.ContainProperty(global::lm.iwe(455437)))
                {
                    // A null FAS_ID or one whose text is empty is stored as DBNull rather than as
                    // an empty value.
                    if (selectedFabdetRow.FAS_ID != null && selectedFabdetRow.FAS_ID.ToString().Length > 0)
                        row[global::lm.iwe(455437)] = selectedFabdetRow.FAS_ID;
                    else
                        row[global::lm.iwe(455437)] = DBNull.Value;
                }

                // LAN_ID is set here whatever Param.bPhase is, so a new row gets it even when the
                // phase block above was skipped.
                row.LAN_ID = selectedFabdetRow.LAN_ID;
                fabdetTable.NewRow(row);
            }
            else
            {

                // The quantities are summed with 0 as the ToInt32 fallback on both sides, for
                // example 5 already present plus 3 selected gives 8.
                row.LMF_QTY = row.LMF_QTY.ToInt32(0) + selectedFabdetRow.LMF_QTY.ToInt32(0);
                // The display reset happens only on this merge path; new rows never call it.
                if (resetFabdetDisplayValue)
                    row.ResetDisplayQuantityValue();
                // Only the added quantity, 3 in the example above, is passed on, not the new
                // total.
                Nestdet_Factory.UpdateNestdetQte(row, selectedFabdetRow.LMF_QTY.ToInt32(0), ref nestdetTable);
            }
            return row;
        }
        public static void DeleteAll()
        {
            // Removes every row of the table named by this fragment through PlmMain.
            ConnexionManager.PlmMain.DeleteAll(global::lm.iwe(455813));
        }
        public static int NbEnregistrement()
        {
            // Returns PlmMain's row count for the table named by this fragment, read from the
            // database rather than from any in-memory table.
            return ConnexionManager.PlmMain.GetRowCount(global::lm.iwe(458535));
        }
        public static void Save(Fabdet_Table tblFabdet)
        {
            // Writes tblFabdet back to the database through dataAdapter, a member of this partial
            // class, so in-memory changes such as rows added or merged by AddToFabjob persist only
            // after this call.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblFabdet);
        }
    }
}
