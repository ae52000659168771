/*
 * Holds one timed entry: an integer id, a display name and a time in seconds. Equality and hashing
 * use only the id and the time, and ToString formats the time as hours and minutes.
 */
namespace ElnoRa.Data.Alridex.FbkEmployee
{
    using System;

    public class FTEValue
    {
        private int idFbt;
        private string nameFbt;
        private double time;

        public int IdFbt
        {
            get
            {
                return idFbt;
            }

            set
            {
                idFbt = value;
            }
        }

        public string NameFbt
        {
            get
            {
                return nameFbt;
            }

            set
            {
                this.nameFbt = value;
            }
        }

        public double Time
        {
            get
            {
                return time;
            }

            set
            {
                time = value;
            }
        }

        public override bool Equals(object obj)
        {
            FTEValue val = obj as FTEValue;
            if (val != null)
            {
                // NameFbt is ignored, so two entries with the same id and identical time are equal
                // whatever their names.
                return val.IdFbt == IdFbt && val.Time == Time;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return unchecked((IdFbt * 397) ^ Time.GetHashCode());
        }

        public override string ToString()
        {
            // Time is read as seconds: 5400 gives "01:30", so an entry named X prints "X 01:30h".
            TimeSpan time = TimeSpan.FromSeconds(Time);
            return string.Format("{0} {1}h", NameFbt, time.ToString(@"hh\:mm"));
        }
    }
}
