/*
 * Maps one chamfer record of the PART_CHAMFER table to and from the CAM3D tooling PartChamfer
 * object. SetFromCAM3D copies the owning part's id and every chamfer field into the row's columns,
 * and ToCam3D reads the columns back into a new PartChamfer, converting numbers, booleans and
 * enums on the way. The list of curve ids is stored in the single CHF_CURVES column as a
 * dash-separated string, built by CurvesListToString and parsed back by StringListConverter.
 * SetDefaultValue gives a fresh row -1 for the order, contour and leadcut ids, zero for every
 * measure and enum defaults for the coded columns.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NormeLin.Plm.Part;


namespace NormeLin.Plm.PartChamfer
{
    /// <summary>
    /// Each property reads and writes the underlying row by column name, so every value is an
    /// untyped object; typed conversion happens only in ToCam3D, and the column names must match
    /// those declared in PartChamfer_Table.SetDescription.
    /// </summary>
    public class PartChamfer_Row : Row, SOLVEVAN_Cam3DItem
    {
        /// <summary>
        /// Part's id
        /// </summary>
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        /// <summary>
        /// Holds the chamfer's own Id from the CAM3D object and is the column declared as the table
        /// key; PCE_ID links the chamfer to its part.
        /// </summary>
        public object PBT_ORD
        {
            get { return this["PBT_ORD"]; }
            set { this["PBT_ORD"] = value; }
        }
        public object CHF_CONTOUR
        {
            get { return this["CHF_CONTOUR"]; }
            set { this["CHF_CONTOUR"] = value; }
        }
        public object CHF_CURVES
        {
            get { return this["CHF_CURVES"]; }
            set { this["CHF_CURVES"] = value; }
        }
        public object CHF_TYPE
        {
            get { return this["CHF_TYPE"]; }
            set { this["CHF_TYPE"] = value; }
        }
        public object CHF_SIDE
        {
            get { return this["CHF_SIDE"]; }
            set { this["CHF_SIDE"] = value; }
        }
        public object CHF_ANGLE
        {
            get { return this["CHF_ANGLE"]; }
            set { this["CHF_ANGLE"] = value; }
        }
        public object CHF_ANGLE2
        {
            get { return this["CHF_ANGLE2"]; }
            set { this["CHF_ANGLE2"] = value; }
        }
        public object CHF_HEEL_HEIGHT
        {
            get { return this["CHF_HEEL_HEIGHT"]; }
            set { this["CHF_HEEL_HEIGHT"] = value; }
        }
        public object CHF_HEEL_POS
        {
            get { return this["CHF_HEEL_POS"]; }
            set { this["CHF_HEEL_POS"] = value; }
        }
        public object CHF_HEEL_WIDTH
        {
            get { return this["CHF_HEEL_WIDTH"]; }
            set { this["CHF_HEEL_WIDTH"] = value; }
        }
        public object CHF_RADIUS
        {
            get { return this["CHF_RADIUS"]; }
            set { this["CHF_RADIUS"] = value; }
        }
        public object CHF_STATUS
        {
            get { return this["CHF_STATUS"]; }
            set { this["CHF_STATUS"] = value; }
        }
        public object CHF_PROCESS
        {
            get { return this["CHF_PROCESS"]; }
            set { this["CHF_PROCESS"] = value; }
        }
        public object CHF_LEADCUT
        {
            get { return this["CHF_LEADCUT"]; }
            set { this["CHF_LEADCUT"] = value; }
        }
        public object CHF_EDGE
        {
            get { return this["CHF_EDGE"]; }
            set { this["CHF_EDGE"] = value; }
        }

        public object CHF_REDUC_ANGLE1
        {
            get { return this["CHF_REDUC_ANGLE1"]; }
            set { this["CHF_REDUC_ANGLE1"] = value; }
        }

        public object CHF_REDUC_HEIGHT1
        {
            get { return this["CHF_REDUC_HEIGHT1"]; }
            set { this["CHF_REDUC_HEIGHT1"] = value; }
        }

        public object CHF_REDUC_ANGLE2
        {
            get { return this["CHF_REDUC_ANGLE2"]; }
            set { this["CHF_REDUC_ANGLE2"] = value; }
        }

        public object CHF_REDUC_HEIGHT2
        {
            get { return this["CHF_REDUC_HEIGHT2"]; }
            set { this["CHF_REDUC_HEIGHT2"] = value; }
        }

        public PartChamfer_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public PartChamfer_Row(DataTable dt) : base(dt)
        {
        }

        // Affectation of default value to default row
        public override void SetDefaultValue()
        { 
            // -1 stands for no order and no linked contour or leadcut; ToCam3D passes the same -1
            // to ToInt32 when reading CHF_CONTOUR and CHF_LEADCUT back.
            PBT_ORD = -1;
            CHF_CONTOUR = -1;
            CHF_LEADCUT = -1;
            // Enum columns receive enum values here and in SetFromCAM3D; ToCam3D turns them back
            // with ToString and Enum.Parse, which accepts both the enum name and a numeric string
            // such as "2".
            CHF_TYPE = default(ValvoNia.Cad.Cam3D.PartChamferType);
            CHF_SIDE = default(ValvoNia.Cad.Cam3D.PartChamferSide);
            CHF_ANGLE = 0;
            CHF_ANGLE2 = 0;
            CHF_HEEL_HEIGHT = 0;
            CHF_HEEL_POS = 0;
            CHF_HEEL_WIDTH = 0;
            CHF_RADIUS = 0;
            CHF_STATUS = default(ValvoNia.Cad.Cam3D.ToolingStatus);
            CHF_EDGE = false;
            CHF_PROCESS = default(ValvoNia.Cad.Cam3D.PartContourProcess);
            // An empty string means no curves, and StringListConverter turns it back into an empty
            // list rather than null.
            CHF_CURVES = string.Empty;
            CHF_REDUC_ANGLE1 = 0;
            CHF_REDUC_HEIGHT1 = 0;
            CHF_REDUC_ANGLE2 = 0;
            CHF_REDUC_HEIGHT2 = 0;
        }

        /// <summary>
        /// Mise à jour à partir d'un Cam3DPartChamfer envoyé par le service CAM3D
        /// </summary>
        public void SetFromCAM3D(Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartChamfer partChamfer)
        {
	        // The part id comes from the owning part row, not from the chamfer, so the same
	        // PartChamfer can be stored under different parts.
	        PCE_ID = partRow.PCE_ID;
	        PBT_ORD = partChamfer.Id;
            CHF_TYPE = partChamfer.Type;
            CHF_SIDE = partChamfer.Side;
            CHF_ANGLE = partChamfer.Angle;
            CHF_ANGLE2 = partChamfer.Angle2;
            CHF_HEEL_HEIGHT = partChamfer.HeelHeight;
            CHF_HEEL_POS = partChamfer.HeelPosition;
            CHF_HEEL_WIDTH = partChamfer.HeelWidth;
            CHF_RADIUS = partChamfer.Radius;
            CHF_STATUS = partChamfer.Status;
            CHF_CONTOUR = partChamfer.ContourId;
            CHF_LEADCUT = partChamfer.LeadcutId;
            // The curve id list is flattened to text, for example [12, 7, 30] becomes "12-7-30".
            CHF_CURVES = CurvesListToString(partChamfer.CurvesId);
            CHF_PROCESS = partChamfer.Process;
            CHF_EDGE = partChamfer.Edge;
            CHF_REDUC_ANGLE1 = partChamfer.ReducAngle1;
            CHF_REDUC_HEIGHT1 = partChamfer.ReducHeight1;
            CHF_REDUC_ANGLE2 = partChamfer.ReducAngle2;
            CHF_REDUC_HEIGHT2 = partChamfer.ReducHeight2;
            
        }

        /// <summary>
        /// Build contours string from a list of edges id.
        /// Ensure the length is not too big <1000 Char
        /// </summary>
        /// <returns>a list of edge string</returns>
        string CurvesListToString (List<int> listEdges)
        {
	        // A null or empty list gives an empty string, the same value SetDefaultValue stores.
	        if (listEdges != null && listEdges.Count > 0)
	        {
		        var edgeList = string.Empty;
		        for (int i = 0; i < listEdges.Count; i++)
		        {
			        // The length is checked before each append, so once the text reaches 1000
			        // characters the remaining ids are not written; the result can pass 1000 by at
			        // most one id and its dash.
			        if (edgeList.Length < 1000)
				        edgeList += listEdges[i] + "-";
		        }

		        // Drops the dash left after the last appended id; edgeList is never empty here
		        // because the first id is always appended while the length is still 0.
		        if (edgeList.Substring(edgeList.Length - 1, 1) == "-") edgeList = edgeList.Substring(0, edgeList.Length - 1);
                
		        return edgeList;
	        }

	        return string.Empty;
        }

        /// <summary>
        /// Convert Jalvavel row into Cam3d item
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {
            // A new PartChamfer is built each call; all column values are converted first and
            // assigned afterwards, so a conversion failure throws before any property is set.
            var pce = new ValvoNia.Cad.Cam3D.Toolings.PartChamfer();

            // Mise à jour des données
            var partTooId = PBT_ORD.ToInt32();
            // Contour and leadcut use -1 as in SetDefaultValue, while PBT_ORD is converted without
            // that extra value.
            var partContourId = CHF_CONTOUR.ToInt32(-1);
            var leadcutId = CHF_LEADCUT.ToInt32(-1);
            // Reverses CurvesListToString, for example "12-7-30" gives [12, 7, 30].
            var contourId = StringListConverter(CHF_CURVES.ToString());
            // Enum.Parse throws if the text is a name the enum does not define; a numeric string
            // is accepted even when no member has that value.
            var type = (ValvoNia.Cad.Cam3D.PartChamferType)Enum.Parse(typeof(ValvoNia.Cad.Cam3D.PartChamferType), CHF_TYPE.ToString());
            var side = (ValvoNia.Cad.Cam3D.PartChamferSide)Enum.Parse(typeof(ValvoNia.Cad.Cam3D.PartChamferSide), CHF_SIDE.ToString());
            var angle = CHF_ANGLE.ToDouble();
            var angle2 = CHF_ANGLE2.ToDouble();
            var heelHeight = CHF_HEEL_HEIGHT.ToDouble();
            var heelPos = CHF_HEEL_POS.ToDouble();
            var heelWidth = CHF_HEEL_WIDTH.ToDouble();
            var radius = CHF_RADIUS.ToDouble();
            var reducAngle1 = CHF_REDUC_ANGLE1.ToDouble();
            var reducHeight1 = CHF_REDUC_HEIGHT1.ToDouble();
            var reducAngle2 = CHF_REDUC_ANGLE2.ToDouble();
            var reducHeight2 = CHF_REDUC_HEIGHT2.ToDouble();
            var status = (ValvoNia.Cad.Cam3D.ToolingStatus)Enum.Parse(typeof(ValvoNia.Cad.Cam3D.ToolingStatus), CHF_STATUS.ToString());
            var process = (ValvoNia.Cad.Cam3D.PartContourProcess)Enum.Parse(typeof(ValvoNia.Cad.Cam3D.PartContourProcess), CHF_PROCESS.ToString());
            // CHF_EDGE is the only Boolean column and defaults to false.
            var edge = CHF_EDGE.ToBoolean();
            
            pce.Id = partTooId;
            pce.Type = type;
            pce.Side = side;
            pce.Angle = angle;
            pce.Angle2 = angle2;
            pce.HeelHeight = heelHeight;
            pce.HeelPosition = heelPos;
            pce.HeelWidth = heelWidth;
            pce.Radius = radius;
            pce.Status = status;
            pce.ContourId = partContourId;
            pce.LeadcutId = leadcutId;
            pce.CurvesId = contourId;
            pce.Process = process;
            pce.Edge = edge;
            pce.ReducAngle1 = reducAngle1;
            pce.ReducHeight1 = reducHeight1;
            pce.ReducAngle2 = reducAngle2;
            pce.ReducHeight2 = reducHeight2;
            return pce;
        }
        
        /// <summary>
        /// Build list of ints from a string containing the contours list id.
        /// </summary>
        List<int> StringListConverter(string myList)
        {
	        // The result is always a list and never null; an empty string skips the split and
	        // returns it empty.
	        var curvesId = new List<int>();
	        if (myList.Length > 0)
	        {
		        // Pieces that do not parse as integers are skipped, for example "5--6" splits into
		        // "5", "" and "6" and yields [5, 6].
		        string[] split = myList.Split(new Char[] { '-' });
		        int intTp;
		        if (split.Length > 0)
		        {
			        for (int i = 0; i < split.Length; i++)
			        {
				        intTp = -1;
				        if (int.TryParse(split[i], out intTp)) curvesId.Add(intTp);
			        }
		        }
	        }

	        return curvesId;
        }
    } // End class PartChamfer_Row
}
