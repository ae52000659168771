/*
 * Turns processing-feedback data into part label objects, either from typed view rows or from the
 * untyped rows of a last-feedback query. A shared abstract base holds the values common to all
 * labels, and the part subclass adds commodity, drawing, assembly, piece and key identifiers.
 * Callers build labels only through the static methods, because the filling constructors are
 * private. The two paths differ: the view-row path keeps the source row and untrimmed names, while
 * the DataRow path trims names and never sets Row, MefNam or PcsId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.View_Feedback_Man;

using NormeLin.Plm.Feedback.Processing_Monitor_Man;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// The setters are protected, so only derived label classes can fill these values.
    /// </summary>
    public abstract class ProcessingEntityLabel {
        /// <summary>
        /// The source view row; it stays null for labels built by the identifier constructor or
        /// from a DataRow.
        /// </summary>
        public View_Feedback_Man_Row Row { get; protected set; }

        public string MefNam { get; protected set; }

        public int Quantity { get; protected set; }


        public int PcsId { get; protected set; }

        public string ProfileName { get; protected set; }
    }

    [DebuggerDisplay("MefNam={this.MefNam}, PceId={this.PceId}, PcsId={this.PcsId}")]
    public class ProcessingPartLabel : ProcessingEntityLabel
    {
        public int ComId { get; private set; }


        public string ComName { get; private set; }


        public int DwgId { get; private set; }

        public string DwgName { get; private set; }

        public int AssId { get; private set; }

        public string AssName { get; private set; }

        public int PceId { get; private set; }

        public string PceName { get; private set; }

        public double PceLength { get; private set; }

        public int NedId { get; private set; }
        public int KeydiId { get; private set; }
        public int KeyriId { get; private set; }



        public ProcessingPartLabel() { }
        /// <summary>
        /// Sets only the message name, piece and process ids and profile. Row is forced to null,
        /// and every other property keeps its default of null or 0.
        /// </summary>
        ProcessingPartLabel(string strMeld, int pceId, int pcsId, string profileName) {
            this.MefNam = strMeld;
            PceId = pceId;
            PcsId = pcsId;
            this.Row = null;
            this.ProfileName = profileName;
        }

        /// <summary>
        /// Copies each view column one to one, passing 0 as the default to the numeric conversions.
        /// Strings are not trimmed here, unlike in the DataRow path.
        /// </summary>
        ProcessingPartLabel(View_Feedback_Man_Row row) {
            this.MefNam = row.MEF_NAM.ToString();
            this.PceName = row.PART_PCE_NAM.ToString();
            this.ComName = row.PART_COM_NAM.ToString();
            this.PcsId = row.PCS_ID.ToInt32(0);
            this.DwgName = row.PART_DWG_NAM.ToString();
            this.PceId = row.PART_PCE_ID.ToInt32(0);
            this.Quantity = row.INPUT_QTY.ToInt32(0);
            this.NedId = row.PART_NED_ID.ToInt32(0);

            this.AssName = row.PART_ASS_NAM.ToString();
            this.DwgId = row.PART_DWG_ID.ToInt32(0);
            this.AssId = row.PART_ASS_ID.ToInt32(0);
            this.PceLength = row.PART_PCE_LEN.ToDouble(0d);
            this.ComId = row.PART_COM_ID.ToInt32(0);
            this.ProfileName = row.PART_PRF_NAM.ToString();

            this.KeyriId = row.PART_KEYRI_ID.ToInt32(0);
            this.KeydiId = row.PART_KEYDI_ID.ToInt32(0);

            this.Row = row;
        }

        public static ProcessingPartLabel GetFromViewFeedbackManRow(View_Feedback_Man_Row row) {
            return new ProcessingPartLabel(row);
        }

        /// <summary>
        /// Produces one label per row, in the order of the input. An empty sequence gives an empty
        /// array, and a null sequence throws at the foreach.
        /// </summary>
        public static ProcessingPartLabel[] GetFromViewFeedbackManRowList(IEnumerable<View_Feedback_Man_Row> rows) {
            List<ProcessingPartLabel> workorders = new List<ProcessingPartLabel>();
            foreach (View_Feedback_Man_Row row in rows) {
                workorders.Add(GetFromViewFeedbackManRow(row));
            }

            return workorders.ToArray();
        }

        /// <summary>
        /// Reads columns by name through the public parameterless constructor and trims every name.
        /// MefNam stays null and PcsId stays 0, because neither column is read.
        /// </summary>
        static ProcessingPartLabel getFromViewFeedbackManDataRow(DataRow row) {
            return new ProcessingPartLabel() {
                ComId = row["PART_COM_ID"].ToInt32(0),
                ComName = row["PART_COM_NAM"].ToString().Trim(),
                DwgId = row["PART_DWG_ID"].ToInt32(0),
                DwgName = row["PART_DWG_NAM"].ToString().Trim(),
                AssId = row["PART_ASS_ID"].ToInt32(0),
                AssName = row["PART_ASS_NAM"].ToString().Trim(),
                PceId = row["PART_PCE_ID"].ToInt32(0),
                PceName = row["PART_PCE_NAM"].ToString().Trim(),
                Quantity = row["INPUT_QTY"].ToInt32(0),
                ProfileName = row["PART_PRF_NAM"].ToString().Trim(),
                PceLength = row["PART_PCE_LEN"].ToDouble(0d),
                NedId = row["PART_NED_ID"].ToInt32(0),
                KeydiId = row["PART_KEYDI_ID"].ToInt32(0),
                KeyriId = row["PART_KEYRI_ID"].ToInt32(0)
            };
        }

        /// <summary>
        /// Hands the employee, workstation and detail flag unchanged to the monitor factory. A null
        /// table or a table with no rows gives an empty array, never null.
        /// </summary>
        public static ProcessingPartLabel[] GetFromLastFeedback(int empId, int wsId, bool guidDetail) {
            List<ProcessingPartLabel> processingPartLabel = new List<ProcessingPartLabel>();
            DataTable ndbsByMlnr = Processing_Monitor_Man_Factory.GetLastFeedbackForPartLabels(empId, wsId, guidDetail);
            if (ndbsByMlnr != null && ndbsByMlnr.Rows.Count > 0) {
                foreach (DataRow row in ndbsByMlnr.Rows) {
                    processingPartLabel.Add(getFromViewFeedbackManDataRow(row));
                }
            }

            return processingPartLabel.ToArray();
        }
    }
}
