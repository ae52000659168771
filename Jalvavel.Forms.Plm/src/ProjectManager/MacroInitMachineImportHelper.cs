using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// Classe dediziata ad aiutare l'importazione del file *.MacroInitMachine
    /// </summary>
    internal static class MacroInitMachineImportHelper
    {
        public const string RootDirRessources = "Jalvavel.Forms.Plm.ProjectManager.MacroInitMachine.";

        private const int YmaxToolMill = 7;

        private static readonly string[] tsExt = new string[] { "", global::aps.aicm(306927), global::aps.aicm(306930), global::aps.aicm(306933), global::aps.aicm(306936), global::aps.aicm(306938), global::aps.aicm(306941) };

        private static readonly string[] tsInt = new string[] { global::aps.aicm(306880), global::aps.aicm(306882), global::aps.aicm(306884), global::aps.aicm(306886), global::aps.aicm(306888), global::aps.aicm(306893), global::aps.aicm(306903) };

        /// <summary>
        /// Indici delle colonne del file di import
        /// </summary>
        private struct YxIndexCol
        {
            public int ixColMacro;
            public int ixColProfile;
            public int[] ixColTS;
            public int[] ixColDN;
            public int[] ixColCOD;
            public string[] nameColTS;
        }

        /// <summary>
        /// Importazione macchine singole
        /// </summary>
        /// <param name="bradavanLines"></param>
        public static void MacroInitMachineImport(List<string> bradavanLines, NormeLin.Base.ToolMill.ToolMill_Table toolMillTable, int cpyId)
        {
            //'colonne non presenti nel file di import
            string[] sarrHeader = bradavanLines[0].Replace(global::aps.aicm(303659), "").Replace(global::aps.aicm(303183), "").Split(new char[] { ';' });
            // Without both macro and profile columns no row can be matched, so the import returns
            // before clearing any tool.
            if (!sarrHeader.Contains(global::aps.aicm(303185)))//'macro
                return;
            if (!sarrHeader.Contains(global::aps.aicm(303191)))//'profile
                return;


            //'leggo id colonne da importare
            YxIndexCol ycol = new YxIndexCol();
            // Every array has YmaxToolMill entries and index i matches entry i of both tsExt and
            // tsInt, so all three must change together.
            ycol.ixColTS = new int[YmaxToolMill];
            ycol.ixColDN = new int[YmaxToolMill];
            ycol.ixColCOD = new int[YmaxToolMill];
            ycol.nameColTS = new string[YmaxToolMill];
            ycol.ixColMacro = Array.IndexOf(sarrHeader, global::aps.aicm(303185));
            ycol.ixColProfile = Array.IndexOf(sarrHeader, global::aps.aicm(303191));
            int i;

            for (i = 0; i < YmaxToolMill; i++)
            {
                // The first suffix in tsExt is empty, so slot 0 uses the bare column name.
                string sName = global::aps.aicm(303199) + tsExt[i];

                //'nome colonna
                ycol.nameColTS[i] = sName;

                //'importo TS verificando se presente
                if (sarrHeader.Contains(global::aps.aicm(303199) + tsExt[i]))
                    ycol.ixColTS[i] = Array.IndexOf(sarrHeader, global::aps.aicm(303199) + tsExt[i]);
                else
                    ycol.ixColTS[i] = -1;


                //'importo DN verificando se presente
                if (sarrHeader.Contains(global::aps.aicm(303263) + tsExt[i]))
                    ycol.ixColDN[i] = Array.IndexOf(sarrHeader, global::aps.aicm(303263) + tsExt[i]);
                else
                    ycol.ixColDN[i] = -1;


                //'importo COD verificando se presente
                if (sarrHeader.Contains(global::aps.aicm(303342) + tsExt[i]))
                    ycol.ixColCOD[i] = Array.IndexOf(sarrHeader, global::aps.aicm(303342) + tsExt[i]);
                else
                    ycol.ixColCOD[i] = -1;

            }



            //'azzero tutti i toolmil della macchina attuale
            foreach (NormeLin.Base.ToolMill.ToolMill_Row row in toolMillTable)
            {
                // Every tool, diameter and code slot is cleared before reading lines, so a slot
                // left blank in the file ends up null rather than keeping its old value.
                row.TOM_COD1 = row.TOM_COD2 = row.TOM_COD3 = row.TOM_COD4 = row.TOM_COD_PRE = row.TOM_COD5 = row.TOM_COD6 = null;
                row.TOM_DIA1 = row.TOM_DIA2 = row.TOM_DIA3 = row.TOM_DIA4 = row.TOM_DIA_PRE = row.TOM_DIA5 = row.TOM_DIA6 = null;
                row.TOM_TOOL1 = row.TOM_TOOL2 = row.TOM_TOOL3 = row.TOM_TOOL4 = row.TOM_TOOL_PRE = row.TOM_TOOL5 = row.TOM_TOOL6 = null;
            }

            //'leggo le colonne con i tool
            bool bHeader = true;
            string[] sarrLine;
            // The first element is the header and is skipped; lines are applied in file order, so
            // when two lines match the same row the later one wins per column.
            foreach (string item in bradavanLines)
            {
                //'la prima riga è l'header
                if (bHeader)
                {
                    bHeader = false;
                    continue;
                }

                //'spezzo la riga in array
                sarrLine = item.Replace(global::aps.aicm(303659), "").Split(new char[] { ';' });

                //'aggiorno la riga del toolmill
                updateRowToolMill(toolMillTable, ycol, sarrLine, cpyId);
            }
        }

        /// <summary>
        /// aggiorno i toolmill di una macchina
        /// </summary>
        /// <param name="dt_tom"></param>
        /// <param name="ycol"></param>
        /// <param name="sarrLine"></param>
        /// <param name="cpyId"></param>
        private static void updateRowToolMill(NormeLin.Base.ToolMill.ToolMill_Table dt_tom, YxIndexCol ycol, string[] sarrLine, int cpyId)
        {
            //'riga con meno colonne di quelle necessarie
            if (sarrLine != null && sarrLine.Length <= Math.Max(ycol.ixColMacro, ycol.ixColProfile))
                return;

            // Rows shorter than the macro or profile column were already skipped, so both indexes
            // are in range here; the line is read after removing the same text stripped from the
            // header.
            string where = string.Format(global::aps.aicm(307052), cpyId, sarrLine[ycol.ixColMacro].Replace("'", "''"));

            //'se presente il profilo lo aggiungo alla condizione
            if (sarrLine[ycol.ixColProfile].ToStringValue(null) != string.Empty)
            {
                // A profile cell holding a marker is treated as a comma-separated list, so one
                // line can update several profiles at once.
                if (sarrLine[ycol.ixColProfile].ToStringValue(null).Trim().Contains(global::aps.aicm(307035)))
                {
                    string profile = sarrLine[ycol.ixColProfile].ToStringValue(null).Trim().Replace(global::aps.aicm(307041), "").Replace("'", "''");
                    where += global::aps.aicm(307037) +
                            string.Join(global::aps.aicm(307120), profile.Split(new char[] { ',' })) +
                            global::aps.aicm(307124);
                }
                else
                    where += global::aps.aicm(307127) + sarrLine[ycol.ixColProfile].ToStringValue(null).Trim().Replace("'", "''") + global::aps.aicm(307080);
            }

            // With an empty profile cell the filter holds only company and macro, so the line
            // updates every profile row of that macro.
            var drs = dt_tom.Select(where);

            //'l'import di una colonna neutra, la aggiorno a tutti i profili
            foreach (var dr in drs)
                updateColInRow(dr, ycol, sarrLine);
        }

        /// <summary>
        /// Aggiornamento della riga delle colonne TOOLMILL con i valori del file
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="ycol"></param>
        /// <param name="arrLine"></param>
        private static void updateColInRow(NormeLin.Base.ToolMill.ToolMill_Row dr, YxIndexCol ycol, string[] arrLine)
        {
            // Any failure on one row is logged and the loop stops for that row only; slots set
            // before the failure stay set.
            try
            {
                int iNum;
                double dNum;
                int i;
                string sVal;

                //'scorro per ogni colonna di utensile presente
                for (i = 0; i < YmaxToolMill; i++)
                {
                    int ix;

                    #region "Tool"
                    ix = ycol.ixColTS[i];
                    sVal = getValArray(arrLine, ix);

                    //'se presente il campo utensile di quella colonna, lo aggiorno
                    if (sVal != null)
                    {
                        // The column name is stripped from the cell, so a cell that repeats its
                        // header text before a number is still accepted.
                        sVal = sVal.Replace(ycol.nameColTS[i], "");

                        //'aggiorno solo se l'utensile è un valore numerico, evito inserimenti errati
                        if (int.TryParse(sVal, out iNum))
                            dr[global::aps.aicm(306782) + tsInt[i]] = sVal;
                    }
                    #endregion


                    #region "Diametro"
                    ix = ycol.ixColDN[i];
                    sVal = getValArray(arrLine, ix);

                    //'se presente il diametro di quella colonna, lo aggiorno
                    if (sVal != null)
                    {
                        //'verifico che il nome dell'diametro non sia in realtà un valore non numerico, evito inserimenti errati
                        if (double.TryParse(sVal, out dNum) == true)
                            dr[global::aps.aicm(306855) + tsInt[i]] = sVal;
                    }
                    #endregion



                    #region "cod utensile"
                    ix = ycol.ixColCOD[i];
                    sVal = getValArray(arrLine, ix);

                    //'se presente il cod di quella colonna, lo aggiorno
                    if (sVal != null)
                        dr[global::aps.aicm(306863) + tsInt[i]] = sVal;
                    #endregion
                }
            }
            catch (Exception ex) { Log.WriteLog(ex, global::aps.aicm(306871), "", false); }
        }

        /// <summary>
        /// Valore dell'array alla posizione desiderata
        /// Restituisce Nothing se non esiste
        /// 
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private static string getValArray(string[] arr, int pos)
        {
            string a = null;
            // A position of -1 marks a column missing from the header; blank or whitespace-only
            // cells also come back as null, so an empty cell never overwrites the value cleared
            // before import.
            if (pos >= 0 && arr.Length > pos)
            {
                a = arr[pos];
                if (string.IsNullOrWhiteSpace(a) == false)
                    return a;
            }

            return null;

        }
    }
}
