/*
 * Holds the bar values that XlsBarFiller copies into the spreadsheet template: length, width and
 * weight as numbers, the group, bar, material, project and customer names as text, and the profile
 * information. Each property reads and writes its own private field with no checks. A value that
 * is never set therefore stays at zero for numbers and null for text.
 */
namespace Jalvavel.Processes.Plm.TimeCalculation.Bar.Xls
{
    using Jalvavel.Processes.Plm.TimeCalculation.Xls;

    public class XlsBarTimeCalcInfo : XlsBaseInfo
    {
        private double _length;
        private double _width;
        private double _weight;
        private string _profileGroupName;
        private string _name;
        private string _materialName;
        private XlsProfileInfo _profileInfo;
        /// <summary>
        /// The customer project name and the project name are separate values, and the filler
        /// writes them to different template ranges.
        /// </summary>
        private string _customerProjectName;
        private string _projectName;

        public double Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public double Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public string ProfileGroupName
        {
            get { return _profileGroupName; }
            set { _profileGroupName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string MaterialName
        {
            get { return _materialName; }
            set { _materialName = value; }
        }

        public string CustomerProjectName
        {
            get { return _customerProjectName; }
            set { _customerProjectName = value; }
        }

        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        /// <summary>
        /// This overrides the base ProfileInfo, so code that reads it through XlsBaseInfo gets the
        /// value stored for this bar.
        /// </summary>
        public override XlsProfileInfo ProfileInfo
        {
            get { return _profileInfo; }
            set { _profileInfo = value; }
        } // XlsProfileInfo
    }
}
