/*
 * Parses one semicolon-separated text line into a Part record with end and start timestamps,
 * measurement values and counts. The constructor reads columns in a fixed order through a running
 * index n, so each read or skip shifts every later column. The end time combines a date column
 * with a separate time-of-day column, and the start time is derived by subtracting Rmt1 seconds.
 * Extended fields are filled only for lines of at least 23 columns.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Interfaces.Mivifen.Import
{
    internal class Part
    {
        public int StartDate { get; set; }
        public int StartTime { get; set; }
        public string Project { get; set; }
        public string Assembly { get;  set; }
        public string PartName { get; set; }
        public string Profil { get;  set; }
        public string Cast { get; set; }
        public double Length { get; set; }
        public double Pds { get; set; }
        public double Rmt1 { get; set; }
        public double Rmt8 { get; set; }
        public double Rmt11 { get; set; }
        public double Rmt12 { get; set; }
        public double Rmt13 { get; set; }
        public double Rmt19 { get; set; }
        public int Mar { get; set; }
        public int Pun { get; set; }
        public int Per { get; set; }
        public int EndDate { get; set; }
        public int EndTime { get; set; }

        internal DateTime StartDateTime { get; private set; }
        internal DateTime EndDateTime { get; private set; }

        public Part(string line)
        {
            string[] strings = line.Split(';');
            // This check is outside the try block, so a short line throws this message directly
            // rather than the wrapped one.
            if (strings.Count() < 10)
            {
                throw new Exception("Column count too small :" + line);
            }
            try
            {
                int n = 0;

                EndDateTime = DateTime.ParseExact(strings[n++].Trim(), "dd.MM.yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);

                // Packs the date as an integer yyyyMMdd. The time part of column 0 is replaced at
                // the next step.
                EndDate = EndDateTime.Year * 10000 + EndDateTime.Month * 100 + EndDateTime.Day;

                Project = strings[n++].Trim();
                Assembly = strings[n++].Trim();

                PartName = strings[n++].Trim();
                Profil = strings[n++].Trim();

                // Parsed with the current culture, unlike the timestamps, which use the invariant
                // culture.
                Length = double.Parse(strings[n++]);

                DateTime timestamp = DateTime.ParseExact(strings[n++].Trim(), "HH:mm:ss.fff", CultureInfo.InvariantCulture);

                // Keeps only the date from column 0 and takes the time of day from column 6.
                EndDateTime = EndDateTime.Date.Add(timestamp.TimeOfDay);

                // Packs the time as HHmmss with milliseconds dropped, e.g. 14:05:09.250 gives
                // 140509.
                EndTime = EndDateTime.Hour * 10000 + EndDateTime.Minute * 100 + EndDateTime.Second;

                Rmt1 = double.Parse(strings[n++]);

                // Rmt1 counts seconds back from the end. An end of 00:00:30 with Rmt1 = 45 gives
                // 23:59:45 on the previous day, so StartDate differs from EndDate.
                StartDateTime = EndDateTime.AddSeconds(-Rmt1);

                StartDate = StartDateTime.Year * 10000 + StartDateTime.Month * 100 + StartDateTime.Day;
                StartTime = StartDateTime.Hour * 10000 + StartDateTime.Minute * 100 + StartDateTime.Second;

                if (strings.Count() >= 23)
                {
                    // Skips index 8, so Pds comes from index 9.
                    n++;
                    Pds = float.Parse(strings[n++]);

                    Rmt11 = float.Parse(strings[n++]);
                    Per = int.Parse(strings[n++]);

                    n++;n++;

                    // Rmt11 is the sum of columns 10 and 14.
                    Rmt11 += float.Parse(strings[n++]);
                    Pun =int.Parse(strings[n++]);

                    Rmt8 = float.Parse(strings[n++]);
                    n++;

                    Rmt19 = float.Parse(strings[n++]);
                    Mar = int.Parse(strings[n++]);

                    Rmt12 = float.Parse(strings[n++]);
                    n++;
                    n++;
                    n++;
                    // Reads index 24 without advancing, or leaves Rmt13 at zero when the line stops
                    // before it; the two increments then skip it and the next column, so Cast comes
                    // from index 26.
                    Rmt13 = strings.Count() > n ? float.Parse(strings[n]) : 0;
                    n++;
                    n++;
                    if (strings.Count() >= 27)
                    {
                        Cast = strings[n++].Trim();
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse or index failure is rethrown with the raw line, and the cause is kept
                // as the inner exception.
                throw new Exception("Unhandled Error while loading Part:" + line, e);
            }

        }
    }
}
