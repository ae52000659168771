/*
 * Holds one row of an XML info export, serialized by XmlSerializer with the order number as an
 * attribute and the other fields as child elements. The constructor fills defaults for quantity,
 * work plan, status and due date. SetPartNo builds the part number from a database row.
 * GetDXFFileName derives a file name from a part and its project.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Data;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    [Serializable]
    public class InfoXmlRow
    {
        private string _orderNo;
        private string _category;
        private string _customerOrderNo;
        private string _partNo;
        private string _partDescription;
        private string _cadFilename;
        private string _dueDate;
        private int _desiredQuantity;
        private string _workplanName;
        private string _material;
        private int _status;

        [XmlAttribute]
        public string OrderNo { get { return _orderNo; } set { _orderNo = value; } }
        [XmlElement]
        public string Category { get { return _category; } set { _category = value; } }
        [XmlElement]
        public string CustomerOrderNo { get { return _customerOrderNo; } set { _customerOrderNo = value; } }
        [XmlElement]
        public string PartNo { get { return _partNo; } set { _partNo = value; } }
        [XmlElement]
        public string PartDescription { get { return _partDescription; } set { _partDescription = value; } }
        [XmlElement]
        public string CADFilename { get { return _cadFilename; } set { _cadFilename = value; } }
        [XmlElement]
        public string DueDate { get { return _dueDate; } set { _dueDate = value; } }
        [XmlElement]
        public int DesiredQuantity { get { return _desiredQuantity; } set { _desiredQuantity = value; } }
        [XmlElement]
        public string WorkplanName { get { return _workplanName; } set { _workplanName = value; } }
        [XmlElement]
        public string Material { get { return _material; } set { _material = value; } }
        [XmlElement]
        public int Status { get { return _status; } set { _status = value; } }


        /// <summary>
        /// Sets the defaults; the due date is today's local date stored as text, so it is
        /// serialized exactly as "yyyy-MM-dd".
        /// </summary>
        public InfoXmlRow()
        {
            DesiredQuantity = 0;

            WorkplanName = "B1000";
            Status = 30;
            var now = DateTime.Now;
            DueDate = now.ToString("yyyy-MM-dd");
        }

        public void SetPartNo(DataRow rowPart)
        {
            // Construction and material codes go through the nullable trim so that missing values
            // can be skipped; the surface code is always appended.
            var consCode = rowPart["ConstructionCode"].ToTrimNullable();
            var soCode =(rowPart["SurfaceTypeCode"]).ToTrim();
            var mCode =(rowPart["MaterialCode"]).ToTrimNullable();

            // Resets PartNo so repeated calls rebuild it instead of appending to an earlier value.
            PartNo = string.Empty;

            // Each present code contributes the result of Left(4) plus a hyphen, giving the form
            // construction-material-surface, with absent parts omitted.
            if(consCode != null && !consCode.IsNullOrEmpty())
            {
                PartNo += consCode.Left(4) + "-";
            }
            if(mCode !=null && !mCode.IsNullOrEmpty())
            {
                PartNo += mCode.Left(4) + "-";
            }
            PartNo += soCode;

        }

        public string GetDXFFileName(Part part)
        {

            // Joins the project name's first character with the part name and replaces invalid
            // file-name characters with "-"; an empty project name throws
            // IndexOutOfRangeException.
            return ValvoNia.Base.Tools.StringFunctions.ReplaceInvalidFileChars(part.GetProject().Name[0] + part.Name, "-");

        }
    }

}
