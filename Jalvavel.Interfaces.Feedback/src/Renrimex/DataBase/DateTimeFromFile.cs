/*
 * Parses one semicolon-separated row of a production CSV export into public fields: the date,
 * project, drawing and part numbers, material, length, profile, and the first and last operation
 * times. A static map shared by every instance translates each field code into a column index.
 * GetFromRow needs that map to be set first; with no map it rejects every row. Instances compare
 * and equate by the timestamp of their first operation, and PartKey combines the parsed project
 * and part number into one key.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Feedback.Renrimex.DataBase
{
    public class DateTimeFromFile : IEquatable<DateTimeFromFile>, IComparable<DateTimeFromFile>
    {
        /// <summary>
        /// Shared by all instances and read on every parse. A code with no entry falls back to
        /// being its own column index, and a null map makes GetFromRow return false.
        /// </summary>
        public static Dictionary<int, int> dctCsvFld = null;
        public int flYear;
        public int flMonth;
        public int flDay;
        public string flProject;
        public string flDrawingNumber;       
        public string flPartNumber;
        public double flProductLength;
        public string flProfileType;     // profil type: H ou C de la colonne "PROFILE" nb: présent seulement en début de fichiers mais pas sur chaque pièce
        public string flProfileNotation;  // profile designation de la colonne "SIZE"
        public string flMaterial;
        public int flFirstOperationH;
        public int flFirstOperationM;
        public int flFirstOperationS;
        public int flLastOperationH;
        public int flLastOperationM;
        public int flLastOperationS;

        public DateTime flDate;

        /// <summary>
        /// The key is built once, from the values present at first read, and later parses do not
        /// replace it. PartKey's constructor throws on an empty project or part name, so reading it
        /// after ResetValues or a failed parse throws.
        /// </summary>
        PartKey mPartKey = null;
        public PartKey PartKey
        {
            get
            {
                if (mPartKey == null) mPartKey = new PartKey(flProject, flPartNumber);
                return mPartKey;
            }
        }

        /// <summary>
        /// For example, with the map {11→3}, code 11 reads column 3, while code 12 has no entry and
        /// reads column 12. A negative mapped value makes HasColumn report the field as absent.
        /// </summary>
        private int GetColumnIndex(int ekey) { return dctCsvFld != null && dctCsvFld.ContainsKey(ekey) ? dctCsvFld[ekey] : ekey; }
        private bool HasColumn(int ekey) { return GetColumnIndex(ekey) >= 0; }
        
        public bool GetFromRow(string rowData)
        {
            string[] s = rowData.Split(';');
            // This only compares the column count with the number of map entries. A mapped index
            // past the end still raises IndexOutOfRangeException, which the catch below turns into
            // false.
            if (dctCsvFld == null || s.Length < dctCsvFld.Count) return false;
            int s0 = 0;
            while (s0 < s.Length)
            {
                // Removes each non-overlapping pair of spaces, so "AB   C" (three spaces) becomes
                // "AB C". Single spaces are kept for Trim to handle.
                s[s0] = s[s0].Replace("  ", string.Empty);
                s0++;
            }
            try
            {
                // Clears the previous row's values so a disabled column cannot leave stale data
                // behind.
                ResetValues();
                if (HasColumn(02)) flYear = s[GetColumnIndex(02)].ToInt32(); 
                if (HasColumn(03)) flMonth = s[GetColumnIndex(03)].ToInt32();
                if (HasColumn(04)) flDay = s[GetColumnIndex(04)].ToInt32();
                if (HasColumn(05)) flProject = s[GetColumnIndex(05)].Trim(); 
                if (HasColumn(10)) flDrawingNumber = s[GetColumnIndex(10)].Trim();
                if (HasColumn(11)) flPartNumber = s[GetColumnIndex(11)].Trim();
                if (HasColumn(12)) flMaterial = s[GetColumnIndex(12)].Trim();
                if (HasColumn(20)) flProductLength = s[GetColumnIndex(20)].ToDoubleEx(); 
                if (HasColumn(21)) flProfileType = s[GetColumnIndex(21)].Trim();
                if (HasColumn(22)) flProfileNotation = s[GetColumnIndex(22)].Trim();
                if (HasColumn(31)) flFirstOperationH = s[GetColumnIndex(31)].ToInt32();
                if (HasColumn(32)) flFirstOperationM = s[GetColumnIndex(32)].ToInt32();
                if (HasColumn(33)) flFirstOperationS = s[GetColumnIndex(33)].ToInt32();
                if (HasColumn(35)) flLastOperationH = s[GetColumnIndex(35)].ToInt32();
                if (HasColumn(36)) flLastOperationM = s[GetColumnIndex(36)].ToInt32();
                if (HasColumn(37)) flLastOperationS = s[GetColumnIndex(37)].ToInt32();

                // The DateTime constructor throws on an impossible date, such as month 0 when the
                // month column is disabled. The exception is caught and the row is rejected, so
                // year, month and day are effectively required.
                flDate = new DateTime(flYear, flMonth, flDay);

                // Validation
                if (string.IsNullOrEmpty(flProject)) return false;
                if (string.IsNullOrEmpty(flPartNumber)) return false;
                if (string.IsNullOrEmpty(flProfileNotation)) return false;
                if (string.IsNullOrEmpty(flMaterial)) return false;
                if (flDate.IsNullOrDbNull()) return false;
            }
            catch
            {
                // Any exception (bad index, parse failure, invalid date) becomes false, and the
                // fields may then hold a partly parsed row.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Neither flDate nor the cached PartKey is cleared here.
        /// </summary>
        public void ResetValues()
        {
            flYear = 0;
            flMonth = 0;
            flDay = 0;
            flProject = string.Empty;
            flDrawingNumber = string.Empty;
            flPartNumber = string.Empty;
            flProductLength = 0;
            flProfileType = string.Empty;
            flProfileNotation = string.Empty;
            flMaterial = string.Empty;
            flFirstOperationH = 0;
            flFirstOperationM = 0;
            flFirstOperationS = 0;
            flLastOperationH = 0;
            flLastOperationM = 0;
            flLastOperationS = 0;
        }
        /// <summary>
        /// Passing true uses the first-operation time and false uses the last. Out-of-range parts,
        /// such as hour 24 or minute 60, make the DateTime constructor throw.
        /// </summary>
        public DateTime BuildTimeStamp(bool TData)
        {
            DateTime dtx;
            if (TData)
                dtx = new DateTime(flYear, flMonth, flDay, flFirstOperationH, flFirstOperationM, flFirstOperationS);
            else
                dtx = new DateTime(flYear, flMonth, flDay, flLastOperationH, flLastOperationM, flLastOperationS);
            return dtx;
        }

        #region Compare

        /// <summary>
        /// Two rows for different parts are equal here when their first operations start at the
        /// same second.
        /// </summary>
        public bool Equals(DateTimeFromFile other) { return (this.BuildTimeStamp(true) == other.BuildTimeStamp(true)); }
        /// <summary>
        /// Orders rows by first-operation timestamp, earliest first, and rebuilds the timestamps on
        /// each comparison.
        /// </summary>
        public int CompareTo(DateTimeFromFile other)
        {
            if (this.BuildTimeStamp(true) > other.BuildTimeStamp(true)) return 1;
            if (this.BuildTimeStamp(true) < other.BuildTimeStamp(true)) return -1;
            return 0;
        }

        #endregion
    }
}
