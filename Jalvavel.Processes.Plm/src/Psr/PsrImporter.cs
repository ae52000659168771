/*
 * Turns production status reports, read from files or handed in as loaded objects, into feedback
 * table rows and saves them to the database in one update. OnRun builds one result flag per report
 * and calls PopulateBar and then PopulatePut for each report. Both methods add rows to one
 * Feedbacks table kept in a field. Bar rows carry a whole bar's machine times. Each produced unit
 * gets its own part row, with start and end times made by splitting the bar's or part's duration
 * evenly through the two Convert2DateTime overloads. After all reports are processed the table is
 * written once, and a failed write turns every flag false.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using Jalvavel.Processes.Base;
using Jalvavel.Psr;
using Jalvavel.Psr.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.Psr
{
    /// <summary>
    /// Runs as an application process. OnRun fills the result object it puts on the run parameters,
    /// and the fields below carry state between OnRun and the populate helpers for the length of
    /// one run.
    /// </summary>
    public class PsrImporter : ApplicationProcess<PsrImporterArgs, PsrImporterResult>, IDisposable
    {
        private PsrImporterArgs _Args;
        private PsrImporterResult _Result;
        /// <summary>
        /// This one table is shared by every report in a run. It is created at the first non-null
        /// report, disposed by the using block after saving, and then set back to null so that a
        /// later run creates a new one.
        /// </summary>
        private Feedbacks Feedbacks;
        /// <summary>
        /// Holds the reports to process, in the same order as the input names or objects. An entry
        /// is null when its file could not be loaded.
        /// </summary>
        List<ProductionStatusReport> _BradavanPsr;

        enum FeedbackGroupType : int
        {
            /// <summary>
            /// 1
            /// </summary>
            Workstation = 1,
            /// <summary>
            /// 2
            /// </summary>
            Nesting = 2,
            /// <summary>
            /// 3
            /// </summary>
            NestBonId = 3,
            /// <summary>
            /// 4
            /// </summary>
            NestBonSeq = 4,
            /// <summary>
            /// 5
            /// </summary>
            Bar = 5,
            /// <summary>
            /// 6
            /// </summary>
            Job = 6,
            /// <summary>
            /// 7
            /// </summary>
            Material = 7,
            /// <summary>
            /// 8
            /// </summary>
            Profile = 8
        }

        /// <summary>
        /// Returns the full runtime type name, which is used as the source in log entries.
        /// </summary>
        public override string Name { get { return this.GetType().ToString(); } }

        protected override void OnRun(RunParam<PsrImporterArgs, PsrImporterResult> param)
        {
            this._Args = param.Args;
            // The result is set on param before any work starts, so the caller can read flags and
            // counts even when OnRun throws.
            this._Result = param.Result = new PsrImporterResult();


            // 0 means neither file names nor loaded objects were given. The switch handles 1 for
            // files and 2 for objects, and any other value leaves _BradavanPsr unset.
            if (this._Args.GetTypeOfDataPassed() == 0)
            {
                throw new Exception("At least one type must be passed");
            }
            else
            {
                switch (this._Args.GetTypeOfDataPassed())
                {
                    case 1:
                        // The result list holds one flag per input, in input order, and starts at
                        // true. The counter below indexes the same order, so _BradavanPsr must have
                        // exactly one entry per input.
                        this._Result.ElementResult.AddRange(Enumerable.Repeat(true, this._Args.BradavanFileName.Count));
                        this._BradavanPsr = new List<ProductionStatusReport>();
                        foreach (string file in this._Args.BradavanFileName)
                        {
                            // LoadPSR returns null instead of throwing, so one bad file only marks
                            // its own flag false and the other files are still processed.
                            var psr = this.LoadPSR(file);
                            this._BradavanPsr.Add(psr);
                        }
                        break;
                    case 2:
                        this._Result.ElementResult.AddRange(Enumerable.Repeat(true, this._Args.BradavanPsrObject.Count));
                        // The caller's list is used as it is, so null entries in it are reported
                        // as failures, the same way unreadable files are.
                        this._BradavanPsr = this._Args.BradavanPsrObject;
                        break;
                }

                try
                {
                    int counter = 0;
                    foreach (ProductionStatusReport psr in this._BradavanPsr)
                    {
                        if (psr == null)
                        {
                            this._Result.ElementResult[counter] = false;
                        }
                        else
                        {
                            // The table is created lazily, so a run in which every report is null
                            // makes no table and skips the save entirely.
                            if (this.Feedbacks == null)
                                this.Feedbacks = new Feedbacks();
                            // A report counts as a success only when it has at least one bar and
                            // also at least one part entry. PopulatePut is not called when
                            // PopulateBar fails. Rows added before a failure stay in the shared
                            // table and are still saved with the rest.
                            if (this.PopulateBar(psr))
                            {
                                if (this.PopulatePut(psr))
                                {
                                    this._Result.ElementResult[counter] = true;
                                }
                                else
                                {
                                    this._Result.ElementResult[counter] = false;
                                }
                            }
                            else
                            {
                                this._Result.ElementResult[counter] = false;
                            }
                        }
                        counter++;
                    }

                    if (this.Feedbacks != null)
                    {
                        string message = string.Empty;
                        // The using block disposes the table once the save attempt is over,
                        // whether it succeeds or not. The field still points at the table inside
                        // the block, so the log lines can read its row count through
                        // this.Feedbacks.
                        using (Feedbacks Feedbacks = this.Feedbacks)
                        {
                            try
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.Information, string.Format("Table Size: {0}", this.Feedbacks.Feedback.Rows.Count), this.Name);
                                // NumRowSaved is the row count taken before the update. It
                                // includes bar rows and one row per produced unit from every
                                // report.
                                this._Result.NumRowSaved = this.Feedbacks.Feedback.Rows.Count;
                                // When the update fails, every flag is set false and the count is
                                // reset. The exception thrown here is caught just below and only
                                // logged, so OnRun returns normally instead of reaching the outer
                                // catch.
                                if (this.Feedbacks.UpdateDB(ref message) != UpdateError.None)
                                {
                                    int count = this._Result.ElementResult.Count;
                                    this._Result.ElementResult.Clear();
                                    this._Result.ElementResult.AddRange(Enumerable.Repeat(false, count));
                                    this._Result.NumRowSaved = 0;
                                    throw new Exception(message);
                                }
                            }
                            catch (Exception ex)
                            {
                                ValvoNia.Base.Log.WriteLog(ex, string.Format("Table Size: {0}", this.Feedbacks.Feedback.Rows.Count), "");
                            }
                        }
                        this.Feedbacks = null;
                    }
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, string.Format("Successfully Completed: {0}", this.Name), "");
                }
                catch
                {
                    // Exceptions from populating the rows end here. In this case the flags are
                    // cleared rather than set false, so the caller gets an empty list and a
                    // generic exception, and the first exception is not passed on.
                    this._Result.ElementResult.Clear();
                    this._Result.NumRowSaved = 0;
                    throw new Exception("An error has occured. No data was saved");
                }
            }


        }
        /// <summary>
        /// Returns null when the serializer throws, or when it clears format2, which starts as
        /// true. Either null marks that report's flag false.
        /// </summary>
        private ProductionStatusReport LoadPSR(string fileName)
        {
            try
            {
                bool format2 = true;
                ProductionStatusReport psr = PsrSerializer.Open(fileName, ref format2);
                if (!format2)
                    return null;
                return psr;
            }
            catch
            {
                return null;
            }

        }


        /// <summary>
        /// Populating bar and bar part rows of the feedback table
        /// </summary>
        /// <param name="psr"></param>
        private bool PopulateBar(ProductionStatusReport psr)
        {

            // A report with no bars returns false, which marks the whole report as failed and
            // skips its part entries.
            if (psr.Bars != null && psr.Bars.Count > 0)
            {
                Feedbacks.FeedbackRow feedrow = null;
                Feedbacks.FeedbackRow tempfeedrow = null;

                // This value is taken once per call, so every row made from this report shares the
                // same DATC and DATM.
                DateTime MaxDAT = DateTime.Now;

                int datd = 0;
                int timd = 0;
                int dat = 0;
                int tim = 0;
                DateTime endDATE = DateTime.Now;
                DateTime startDATE = DateTime.Now;
                foreach (BarInfo binfo in psr.Bars)
                {
                    // Gets the start (datd, timd) and end (dat, tim) as yyyyMMdd and HHmm numbers,
                    // plus startDATE for timing the parts. One bar that cannot be parsed stops the
                    // whole report, but rows from earlier bars stay in the table.
                    if (!Convert2DateTime(binfo.EndDate, binfo.EndTime, binfo.DurationTimeSpan, out datd, out timd, out dat, out tim, out startDATE, out endDATE))
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Error, "Unable to read enddate " + binfo.NestingName);
                        return false;
                    }

                    feedrow = Feedbacks.Feedback.NewFeedbackRow();
                    #region CODE
                    feedrow.CPY_ID = CurrentCompany.ID;
                    feedrow.DATC = MaxDAT;
                    feedrow.DATM = MaxDAT;
                    feedrow.typ = global::PulsePlanning.Properties.Resources.SolrozoTypBar;
                    feedrow.type_g = 95;
                    feedrow.rmt1 = binfo.DurationTimeSpan.TotalSeconds;
                    feedrow.rmt2 = binfo.AlarmDurationTimeSpan.TotalSeconds;
                    feedrow.rmt7 = binfo.ProductionDurationTimeSpan.TotalSeconds;
                    feedrow.rmt8 = binfo.CuttingDurationTimeSpan.TotalSeconds;
                    feedrow.rmt11 = binfo.DrillingDurationTimeSpan.TotalSeconds;
                    feedrow.rmt12 = binfo.ScribingDurationTimeSpan.TotalSeconds;
                    feedrow.rmt13 = binfo.MillingDurationTimeSpan.TotalSeconds;
                    feedrow.rmt19 = binfo.MarkingDurationTimeSpan.TotalSeconds;
                    feedrow.nest = binfo.NestingName;
                    feedrow.prf = binfo.Profile;
                    feedrow.datd = datd;
                    feedrow.timd = timd;
                    feedrow.dat = dat;
                    feedrow.tim = tim;
                    feedrow.len = binfo.Length.Value;
                    if (binfo.ScrapLength != null && binfo.ScrapLength.Value > 0)
                    {
                        feedrow.chu = binfo.ScrapLength.Value;
                    }
                    else
                    {
                        feedrow.chu = 0;
                    }
                    feedrow.cnc = binfo.MachineName;
                    feedrow.cl = String.Empty;
                    feedrow.ope = binfo.Operator;
                    feedrow.mat = binfo.Grade;
                    feedrow.np = 0;

                    // np is the total unit count over all parts on the bar. It must match the
                    // number of part rows made below, because temppartqty is compared with it to
                    // find the last unit.
                    foreach (BarPartInfo part in binfo.Parts)
                    {
                        feedrow.np += part.Quantity;
                    }

                    feedrow.pds = binfo.Weight != null ? binfo.Weight.Value : 0;
                    feedrow.mef = binfo.NestingsName;

                    int temppartqty = 1;
                    this.Feedbacks.Feedback.AddFeedbackRow(feedrow);
                    #endregion

                    // Each unit gets an equal share of the bar duration. Example: 600 seconds over
                    // an np of 3 gives 200 seconds per unit.
                    double tempQTJ = feedrow.rmt1 / feedrow.np;
                    double tempElapsed = 0;

                    // This is set after the row was added. The row object in the table is the same
                    // one, so the value still reaches the table.
                    feedrow.des = binfo.Remarks;

                    foreach (BarPartInfo part in binfo.Parts)
                    {
                        for (int i = 1; i <= part.Quantity; i++)
                        {
                            tempfeedrow = Feedbacks.Feedback.NewFeedbackRow();
                            #region PUT CODE
                            tempfeedrow.CPY_ID = CurrentCompany.ID;
                            tempfeedrow.DATC = MaxDAT;
                            tempfeedrow.DATM = MaxDAT;
                            tempfeedrow.typ = global::PulsePlanning.Properties.Resources.SolrozoTypPart;
                            tempfeedrow.type_g = 0;
                            tempfeedrow.rmt1 = tempQTJ;
                            tempElapsed = tempElapsed + tempfeedrow.rmt1;
                            //Reset day and start time if not the last part
                            tempfeedrow.datd = datd;
                            tempfeedrow.timd = timd;

                            tempfeedrow.ope = binfo.Operator;

                            // Each unit except the last ends at startDATE plus the shares elapsed
                            // so far, and the next unit starts where this one ended. The last
                            // unit, or every unit when the bar duration is zero, takes the bar's
                            // end time. Example: start 10:00, end 10:10 and three units of 200
                            // seconds give 1000-1003, 1003-1006 and 1006-1010, because 10:03:20
                            // becomes 1003 under HHmm.
                            if (temppartqty < feedrow.np && feedrow.rmt1 > 0)
                            {
                                int temprDATE = 0;
                                int temprTIME = 0;
                                Convert2DateTime(startDATE, tempElapsed, out temprDATE, out temprTIME);
                                tempfeedrow.dat = temprDATE;
                                tempfeedrow.tim = temprTIME;
                                datd = temprDATE;
                                timd = temprTIME;

                            }
                            else
                            {
                                tempfeedrow.dat = dat;
                                tempfeedrow.tim = tim;
                            }

                            tempfeedrow.prf = binfo.Profile;

                            tempfeedrow.len = part.Length != null ? part.Length.Value : 0;
                            tempfeedrow.wdt = part.Width != null ? part.Width.Value : 0;

                            tempfeedrow.rs = part.Part.Part.Left(Feedbacks.Feedback.rsColumn.MaxLength);

                            tempfeedrow.dwg = part.Part.Drawing.Left(Feedbacks.Feedback.dwgColumn.MaxLength);
                            
                            tempfeedrow.cnc = binfo.MachineName;
                            
                            tempfeedrow.rp = part.Part.Assembly.Left(Feedbacks.Feedback.rpColumn.MaxLength);

                            tempfeedrow.com = part.Part.Project.Left(Feedbacks.Feedback.comColumn.MaxLength);
                            
                            tempfeedrow.pds = part.Weight != null ? part.Weight.Value : 0;
                            tempfeedrow.cnc = binfo.MachineName;
                            tempfeedrow.mef = binfo.NestingsName;
                            tempfeedrow.nest = binfo.NestingName;
                            tempfeedrow.mat = binfo.Grade;

                            this.Feedbacks.Feedback.AddFeedbackRow(tempfeedrow);
                            temppartqty++;
                        #endregion
                        }

                    }
                }

                return true;

            }
            return false;
        }


        /// <summary>
        /// Populating part rows of the feedback table
        /// </summary>
        /// <param name="psr"></param>
        private bool PopulatePut(ProductionStatusReport psr)
        {

            // A report with no part entries returns false, so it is marked failed even if its bars
            // were fine. Its bar rows remain in the table.
            if (psr.Parts != null && psr.Parts.Count > 0)
            {
                Feedbacks.FeedbackRow feedrow = null;
                DateTime MaxDAT = DateTime.Now;

                int tempdatd = 0;
                int temptimd = 0;
                int tempdat = 0;
                int temptim = 0;
                DateTime endDate = DateTime.Now;
                DateTime startdate = DateTime.Now;
                foreach (PartsProduction part in psr.Parts)
                {
                    if (!Convert2DateTime(part.EndDate, part.EndTime, TimeSpan.FromSeconds(part.Duration), out tempdatd, out temptimd, out tempdat, out temptim, out startdate, out endDate))
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Error, "Unable to read enddate " + part.Part);
                        return false;
                    }
                    // Uses the same even split as PopulateBar, but per part entry. Each entry has
                    // its own start time, and its unit count restarts at 1.
                    double tempQTJ = part.Duration / part.Quantity;
                    double tempElapsed = 0;

                    int count = 1;
                    while (count <= part.Quantity)
                    {
                        feedrow = Feedbacks.Feedback.NewFeedbackRow();
                        #region CODE
                        feedrow.CPY_ID = CurrentCompany.ID;
                        feedrow.DATC = MaxDAT;
                        feedrow.DATM = MaxDAT;
                        feedrow.typ = global::PulsePlanning.Properties.Resources.SolrozoTypPart;
                        feedrow.type_g = 0;
                        feedrow.rmt1 = tempQTJ;
                        tempElapsed = tempElapsed + feedrow.rmt1;
                        // Reset day and start time
                        feedrow.datd = tempdatd;
                        feedrow.timd = temptimd;

                        feedrow.ope = part.Operator;
                        // Before the last unit, the end is startdate plus the elapsed seconds, and
                        // that end becomes the next unit's start. The last unit takes the part's
                        // parsed end time instead, so rounding in the shares never moves the final
                        // end.
                        if ((count < part.Quantity) && part.Duration > 0)
                        {
                            int temprDATE = 0;
                            int temprTIME = 0;
                            Convert2DateTime(startdate, tempElapsed, out temprDATE, out temprTIME);
                            feedrow.dat = temprDATE;
                            feedrow.tim = temprTIME;
                            tempdatd = temprDATE;
                            temptimd = temprTIME;
                        }
                        else
                        {
                            feedrow.dat = tempdat;
                            feedrow.tim = temptim;
                        }
                        // Part entries carry their own grade, profile and remarks, unlike bar part
                        // rows, which take grade and profile from the bar.
                        feedrow.des = part.Remarks;
                        feedrow.prf = part.Profile;
                        feedrow.mat = part.Grade;
                        feedrow.len = part.Length != null ? part.Length.Value : 0;
                        feedrow.wdt = part.Width != null ? part.Width.Value : 0;
                        feedrow.rs = part.Part.Part.Left(Feedbacks.Feedback.rsColumn.MaxLength);
                        feedrow.dwg = part.Part.Drawing.Left(Feedbacks.Feedback.dwgColumn.MaxLength);
                        feedrow.cnc = part.MachineName;
                        feedrow.rp = part.Part.Assembly.Left(Feedbacks.Feedback.rpColumn.MaxLength);
                        feedrow.com = part.Part.Project.Left(Feedbacks.Feedback.comColumn.MaxLength);
                        feedrow.pds = part.Weight != null ? part.Weight.Value : 0;
                        feedrow.cnc = part.MachineName;
                        feedrow.mef = part.NestingsName;

                        this.Feedbacks.Feedback.AddFeedbackRow(feedrow);

                        count++;
                    #endregion
                    }
                }

                return true;

            }
            return false;
        }


        /// <summary>
        /// Adds the seconds to the date time and extracts the date and time values
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="seconds"></param>
        /// <param name="dat"></param>
        /// <param name="tim"></param>
        void Convert2DateTime(DateTime dt, double seconds, out int dat, out int tim)
        {
            // The HHmm format drops seconds, so 14:05:59 gives 1405. The date rolls over when the
            // added seconds pass midnight: 23:58 plus 180 seconds gives the next day's yyyyMMdd
            // and 0001.
            var a = dt.AddSeconds(seconds);

            dat = a.ToString("yyyyMMdd").ToInt32();
            tim = a.ToString("HHmm").ToInt32();
        }

        bool Convert2DateTime(string endDate, string endTime, TimeSpan duration, out int datd, out int timd, out int dat, out int tim, out DateTime startDateTime, out DateTime endDateTime)
        {
            datd = 0;
            timd = 0;
            dat = 0;
            tim = 0;

            // The end date and time are joined with a space and parsed by DateTime.TryParse under
            // the current culture. The start is the end minus the duration. Example: an end of
            // 10:10 with 600 seconds gives timd 1000 and tim 1010, and datd differs from dat when
            // the duration crosses midnight.
            string strDateTime = endDate + " " + endTime;
            endDateTime = DateTime.Now;
            startDateTime = DateTime.Now;
            // On a failed parse, all four numbers stay 0 and false is returned. Both callers then
            // log the error and stop processing that report.
            if (DateTime.TryParse(strDateTime, out endDateTime))
            {
                startDateTime = endDateTime.AddSeconds(-duration.TotalSeconds);
                datd = startDateTime.ToString("yyyyMMdd").ToInt32();
                timd = startDateTime.ToString("HHmm").ToInt32();

                dat = endDateTime.ToString("yyyyMMdd").ToInt32();
                tim = endDateTime.ToString("HHmm").ToInt32();
            }
            else
                return false;

            return true;
        }
    }
}
