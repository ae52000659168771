/*
 * Parses one semicolon-separated feedback line into typed fields and exposes them as read-only
 * properties. Callers go through TryParse, which creates an empty instance and runs Read over the
 * fields by position. A false result means a required field failed its length or number check.
 * Fields parsed before that point stay set. Fields past the eighth are ignored, and a line with
 * fewer fields still succeeds, with the missing values left at their defaults.
 */
using System;
using System.Globalization;

namespace Jalvavel.Interfaces.Brinolor.FeedbackImport.File
{
    public class FeedbackLine
    {
        /// <summary>
        /// Each position has its own rule: continue moves on to the next field, and return false
        /// stops at the first rejected one.
        /// </summary>
        private bool Read(string fileLine)
        {
            this.fileLine = fileLine;
            string[] values = fileLine.Split(';');
            // Kept outside the loop because field 0 sets it and field 4 uses it to derive the
            // workstation code.
            int processNum = 0;
            for (int index = 0; index < values.Length; index++)
            {
                switch (index)
                {
                    case 0:
                    {
                        // Field 0 needs at least ten characters: the first eight are parsed as one
                        // number and the next two as the process number, so "1234567805" gives
                        // 12345678 and 5. Anything after the tenth character is ignored.
                        if (values[index].Length < 10)
                        {
                            return false;
                        }
                        if (!int.TryParse(values[index].Substring(0, 8), out mefNum))
                        {
                            return false;
                        }
                        if (int.TryParse(values[index].Substring(8, 2), out processNum))
                        {
                            continue;
                        }
                        return false;
                    }
                    case 1:
                    {
                        // The date must match TimeFormat exactly, using the invariant culture, or
                        // the line is rejected.
                        if (DateTime.TryParseExact(values[index], TimeFormat, CultureInfo.InvariantCulture,
                            DateTimeStyles.None, out DateTime date))
                        {
                            this.date = date;
                            continue;
                        }
                        return false;
                    }
                    case 2:
                    {
                        projectName = values[index];
                        continue;
                    }
                    case 3:
                    {
                        // Only the first six characters are kept, and a shorter value rejects the
                        // line.
                        if (values[index].Length < 6)
                        {
                            return false;
                        }
                        workstationName = values[index].Substring(0, 6);
                        continue;
                    }
                    case 4:
                    {
                        // The raw text is stored before the numeric check, so it is set even when
                        // this field rejects the line.
                        sectionName = values[index];
                        int workstationGroupNum = 0;
                        if (!int.TryParse(values[index], out workstationGroupNum))
                        {
                            return false;
                        }
                        // The code is the process number minus this group number, cut to its first
                        // two characters: process 12 and group 3 give "9", while process 5 and
                        // group 7 give "-2".
                        string codeText = (processNum - workstationGroupNum).ToString();
                        workstationCode =
                            codeText.Length < 2 ? codeText : codeText.Substring(0, 2);
                        continue;
                    }
                    case 5:
                    {
                        // Only the first two characters are kept, and a shorter value rejects the
                        // line.
                        if (values[index].Length < 2)
                        {
                            return false;
                        }
                        workstationDescription = values[index].Substring(0, 2);
                        continue;
                    }
                    case 6:
                    {
                        int partQuantity = 0;
                        // An unparseable quantity does not reject the line, and the quantity stays
                        // 0.
                        if (!int.TryParse(values[index], out partQuantity))
                        {
                            continue;
                        }

                        this.partQuantity = partQuantity;
                        continue;
                    }
                    case 7:
                    {
                        int timeSpan = 0;
                        // The value is a whole number of minutes, and an unparseable value becomes
                        // zero.
                        if (!int.TryParse(values[index], out timeSpan))
                        {
                            this.timeSpan = TimeSpan.Zero;
                        }
                        else
                        {
                            this.timeSpan = TimeSpan.FromMinutes(timeSpan);
                        }
                        continue;
                    }
                }

                // If new data adds more information to the file, just ignore these bits
            }

            return true;
        }

        public const string TimeFormat = "yyyyMMdd";
        private string fileLine;
        private int mefNum;
        private DateTime? date;
        private string projectName;
        private string workstationName;
        private string workstationCode;
        private string sectionName;
        private string workstationDescription;
        private int partQuantity;

        public string WorkstationCode => workstationCode;

        public string WorkstationDescription => workstationDescription;

        public string SectionName => sectionName;

        public string WorkstationName => workstationName;

        public int MefNum => mefNum;

        public string ProjectName => projectName;

        public int PartQuantity => partQuantity;

        public TimeSpan TimeSpan => timeSpan;

        /// <summary>
        /// Holds a value only after field 1 was parsed, because Value on a null date throws.
        /// </summary>
        public DateTime Date => date.Value;

        /// <summary>
        /// Divides the total minutes by the quantity as a double, so 90 minutes over 3 parts gives
        /// 30 minutes.
        /// </summary>
        public TimeSpan TimeSpanForOnePart => TimeSpan.FromMinutes(timeSpan.TotalMinutes / (double)partQuantity);

        private TimeSpan timeSpan = TimeSpan.Zero;

        /// <summary>
        /// Private, so instances come only from TryParse.
        /// </summary>
        private FeedbackLine()
        {
        }

        /// <summary>
        /// Returns the raw line exactly as it was read.
        /// </summary>
        public override string ToString()
        {
            return fileLine;
        }

        internal static bool TryParse(string fileLine, out FeedbackLine feedbackLine)
        {
            // The instance is created before parsing, so the caller receives a partly filled
            // object even when the result is false.
            feedbackLine = new FeedbackLine();
            return feedbackLine.Read(fileLine);
        }
    }
}
