/*
 * Checks how close the support file's entry for the current package is to its end date and records
 * the outcome as exceptions. OnRun loads the support file from the base folder and walks its
 * product table until the first row whose name matches the package name. It then validates the
 * file against the protected user name and compares that row's end date with today. Each finding
 * goes through AddAbnormalException, which stores it in BaseExceptions and logs it. Progress is
 * reported through NbProcessed and NbTotal, and the SupportFile built by InitializeCheck is held
 * until Dispose.
 */
namespace Jalvavel.Processes.Plm.DataChecker.BeltaZo
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Exceptions;
    using ValvoNia.Base.Support;
    using Jalvavel.Processes.Base;
    using System;
    using System.Collections.Generic;
    using static ValvoNia.Base.Support.SupportDataset;
    using static ValvoNia.Base.Traduction;

    /// <summary>
    /// Registered as a BeltaZo check that reports problems but cannot fix them. The process
    /// is disabled by default.
    /// </summary>
    [ApplicationProcessDescription("BeltaZo", "Date expiration", true, true, null, null, CanFix = false, Enabled = false)]
    public class BeltaZoChecker : DataCheckerProcess
    {
        #region Private fields

        private SupportFile sf = null;

        /// <summary>
        /// Created by AddAbnormalException on the first finding and stays null while a run has
        /// nothing to report; InitializeCheck does not clear it, so entries from earlier runs
        /// remain.
        /// </summary>
        private List<BaseException> exceptions = null;

        #endregion

        #region Public properties

        public override string Name
        {
            get
            {
                return "BeltaZoDate";
            }
        }

        public override string Text
        {
            get
            {
                return "BeltaZo date expiration checker";
            }
        }

        public List<BaseException> BaseExceptions
        {
            get => exceptions;
            private set => exceptions = value;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Create BeltaZo checker
        /// </summary>
        public BeltaZoChecker() : base()
        {
            TradStatus = false;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Progress text such as "3/12" once three of twelve rows have been passed.
        /// </summary>
        private string GetStatusMessage()
        {
            return string.Format("{0}/{1}", NbProcessed, NbTotal);
        }

        /// <summary>
        /// Must run before the row loop: it resets the counter and builds a SupportFile pointed at
        /// the base folder, which LoadFile then reads.
        /// </summary>
        private void InitializeCheck()
        {
            NbProcessed = 0;

            sf = new SupportFile(false);
            sf.PathToFile = ValvoNia.Base.Param.sBaseFolder;
        }
        private void OnLog(string message)
        {
            OnLog(LogEventType.Debug, message, "");
        }
        #endregion

        #region Private methods overridden

        /// <summary>
        /// Warning-type findings are logged at Error level, and every other type, such as
        /// Information, is logged at Trace.
        /// </summary>
        private void AddAbnormalException(BaseException ex)
        {
            if (this.exceptions == null)
            {
                this.exceptions = new List<BaseException>();
            }
            this.exceptions.Add(ex);

            switch (ex.Type)
            {
                case ExceptionType.Warning:
                    OnLog(LogEventType.Error, ex.Message, "");
                    break;
                default:
                    OnLog(LogEventType.Trace, ex.Message, "");
                    break;
            }
        }

        /// <summary>
        /// Run the process
        /// </summary>
        protected override void OnRun(Processes.RunParam<object, object> param)
        {
            int nbChecked = 0;
            ApplicationProcessDescriptionAttribute desc = ApplicationProcessTools.GetDescription(this.GetType());
            this.OnStarted(string.Format("{0} : {1}", desc.Category, ValvoNia.Base.Traduction.TradWord(desc.DisplayName)));
            try
            {

                this.OnInitializing(ValvoNia.Base.Traduction.TradWord("Initializing checks"));
                InitializeCheck();

                if (sf is null)
                    throw new ArgumentNullException("Support File is not allowed to be null");

                if (sf.LoadFile())
                {
                    ProductRow row = null;
                    this.NbTotal = sf.ProdTable.Rows.Count;
                    this.NbProcessed = 0;

                    // NbProcessed doubles as the row index, so each row is visited once unless a
                    // match breaks out early or the user cancels.
                    while (NbProcessed < NbTotal)
                    {
                        row = sf.ProdTable.Rows[NbProcessed] as ProductRow;
                        if (row != null)
                        {
                            if (row.Name == ValvoNia.Base.Variables.PackageName)
                            {
                                if (sf.CheckRows(ValvoNia.Base.Variables.ProtectUserName))
                                {
                                    // Checks date expiration presence
                                    if (row.EndDate.AddMonths(-1) <= DateTime.Now.Date && row.EndDate.Date >= DateTime.Now.Date)
                                    {
                                        // Reached when the end date falls within the coming month,
                                        // today included; the fractional part of the span is
                                        // dropped, so an end date 10.75 days away reports 10 days.
                                        int nbDaysBeforeExpiration = (int)row.EndDate.Subtract(DateTime.Now.Date).TotalDays;
                                        AddAbnormalException(new WarningEndDateException(nbDaysBeforeExpiration));
                                    }
                                    else if (row.EndDate < DateTime.Now.Date)
                                    {
                                        // Reached only when the end date lies before today.
                                        AddAbnormalException(new ExpiredLicenseException());
                                    }
                                    else
                                    {
                                        // The end date is more than a month ahead, so only a debug
                                        // line is written and no finding is recorded.
                                        OnLog("No date expiration found");
                                    }
                                }
                                else
                                {
                                    // When CheckRows fails for the protected user name, the whole
                                    // file is reported invalid and no date is compared.
                                    AddAbnormalException(new InvalidSupportFileException());
                                }
                                nbChecked++;
                                // Only the first matching row is checked; leaving here keeps row
                                // non-null for the test after the loop, and skips the counter
                                // increment and progress report for this row.
                                break;
                            }
                        }
                        // Cleared for each non-matching row so that, after a full pass, a null row
                        // means no package row was found.
                        row = null;
                        NbProcessed = NbProcessed + 1;
                        OnProgressChanged(-1, GetStatusMessage(), null);

                        // Cancelling returns before OnCompleted, so no completion message is sent.
                        if (this.Cancel)
                        {
                            this.OnLog(LogEventType.Trace, this.Text + " : Cancelled by user.", "");
                            this.OnCancelled("");
                            return;
                        }
                    }

                    // Also true for an empty table, where the loop never runs.
                    if (row is null)
                        AddAbnormalException(new UnknownModuleException());
                }
                else
                {
                    // LoadFile returning false is recorded as a missing file rather than thrown.
                    AddAbnormalException(new SupportFileNotFoundException());
                }

                this.OnWorking("Process done. " + nbChecked.ToString() + " " + ValvoNia.Base.Traduction.TradWord("rows checked"));
                this.OnCompleted(ValvoNia.Base.Traduction.TradWord("Process checking is over"));
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside LoadFile or CheckRows, ends the run
                // through OnAborted instead of OnCompleted.
                this.OnLog(ex, "--> Critical error during " + this.Name + " check : ");
                this.OnAborted(ex);
            }
        }
        #endregion

        #region Public methods overridden

        /// <summary>
        /// Setting sf to null after disposing lets a second Dispose call skip it.
        /// </summary>
        public override void Dispose()
        {
            if (this.sf != null)
            {
                sf.Dispose();
                sf = null;
            }
            base.Dispose();
        }
        #endregion
    }
}
