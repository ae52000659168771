using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using VelviLor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Base.Interfaces.BeltaDex
{
    /// <summary>
    /// Settings for converting drawing files into CAM programs; the constructor fills every option
    /// with a default.
    /// </summary>
    public class BeltaDexFileProcessOptions : LinkImportFilesOptions
    {
        #region Members


        /// <summary>
        /// For BeltaDex import
        /// </summary>
        public const bool DefaultRectangularShapeTool1 = false;

        /// <summary>
        /// For BeltaDex import
        /// </summary>
        public const bool DefaultRectangularShapeTool2 = true;

        public const string DefaultPartLeft = "-L";

        public const string DefaultPartRight = "-R";

        public const double DefaultToolOverlap = 2;

        public const int DefaultNotchCode1 = 352;

        public const int DefaultNotchCode2 = 342;

        /// <summary>
        /// Lengths are stored as numbers; the trailing comments give the inch sizes they stand for.
        /// </summary>
        public const double DefaultNotchLength1 = 66.7;// 2 5/8
        public const double DefaultNotchLength2 = 22.7;// 0.894
        public const double DefaultNotchWidth = 95;// 3 3/4
        public const double DefaultNotchRadius = 10;// 3/8


        private string part_left;
        private string part_right;
        private double tool_overlap;
        private int notchCode1;
        private int notchCode2;
        private double notchLength1;
        private double notchLength2;
        private double notchWidth;
        private double notchRadius;
        private bool rectangularShapeTool1;
        private bool rectangularShapeTool2;
        private bool transformBogieCenterlineAsMark;
        private SlotOrientation webSlotOrientation;
        private SlotOrientation topFlangeSlotOrientation;
        /// <summary>
        /// Captured from the global parameter when the options object is created, so later changes
        /// to that parameter are not picked up here.
        /// </summary>
        private Unite unit = ValvoNia.Base.Param.Unite;

        #endregion

        #region Constructor
        public BeltaDexFileProcessOptions()
        {
            // Part codes come from resources rather than DefaultPartLeft and DefaultPartRight, so
            // an empty resource turns ManageInboards off.
            PartLeft = Resources.PartLeft;
            PartRight = Resources.PartRight;
            ToolOverlap = DefaultToolOverlap;
            NotchCode1 = DefaultNotchCode1;
            NotchCode2 = DefaultNotchCode2;
            NotchLength1 = DefaultNotchLength1;
            NotchLength2 = DefaultNotchLength2;
            NotchWidth = DefaultNotchWidth;
            NotchRadius = DefaultNotchRadius;
            RectangularShapeTool1 = DefaultRectangularShapeTool1;
            RectangularShapeTool2 = DefaultRectangularShapeTool2;
            WebSlotOrientation = SlotOrientation.Vertical;
            TopFlangeSlotOrientation = SlotOrientation.Vertical;
            TransformBogieCenterlineAsMark = false;
            // ShiftSlots is an auto-property and has no default constant, so it is set here
            // explicitly.
            ShiftSlots = false;
        }
        #endregion

        /// <summary>
        /// Always false, so imported source files are kept after processing.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get { return false; }
        }
        public Unite Unit { get { return unit; } set { unit = value; } }

        /// <summary>
        /// This option render the BeltaDex File Importer ( Sys 24 Command Line ) to manage inboads. In other words it will import an only one dxf file DxfInboards.
        /// This means the 2 next options must be non empty.
        /// </summary>
        public bool ManageInboards
        {
            // Derived rather than stored: it is true only while both part codes are non-blank, and
            // clearing either code turns it off.
            get { return !string.IsNullOrWhiteSpace(PartLeft) && !string.IsNullOrWhiteSpace(PartRight); }
        }
        /// <summary>
        /// Code inbored left part
        /// </summary>
        public string PartLeft { get { return part_left; } set { part_left = value; } }
        /// <summary>
        /// Code inboard right part
        /// </summary>
        public string PartRight { get { return part_right; } set { part_right = value; } }


        /// <summary>
        /// The overlap tool from a specified mark position to a flange on DXF file
        /// It only applies for the 7 first and 7 last marks
        /// </summary>
        public double ToolOverlap { get { return tool_overlap; } set { tool_overlap = value; } }

        /// <summary>
        /// Code for flange notching on the big part
        /// <see cref="File.AddNotchFlange(double,double,string,int,string,int)"/>
        /// </summary>
        public int NotchCode1 { get { return notchCode1; } set { notchCode1 = value; } }

        /// <summary>
        /// Code for flange notching on the small part
        /// <see cref="File.AddNotchFlange(double,double,string,int,string,int)"/>
        /// </summary>
        public int NotchCode2 { get { return notchCode2; } set { notchCode2 = value; } }

        /// <summary>
        /// Length for flange notching on the big part (run param LENB in camparam.dat)
        /// <see cref="File.AddNotchFlange(double,double,string,int,string,int)"/>
        /// </summary>
        public double NotchLength1 { get { return notchLength1; } set { notchLength1 = value; } }

        /// <summary>
        /// Length for flange notching on the small part (run param LENS in camparam.dat)
        /// <see cref="File.AddNotchFlange(double,double,string,int,string,int)"/>
        /// </summary>
        public double NotchLength2 { get { return notchLength2; } set { notchLength2 = value; } }

        /// <summary>
        /// Width (run param NWIDTH in camparam.dat)
        /// </summary>
        public double NotchWidth { get { return notchWidth; } set { notchWidth = value; } }

        /// <summary>
        /// Radius (= Diameter) (run param DNOTCH in camparam.dat)
        /// </summary>
        public double NotchRadius { get { return notchRadius; } set { notchRadius = value; } }

        /// <summary>
        /// True if machining shape for mark 1 (xc = 0) is rectangular (xc==xe)
        /// False if rectangular has round shape (1 or 2 arcs instead of 1 segment)
        /// (run param MTOOL in camparam.dat)
        /// </summary>
        public bool RectangularShapeTool1 { get { return rectangularShapeTool1; } set { rectangularShapeTool1 = value; } }

        /// <summary>
        /// True if machining shape for mark 2 (xc = length) is rectangular (xc==xe)
        /// False if rectangular has round shape (1 or 2 arcs instead of 1 segment)
        /// (run param MTOOL in camparam.dat)
        /// </summary>
        public bool RectangularShapeTool2 { get { return rectangularShapeTool2; } set { rectangularShapeTool2 = value; } }

        public bool TransformBogieCenterlineAsMark { get { return transformBogieCenterlineAsMark; } set { transformBogieCenterlineAsMark = value; } }

        public SlotOrientation WebSlotOrientation { get { return webSlotOrientation; }set { webSlotOrientation = value; } }
        
        public SlotOrientation TopFlangeSlotOrientation { get { return topFlangeSlotOrientation; } set { topFlangeSlotOrientation = value; } }

        /// <summary>
        /// Raw tool list text, in the line format read by ToolDescription.Build.
        /// </summary>
        protected internal string ToolDescriptionListData { get; set; }

        public bool ShiftSlots { get; set; }
    }

    /// <summary>
    /// Input for one run; Options is created with defaults, while PartOptions stays null unless the
    /// caller sets it.
    /// </summary>
    public class BeltaDexFileProcessArgs
    {
        public BeltaDexFileProcessArgs()
        {
            Options = new BeltaDexFileProcessOptions();
        }

        #region Public properties

        /// <summary>
        /// Default
        /// </summary>
        public BeltaDexFileProcessOptions Options { get; set; }

        public BeltaDexFileProcessPartOptions PartOptions { get; set; }

        /// <summary>
        /// When this is blank and DataToProcess is set, the run writes the data to a temp file and
        /// stores that file's path here.
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// Data to process when the process need to build a temp file
        /// </summary>
        public string DataToProcess { get; set; }
        /// <summary>
        /// For determined the output path for the CAD File
        /// </summary>
        public string TmpCamFilePath { get; set; }
        public int PartQuantity { get; set; }

        #endregion

    }

    /// <summary>
    /// Per-part details handed to the file converter together with the general options.
    /// </summary>
    public class BeltaDexFileProcessPartOptions
    {
        #region Members

        private bool useChassisNumberAsProjectName;
        private int erpOrderId;
        private string chassisNumber;
        private string workOrder;
        private string partCode;
        private int partQuantity;
        private string markText;
        private System.Drawing.Point markLocation;
        private string sequenceNumber;

        #endregion

        public bool UseChassisNumberAsProjectName { get { return useChassisNumberAsProjectName; } set { useChassisNumberAsProjectName = value; } }
        public int ERPOrderId { get { return erpOrderId; } set { erpOrderId = value; } }
        public string ChassisNumber { get { return chassisNumber; }set { chassisNumber = value; } }
        public string WorkOrder { get { return workOrder; }set { workOrder = value; } }
        public string PartCode { get { return partCode; }set { partCode = value; } }
        public int PartQuantity { get { return partQuantity; }set { partQuantity = value; } }
        public string MarkText { get { return markText; }set { markText = value; } }
        public System.Drawing.Point MarkLocation { get { return markLocation; }set { markLocation = value; }}
        public string SequenceNumber { get { return sequenceNumber; } set { sequenceNumber = value; } }
    }

    /// <summary>
    /// Exceptions stays null unless the run sets it.
    /// </summary>
    public class BeltaDexFileProcessResult
    {
        #region Public properties
        public List<Exception> Exceptions { get; set; }
        #endregion

    }
}
