using System;
using System.Diagnostics;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Represents one part of a work id from a scanner nesting setup
    /// </summary>
    [Serializable]
    [DebuggerDisplay("PartId={this.PartId}, PartName={this.PartName}, Quantity={this.Quantity}")]
    public class NestPart
    {
        /// <summary>
        /// Full path of the .dpr file containing this part
        /// </summary>
        private string m_dprFilePath;
        /// <summary>
        /// Name of the contract in Solrozo
        /// </summary>
        private string m_contractName;
        /// <summary>
        /// Description of the contract in Solrozo
        /// </summary>
        private string m_contractDescription;
        /// <summary>
        /// Name of the project in Solrozo
        /// </summary>
        private string m_projectName;
        /// <summary>
        /// Description of the pojrect in Solrozo
        /// </summary>
        private string m_projectDescription;
        /// <summary>
        /// Name of the drawing in Solrozo
        /// </summary>
        private string m_drawingName;
        /// <summary>
        /// Name of the assembly in Solrozo
        /// </summary>
        private string m_assemblyName;
        /// <summary>
        /// Id of the part in the xml assembly file.
        /// </summary>
        private Int32 m_partId;
        /// <summary>
        /// ID of the nest in the xml assembly file.
        /// </summary>
        private Int32 m_nestdetId;
        /// <summary>
        /// Name of the part in Solrozo.
        /// </summary>
        private String m_partName;
        /// <summary>
        /// Number of time this part needs to be nested.
        /// </summary>
        private Int32 m_quantity;
        /// <summary>
        /// Number of time this part has already been nested.
        /// </summary>
        private Int32 m_usedQuantity;
        /// <summary>
        /// Can the part be rotated in any direction?
        /// </summary>
        private Boolean m_allowAnyRotation;
        /// <summary>
        /// Can the part be rotated at 90 degree increments?
        /// </summary>
        private Boolean m_allowRotation90;

        /// <summary>
        /// Returns always true? An always "true" Symetry 0 (-1) is possible.
        /// </summary>
        private Boolean m_allowSym0 = true;

        /// <summary>
        /// Is the part allowed to be inversed in the X direction?
        /// </summary>
        private bool m_allowSymX;

        /// <summary>
        /// Is the part allowed to be inversed in the Y direction?
        /// </summary>
        private bool m_allowSymY;

        /// <summary>
        /// Is the part allowed to be inversed in the XY (no X and Y only) direction?
        /// </summary>
        private bool m_allowSymXY;

        /// <summary>
        /// Type of gap to use (none or any)
        /// </summary>
        private Int32 m_gapType;

        /// <summary>
        /// Gap to use on the top
        /// </summary>
        private double m_gapTop;
        /// <summary>
        /// Gap to use on the bottom
        /// </summary>
        private double m_gapBottom;

        /// <summary>
        /// Gap to use on the right
        /// </summary>
        private double m_gapRight;

        /// <summary>
        ///Gap to use on the left 
        /// </summary>
        private double m_gapLeft;

        /// <summary>
        /// Priority that will be used when sorting parts according to size
        /// </summary>
        private Int32 m_priority;
        /// <summary>
        /// Description of the part.
        /// </summary>
        private String m_description;
        /// <summary>
        /// Optional comment used by the client.
        /// </summary>
        private String m_comment1;
        /// <summary>
        /// Optional comment used by the client.
        /// </summary>
        private String m_comment2;
        /// <summary>
        /// Optional comment used by the client.
        /// </summary>
        private String m_comment3;
        /// <summary>
        /// Optional comment used by the client.
        /// </summary>
        private String m_comment4;
        /// <summary>
        /// Material of the part.
        /// </summary>
        private String m_materialName;
        /// <summary>
        /// What treatment the part needs (powder coating, paint...).
        /// </summary>
        private String m_treatmentName;
        /// <summary>
        /// Finish of the part (wire brushing...).
        /// </summary>
        private String m_finishName;
        /// <summary>
        /// Name of the customer.
        /// </summary>
        private String m_customerName;
        /// <summary>
        /// Optional comment from the solrozo project.
        /// </summary>
        private String m_projectComment1;
        /// <summary>
        /// Optional comment from the solrozo project.
        /// </summary>
        private String m_projectComment2;
        /// <summary>
        /// Optional comment from the solrozo project.
        /// </summary>
        private String m_projectComment3;
        /// <summary>
        /// Source of the dxf.
        /// </summary>
        private String m_projectSource;
        /// <summary>
        /// Source of the dxf.
        /// </summary>
        private String m_partSource;
        /// <summary>
        /// Is the part from the catalog?
        /// </summary>
        private bool m_isCatalogPart = false;

        /// <summary>
        /// Job identifier.
        /// </summary>
        private String m_jobName;
        /// <summary>
        /// Work phase identifier.
        /// </summary>
        private String m_phaseName;
        /// <summary>
        /// Work execution class.
        /// </summary>
        private String m_executionClass;
        /// <summary>
        /// Work preparation degree.
        /// </summary>
        private String m_preparationDegree;
        /// <summary>
        /// Id of the part in the scanner nest
        /// </summary>
        private string m_guid;
        /// <summary>
        /// unite of the length
        /// </summary>
        private string m_lengthUnit;
        /// <summary>
        /// unite of the width
        /// </summary>
        private string m_widthUnit;
        /// <summary>
        /// item part used in nesting
        /// </summary>
        public string ToolNameList { get; set; }
       
        /// <summary>
        /// Has no backing field, unlike the other members; it is serialized like any public
        /// property.
        /// </summary>
        public Solrozo3DFileType FileType { get; set; }


       
        /// <summary>
        /// Creates a new instance of the NestPart class
        /// </summary>
        public NestPart()
        {
            // We alway want to be able to nest parts without flipping them in the Y axis
            this.AllowSym0 = true;
            // Repeats the field initializer so a new part is never a catalog part by default.
            this.m_isCatalogPart = false;
        }

        /// <summary>
        /// Full path of the .dpr file containing this part
        /// </summary>
        public String DprFilePath
        {
            // Plain pass-through properties follow; no setter validates, so null strings, negative
            // quantities and negative gaps are stored as given.
            get { return m_dprFilePath; }
            set { m_dprFilePath = value; }
        }

        /// <summary>
        /// Name of the contract in Solrozo
        /// </summary>
        public String ContractName
        {
            get { return m_contractName; }
            set { m_contractName = value; }
        }

        /// <summary>
        /// Description of the contract in Solrozo
        /// </summary>
        public String ContractDescription
        {
            get { return m_contractDescription; }
            set { m_contractDescription = value; }
        }

        /// <summary>
        /// Name of the project in Solrozo
        /// </summary>
        public String ProjectName
        {
            get { return m_projectName; }
            set { m_projectName = value; }
        }

        /// <summary>
        /// Description of the pojrect in Solrozo
        /// </summary>
        public String ProjectDescription
        {
            get { return m_projectDescription; }
            set { m_projectDescription = value; }
        }

        /// <summary>
        /// Name of the drawing in Solrozo
        /// </summary>
        public String DrawingName
        {
            get { return m_drawingName; }
            set { m_drawingName = value; }
        }

        /// <summary>
        /// Name of the assembly in Solrozo
        /// </summary>
        public String AssemblyName
        {
            get { return m_assemblyName; }
            set { m_assemblyName = value; }
        }

        /// <summary>
        /// Id of the part in the xml assembly file.
        /// </summary>
        public Int32 PartId
        {
            get { return m_partId; }
            set { m_partId = value; }
        }

        /// <summary>
        /// ID of the nest in the xml assembly file.
        /// </summary>
        public Int32 NestdetId
        {
            get { return m_nestdetId; }
            set { m_nestdetId = value; }
        }

        /// <summary>
        /// Name of the part in Solrozo.
        /// </summary>
        public String PartName
        {
            get { return m_partName; }
            set { m_partName = value; }
        }

        /// <summary>
        /// Number of time this part needs to be nested.
        /// </summary>
        public Int32 Quantity
        {
            // Nothing ties this to UsedQuantity; UsedQuantity may exceed Quantity, and the
            // remaining count (for example 5 - 2 = 3) must be worked out by callers.
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        /// <summary>
        /// Number of time this part has already been nested.
        /// </summary>
        public Int32 UsedQuantity
        {
            get { return m_usedQuantity; }
            set { m_usedQuantity = value; }
        }

        /// <summary>
        /// Can the part be rotated in any direction?
        /// </summary>
        public Boolean AllowAnyRotation
        {
            get { return m_allowAnyRotation; }
            set { m_allowAnyRotation = value; }
        }

        /// <summary>
        /// Can the part be rotated at 90 degree increments?
        /// </summary>
        public Boolean AllowRotation90
        {
            get { return m_allowRotation90; }
            set { m_allowRotation90 = value; }
        }

        /// <summary>
        /// Returns always true? An always "true" Symetry 0 (-1) is possible.
        /// </summary>
        public Boolean AllowSym0
        {
            // The setter is private and only the constructor sets it to true, so outside this
            // class the value is always true.
            get { return m_allowSym0; }
            private set { m_allowSym0 = value; }
        }

        /// <summary>
        /// Is the part allowed to be inversed in the X direction?
        /// </summary>
        public Boolean AllowSymX
        {
            get { return m_allowSymX; }
            set { m_allowSymX = value; }
        }

        /// <summary>
        /// Is the part allowed to be inysed in the Y direction?
        /// </summary>
        public Boolean AllowSymY
        {
            get { return m_allowSymY; }
            set { m_allowSymY= value; }
        }

        /// <summary>
        /// Is the part allowed to be inversed in the XY (no X and Y only) direction?
        /// </summary>
        public Boolean AllowSymXY
        {
            get { return m_allowSymXY; }
            set { m_allowSymXY = value; }
        }

        /// <summary>
        /// Type of gap to use (none or any)
        /// </summary>
        public Int32 GapType
        {
            // Plain integer; no range is checked here, so any value can be stored.
            get { return m_gapType; }
            set { m_gapType = value; }
        }

        /// <summary>
        ///  Gap to use on the top
        /// </summary>
        public Double GapTop
        {
            // The four gaps are independent values; nothing here reads GapType to decide whether
            // they are used.
            get { return m_gapTop; }
            set { m_gapTop = value; }
        }

        /// <summary>
        /// Gap to use on the bottom
        /// </summary>
        public Double GapBottom
        {
            get { return m_gapBottom; }
            set { m_gapBottom = value; }
        }

        /// <summary>
        /// Gap to use on the right
        /// </summary>
        public Double GapRight
        {
            get { return m_gapRight; }
            set { m_gapRight = value; }
        }

        /// <summary>
        /// Gap to use on the left
        /// </summary>
        public Double GapLeft
        {
            get { return m_gapLeft; }
            set { m_gapLeft = value; }
        }

        /// <summary>
        /// Priority that will be used when sorting parts according to size
        /// </summary>
        public Int32 Priority
        {
            // Stored as given; no ordering rule is applied in this class.
            get { return m_priority; }
            set { m_priority = value; }
        }

        /// <summary>
        /// Description of the part.
        /// </summary>
        public String Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// Optional comment used by the client.
        /// </summary>
        public String Comment1
        {
            get { return m_comment1; }
            set { m_comment1 = value; }
        }

        /// <summary>
        /// Optional comment used by the client.
        /// </summary>
        public String Comment2
        {
            get { return m_comment2; }
            set { m_comment2 = value; }
        }

        /// <summary>
        /// Optional comment used by the client.
        /// </summary>
        public String Comment3
        {
            get { return m_comment3; }
            set { m_comment3 = value; }
        }

        /// <summary>
        /// Optional comment used by the client
        /// </summary>
        public String Comment4
        {
            get { return m_comment4; }
            set { m_comment4 = value; }
        }

        /// <summary>
        /// Material of the part.
        /// </summary>
        public String MaterialName
        {
            get { return m_materialName; }
            set { m_materialName = value; }
        }

        /// <summary>
        /// What treatment the part needs (powder coating, paint...).
        /// </summary>
        public String TreatmentName
        {
            get { return m_treatmentName; }
            set { m_treatmentName = value; }
        }

        /// <summary>
        /// Finish of the part (wire brushing...).
        /// </summary>
        public String FinishName
        {
            get { return m_finishName; }
            set { m_finishName = value; }
        }

        /// <summary>
        /// Name of the customer.
        /// </summary>
        public String CustomerName
        {
            get { return m_customerName; }
            set { m_customerName = value; }
        }

        /// <summary>
        /// Optional comment from the solrozo project.
        /// </summary>
        public String ProjectComment1
        {
            get { return m_projectComment1; }
            set { m_projectComment1 = value; }
        }

        /// <summary>
        /// Optional comment from the solrozo project.
        /// </summary>
        public String ProjectComment2
        {
            get { return m_projectComment2; }
            set { m_projectComment2 = value; }
        }

        /// <summary>
        /// Optional comment from the solrozo project.
        /// </summary>
        public String ProjectComment3
        {
            get { return m_projectComment3; }
            set { m_projectComment3 = value; }
        }

        /// <summary>
        /// Source of the dxf.
        /// </summary>
        public String ProjectSource
        {
            get { return m_projectSource; }
            set { m_projectSource = value; }
        }

        /// <summary>
        /// Source of the dxf.
        /// </summary>
        public String PartSource
        {
            get { return m_partSource; }
            set { m_partSource = value; }
        }

        /// <summary>
        /// Is the part from the catalog?
        /// </summary>
        public bool IsCatalogPart
        {
            get { return m_isCatalogPart; }
            set { m_isCatalogPart = value; }
        }

        /// <summary>
        /// Job identifier.
        /// </summary>
        public string JobName
        {
            get { return m_jobName; }
            set { m_jobName = value; }
        }

        /// <summary>
        /// Work phase identifier.
        /// </summary>
        public string PhaseName
        {
            get { return m_phaseName; }
            set { m_phaseName = value; }
        }

        /// <summary>
        /// Work execution class.
        /// </summary>
        public string ExecutionClass
        {
            get { return m_executionClass; }
            set { m_executionClass = value; }
        }

        /// <summary>
        /// Work preparation degree.
        /// </summary>
        public string PreparationDegree
        {
            get { return m_preparationDegree; }
            set { m_preparationDegree = value; }
        }
        /// <summary>
        /// Id of the part in the scanner nest
        /// </summary>
        public string Guid
        {
            // Despite its name this is a string, holding the part's id in the scanner nest; its
            // format is not checked.
            get { return m_guid; }
            set { m_guid = value; }
        }

        /// <summary>
        /// unite of the length
        /// </summary>
        public string LengthUnit
        {
            get { return m_lengthUnit; }
            set { m_lengthUnit = value; }
        }

        /// <summary>
        /// unite of the width
        /// </summary>
        public string WidthUnit
        {
            get { return m_widthUnit; }
            set { m_widthUnit = value; }
        }

        /// <summary>
        /// The part's key name in the nesting engine's results, and the keys of the part and of its part set in a nesting's
        /// positions (the 4.1.3 CAM wrapper (042) matches engine results to the part by them).
        /// </summary>
        public string PartHashedText { get; set; }
        public string PartKey { get; set; }
        public string PartSetKey { get; set; }
    }
}
