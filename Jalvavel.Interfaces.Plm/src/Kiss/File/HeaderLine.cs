/*
 * Models the H header line. The constructor reads seven text fields in a fixed order, and Check
 * validates them and fills the typed companions CreatedDateTime, CreatedTimeSpan, MetricBool and
 * FileTypeEnum from their text. Checks run in three groups: presence of job number, job name and
 * metric, then maximum lengths, then conversions. Each conversion has its own try/catch that
 * reports its exception through SetInvalidFile. When a source field is empty or unparseable, or
 * before Check runs, each typed companion keeps its previous value, initially its type's default.
 */
using System;
using System.Globalization;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Implementation of file line H.
    /// </summary>
    internal class HeaderLine : KissFileLine
    {
        private FileLineId _lineid;

        private string _jobNumber;
        private string _jobName;
        private string _customerName;
        private string _createdDate;
        /// <summary>
        /// Filled only by Check from CreatedDate; like the other typed fields here, the constructor
        /// does not write it.
        /// </summary>
        private DateTime _createdDateTime;
        private string _createdTime;
        private TimeSpan _createdTimeSpan;
        private string _metric;
        private bool _metricBool;
        private string _fileType;
        private FileType _fileTypeEnum;

        // public constructor
        public HeaderLine(KissFile file, string rawData) : base(file, rawData)
        {
            #region index and line attributes
            LineId = FileLineId.H;

            IsMandatory = true;

            // Positions 1 to 7 map to job number, job name, customer name, created date, created
            // time, metric and file type, in the order of the calls below.
            int index = 1;

            JobNumber = GetLineValue(index++);
            JobName = GetLineValue(index++);
            CustomerName = GetLineValue(index++);
            CreatedDate = GetLineValue(index++);
            CreatedTime = GetLineValue(index++);
            Metric = GetLineValue(index++);
            FileType = GetLineValue(index++);
            #endregion
        }

        public override FileLineId LineId
        {
            get
            {
                return _lineid;
            }

            protected set
            {
                _lineid = value;
            }
        }

        // -------------------- Attribute : M --------------------

        public string JobNumber
        {
            get
            {
                return _jobNumber;
            }
            set
            {
                _jobNumber = value;
            }
        }

        // -------------------- Attribute : M --------------------

        public string JobName
        {
            get
            {
                return _jobName;
            }
            set
            {
                _jobName = value;
            }
        }

        // -------------------- Attribute : W --------------------

        public string CustomerName
        {
            get
            {
                return _customerName;
            }
            set
            {
                _customerName = value;
            }
        }

        // -------------------- Attribute : M --------------------

        public string CreatedDate
        {
            get
            {
                return _createdDate;
            }
            set
            {
                _createdDate = value;
            }
        }

        public DateTime CreatedDateTime
        {
            get
            {
                return _createdDateTime;
            }
            set
            {
                _createdDateTime = value;
            }
        }

        // -------------------- Attribute : M --------------------

        public string CreatedTime
        {
            get
            {
                return _createdTime;
            }
            set
            {
                _createdTime = value;
            }
        }

        public TimeSpan CreatedTimeSpan
        {
            get
            {
                return _createdTimeSpan;
            }
            set
            {
                _createdTimeSpan = value;
            }
        }

        // -------------------- Attribute : M --------------------

        public string Metric
        {
            get
            {
                return _metric;
            }
            set
            {
                _metric = value;
            }
        }

        public bool MetricBool
        {
            get
            {
                return _metricBool;
            }
            set
            {
                _metricBool = value;
            }
        }

        // -------------------- Attribute : W --------------------

        public string FileType
        {
            get
            {
                return _fileType;
            }
            set
            {
                _fileType = value;
            }
        }

        public FileType FileTypeEnum
        {
            get
            {
                return _fileTypeEnum;
            }
            set
            {
                _fileTypeEnum = value;
            }
        }

        // public methods
        public override void Check()
        {
            #region MANDATORY
            #region job_number
            
            // Whitespace-only values count as missing for these three mandatory attributes;
            // CustomerName, CreatedDate, CreatedTime and FileType may be absent.
            if (string.IsNullOrWhiteSpace(this.JobNumber))
            {
                File.SetInvalidFile(LineId, "Missing mandatory attribute: H-Jobnumber");
            }
            #endregion

            #region job_name
            
            if (string.IsNullOrWhiteSpace(this.JobName))
            {
                File.SetInvalidFile(LineId, "Missing mandatory attribute: H-Jobname");
            }
            #endregion

            #region metric
            
            if (string.IsNullOrWhiteSpace(this.Metric))
            {
                File.SetInvalidFile(LineId, "Missing mandatory attribute: H-Metric");
            }
            #endregion
            #endregion

            #region Length
            #region job_name
            
            // JobNumber has no length limit. A null value makes each lifted comparison false, so
            // absent optional fields pass the length checks.
            if (this.JobName?.Length > 50)
            {
                File.SetInvalidFile(LineId, "Attribute JobName exceeds max length (50 chars)", JobName);
            }
            #endregion

            #region customer_name
            if (this.CustomerName?.Length > 40)
            {
                File.SetInvalidFile(LineId, "Attribute CustomerName exceeds max length (40 chars)", CustomerName);
            }
            #endregion

            #region created_date
            // Slashes are dropped before counting, so yyyy/MM/dd (10 chars) counts as 8 and passes
            // the same check as yyyyMMdd.
            if (this.CreatedDate?.Replace("/", string.Empty).Length > 8)
            {
                File.SetInvalidFile(LineId, "Attribute FileCreatedDate exceeds max length (8 chars)", CreatedDate);
            }

            #endregion

            #region created_time
            // Eight characters fit hh:mm:ss as well as hhmmss.
            if (this.CreatedTime?.Length > 8)
            {
                File.SetInvalidFile(LineId, "Attribute FileCreatedTime exceeds max length (8 chars)", CreatedTime);
            }

            #endregion

            #region metric
            // Together with the M/I test below, this limits Metric to one letter; "MM" is reported
            // here and again below, because it is neither M nor I.
            if (this.Metric?.Length > 1)
            {
                File.SetInvalidFile(LineId, "Attribute Metric exceeds max length (1 char)", Metric);
            }
            #endregion

            #region filetype
            if (this.FileType?.Length > 1)
            {
                File.SetInvalidFile(LineId, "Attribute FileType exceeds max length (1 char)", FileType);
            }

            #endregion
            #endregion

            #region DATE

            try
            {
                if (!string.IsNullOrEmpty(CreatedDate))
                {
                    // Only these two patterns parse, with invariant culture and no leading or
                    // trailing whitespace; anything else throws and is reported in the catch.
                    CreatedDateTime = DateTime.ParseExact(CreatedDate, new[] { "yyyyMMdd", "yyyy/MM/dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
            }
            catch (Exception ex)
            {
                File.SetInvalidFile(LineId, "Attribute CreatedDate is not a valid date (YYYYMMDD)", CreatedDate, ex);
            }

            try
            {
                // A digit string that is not six digits falls through to TimeSpan.Parse, which
                // reads a bare integer as days, so 1230 becomes 1230 days rather than an error;
                // text Parse cannot read throws into the catch.
                if (!string.IsNullOrEmpty(CreatedTime))
                {
                    // Six digits are read as hhmmss. Otherwise TimeSpan.Parse reads the
                    // colon-separated form hh:mm:ss as a time of day.
                    CreatedTimeSpan = TimeSpan.TryParseExact(CreatedTime, "hhmmss", CultureInfo.InvariantCulture, out TimeSpan createdTimeSpan)
                        ? createdTimeSpan
                        : TimeSpan.Parse(CreatedTime, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                File.SetInvalidFile(LineId, "Attribute CreatedTime is not a valid time (hhmmss)", CreatedTime, ex);
            }

            try
            {
                if (!string.IsNullOrEmpty(Metric))
                {
                    MetricBool = Metric.ToUpper() == "M";
                    if (!MetricBool && Metric.ToUpper() != "I")
                    {
                        File.SetInvalidFile(LineId, "Attribute Metric is not 'M' or 'I'", Metric);
                    }
                }
            }
            catch (Exception ex)
            {
                File.SetInvalidFile(LineId, "Attribute Metric is not 'M' or 'I'", Metric, ex);
            }

            try
            {
                if (!string.IsNullOrEmpty(FileType))
                {
                    // Enum.Parse ignores case and also accepts a numeric string as the underlying
                    // value, so a single digit parses even when no FileType member has that value;
                    // a letter that names no member throws into the catch.
                    FileTypeEnum = (FileType)Enum.Parse(typeof(FileType), FileType, true);
                }
            }
            catch (Exception ex)
            {
                // FileTypeEnum keeps its previous value when parsing fails or FileType is empty.
                File.SetInvalidFile(LineId, "Attribute FileType is not valid: ", FileType, ex);
            }


            #endregion
        }
    }
}
