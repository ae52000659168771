/*
 * Keeps an in-memory list of per-object import entries for a project import run and writes them as
 * one fixed-width, tab-separated text report in the temp directory. ProjectImportLogFile owns the
 * list: Reset starts a run and deletes any old report, AddItem and GetItem create and find
 * entries, and Write produces the report once per run. Each ProjectImportLorroLor entry holds one
 * object's attributes, status, error text and timing, and formats itself as a row whose columns
 * line up with GetItemHeader. Entries track their own processing time through StartProcess and
 * EndProcess pairs.
 */
using System.Collections.Generic;
using System.IO;
using System;
using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.Import
{
    public class ProjectImportLogFile
    {
        #region Variabili

        /// <summary>
        /// Replaced with a new empty list by Reset, which the constructor calls, so it is not null
        /// after construction.
        /// </summary>
        List<ProjectImportLorroLor> mitems = null;
        /// <summary>
        /// Time of the last Reset, printed by Write as the start of the import run.
        /// </summary>
        DateTime mreset = DateTime.MinValue;
        /// <summary>
        /// MinValue means the report has not been written since the last Reset; Write sets it and
        /// then refuses to write again.
        /// </summary>
        DateTime mstart = DateTime.MinValue;

        #endregion
        #region Proprietà

        /// <summary>
        /// Fixed file name, so every instance reads, overwrites and deletes the same report file in
        /// Variables.TempDirectory.
        /// </summary>
        public string FilePath { get { return Path.Combine(Variables.TempDirectory, "ProjectImportLogFile.txt"); } }
        /// <summary>
        /// Returns the live list, not a copy, so entries added here skip the validity check in
        /// AddItem; Write filters them again.
        /// </summary>
        public List<ProjectImportLorroLor> Items { get { return mitems; } }

        #endregion

        #region Costruttori

        public ProjectImportLogFile()
            : base()
        {
            Reset();
        }

        #endregion
        #region Funzioni

        /// <summary>
        /// Aggiunge elemento log file
        /// </summary>
        public ProjectImportLorroLor AddItem(string project, string name, LorroLorType itemType = LorroLorType.Unknown)
        {
            // The constructor calls Clone on project and name, so both must be non-null; empty
            // strings pass here and are rejected just below.
            ProjectImportLorroLor nitem = new ProjectImportLorroLor(project, name, itemType);

            if (nitem.IsValid() == true)
            {
                // No duplicate check: a second entry with the same key is stored too, and GetItem
                // will only ever return the first one.
                mitems.Add(nitem);

                return nitem;
            }
            else
                return null;
        }

        /// <summary>
        /// Ottieni elemento log file
        /// </summary>
        public ProjectImportLorroLor GetItem(string project, string name, LorroLorType itemType = LorroLorType.Unknown)
        {
            // A probe entry is built only to reuse GetKey, so lookup follows the same key rule as
            // the stored entries.
            ProjectImportLorroLor nitem = new ProjectImportLorroLor(project, name, itemType);

            foreach (ProjectImportLorroLor item in mitems)
            {
                // Keys are "project&name", so "P1" and "A" match the stored "P1&A" whatever their
                // type.
                if (item.GetKey() == nitem.GetKey())
                {
                    // Unknown acts as a wildcard: with Unknown the first key match is returned;
                    // with a concrete type, entries of other types under the same key are skipped
                    // and the search goes on.
                    if (itemType != LorroLorType.Unknown && item.Type != nitem.Type)
                        continue;

                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Scrive file log importazione progetti
        /// </summary>
        public void Write()
        {
            string ns = null;
            string nheader = null;
            TextWriter nwriter = null;

            // Only the first Write after a Reset produces a file; later calls return at once until
            // Reset clears mstart.
            if (mstart != DateTime.MinValue) return;

            mstart = DateTime.Now;

            try
            {
                // Passing false opens the file in overwrite mode rather than append mode.
                nwriter = new StreamWriter(FilePath, false);

                ns = mreset.ToString("yyyyMMdd_HHmmss");
                nwriter.WriteLine("Inizio procedura di importazione progetti: " + ns + ".");
                nwriter.WriteLine();

                nheader = ProjectImportLorroLor.GetItemHeader();
                nwriter.WriteLine(nheader);
                nwriter.WriteLine();

                // The header and both timestamp lines are written even when there are no entries.
                if (mitems != null && mitems.Count > 0)
                {
                    foreach (ProjectImportLorroLor item in mitems)
                    {
                        // Skips entries that were placed in the list directly through Items
                        // without the check AddItem applies.
                        if (item.IsValid() == true)
                            nwriter.WriteLine(item.ToString());
                    }
                }

                ns = mstart.ToString("yyyyMMdd_HHmmss");
                nwriter.WriteLine("Fine procedura di importazione progetti: " + ns + ".");
                nwriter.WriteLine();
                nwriter.WriteLine();

                nwriter.Flush();
                nwriter.Close();
                nwriter = null;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so callers get no signal that the report is
                // missing. mstart stays set, so a retry needs Reset first.
                ValvoNia.Base.Log.WriteLog(ex, "Writing Log File [ProjectImportLogFile.Write]", this.GetType().Name, false);
            }
            finally
            {
                // Only reached with a non-null writer when an exception left it open; on success
                // it was closed and nulled above.
                if (nwriter != null)
                    nwriter.Close();
            }
        }

        /// <summary>
        /// Reset del log file
        /// </summary>
        public void Reset()
        {
            // Drops all entries and the old report, so Reset must come before AddItem calls for a
            // new run.
            mitems = new List<ProjectImportLorroLor>();

            mreset = DateTime.Now;                  // Considera data reset come start
            mstart = DateTime.MinValue;             // Imposta start come assente

            if (File.Exists(FilePath) == true)        // Elimina file di log se già presente
                File.Delete(FilePath);
        }

        #endregion
    }

    /// <summary>
    /// One row of the import report: identity (project and name), attributes filled in by the
    /// caller, outcome (status, error, details) and accumulated processing time.
    /// </summary>
    public class ProjectImportLorroLor
    {
        #region Variabili

        string mproject = null;
        string mname = null;
        LorroLorType mitemType = LorroLorType.Unknown;
        LogProfileType mprofileType = LogProfileType.Unknown;
        string mprofile = null;
        string mprogarlaVel = null;
        string mobjectType = null;
        double mlength = 0;
        double mwidth = 0;
        string mmaterial = null;
        string mpainting = null;
        string mtreatment = null;
        TimeSpan mtimespan = TimeSpan.Zero;
        LogImportStatus mstatus = LogImportStatus.OK;
        string merror = null;
        string mdetails = null;
        /// <summary>
        /// Created in the constructor, so the null checks in StartProcess and EndProcess always
        /// pass for entries built here.
        /// </summary>
        System.Diagnostics.Stopwatch mwatch = null;

        #endregion
        #region Proprietà

        public string Project { get { return mproject; } }
        public string Name { get { return mname; } }

        public LorroLorType Type
        {
            get { return mitemType; }
            set { mitemType = value; }
        }

        public LogProfileType ProfileType
        {
            get { return mprofileType; }
            set { mprofileType = value; }
        }

        public string Profile
        {
            get { return mprofile; }
            set { mprofile = value; }
        }

        public string ProgarlaVel
        {
            get { return mprogarlaVel; }
            set { mprogarlaVel = value; }
        }

        public string ObjectType
        {
            get { return mobjectType; }
            set { mobjectType = value; }
        }

        public double Length
        {
            get { return mlength; }
            set { mlength = value; }
        }

        public double Width
        {
            get { return mwidth; }
            set { mwidth = value; }
        }

        public string Material
        {
            get { return mmaterial; }
            set { mmaterial = value; }
        }

        public string Painting
        {
            get { return mpainting; }
            set { mpainting = value; }
        }

        public string Treatment
        {
            get { return mtreatment; }
            set { mtreatment = value; }
        }

        public TimeSpan ProcessTime
        {
            get { return mtimespan; }
            set { mtimespan = value; }
        }

        public LogImportStatus Status { get { return mstatus; } }
        public string Error { get { return merror; } }
        public string Details { get { return mdetails; } }

        #endregion

        #region Costruttori

        /// <summary>
        /// project and name become the search key and cannot be changed later; all other text
        /// fields start empty rather than null so ToString can pad them.
        /// </summary>
        public ProjectImportLorroLor(string project, string name, LorroLorType itemType = LorroLorType.Unknown)
            : base()
        {
            mproject = (string)project.Clone();
            mname = (string)name.Clone();
            mitemType = itemType;

            mprofile = string.Empty;
            mprogarlaVel = string.Empty;
            mobjectType = string.Empty;
            mlength = 0.00;
            mwidth = 0.00;
            mmaterial = string.Empty;
            mpainting = string.Empty;
            mtreatment = string.Empty;
            mprofileType = LogProfileType.Unknown;
            mtimespan = TimeSpan.Zero;

            mstatus = LogImportStatus.OK;
            merror = string.Empty;
            mdetails = string.Empty;

            mwatch = new System.Diagnostics.Stopwatch();
        }

        #endregion
        #region Funzioni

        /// <summary>
        /// Ottiene validità oggetto
        /// </summary>
        public bool IsValid()
        {
            // An entry needs a non-empty project and name; whitespace-only values still count as
            // valid.
            if (string.IsNullOrEmpty(mproject) == true)
                return false;

            if (string.IsNullOrEmpty(mname) == true)
                return false;

            return true;
        }

        /// <summary>
        /// Ottiene chiave di ricerca per oggetto
        /// </summary>
        public string GetKey()
        {
            // The separator is not escaped, so project "A&B" with name "C" and project "A" with
            // name "B&C" both give "A&B&C".
            return mproject + "&" + mname;
        }

        /// <summary>
        /// Ottiene stringa descrittiva dell'elemento
        /// </summary>
        public override string ToString()
        {
            // Each column is right-aligned and cut to a fixed width: PadLeft fills short values
            // with leading spaces, and Substring(0, n) keeps only the first n characters of longer
            // ones. Column widths match GetItemHeader.
            string nresult = string.Empty;
            string npname = this.mproject.PadLeft(30, ' ').Substring(0, 30);
            string nobjname = mname.PadLeft(30, ' ').Substring(0, 30);
            string nobjtype = mitemType.ToString().PadLeft(10, ' ').Substring(0, 10);
            string nproftype = string.Empty;

            // Profile type is shown only for parts and assemblies; other types get a blank column
            // of 10 spaces.
            if (mitemType == LorroLorType.Part || mitemType == LorroLorType.Assembly)
                nproftype = mprofileType.ToString().PadLeft(10, ' ').Substring(0, 10);
            else
                nproftype = nproftype.ToString().PadLeft(10, ' ').Substring(0, 10);

            // A blank default is needed because a whitespace-only profile is shown as empty rather
            // than padded.
            string nprofile = string.Empty.PadLeft(30, ' ');

            if (string.IsNullOrWhiteSpace(mprofile) == false)
                nprofile = mprofile.PadLeft(30, ' ').Substring(0, 30);

            string nproftypecode = string.Empty;

            if (mitemType == LorroLorType.Part || mitemType == LorroLorType.Assembly)
                nproftypecode = mprogarlaVel.ToString().PadLeft(10, ' ').Substring(0, 10);
            else
                nproftypecode = nproftypecode.ToString().PadLeft(10, ' ').Substring(0, 10);

            string nobjtypecode = string.Empty;

            if (mitemType == LorroLorType.Part)
                nobjtypecode = mobjectType.ToString().PadLeft(25, ' ').Substring(0, 25);
            else
                nobjtypecode = nobjtypecode.ToString().PadLeft(25, ' ').Substring(0, 25);

            string nmaterial = mmaterial.PadLeft(15, ' ').Substring(0, 15);
            string npainting = mpainting.PadLeft(15, ' ').Substring(0, 15);
            string ntreatment = mtreatment.PadLeft(15, ' ').Substring(0, 15);

            string nlength = string.Empty;

            // Length is shown only for parts, for example 12.5 becomes "     12.50"; the decimal
            // separator follows the current culture.
            if (mitemType == LorroLorType.Part)
                nlength = mlength.ToString("#0.00").PadLeft(10, ' ').Substring(0, 10);
            else
                nlength = nlength.PadLeft(10, ' ').Substring(0, 10);

            string nwidth = string.Empty;

            // Width is shown only for parts whose profile type is Plate.
            if (mitemType == LorroLorType.Part && mprofileType == LogProfileType.Plate)
                nwidth =  mwidth.ToString("#0.00").PadLeft(10, ' ').Substring(0, 10);
            else
                nwidth = nwidth.PadLeft(10, ' ').Substring(0, 10);

            double ntotalsec = this.mtimespan.TotalSeconds;
            // Seconds and whole milliseconds share one 10-character column, for example 0.25 s
            // gives "0.250||250"; longer values keep only their first 10 characters.
            string nseconds = (ntotalsec.ToString("#0.000") + "||" + this.mtimespan.TotalMilliseconds.ToString("#######0")).PadLeft(10, ' ').Substring(0, 10);
            string nstate = this.mstatus.ToString().PadLeft(10, ' ').Substring(0, 10);
            string nerror = this.merror.ToString().PadLeft(50, ' ').Substring(0, 50);
            // Multi-line details are written as they are, so their line breaks split this row
            // across several file lines.
            string ndetails = this.mdetails.ToString().PadLeft(120, ' ').Substring(0, 120);

            // Each field is wrapped in tabs, so every row starts and ends with a tab, like the
            // header.
            nresult += "\t" + npname + "\t" + nobjname + "\t" + nobjtype + "\t" + nproftype + "\t" + nobjtypecode + "\t" + nprofile + "\t" + nproftypecode + "\t" + nmaterial + "\t" + npainting + "\t" + ntreatment + "\t" + nlength + "\t" + nwidth + "\t" + nseconds + "\t" + nstate + "\t" + nerror + "\t" + ndetails + "\t";

            return nresult;
        }

        /// <summary>
        /// Avvia misurazione intervallo di tempo
        /// </summary>
        public void StartProcess()
        {
            // A second start while running is ignored, so time is not counted twice.
            if (mwatch != null)
            {
                if (mwatch.IsRunning == false)
                    mwatch.Start();
            }
        }

        /// <summary>
        /// Ferma misurazione intervallo di tempo
        /// </summary>
        public void EndProcess()
        {
            // Adds the elapsed interval to ProcessTime and resets the stopwatch, so several start
            // and end pairs add up into one total.
            if (mwatch != null)
            {
                if (mwatch.IsRunning == true)
                {
                    mwatch.Stop();
                    mtimespan += mwatch.Elapsed;
                    mwatch.Reset();
                }
            }
        }

        /// <summary>
        /// Aggiunge dettagli al campo previsto
        /// </summary>
        public void AppendDetails(string details, LogImportStatus status = LogImportStatus.Error)
        {
            // Empty details are ignored and leave the status unchanged.
            if (string.IsNullOrEmpty(details) == false)
            {
                if (string.IsNullOrEmpty(mdetails) == false)
                    mdetails += "\r\n";

                mdetails += details;

                // Error sticks: once set, later appends with any other status cannot lower it; a
                // non-Error status can still replace an earlier non-Error one.
                if (mstatus != LogImportStatus.Error)
                    mstatus = status;
            }
        }

        /// <summary>
        /// Imposta errore
        /// </summary>
        public void SetError(string error, string details)
        {
            // Error texts are joined with no separator, unlike details, which are split by line
            // breaks.
            if (string.IsNullOrEmpty(error) == false)
                merror += error;

            if (string.IsNullOrEmpty(details) == false)
                AppendDetails(details, LogImportStatus.Error);

            // The status becomes Error even if both arguments are empty.
            mstatus = LogImportStatus.Error;
        }

        /// <summary>
        /// Reimposta stato in OK
        /// </summary>
        public void ResetStatus()
        {
            // Only the outcome fields are cleared; the attributes and the accumulated ProcessTime
            // are kept.
            mstatus = LogImportStatus.OK;
            merror = string.Empty;
            mdetails = string.Empty;
        }

        /// <summary>
        /// Ottiene intestazione per elementi log
        /// </summary>
        public static string GetItemHeader()
        {
            string nresult = string.Empty;
            // Labels are padded to the same widths ToString uses, and each fits within its width,
            // so no truncation is needed. The two "PROFILE" labels head the profile type column
            // and the profile column.
            string npname = "PROJECT".PadLeft(30, ' ');
            string nobjname = "NAME".PadLeft(30, ' ');
            string nobjtype = "TYPE".PadLeft(10, ' ');
            string nproftype = "PROFILE".PadLeft(10, ' ');
            string nobjtypecode = "OBJ_CODE".PadLeft(25, ' ');
            string nprofile = "PROFILE".PadLeft(30, ' ');
            string nproftypecode = "PROF_CODE".PadLeft(10, ' ');
            string nmaterial = "MATERIAL".PadLeft(15, ' ');
            string nlength = "LENGTH".PadLeft(10, ' ');
            string nwidth = "WIDTH".PadLeft(10, ' ');
            string npainting = "PAINTING".PadLeft(15, ' ');
            string ntreatment = "TREATMENT".PadLeft(15, ' ');
            string nseconds = "P.TIME".PadLeft(10, ' ');
            string nstate = "STATE".PadLeft(10, ' ');
            string nerrors = "ERRORS".PadLeft(50, ' ');
            string ndetails = "DETAILS".PadLeft(120, ' ');

            nresult += "\t" + npname + "\t" + nobjname + "\t" + nobjtype + "\t" + nproftype + "\t" + nobjtypecode + "\t" + nprofile + "\t" + nproftypecode + "\t" + nmaterial + "\t" + npainting + "\t" + ntreatment + "\t" + nlength + "\t" + nwidth + "\t" + nseconds + "\t" + nstate + "\t" + nerrors + "\t" + ndetails + "\t";

            return nresult;
        }

        #endregion
    }
}
