/*
 * Moves four kinds of XML feedback drop files in a dbox folder into the database, one file kind at
 * a time, and archives or deletes each file afterwards. ChangeDBox must run first: it sets the
 * folder, the company, the optional workstation and the column defaults of the typed Feedbacks
 * DataSet. Consume then handles feedback, point, RTM and alarm in that order. For each kind,
 * ReadFile takes a per-file lock held in a sibling .phr INI file, moves the drop file to its _wrk
 * name, or resumes an existing _wrk file, and loads it through LoadXml. On a resume,
 * RemoveAlreadyLoaded drops data the database already has. The single DataSet and loadDate are
 * shared by all steps and are cleared or reset on every Consume.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback.FeedbackAlrCsl;
using NormeLin.Plm.Feedback.FeedbackAlrRaw;
using NormeLin.Plm.Feedback.FeedbackPntCsl;
using NormeLin.Plm.Feedback.FeedbackPntRaw;
using NormeLin.Plm.Feedback.FeedbackRtmCsl;
using NormeLin.Plm.Feedback.FeedbackRtmRaw;
using Core = ValvoNia;
using Data = NormeLin;
using Encoding = System.Text.Encoding;


namespace Jalvavel.Processes.Plm.Feedback
{
    internal class FileConsumer
    {
        #region 97680479-4d7d-4436-aa63-1ba7d12bf434

        /// <summary>
        /// Each feed kind has a drop name and a _wrk name. The file is moved to the _wrk name while
        /// it is processed, so a _wrk file that is still present means an earlier run did not
        /// finish with it.
        /// </summary>
        private const string FeedbackFile = "remonte.xml";
        private const string FeedbackWorkFile = "remonte_wrk.xml";
        private const string PointFile = "point.xml";
        private const string PointWorkFile = "point_wrk.xml";
        private const string RtmFile = "rtm.xml";
        private const string RtmWorkFile = "rtm_wrk.xml";
        private const string AlarmFile = "alarm.xml";
        private const string AlarmWorkFile = "alarm_wrk.xml";
        /// <summary>
        /// Subfolder of the dbox that receives archived files, the deleted_*.log lists and the
        /// 180-day cleanup.
        /// </summary>
        private const string ArchiveFolder = "arch";
        /// <summary>
        /// Number of lock attempts in ReadFile. Each failed attempt sleeps 2 seconds, so one file
        /// can wait about 20 seconds before it is skipped.
        /// </summary>
        private const Int32 MaxAttempts = 10;

        private String schema = ";A4bH0HF.N";

        private String dboxPath = String.Empty;
        private int workstationId;
        private int companyId;
        /// <summary>
        /// Set once at the start of Consume and used as the default of the Data_Date and
        /// Data_CreationDate columns, so every row loaded in one run carries the same timestamp.
        /// </summary>
        private DateTime loadDate;

        /// <summary>
        /// One typed DataSet reused for every file. It is cleared before each file, so UpdateDB
        /// only sees the rows of the file just read.
        /// </summary>
        private NormeLin.Plm.Feedback.Feedbacks feedbacks;

        /// <summary>
        /// Stays false until ChangeDBox finds the folder. While it is false, Consume does nothing
        /// and returns 0.
        /// </summary>
        private bool valid = false;

        public bool Valid
        {
            get { return valid; }
            set { valid = value; }
        }

        #endregion

        #region b8c7fec0-9d01-417a-8513-0acd13e673e2

        /// <summary>
        /// Builds only the empty DataSet. The instance stays invalid until ChangeDBox is called.
        /// </summary>
        internal FileConsumer()
        {
            feedbacks = new Feedbacks();
        }

        /// <summary>
        /// Same as calling ChangeDBox right after construction. A negative wsId means the dbox is
        /// not tied to one workstation.
        /// </summary>
        internal FileConsumer(String path, Int32 cpyId, Int32 wsId = -1) : this()
        {
            ChangeDBox(path, cpyId, wsId);
        }

        #endregion

        #region b1d10c7a-21f9-4df4-8a49-93fef8fbdb78

        /// <summary>
        /// Resets the instance for another dbox. It validates the folder, clears loaded rows and
        /// rewrites the column defaults that ReadXml applies to each row it creates, so the company
        /// and workstation values never have to be in the files.
        /// </summary>
        public void ChangeDBox(string path, int cpyId, int wsId = -1) // if wsId < 0 dbox correspond to variable company dependant
        {
            dboxPath = path;
            companyId = cpyId;
            workstationId = wsId;

            // Valid ends up true only when the folder exists. A missing path leaves the instance
            // in place, but Consume then skips all work.
            if (System.IO.Directory.Exists(path))
            {
                if (new DirectoryInfo(dboxPath).Exists)
                {
                    valid = true;
                }
                else
                {
                    valid = false;
                }
            }
            else
            {
                valid = false;
            }

            feedbacks.Clear();

            // CPY_ID gets the company as its default in all four tables, so rows read from XML
            // without that column still carry the company.
            feedbacks.Point.CPY_IDColumn.DefaultValue = companyId;
            feedbacks.RTM.CPY_IDColumn.DefaultValue = companyId;
            feedbacks.Alarm.CPY_IDColumn.DefaultValue = companyId;
            feedbacks.Feedback.CPY_IDColumn.DefaultValue = companyId;
            // With a workstation, WS_ID defaults to it and may not be null, and the *_WS_MM flag
            // defaults to 0. Without one, WS_ID may stay null and the flag defaults to 1.
            if (wsId >= 0)
            {
                feedbacks.Point.WS_IDColumn.DefaultValue = workstationId;
                feedbacks.Point.FPR_WS_MMColumn.DefaultValue = 0;
                feedbacks.RTM.WS_IDColumn.DefaultValue = workstationId;
                feedbacks.RTM.FRR_WS_MMColumn.DefaultValue = 0;
                feedbacks.Alarm.WS_IDColumn.DefaultValue = workstationId;
                feedbacks.Alarm.FAR_WS_MMColumn.DefaultValue = 0;
                feedbacks.Feedback.WS_IDColumn.DefaultValue = workstationId;
                feedbacks.Feedback.FFR_WS_MMColumn.DefaultValue = 0;

                feedbacks.Point.WS_IDColumn.AllowDBNull = false;
                feedbacks.RTM.WS_IDColumn.AllowDBNull = false;
                feedbacks.Alarm.WS_IDColumn.AllowDBNull = false;
                feedbacks.Feedback.WS_IDColumn.AllowDBNull = false;
            }
            else
            {
                feedbacks.Point.WS_IDColumn.AllowDBNull = true;
                feedbacks.Point.FPR_WS_MMColumn.DefaultValue = 1;
                feedbacks.RTM.WS_IDColumn.AllowDBNull = true;
                feedbacks.RTM.FRR_WS_MMColumn.DefaultValue = 1;
                feedbacks.Alarm.WS_IDColumn.AllowDBNull = true;
                feedbacks.Alarm.FAR_WS_MMColumn.DefaultValue = 1;
                feedbacks.Feedback.WS_IDColumn.AllowDBNull = true;
                feedbacks.Feedback.FFR_WS_MMColumn.DefaultValue = 1;
            }

            ValvoNia.Base.CurrentCompany.ID = companyId; // Attention pas de section critique
            // Loads the company's cutting and outline tooling and its parameters into the
            // process-wide CurrentCompany state. Every instance shares this state, so the last
            // ChangeDBox call decides the company for all of them.
            CurrentCompany.UsiCutting = Data.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Core.Base.Enums.Usinage.Cutting, null);
            CurrentCompany.UsiOutline = Data.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Core.Base.Enums.Usinage.Outline, null);
            Data.Base.Param.Param_Factory.InitParamCompany(null);
        }

        #endregion

        #region 095d2dc0-0a1d-45b1-9e0d-acfa7c6b7559

        /// <summary>
        /// Processes the four feed kinds in turn and returns the number of rows read. A file that
        /// failed to read returns -1 from ReadFile and adds nothing. For example, 12 feedback rows,
        /// no point file, 3 RTM rows and a corrupt alarm file give 15.
        /// </summary>
        public Int32 Consume()
        {
            UpdateError error = 0;
            String message = String.Empty;
            Int32 count = 0;

            Int32 total = 0;
            if (!Valid) return total;

            // Captured before any ReadFile so that every table of this run gets the same load
            // date.
            loadDate = DateTime.Now;

            Log.WriteLog(LogEventType.INFORM, "Starting traitment", MethodInfo.GetCurrentMethod().Name);

            error = UpdateError.None;
            message = "";
            feedbacks.Clear();
            // Only the feedback kind promotes a queued *remonte_wrk.xml file to remonte.xml. It
            // does so once per call, and only when neither remonte.xml nor remonte_wrk.xml is
            // present.
            RenameNextFile(FeedbackFile, FeedbackWorkFile);
            count = ReadFile(FeedbackFile, FeedbackWorkFile, feedbacks.Feedback.TableName);

            if (count < 0)
            {
                error |= UpdateError.Feedback;
                message = "Error during reading file";
            }
            else
            {
                total += count;
                // UpdateDB runs only when rows were read. A file that is absent or empty leaves
                // error at None, so it goes straight to ArchiveFile with a count of 0.
                if (count > 0)
                    error = feedbacks.UpdateDB(ref message, null);
            }

            // Only this kind's bit decides the outcome. Other bits returned by UpdateDB still let
            // the file be archived. When the bit is set, the work file stays in place, so the next
            // Consume finds it and resumes it through RemoveAlreadyLoaded.
            if ((error & UpdateError.Feedback) != UpdateError.Feedback)
            {
                ArchiveFile(FeedbackWorkFile, count);
            }
            else
            {
                Log.WriteLog(LogEventType.NOTIFY, String.Format("Error in {0} : moving file to errors folder", FeedbackWorkFile) + Environment.NewLine + message, MethodInfo.GetCurrentMethod().Name);
            }
            count = 0;

            error = UpdateError.None;
            message = "";
            feedbacks.Clear();
            // Point, RTM and alarm follow the same read, update and archive steps as the feedback
            // kind, but without the RenameNextFile promotion.
            count = ReadFile(PointFile, PointWorkFile, feedbacks.Point.TableName);

            if (count < 0)
            {
                error |= UpdateError.Point;
                message = "Error during reading file";
            }
            else
            {
                total += count;
                if (count > 0)
                    error = feedbacks.UpdateDB(ref message, null);
            }

            if ((error & UpdateError.Point) != UpdateError.Point)
            {
                ArchiveFile(PointWorkFile, count);
            }
            else
            {
                Log.WriteLog(LogEventType.NOTIFY, String.Format("Error in {0} : moving file to errors folder", PointWorkFile) + Environment.NewLine + message, MethodInfo.GetCurrentMethod().Name);
            }
            count = 0;

            error = UpdateError.None;
            message = "";
            feedbacks.Clear();
            count = ReadFile(RtmFile, RtmWorkFile, feedbacks.RTM.TableName);

            if (count < 0)
            {
                error |= UpdateError.RTM;
                message = "Error during reading file";
            }
            else
            {
                total += count;
                if (count > 0)
                    error = feedbacks.UpdateDB(ref message, null);
            }

            if ((error & UpdateError.RTM) != UpdateError.RTM)
            {
                ArchiveFile(RtmWorkFile, count);
            }
            else
            {
                Log.WriteLog(LogEventType.NOTIFY, String.Format("Error in {0} : moving file to errors folder", RtmWorkFile) + Environment.NewLine + message, MethodInfo.GetCurrentMethod().Name);
            }
            count = 0;

            error = UpdateError.None;
            message = "";
            feedbacks.Clear();
            count = ReadFile(AlarmFile, AlarmWorkFile, feedbacks.Alarm.TableName);

            if (count < 0)
            {
                error |= UpdateError.Alarm;
                message = "Error during reading file";
            }
            else
            {
                total += count;
                if (count > 0)
                    error = feedbacks.UpdateDB(ref message, null);
            }

            if ((error & UpdateError.Alarm) != UpdateError.Alarm)
            {
                ArchiveFile(AlarmWorkFile, count);
            }
            else
            {
                Log.WriteLog(LogEventType.NOTIFY, String.Format("Error in {0} : moving file to errors folder", AlarmWorkFile) + Environment.NewLine + message, MethodInfo.GetCurrentMethod().Name);
            }
            Log.WriteLog(LogEventType.INFORM, "Ending traitment", MethodInfo.GetCurrentMethod().Name);
            return total;
        }

        #endregion

        #region 998d2bbe-dd8b-49ec-bfbc-ec1d4ec0e37b

        /// <summary>
        /// Gets a work file ready and loads it into the given table. It returns the row count, 0
        /// when there is nothing to process or the source stays locked, and -1 when the file cannot
        /// be loaded. An existing work file always takes priority over a new drop file.
        /// </summary>
        private Int32 ReadFile(String sourceName, // fichier xml concerné
                 String workName, // Nom du Fichier > remonte_wrk.xml
                 String table) // Table
        {
            Boolean resume = false;
            Boolean move = false;

            FileInfo workingFile = new FileInfo(Path.Combine(dboxPath, workName));

            if (workingFile.Exists)
            {
                // A leftover work file means an earlier run stopped after the move. Its rows may
                // already be in the database, which RemoveAlreadyLoaded checks later.
                Log.WriteLog(LogEventType.INFORM, string.Format("{0} already exists. Resume traitment", workingFile.FullName), MethodInfo.GetCurrentMethod().Name);
                resume = true;
            }
            else
            {
                FileInfo sourceFile = new FileInfo(Path.Combine(dboxPath, sourceName));
                // Clears a lock that this machine may have left from an earlier run. The
                // checkOwner flag keeps a lock held by another station.
                UnlockFile(sourceFile.FullName, true);

                if (sourceFile.Exists)
                {
                    Int32 counter = MaxAttempts;
                    // TryLockFile is called up to MaxAttempts times. If it succeeds on the last
                    // attempt, counter is still 1, so the move goes ahead.
                    while (counter > 0 && !TryLockFile(sourceFile.FullName))
                    {
                        Thread.Sleep(2000);
                        counter--;
                    }

                    // After all attempts fail, the drop file stays untouched and the method
                    // returns 0, so it is tried again on the next Consume.
                    if (counter <= 0)
                    {
                        Log.WriteLog(LogEventType.WARNING, string.Format("{1} is still locked after {0} attempts", MaxAttempts, sourceFile.FullName), MethodInfo.GetCurrentMethod().Name);
                    }
                    else
                    {
                        try
                        {
                            File.Move(sourceFile.FullName, workingFile.FullName);
                            Log.WriteLog(LogEventType.INFORM, string.Format("{0} moved to {1}", sourceFile.FullName, workingFile.FullName), MethodInfo.GetCurrentMethod().Name);
                            // The lock is released right after the move, because the lock file is
                            // named after the drop name and producers may write a new drop file.
                            UnlockFile(sourceFile.FullName, false);
                            move = true;
                            Log.WriteLog(LogEventType.INFORM, string.Format("{0} released", sourceFile.FullName), MethodInfo.GetCurrentMethod().Name);
                        }
                        catch (Exception ex)
                        {
                            // When the move fails, the lock is still released and move stays
                            // false, so the method returns 0 and the drop file is retried later.
                            Log.WriteLog(LogEventType.NOTIFY, string.Format("{0} error when opening : {1}", sourceFile.FullName, ex.Message), MethodInfo.GetCurrentMethod().Name);
                            UnlockFile(sourceFile.FullName, false);
                            move = false;
                        }
                    }
                }
            }

            if (resume || move)
            {
                // These defaults have to be set before LoadXml, because ReadXml fills them into
                // the new rows. Tables without these columns are skipped.
                if (feedbacks.Tables[table].Columns["Data_Date"] != null)
                {
                    feedbacks.Tables[table].Columns["Data_Date"].DefaultValue = loadDate;
                }

                if (feedbacks.Tables[table].Columns["Data_CreationDate"] != null)
                {
                    feedbacks.Tables[table].Columns["Data_CreationDate"].DefaultValue = loadDate;
                }

                // Check integrity of data
                if (LoadXml(workingFile.FullName))
                {
                    // Only a resumed file can hold rows that were already written, so a freshly
                    // moved file is never checked against the database.
                    if (resume) RemoveAlreadyLoaded(table);

                    return feedbacks.Tables[table].Rows.Count;
                }

                // A load failure returns -1. Consume then sets the error bit and keeps the work
                // file where it is.
                Log.WriteLog(LogEventType.NOTIFY, $"{workingFile.FullName} Corrupted", MethodInfo.GetCurrentMethod().Name);
                return -1;
            }

            return 0;
        }

        #endregion

        #region e5e96cd2-eb3f-440e-9c81-34da7c19b224

        /// <summary>
        /// A file with loaded rows goes to the arch folder through the base archiver. A file with
        /// no rows is deleted, and its name is logged with a timestamp in
        /// arch\deleted_&lt;name&gt;.log, for example deleted_point_wrk.log for point_wrk.xml.
        /// Errors are only logged, which leaves the file for the next run to resume.
        /// </summary>
        private void ArchiveFile(String fileName, Int32 rowCount) // Nom du fichier, nb ligne chargées
        {
            String logName = null, line = null;
            DirectoryInfo archiveRoot;

            try
            {
                if (rowCount > 0)
                {
                    ValvoNia.Base.Directory.ArchiveFile(Path.Combine(dboxPath, fileName), Path.Combine(dboxPath, ArchiveFolder));
                }
                else
                {
                    FileInfo fileToDelete = new FileInfo(Path.Combine(dboxPath, fileName));

                    // A count of 0 also comes when no work file existed at all. The Exists test
                    // turns that case into a no-op with no log line.
                    if (fileToDelete != null && fileToDelete.Exists)
                    {
                        File.Delete(Path.Combine(dboxPath, fileName));

                        logName = "deleted_" + Path.ChangeExtension(fileName, "log");
                        line = String.Format("{0:" + ValvoNia.Base.Directory.ArchDateTimeFormat + "}" + ValvoNia.Base.Directory.ArchFileNameSeparator + "{1}", DateTime.Now, fileName);
                        archiveRoot = new DirectoryInfo(Path.Combine(dboxPath, ArchiveFolder));
                        if (!archiveRoot.Exists)
                        {
                            archiveRoot.Create();
                        }

                        File.AppendAllText(Path.Combine(dboxPath, ArchiveFolder, logName), line + Environment.NewLine);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.NOTIFY, "Not archived or deleted : " + Path.Combine(dboxPath, fileName) + Environment.NewLine + ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region c3326b4b-473f-4c86-bd65-65050d4693a6

        /// <summary>
        /// Turns the first queued file, in alphabetical order, into the next drop file. It refuses
        /// when a drop or work file is already waiting, so one file is handled at a time. The
        /// pattern "*" + workName also matches names with a prefix, such as one ending in
        /// remonte_wrk.xml, and the bare workName was already ruled out above. It returns true only
        /// when a file was renamed.
        /// </summary>
        private Boolean RenameNextFile(String sourceName, String workName)
        {
            if (File.Exists(Path.Combine(dboxPath, sourceName))) return false;
            if (File.Exists(Path.Combine(dboxPath, workName))) return false;

            DirectoryInfo dboxDi = new DirectoryInfo(dboxPath);
            if (dboxDi.Exists)
            {
                FileInfo[] fi = dboxDi.GetFiles("*" + workName);

                // Prise en compte du premier fichier de manière alphabétique
                FileInfo file = fi.OrderBy(fi1 => fi1.Name).FirstOrDefault();
                if (file != null)
                {
                    Log.WriteLog(LogEventType.INFORM, string.Format("Rename : {0} ", file.FullName), MethodInfo.GetCurrentMethod().Name);

                    // Renommer le fichier en sourceName
                    File.Move(file.FullName, Path.Combine(dboxPath, sourceName));
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region e8fc132e-1bf4-45fd-8c11-f3a2e777e23f

        /// <summary>
        /// Reads the file into the DataSet and returns false on any error, logging it. Rows that
        /// ReadXml added before it failed stay in the DataSet, and ReadFile then returns -1.
        /// </summary>
        private Boolean LoadXml(String fileName)
        {
            Boolean ok = true;
            try
            {
                // FileShare.None keeps other processes from writing the file while it is being
                // parsed.
                using (FileStream hInput = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    StreamReader reader = null;

                    // ASCII and Unknown use the StreamReader default encoding. Any other code page
                    // value is passed as a code page number to Encoding.GetEncoding.
                    switch (Param.CodePage)
                    {
                        case CodePage.ASCII:
                        case CodePage.Unknown:
                            reader = new StreamReader(hInput);
                            break;

                        default:
                            reader = new StreamReader(hInput, Encoding.GetEncoding((int)Param.CodePage));
                            break;
                    }
                    
                    // IgnoreSchema reads the data into the existing typed tables and ignores any
                    // inline schema. Elements that match no table or column are not loaded.
                    feedbacks.ReadXml(reader, XmlReadMode.IgnoreSchema);

                    //!!! IMPORTANT !!!! DO NOT MOVE Close instructions: fix locked file during data load
                    reader.Close();
                    hInput.Close();

                    // Runs after the file is closed, so it works only on the rows in memory.
                    TruncateFeedbacks();
                }
            }
            catch (FormatException ex)
            {
                // A FormatException usually comes from a value that does not fit a typed column.
                // The method still returns false, and the validation pass below only writes the
                // location of the error to the log.
                Log.WriteLog(ex, "FormatException during LoadXml from file : ", "FileConsumer");
                ok = false;
                try
                {
                    var settingsSchema = new XmlReaderSettings();
                    settingsSchema.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
                    settingsSchema.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                    settingsSchema.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation; 
                    settingsSchema.Schemas.Add(null, XmlReader.Create(new StringReader(schema), settingsSchema));
                    settingsSchema.ValidationType = ValidationType.Schema;
                    XmlDocument doc = new XmlDocument() { PreserveWhitespace = true }; // fix the black bar character
                    doc.Load(fileName);
                    XmlReader rdr = XmlReader.Create(new StringReader(doc.InnerXml), settingsSchema);

                    while (rdr.Read()) ; // pour déclencher les exceptions
                }
                catch(XmlSchemaValidationException ex2)
                {
                    Log.WriteLog(ex2, $" LineNumber : {ex2.LineNumber}; LinePosition {ex2.LinePosition}",
                        "FileConsumer");
                }
                catch (Exception ex3)
                {
                    Log.WriteLog(ex3, "Error during validation of file : ", "FileConsumer");
                }
            }
            catch (IOException ex)
            {
                // Also raised when another process holds the file, because it is opened with
                // FileShare.None.
                Log.WriteLog(ex, "IOException during LoadXml from file : ", "FileConsumer");
                ok = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Error during LoadXml from file : ", "FileConsumer");
                ok = false;
            }
            return ok;
        }

        #endregion

        #region 4e10ce52-dc1b-42f8-96c1-0792bcc77d56

        /// <summary>
        /// Cuts dwg, com, rp, rs, prf and mef to 31 characters and cl to 15. For example, a
        /// 40-character dwg keeps its first 31. For rows with typ "MES" and a blank nest, nest is
        /// filled from the trimmed rs. Any exception ends the loop silently, and the rows after it
        /// keep their values as read.
        /// </summary>
        private void TruncateFeedbacks()
        {
            try
            {
                foreach (Feedbacks.FeedbackRow ro in feedbacks.Feedback)
                {
                    if (ro.dwg.Length > 31) ro.dwg = ro.dwg.Substring(0, 31);
                    if (ro.com.Length > 31) ro.com = ro.com.Substring(0, 31);
                    if (ro.rp.Length > 31) ro.rp = ro.rp.Substring(0, 31);
                    if (ro.rs.Length > 31) ro.rs = ro.rs.Substring(0, 31);
                    if (ro.prf.Length > 31) ro.prf = ro.prf.Substring(0, 31);
                    if (ro.mef.Length > 31) ro.mef = ro.mef.Substring(0, 31);

                    if (ro.cl.Length > 15) ro.cl = ro.cl.Substring(0, 15);

                    if (String.IsNullOrWhiteSpace(ro.nest))
                    {
                        if (ro.typ == "MES")
                        {
                            ro.nest = ro.rs.Trim();
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region 3bc2e19a-b05c-4e0f-95d1-e502256fe1b2

        /// <summary>
        /// Used only on a resumed file. It builds a key from the first row (CPY_ID, cnc, dat, tim)
        /// and clears the whole table when the raw or the csl store already has that key. The file
        /// then counts 0 rows, and ArchiveFile deletes it instead of loading it twice.
        /// </summary>
        private void RemoveAlreadyLoaded(String table)
        {
            String icn = "";

            if (table == feedbacks.Point.TableName)
            {
                //Raws
                if (feedbacks.Point.Rows.Count > 0)
                {
                    // For points, cnc is used as the key only when CS_ID is set. Otherwise the
                    // lookups run with an empty cnc.
                    if (feedbacks.Point[0]["CS_ID"] != DBNull.Value)
                    {
                        icn = feedbacks.Point[0].cnc.ToString();
                    }

                    if (FeedbackPntRaw_Factory.GetExistingRawKey(Convert.ToInt32(feedbacks.Point[0].CPY_ID), icn,
                            Convert.ToInt32(feedbacks.Point[0].dat), Convert.ToInt32(feedbacks.Point[0].tim)).Count > 0)
                    {
                        feedbacks.Point.Clear();
                    }
                }

                //csl
                if (feedbacks.Point.Rows.Count > 0 &&
                    FeedbackPntCsl_Factory.GetExistingRawKey(Convert.ToInt32(feedbacks.Point[0].CPY_ID), icn,
                    Convert.ToInt32(feedbacks.Point[0].dat), Convert.ToInt32(feedbacks.Point[0].tim)).Count > 0)
                {
                    feedbacks.Point.Clear();
                }
            }
            else if (table == feedbacks.RTM.TableName)
            {
                //Raws
                if (feedbacks.RTM.Rows.Count > 0 &&
                    FeedbackRtmRaw_Factory.GetExistingRawKey(Convert.ToInt32(feedbacks.RTM[0].CPY_ID), feedbacks.RTM[0].cnc.ToString(),
                    Convert.ToInt32(feedbacks.RTM[0].dat), Convert.ToInt32(feedbacks.RTM[0].tim)).Count > 0)
                {
                    feedbacks.RTM.Clear();
                }

                //csl
                if (feedbacks.RTM.Rows.Count > 0 &&
                    FeedbackRtmCsl_Factory.GetExistingRawKey(Convert.ToInt32(feedbacks.RTM[0].CPY_ID), feedbacks.RTM[0].cnc.ToString(),
                        Convert.ToInt32(feedbacks.RTM[0].dat), Convert.ToInt32(feedbacks.RTM[0].tim)).Count > 0)
                {
                    feedbacks.RTM.Clear();
                }
            }
            else if (table == feedbacks.Feedback.TableName)
            {
                //Raws
                if (feedbacks.Feedback.Rows.Count > 0 &&
                    FeedbackFbkRaw_Factory.GetExistingRawKey(Convert.ToInt32(feedbacks.Feedback[0].CPY_ID), feedbacks.Feedback[0].cnc.ToString(),
                        Convert.ToInt32(feedbacks.Feedback[0].dat), Convert.ToInt32(feedbacks.Feedback[0].tim)).Count > 0)
                {
                    feedbacks.Feedback.Clear();
                }

                //csl
                if (feedbacks.Feedback.Rows.Count > 0 &&
                    FeedbackFbkCsl_Factory.GetExistingRawKey(Convert.ToInt32(feedbacks.Feedback[0].CPY_ID), feedbacks.Feedback[0].cnc.ToString(),
                        Convert.ToInt32(feedbacks.Feedback[0].dat), Convert.ToInt32(feedbacks.Feedback[0].tim)).Count > 0)
                {
                    feedbacks.Feedback.Clear();
                }
            }
            else if (table == feedbacks.Alarm.TableName)
            {
                //Raws
                if (feedbacks.Alarm.Rows.Count > 0 &&
                    FeedbackAlrRaw_Factory.GetExistingRawKey(Convert.ToInt32(feedbacks.Alarm[0].CPY_ID), feedbacks.Alarm[0].cnc.ToString(),
                        Convert.ToInt32(feedbacks.Alarm[0].dat), Convert.ToInt32(feedbacks.Alarm[0].tim)).Count > 0)
                {
                    feedbacks.Alarm.Clear();
                }

                //csl
                if (feedbacks.Alarm.Rows.Count > 0 &&
                    FeedbackAlrCsl_Factory.GetExistingRawKey(Convert.ToInt32(feedbacks.Alarm[0].CPY_ID), feedbacks.Alarm[0].cnc.ToString(),
                        Convert.ToInt32(feedbacks.Alarm[0].dat), Convert.ToInt32(feedbacks.Alarm[0].tim)).Count > 0)
                {
                    feedbacks.Alarm.Clear();
                }
            }
        }

        #endregion

        #region e36e77cf-2e71-40bd-b775-bb0d7a5d8202

        /// <summary>
        /// Takes the lock held in the .phr INI file next to the given file. A non-empty File/CNC
        /// value marks the lock as held, and File/Name names the holder. It returns true when this
        /// machine holds the lock or has just written it, and false when another machine holds it
        /// or the folder is missing.
        /// </summary>
        private Boolean TryLockFile(String file)
        {
            // Renvoi true si le verrou du fichier est pris (ou déjà détenu) par le pc local
            StringBuilder value = new StringBuilder(500);
            FileInfo lockFile = new FileInfo(GetLockFileName(file));

            if (lockFile.Directory.Exists)
            {
                if (lockFile.Exists)
                {
                    ValvoNia.Base.Tools.WinApi.GetPrivateProfileString("File", "CNC", "", value, (uint)(value.Capacity), lockFile.FullName);

                    // The second read reuses the buffer. A holder whose name is not this machine
                    // gives false, and ReadFile waits and retries.
                    if (value.ToString() != "")
                    {
                        ValvoNia.Base.Tools.WinApi.GetPrivateProfileString("File", "Name", String.Empty, value, (uint)(value.Capacity), lockFile.FullName);

                        if (value.ToString() == Environment.MachineName)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // The lock is free, so this machine writes its name first and then CNC.
                        // The result of writing CNC decides success.
                        ValvoNia.Base.Tools.WinApi.WritePrivateProfileString("File", "Name", Environment.MachineName, lockFile.FullName);
                        return ValvoNia.Base.Tools.WinApi.WritePrivateProfileString("File", "CNC", "notchpe", lockFile.FullName);
                    }
                }
                else
                {
                    // A missing lock file is created by the first profile write.
                    ValvoNia.Base.Tools.WinApi.WritePrivateProfileString("File", "Name", Environment.MachineName, lockFile.FullName);
                    return ValvoNia.Base.Tools.WinApi.WritePrivateProfileString("File", "CNC", "notchpe", lockFile.FullName);
                }
            }
            else
            {
                // Reached only when the folder of the lock file does not exist.
                Log.WriteLog(LogEventType.NOTIFY, String.Format("{0} - Le fichier d'entrée est orphelin, il n'a pas été traité", lockFile.FullName), MethodInfo.GetCurrentMethod().Name);
            }
            return false;
        }

        #endregion

        #region 2edce267-bf77-4c16-8a09-20e259099500

        /// <summary>
        /// Release blanks CNC and Name. With checkOwner, it does this
        /// only when Name is this machine, so locks of other stations survive.
        /// </summary>
        private void UnlockFile(String file, Boolean checkOwner = false)
        {
            StringBuilder value = new StringBuilder(500);
            FileInfo lockFile = new FileInfo(GetLockFileName(file));
            Boolean release = true;

            if (checkOwner)
            {
                ValvoNia.Base.Tools.WinApi.GetPrivateProfileString("File", "Name", String.Empty, value, (uint)(value.Capacity), lockFile.FullName);
                release = (value.ToString() == Environment.MachineName);
            }

            // The keys are emptied and the .phr file stays. TryLockFile treats an empty CNC as
            // free.
            if (release)
            {
                ValvoNia.Base.Tools.WinApi.WritePrivateProfileString("File", "CNC", String.Empty, lockFile.FullName);
                ValvoNia.Base.Tools.WinApi.WritePrivateProfileString("File", "Name", String.Empty, lockFile.FullName);
            }
        }


        #endregion

        #region c7fe93e8-b27f-4a38-ab27-42f272803ca8

        /// <summary>
        /// Replaces the extension with phr, so dbox\remonte.xml locks through dbox\remonte.phr.
        /// Drop files and work files get different lock names, and only drop files are locked.
        /// </summary>
        private String GetLockFileName(String file)
        {
            return Path.ChangeExtension(file, "phr");
        }

        #endregion

        #region b8a61bac-0781-41f0-9198-bec4cc893ae7

        /// <summary>
        /// Static, so it can run without a configured instance. It throws on a null or blank folder
        /// and has the base Directory helper remove entries older than 180 days from the folder's
        /// arch subfolder.
        /// </summary>
        public static void RemoveOldArchiveFile(string dBoxDirectory)
        {
            if (string.IsNullOrWhiteSpace(dBoxDirectory))
            {
                throw new ArgumentNullException(nameof(dBoxDirectory));
            }

            Log.WriteLog(LogEventType.INFORM, $"Processing folder {dBoxDirectory}", "");
            ValvoNia.Base.Directory.RemoveOldArchiveFile(Path.Combine(dBoxDirectory, ArchiveFolder), TimeSpan.FromDays(180));
        }

        #endregion
    }
}
