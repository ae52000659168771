/*
 * Models one W record of a KISS file. The constructor splits the raw text through the base class
 * into five string fields, and Check later validates them against the owning KissFile. Check tests
 * presence and length, converts Date into the DateTime property, and requires neighbouring D and M
 * lines in the file. Every problem is passed to File.SetInvalidFile with this line's id. Only
 * Check fills the DateTime property, so it stays default(DateTime) until Check has run on a
 * parseable date.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Implementation of file line W.
    /// </summary>
    internal class DrawingLine : KissFileLine
    {
        /// <summary>
        /// Backs IsDefault; the constructor sets it false and only code in this assembly can change
        /// it.
        /// </summary>
        private bool _isdefault;
        private FileLineId _lineid;
        private string _number;

        private string _revision;

        private string _title;

        private string _date;

        private DateTime _datetime;

        private string _drawnby;

        // public constructor
        public DrawingLine(KissFile file, string rawData) : base(file, rawData)
        {
            #region index and line attributes
            // LineId is set before the fields are read, so every later SetInvalidFile call from
            // Check is tagged with W.
            LineId = FileLineId.W;

            // Unlike the KISS and H lines, a W line is not marked mandatory.
            IsMandatory = false;
            IsDefault = false;

            // Fields are read from position 1 upward in a fixed order; position 0 is not read
            // here, and swapping two of these calls would swap the attributes they fill.
            int index = 1;

            Number = GetLineValue(index++);
            Revision = GetLineValue(index++);
            Title = GetLineValue(index++);
            Date = GetLineValue(index++);
            DrawnBy = GetLineValue(index++);
            #endregion
        }

        #region properties

        public bool IsDefault
        {
            get
            {
                return _isdefault;
            }
            internal set
            {
                _isdefault = value;
            }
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

        // -------------------- Attribute : W --------------------

        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        // -------------------- Attribute : W --------------------

        public string Revision
        {
            get
            {
                return _revision;
            }
            set
            {
                _revision = value;
            }
        }

        // -------------------- Attribute : W --------------------

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        // -------------------- Attribute : W --------------------

        public string Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }

        public DateTime DateTime
        {
            get
            {
                return _datetime;
            }
            set
            {
                _datetime = value;
            }
        }

        // -------------------- Attribute : W --------------------

        public string DrawnBy
        {
            get
            {
                return _drawnby;
            }
            set
            {
                _drawnby = value;
            }
        }

        #endregion


        // public methods

        public override void Check()
        {
            #region number

            // Number is the only attribute that must be present; whitespace-only text counts as
            // missing here, though its spaces still count toward the 30-char limit below.
            if (string.IsNullOrWhiteSpace(this.Number))
            {
                File.SetInvalidFile(LineId, "Missing mandatory attribute: W-Drawingname");
            }

            // A null Number makes the lifted comparison false, so only the missing check above
            // reports it; the same holds for the other optional length checks.
            if (this.Number?.Length > 30)
            {
                File.SetInvalidFile(LineId, "Attribute Drawing Name exceeds max length (30 chars)", Number);
            }
            #endregion

            #region revision
            
            if (this.Revision?.Length > 5)
            {
                File.SetInvalidFile(LineId, "Attribute Revision exceeds max length (5 chars)", Revision);
            }
                    
            #endregion

            #region title
            
            if (this.Title?.Length > 30)
            {
                File.SetInvalidFile(LineId, "Attribute Title exceeds max length (30 chars)", Title);
            }
            #endregion

            #region toollingdate
            
            // Slashes are removed before counting, so the slashed form yyyy/MM/dd (10 chars)
            // counts as 8 and passes, while a 9-digit string fails.
            if (this.Date?.Replace("/", string.Empty).Length > 8)
            {
                File.SetInvalidFile(LineId, "Attribute Tooling Date exceeds max length (8 chars)", Date);
            }
            #endregion

            #region drawnby
            
            if (this.DrawnBy?.Length > 8)
            {
                File.SetInvalidFile(LineId, "Attribute Drawn By exceeds max length (8 chars)", DrawnBy);
            }
            #endregion

            #region DateTime

            try
            {
                // An empty Date is allowed and leaves DateTime unchanged; whitespace-only text is
                // not empty and still reaches ParseExact.
                if (!string.IsNullOrEmpty(this.Date))
                {
                    // Only the two listed patterns are accepted, with invariant culture and no
                    // whitespace allowance, so a value in yyyy-MM-dd form or with a trailing space
                    // throws and is reported below.
                    DateTime = DateTime.ParseExact(this.Date, new[] { "yyyyMMdd", "yyyy/MM/dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
            }
            catch (Exception ex)
            {
                File.SetInvalidFile(LineId, "Attribute Tooling Date is not a valid date (YYYYMMDD)", Date, ex);
            }

            #endregion

            #region Previous and Next

            List<IKissFileLine> lines;

            // A W line needs at least one preceding D line and one following M line; a null list
            // and an empty one are treated alike.
            lines = File.GetPreviousLines(FileLineId.D);
            if (lines == null || lines.Count == 0)
            {
                File.SetInvalidFile(LineId, "No previous lines");
            }

            lines = File.GetNextLines(FileLineId.M);
            if (lines == null || lines.Count == 0)
            {
                File.SetInvalidFile(LineId, "No next lines");
            }

            #endregion
        }
    }
}
