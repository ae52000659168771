/*
 * Holds the data for one part read during import, with a property over each private field. One
 * constructor is empty and the properties are filled in afterwards; the other sets every field at
 * once.
 */
namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    class DstvPartInfo
    {
        #region Data
        string projectName;
        string name;
        string profile;
        double length;
        string dstvFile;
        #endregion

        #region Properties
        public string ProjectName
        {
            get { return projectName; }
            // The inequality check only skips an assignment that would not change the field;
            // nothing else happens in either case.
            set { if (projectName != value) projectName = value; }
        }
        public string Name
        {
            get { return name; }
            set { if (name != value) name = value; }
        }
        public string Profile
        {
            get { return profile; }
            set { if (profile != value) profile = value; }
        }
        public double Length
        {
            get { return length; }
            // With != on a double, NaN never equals itself, so assigning NaN always writes the
            // field.
            set { if (length != value) length = value; }
        }
        public string DstvFile
        {
            get { return dstvFile; }
            set { if (dstvFile != value) dstvFile = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The strings stay null and Length stays 0 until they are set.
        /// </summary>
        public DstvPartInfo()
        {
        }
        /// <summary>
        /// The arguments are stored as given, with no checks, so null strings or a negative length
        /// are kept.
        /// </summary>
        public DstvPartInfo(string projectName,string name,string profile,double length,string dstvFile)
        {
            this.projectName = projectName;
            this.name = name;
            this.profile = profile;
            this.length = length;
            this.dstvFile = dstvFile;
        }
        #endregion
    }
}
