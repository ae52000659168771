namespace Jalvavel.Psr
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;

    public static class Helper
    {
        #region Public Fields

        /// <summary>
        /// Text meant for users about Duration being replaced by TmDuration.
        /// </summary>
        public const string UserMessage = "WARNING: 'Duration' is deprecated and will soon be removed. Use the structure that begins with 'TmDuration.'";

        #endregion Public Fields

        #region Private Fields

        private static Regex _XsDurationRegEx;

        #endregion Private Fields

        #region Public Properties

        public static System.Text.RegularExpressions.Regex XsDurationRegEx
        {
            get
            {
                // XML-Schema-Format for seconds, milliseconds
                //
                //      Based on relevant section of http://www.w3.org/TR/xmlschema-2/#durations.
                //      Summarized below.
                //
                //      Lexical representation has the form:
                //           PnYnMnDTnHnMnS
                //      where
                //           P indicates the period (required)
                //           nY represents the number of years
                //           nM represents the number of months
                //           nD represents the number of days
                //           T is the date/time separator (absolutely required except for dtDurationPattern)
                //           nH represents the number of hours
                //           nM represents the number of minutes
                //           nS represents the number of seconds

                // Matches a fragment of lexican
                if (_XsDurationRegEx == null)
                {
                    // Built once on first use and cached; the check is not locked, so two threads
                    // may each build one, which is harmless. All parts are optional, so "P" and
                    // "PT" alone also match.
                    _XsDurationRegEx = new Regex(
                        @"^(?<IsNegative>-)?P((?<Years>[0-9]+)[Y])?((?<Months>[0-9]+)[M])?((?<Days>[0-9]+)[D])?([T]((?<Hours>[0-9]+)[H])?((?<Minutes>[0-9]+)[M])?((?<Seconds>[0-9]+)([.](?<SecondFraction>[0-9]+))?[S])?)?$",
                        RegexOptions.Compiled | RegexOptions.IgnoreCase
                    );
                }
                return _XsDurationRegEx;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// String to TimeSpan
        public static TimeSpan TimeSpanFromDurationString(string value)
        {
            TimeSpan time = new TimeSpan();
            // Null, empty or whitespace gives a zero duration instead of an error.
            if (string.IsNullOrWhiteSpace(value)) return time;

            // Groups returns: "IsNegative" "Years" "Months" "Days"  "Hours" "Minutes" "Seconds"
            // But timespan only limited to: "IsNegative" "Days"  "Hours" "Minutes" "Seconds" "Milliseconds"

            System.Text.RegularExpressions.Match matches = XsDurationRegEx.Match(value);
            // The parameter name passed here is a label, not the real argument name.
            if (matches.Success == false) throw new ArgumentOutOfRangeException("TimeSpanFromDurationString-matches.Success", string.Format("matches.Success == false, while trying to identify the value {0}.", value));
            bool isNegative = false;
            int days = 0;
            int months = 0;
            int years = 0;
            int hours = 0;
            int minutes = 0;
            double secondsValue = 0;


            // IsNegative
            System.Text.RegularExpressions.Group group = matches.Groups["IsNegative"];
            isNegative = group.Success;

            // Years
            group = matches.Groups["Years"];
            if (group.Success) years = int.Parse(group.Value);

            // Months
            group = matches.Groups["Months"];
            if (group.Success) months = int.Parse(group.Value);

            // Days
            group = matches.Groups["Days"];
            if (group.Success) days = int.Parse(group.Value);

            // Hours
            group = matches.Groups["Hours"];
            if (group.Success) hours = int.Parse(group.Value);

            // Minutes
            group = matches.Groups["Minutes"];
            if (group.Success) minutes = int.Parse(group.Value);

            // Seconds
            group = matches.Groups["Seconds"];
            if (group.Success) secondsValue = double.Parse(group.Value + (matches.Groups["SecondFraction"].Success ? "." + matches.Groups["SecondFraction"].Value : ""), System.Globalization.CultureInfo.InvariantCulture);

            // Whole seconds and the remaining fraction
            int seconds = (int)secondsValue;
            secondsValue = secondsValue - seconds;

            //Structure 
            time = new TimeSpan(((years * 365) + (months * 30) + days), hours, minutes, seconds, (int)Math.Round(secondsValue * 1000));

            // Input is negative, time must negative
            if (isNegative == true) time = time.Negate();

            return time;
        }

        /// TimeSpan to string, ignore Years and Months as TimeSpan are limited to day
        public static string TimeSpanToDurationString(System.TimeSpan duration)
        {
            // Defaults after ISO 8601
            System.Text.StringBuilder text = new StringBuilder();
            if (duration.Ticks < 0) text.Append("-");
            // True when the duration has a sub-second part, e.g. 1.5 s gives "01.500S" while 2 s
            // gives "2S".
            bool bTimespanSecondNotInteger = !((int)(duration.TotalSeconds) == duration.TotalSeconds);
            text.Append("P");
            // Years and months are never written; all whole days go into D, e.g. 400 days gives
            // "P0400D".
            text.AppendFormat("{0:0000}D", (int)duration.TotalDays);
            text.Append("T");
            // Hours are padded to four digits even though they never exceed 23, since whole days
            // sit in D.
            text.AppendFormat("{0:0000}H", duration.Hours);
            text.AppendFormat("{0:00}M", duration.Minutes);
            // "00S" or "00.000S" (See: Millisecond > Floating point))
            text.AppendFormat("{0}S", (bTimespanSecondNotInteger) ? string.Format("{0:00}.{1:000}", duration.Seconds, duration.Milliseconds) : duration.Seconds.ToString());
            return text.ToString();
        }

        #endregion Public Methods
    }
}
