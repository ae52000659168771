/*
 * Maps one tool-path row of a part to and from the CAM 3D PartToolPath object. Each property reads
 * or writes the column of the same name through the row indexer, and its attribute gives the
 * column name, the value type and whether nulls are allowed. SetDefaultValue fills a new row,
 * SetFromCAM3D copies a tool path into the columns, and ToCam3D builds a fresh tool path back from
 * them. Geometry travels as bytes through PathSerializer in both directions, enums are stored by
 * value and parsed back from their text, and numbers are parsed from the column text with zero as
 * the fallback.
 */
using System;
using System.Data;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using Core = ValvoNia;

namespace NormeLin.Plm.PartToolPath
{
    public class PartToolPath_Row : Row, SOLVEVAN_Cam3DItem
    {
        
        
        /// <summary>
        /// The part this tool path belongs to; SetFromCAM3D takes it from the part row, not from
        /// the tool path object.
        /// </summary>
        [_T("PCE_ID", typeof(int), 34412, 34424, 34419, notNull = true)]
        public object PCE_ID { get { return this["PCE_ID"]; } set { this["PCE_ID"] = value; } }

        [_T("PBT_ORD", typeof(int), 35437, 35435, 35443, notNull = true)] // tool path order (usefull in a path3d collection) 
        public object PBT_ORD { get { return this["PBT_ORD"]; } set { this["PBT_ORD"] = value; } }

        [_T("TPH_PLANE", typeof(string), 36243, 36245, 35422, notNull = true)]// tool path axis plane (XY, XZ, YZ)
        public object TPH_PLANE { get { return this["TPH_PLANE"]; } set { this["TPH_PLANE"] = value; } }

        /// <summary>
        /// Serialized Path3D bytes, or DBNull when the tool path has no geometry, which ToCam3D
        /// turns back into a null path.
        /// </summary>
        [_T("TPH_GEO", typeof(byte[]), 28518, 28570, 28563, notNull = false)]
        public object TPH_GEO { get { return this["TPH_GEO"]; } set { this["TPH_GEO"] = value; } }

        [_T("TPH_GROUP", typeof(int), 31192, 33103, 33098, notNull = true)]
        public object TPH_GROUP { get { return this["TPH_GROUP"]; } set { this["TPH_GROUP"] = value; } }

        [_T("TPH_SEQU", typeof(int), 31610, 33105, 33102, sField = "PartToolPath2_Fld.SEQUENCE")]
        public object TPH_SEQU { get { return this["TPH_SEQU"]; } set { this["TPH_SEQU"] = value; } }

        [_T("TPH_PROCESS", typeof(string), 31035, 33134, 33145, sField = "PartToolPath2_Fld.PROCESS")]
        public object TPH_PROCESS { get { return this["TPH_PROCESS"]; } set { this["TPH_PROCESS"] = value; } }

        [_T("TPH_COMP", typeof(string), 33801, 34806, 34795, sField = "PartToolPath2_Fld.COMPENSATION")]// a code to get the tool's radius or the matter remove by the tool
        public object TPH_COMP { get { return this["TPH_COMP"]; } set { this["TPH_COMP"] = value; } }

        [_T("TPH_DEPTH", typeof(double), 30617, 30569, 30716, sField = "PartToolPath2_Fld.DEPTH")]// the limit is assumed by the tool work mecanism : Change the milling depth referred to the part thickness.
        public object TPH_DEPTH { get { return this["TPH_DEPTH"]; } set { this["TPH_DEPTH"] = value; } }

        [_T("TPH_STEP", typeof(double), 30489, 30478, 30481, sField = "PartToolPath2_Fld.STEP")]// the distance in milling thickness for each cutting pass: Change the milling step reffered to the part thickness.
        public object TPH_STEP { get { return this["TPH_STEP"]; } set { this["TPH_STEP"] = value; } }

        [_T("TPH_SAFE", typeof(double), 29062, 29075, 29194, sField = "PartToolPath2_Fld.SAFE")]// the safe level on the Z-levelle : reference at initial level block
        public object TPH_SAFE { get { return this["TPH_SAFE"]; } set { this["TPH_SAFE"] = value; } }

        [_T("TPH_CODE", typeof(string), 29183, 29222, 29197, sField = "PartToolPath2_Fld.CODE")]// an index for the tool bits needing for cutting the geometry's path
        public object TPH_CODE { get { return this["TPH_CODE"]; } set { this["TPH_CODE"] = value; } }

        [_T("TPH_DIAMETER", typeof(int), 32668, 32849, 32739, sField = "PartToolPath2_Fld.DIAMETER")]// the diameter of the tool path
        public object TPH_DIAMETER { get { return this["TPH_DIAMETER"]; } set { this["TPH_DIAMETER"] = value; } }

        [_T("TPH_SPEED", typeof(int), 30698, 30705, 30758, sField = "PartToolPath2_Fld.SPEED")]// the speed tool registered for the tool path
        public object TPH_SPEED { get { return this["TPH_SPEED"]; } set { this["TPH_SPEED"] = value; } }


        [_T("TPH_AUXILIARY", typeof(int), 11842, 12049, 11998, notNull=true)]// an indicator if the tool path is auxiliary
        public object TPH_AUXILIARY { get { return this["TPH_AUXILIARY"]; } set { this["TPH_AUXILIARY"] = value; } }

        [_T("TPH_STATUS", typeof(string), 30973, 30894, 30897, notNull=true )]// ToolingStatus of the tool path
        public object TPH_STATUS { get { return this["TPH_STATUS"]; } set { this["TPH_STATUS"] = value; } }



        
        public PartToolPath_Row(DataRow dtRow)
            : base(dtRow)
        {
            
        }
        public PartToolPath_Row(DataTable dt)
            : base(dt)
        {

        }

