/*
 * Represents one semicolon-separated export record: number, two-character code, date as yyyyMMdd,
 * project name, workstation name, section name and workstation description. The owning File is
 * required at construction and kept, but the line is not added to it. Equality and ordering use
 * only ProjectName, SectionName and WorkstationName, and GetHashCode returns a constant, which
 * keeps hashing consistent with that equality.
 */
namespace Jalvavel.Interfaces.Brinolor.JobExport.File
{
    using ValvoNia.Base;
    using System;

    public class FileLine : IComparable
    {
        #region Variables


        private File file;

        private int mefNum;

        private string projectName;

        private string sectionName;

        private string workstationName;

        private string workstationDescription;

        private string workstationCode;

        #endregion

        #region Properties

        public int MefNum
        {
            get { return this.mefNum; }
            set { this.mefNum = value; }
        }

        public string ProjectName
        {
            get
            {
                return this.projectName;
            }

            set
            {
                this.projectName = value;

                // Keeps at most five characters, e.g. "ABCDEFG" is stored as "ABCDE"; null and
                // shorter values are stored unchanged.
                if (this.projectName != null && this.projectName.Length > 5)
                    this.projectName = this.projectName.Substring(0, 5);
            }
        }

        public string SectionName
        {
            get { return this.sectionName; }
            set { this.sectionName = value; }
        }

        public string WorkstationName
        {
            get { return this.workstationName; }
            set { this.workstationName = value; }
        }

        public string WorkstationDescription
        {
            get { return this.workstationDescription; }
            set { this.workstationDescription = value; }
        }

        public string WorkstationCode
        {
            get { return this.workstationCode; }
            set { this.workstationCode = value; }
        }

        #endregion

        #region Constructors

        public FileLine(File file)
        {
            // A null owner is rejected.
            if (file == null) throw new ArgumentNullException("");

            this.file = file;
        }

        #endregion

        #region Operator methods

        public override string ToString()
        {
            return ToString(DateTime.Now);
        }

        public string ToString(DateTime dateTime)
        {
            // String.Format prints null arguments as empty text, so a code that GetFormattedCode
            // could not build leaves an empty field between the semicolons.
            return String.Format(@"{0};{1};{2};{3};{4};{5};{6}", this.mefNum, GetFormattedCode(this.workstationCode, this.sectionName), GetFormattedDateTime(dateTime), this.projectName, this.workstationName, this.sectionName, this.workstationDescription);
        }


        #endregion

        #region Equality methods

        public override int GetHashCode()
        {
            return 0;
        }
        public override bool Equals(Object obj)
        {
            // Strings compare by value here, so two lines with the same three names are equal even
            // when MefNum, WorkstationCode or WorkstationDescription differ.
            return obj != null && obj is FileLine && this.ProjectName == ((FileLine)obj).ProjectName && this.SectionName == ((FileLine)obj).SectionName && this.WorkstationName == ((FileLine)obj).WorkstationName;

        }

        public static bool operator ==(FileLine obj1, FileLine obj2)
        {
            // The casts to object make these null checks compare references instead of calling
            // this operator again.
            if ((object)obj1 == null && (object)obj2 == null) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(FileLine obj1, FileLine obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public int CompareTo(object obj)
        {
            // Equal lines give 0; otherwise the first differing name, taken in the order
            // ProjectName, SectionName, WorkstationName, decides through string.CompareTo. A null
            // or non-FileLine argument gives -1.
            if (this.Equals(obj)) return 0;
            else if (obj != null && obj is FileLine)
            {
                if (this.ProjectName != ((FileLine)obj).ProjectName)
                    return this.ProjectName.CompareTo(((FileLine)obj).ProjectName);
                else if (this.SectionName != ((FileLine)obj).SectionName)
                    return this.SectionName.CompareTo(((FileLine)obj).SectionName);
                else return this.WorkstationName.CompareTo(((FileLine)obj).WorkstationName);
            }
            return -1;
        }

        #region Static methods

        static string GetFormattedDateTime(DateTime dt)
        {
            // Month and day are zero-padded, e.g. 5 March 2024 gives "20240305", so different
            // dates produce different text.
            return String.Format(@"{0}{1:00}{2:00}", dt.Year, dt.Month, dt.Day);
        }

        static string GetFormattedCode(string workstationCode, string sectionName)
        {
            string result = null;

            int intWorkstationCode = 0;

            // Both inputs must parse as integers, or the result is null. Their sum is then cut to
            // its first two characters, e.g. code "12" and section "345" sum to 357 and give "35",
            // a sum of 7 stays "7", and a sum of -15 gives "-1".
            if (int.TryParse(workstationCode, out intWorkstationCode))
            {
                int intSectionName;

                if (int.TryParse(sectionName, out intSectionName))
                {
                    int intValue = intWorkstationCode + intSectionName;
                    result = intValue.ToString();

                    if (result.Length > 2) result = result.Substring(0, 2);
                }
            }

            return result;
        }

        #endregion
    }
}
