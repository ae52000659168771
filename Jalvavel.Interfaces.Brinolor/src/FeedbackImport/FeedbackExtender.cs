/*
 * Helpers for feedback import: they match a parsed feedback line to a workstation row, add an
 * imported quantity onto a feedback row's INPUT_QTY and return the leftover for further rows, and
 * write any sequence to a text file.
 */
using ElnoRa;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Brinolor.FeedbackImport.File;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvavel.Interfaces.Brinolor.FeedbackImport
{
    public static class FeedbackExtender
    {
        /// <summary>
        /// Returns the first row whose WORKSTATION, DESCRIPTION and NAME all equal the line's code,
        /// description and name after trimming. A null on the line compares as empty, and null is
        /// returned when nothing matches.
        /// </summary>
        public static Ws_Row GetWorkstation(this Ws_Table wsTable, FeedbackLine feedbackLine)
        {
            if (wsTable == null)
                throw new ArgumentNullException("wsTable");

            if (feedbackLine == null)
                throw new ArgumentNullException("feedbackLine");

            foreach (Ws_Row ws in wsTable)
            {
                if ((feedbackLine.WorkstationCode ?? string.Empty).Trim() != ws["WORKSTATION"].ToString().Trim())
                    continue;

                if ((feedbackLine.WorkstationDescription ?? string.Empty).Trim() != ws["DESCRIPTION"].ToString().Trim())
                    continue;

                if ((feedbackLine.WorkstationName ?? string.Empty).Trim() != ws["NAME"].ToString().Trim())
                    continue;

                return ws;
            }

            return null;
        }

        /// <summary>
        /// Adds as much of quantity as the row still has room for and returns what did not fit.
        /// Example: REMAINING_QTY 10, INPUT_QTY 4 and quantity 9 give room 6, so INPUT_QTY becomes
        /// 10 and 3 is returned.
        /// </summary>
        public static int TryFeedbackQuantity(this View_Feedback_Man.View_Feedback_Man_Row feedbackManRow, int quantity)
        {
            int remainingQuantity = feedbackManRow.REMAINING_QTY.ToInt32() - feedbackManRow.INPUT_QTY.ToInt32();

            // A full or overfilled row takes nothing and hands back the whole quantity.
            if (remainingQuantity <= 0)
                return quantity;

            if (quantity > remainingQuantity)
            {
                feedbackManRow.INPUT_QTY = feedbackManRow.INPUT_QTY.ToInt32() + remainingQuantity;
                return quantity - remainingQuantity;
            }
            else
            {
                feedbackManRow.INPUT_QTY = feedbackManRow.INPUT_QTY.ToInt32() + quantity;
                return 0;
            }
        }

        /// <summary>
        /// Writes each item's ToString as one line, replacing the file; an empty sequence leaves
        /// any existing file untouched.
        /// </summary>
        public static void WriteInFile<T>(this IEnumerable<T> list, string path)
        {
            if (list == null)
                throw new ArgumentNullException("list");

            List<string> lines = new List<string>();

            foreach (T item in list)
                lines.Add(item.ToString());

            if (lines == null || lines.Count <= 0)
                return;

            System.IO.File.WriteAllLines(path, lines);
        }
    }
}