        public override void SetDefaultValue()
        {

            // PBT_ORD starts at -1 until SetFromCAM3D copies the tool path's Id into it.
            PBT_ORD = -1;
            TPH_CODE = string.Empty;

            TPH_SAFE = 0;
            TPH_STEP = 0;
            TPH_PROCESS = PartToolPathProcess.ResetProcess;

            TPH_SEQU = 0;
            TPH_DEPTH = 0;


            // Enum defaults are stored as values whose text is the member name, so ToCam3D can
            // parse them back; for example PartPlane.XY gives the text XY and parses to
            // PartPlane.XY again.
            TPH_PLANE = PartPlane.XY;
            // The status is stored as 0; Enum.Parse accepts the numeric text "0" and yields the
            // ToolingStatus member with value 0.
            TPH_STATUS = 0;
            // Speed starts as null; ToCam3D's TryParse fails on the empty text of DBNull and so
            // reads it as 0.
            TPH_SPEED = DBNull.Value;
            TPH_AUXILIARY = 0;
            TPH_GROUP = 0;
            TPH_COMP = PartToolPathCompensationType.NoCompensation;
            TPH_GEO = DBNull.Value;
            TPH_DIAMETER = 0;

        }

        public void SetFromCAM3D(Part.Part_Base_Row partRow, Core.Cad.Cam3D.Toolings.PartToolPath partToolPath)
        {
            PCE_ID = partRow.PCE_ID;
            if (partToolPath.Path != null)
                TPH_GEO = PathSerializer.GetBytesFromPath3D(partToolPath.Path);
            else
                TPH_GEO = DBNull.Value;

            PBT_ORD = partToolPath.Id;
            TPH_DEPTH = partToolPath.Depth;
            TPH_STEP = partToolPath.Step;
            TPH_SAFE = partToolPath.Safe;
            TPH_CODE = partToolPath.Code;


            TPH_SPEED = partToolPath.Speed;
            TPH_GROUP = partToolPath.Group;
            TPH_SEQU = partToolPath.Sequence;
            TPH_PROCESS = partToolPath.Process;

            TPH_COMP = partToolPath.Compensation;
            TPH_DIAMETER = partToolPath.Diameter;
            // The column is an int, so the bool is stored as 1 or 0 and ToCam3D converts it back
            // with ToBoolean.
            TPH_AUXILIARY = partToolPath.Auxiliary ? 1:0;
            TPH_STATUS = partToolPath.Status;

            TPH_PLANE = partToolPath.Plane;
        }
        public ICam3DItem ToCam3D(params object[] args)
        {
            Core.Cad.Cam3D.Toolings.PartToolPath partToolPath = new Core.Cad.Cam3D.Toolings.PartToolPath();

            int id = PBT_ORD.ToInt32(0);

            Path3D path = null;

            // Both null and DBNull leave the path null, matching what SetFromCAM3D writes for a
            // tool path without geometry.
            if (!CompareFunctions.NullOrDbNull(TPH_GEO))
            {
                path = PathSerializer.GetPath3DFromBytes((byte[])TPH_GEO);
            }
            // Enum.Parse throws if the column holds text that is not a member name or number of
            // the enum, including the empty text of a null value; the same holds for process,
            // compensation and status below.
            PartPlane plane = (PartPlane)Enum.Parse(typeof(PartPlane), TPH_PLANE.ToString());

            int group = 0;
            // TryParse sets group to 0 when the text does not parse, such as for DBNull, so the
            // initial 0 is also the fallback.
            int.TryParse( TPH_GROUP.ToString(), out group );

            int sequence = 0;
            int.TryParse(TPH_SEQU.ToString(), out sequence);

            PartToolPathProcess process = (PartToolPathProcess)Enum.Parse(typeof(PartToolPathProcess), TPH_PROCESS.ToString());
            
            PartToolPathCompensationType compensation = (PartToolPathCompensationType)Enum.Parse(typeof(PartToolPathCompensationType), TPH_COMP.ToString()); ;
            
            double depth = 0;
            double.TryParse(TPH_DEPTH.ToString(), out depth);

            double step = 0;
            double.TryParse(TPH_STEP.ToString(), out step);

            double safe = 0;
            double.TryParse(TPH_SAFE.ToString(), out safe);

            // Unlike the numeric columns, the code is taken as text unchanged, so a DBNull value
            // becomes an empty string.
            string code = TPH_CODE.ToString();
            
            int diameter = 0;
            int.TryParse(TPH_DIAMETER.ToString(), out diameter);

            double speed = 0;
            // Speed is an int column read as a double, so a stored 120 becomes 120.0.
            double.TryParse(TPH_SPEED.ToString(), out speed);

            bool auxiliary = ((object)TPH_AUXILIARY).ToBoolean(false);

            ToolingStatus status = (ToolingStatus)Enum.Parse(typeof(ToolingStatus), TPH_STATUS.ToString());
            




            // The fields are assigned only after every column has been converted, so a parse
            // failure above throws before the new object is filled.
            partToolPath.Id = id;
            partToolPath.Plane = plane;
            partToolPath.Path = path;
            partToolPath.Group = group;
            partToolPath.Sequence = sequence;
            partToolPath.Process = process;
            partToolPath.Compensation = compensation;
            partToolPath.Depth = depth;
            partToolPath.Step = step;
            partToolPath.Safe = safe;
            partToolPath.Code = code;
            partToolPath.Diameter = diameter;
            partToolPath.Speed = speed;
            partToolPath.Auxiliary = auxiliary;
            partToolPath.Status = status;

            return partToolPath;
        }
    
        
    }
}
