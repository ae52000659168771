/*
 * Turns the rows of a data table into line objects and writes them into a SmartXLS workbook as one
 * header row followed by one row per line. The constructor that takes a table builds each
 * LanrinixLineDataExport from the row's cell values, converted to strings in column order.
 * toWorkBook then reads the parsed properties back and writes them as text cells, starting at row
 * 1 because row 0 holds the headers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Tools;
using NormeLin;
using SmartXLS;


namespace Jalvavel.Interfaces.Lanrinix.Base
{
    public class LanrinixDataExport: IDisposable
    { 
        public List<LanrinixLineDataExport> Lines { get; protected set; }

        public LanrinixDataExport()
        {
            Lines = new List<LanrinixLineDataExport>();
        }
        /// <summary>
        /// Each row's ItemArray is converted to strings in column order, so the line object
        /// receives values in the same positions as the table's columns; a DBNull cell becomes an
        /// empty string.
        /// </summary>
        public LanrinixDataExport(SP_DataTable dataTable)
        {
            Lines = new List<LanrinixLineDataExport>();

            foreach (SP_DataRow row in dataTable.Rows)
            {
                LanrinixLineDataExport line = new LanrinixLineDataExport(row.ItemArray.Select(r => r.ToString()).ToList());
                Lines.Add(line);
            }
        }
        /// <summary>
        /// Writes the fixed column titles into row 0, one title per column index starting at 0.
        /// </summary>
        private static void AddToWorkbookHeaders(WorkBook workbook)
        {
            string[] headers = { "MATRICULE INTERNE", "MATRICULE OPTIMSIRH", "CODE POSTE", "CODE CHANTIER", "DATE", "NB H NORM", "TAUX HORAIRE", "COEFF FG", "M.T. FG", "M.T. PAN.", "NB H 1", "NB H 2", "NB H 3", "MT DEPLACT", "CODE ZONE", "TYPE DEPLACT", "NB PN." };
            for (int i = 0; i < headers.Length; i++)
                workbook.setText(0, i, headers[i]);
        }
        /// <summary>
        /// Only drops the reference to the line list; no workbook or other resource is released
        /// here.
        /// </summary>
        public void Dispose()
        {
            Lines = null;
        }

        public static WorkBook toWorkBook(LanrinixDataExport exportData)
        {
            WorkBook workbook = new WorkBook();
            AddToWorkbookHeaders(workbook);
            // Data rows start at index 1 so they sit below the header row written at index 0.
            int lineCount = 1;
            foreach (LanrinixLineDataExport item in exportData.Lines)
            {
                // The column index restarts at 0 for each line and moves on by one after every
                // cell, so the column that holds each value depends only on the order of these
                // calls.
                int attributeCount = 0;
                   
                     workbook.setText(lineCount, attributeCount++,item.MatriculeOptim);
                     workbook.setText(lineCount, attributeCount++, item.CodeChantier);
                     workbook.setText(lineCount, attributeCount++, item.CodePtvx);
                     // Column 3 is written as an empty cell for every line.
                     workbook.setText(lineCount, attributeCount++, "");
                     // Dates are written as day/month/year text with two-digit day and month, so
                     // the fifth of March appears as 05/03 followed by the four-digit year.
                     workbook.setText(lineCount, attributeCount++, item.Date.ToString("dd/MM/yyyy"));
                     workbook.setText(lineCount, attributeCount++, item.NbHeureNormale.ToString());
                     workbook.setText(lineCount, attributeCount++, item.NbHeure1.ToString());
                     workbook.setText(lineCount, attributeCount++, item.NbHeure2.ToString());
                     workbook.setText(lineCount, attributeCount++, item.NbHeure3.ToString());
                     workbook.setText(lineCount, attributeCount++, item.TauxHoraire.ToString());
                     workbook.setText(lineCount, attributeCount++, item.CoefFG.ToString());
                     workbook.setText(lineCount, attributeCount++, item.MtFG.ToString());
                     workbook.setText(lineCount, attributeCount++, item.MtDeplacement.ToString());
                     workbook.setText(lineCount, attributeCount++, item.CodeZone.ToString());
                     workbook.setText(lineCount, attributeCount++, item.MtDeplacement.ToString());
                     workbook.setText(lineCount, attributeCount++, item.NbRepas.ToString());
                     workbook.setText(lineCount, attributeCount++, item.MtRepas.ToString());
               
                lineCount++;
            }
            return workbook;
        }
    }
}
