/*
 * Holds one part's figures and names for XlsPartFiller to write into the spreadsheet. Most values
 * are plain get/set properties. The profile has an internal setter, and the front and back breaks
 * can only be read, so these three objects are the ones made by the constructor unless code in the
 * same assembly replaces the profile.
 */
using Jalvavel.Processes.Plm.TimeCalculation.Xls;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part.Xls
{
    public class XlsPartInfo
    {
        #region Fields
        /// <summary>
        /// Numeric fields start at 0 and text fields at null until they are set. Those defaults are
        /// what the filler writes for anything the caller leaves unset.
        /// </summary>
        private int quantity;
        private double weight;
        private double area;
        private double length;
        private double width;
        private int toolingQuantity;
        private int toolingQuantity1;
        private int toolingQuantity2;
        private int toolingQuantity3;
        private int toolingQuantity4;
        private string profileGroupName;
        private string projectName;
        private string name;
        private string customerProjectName;
        private string materialName;

        /// <summary>
        /// Profile and break objects are created in the constructor, so a new instance never holds
        /// null for them.
        /// </summary>
        private XlsProfileInfo partProfile;
        private XlsPartBreak frontBreak;
        private XlsPartBreak backBreak;
        #endregion

        #region Property
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public double Area
        {
            get { return area; }
            set { area = value; }
        }
        
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public int ToolingQuantity
        {
            get { return toolingQuantity; }
            set { toolingQuantity = value; }
        }

        public int ToolingQuantity1
        {
            get { return toolingQuantity1; }
            set { toolingQuantity1 = value; }
        }

        public int ToolingQuantity2
        {
            get { return toolingQuantity2; }
            set { toolingQuantity2 = value; }
        }

        public int ToolingQuantity3
        {
            get { return toolingQuantity3; }
            set { toolingQuantity3 = value; }
        }

        public int ToolingQuantity4
        {
            get { return toolingQuantity4; }
            set { toolingQuantity4 = value; }
        }

        public string ProfileGroupName
        {
            get { return profileGroupName; }
            set { profileGroupName = value; }
        }

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string CustomerProjectName
        {
            get { return customerProjectName; }
            set { customerProjectName = value; }
        }

        public string MaterialName
        {
            get { return materialName; }
            set { materialName = value; }
        }

        public XlsProfileInfo PartProfile
        {
            get { return partProfile; }
            // Only code in the same assembly can replace the profile. Outside callers can only
            // work with the instance made in the constructor or one assigned internally.
            internal set { partProfile = value; }
        }

        /// <summary>
        /// With no setter, the break object made in the constructor is kept for the instance's
        /// whole life. Callers work with it in place, and XlsPartFiller can read its WebAngle and
        /// FlangeAngle without a null check.
        /// </summary>
        public XlsPartBreak FrontBreak
        {
            get { return frontBreak; }
        }

        public XlsPartBreak BackBreak
        {
            get { return backBreak; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the profile and both breaks up front so that every reader, XlsPartFiller
        /// included, finds them non-null.
        /// </summary>
        public XlsPartInfo()
        {
            partProfile = new XlsProfileInfo();

            frontBreak = new XlsPartBreak();

            backBreak = new XlsPartBreak();
        }
        #endregion
    }
}
