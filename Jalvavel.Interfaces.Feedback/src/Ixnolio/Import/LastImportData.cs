/*
 * Pairs the last import's raw time, which starts at DateTime.MinValue so any real time is later,
 * with a FileDate that stays null until set.
 */
using System;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.Import
{
    [Serializable]
    public class LastImportData
    {
        private DateTime rawDateTime = DateTime.MinValue;
        private FileDate fileDate;

        public DateTime RawDateTime
        {
            get { return rawDateTime; }
            set { rawDateTime = value; }
        }

        public FileDate FileDate
        {
            get { return fileDate; }
            set { fileDate = value; }
        }
    }
}
