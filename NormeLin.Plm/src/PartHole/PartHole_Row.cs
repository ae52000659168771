/*
 * Converts one hole tooling between a database row and a CAM 3D hole object, in both directions.
 * Each property reads or writes the column of the same name through the base row indexer.
 * SetDefaultValue fills a fresh row with neutral values, SetFromCAM3D copies a hole and its part's
 * PCE_ID into the columns, and ToCam3D builds a new hole from the columns, parsing each one with a
 * fallback. The columns HOL_MAT1 to HOL_MAT4 and the two matrix angle columns are shared, and
 * HOL_MAT_TYPE decides their meaning: rectangle bounds and angles for a rectangle matrix, or
 * radius, start angle, step and hole count for a circle matrix.
 */
using System;
using System.Data;
using System.Resources;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartHole {
  /// <summary>
  /// Row for one hole of a part; as a SOLVEVAN_Cam3DItem it converts back to a CAM hole through
  /// ToCam3D.
  /// </summary>
  public class PartHole_Row : Row, SOLVEVAN_Cam3DItem {

    public object  PCE_ID {
        get { return this["PCE_ID"];  } 
        set { this["PCE_ID"] = value; } 
    }

    /// <summary>
    /// Holds the CAM item Id of the hole; SetFromCAM3D and ToCam3D both reach it through the
    /// Cam3DList&lt;ICam3DItem&gt; view of the hole.
    /// </summary>
    public object  PBT_ORD {
        get { return this["PBT_ORD"];  } 
        set { this["PBT_ORD"] = value; } 
    }

    public object  HOL_PLANE {
        get { return this["HOL_PLANE"];  } 
        set { this["HOL_PLANE"] = value; } 
    }

    public object  HOL_REF {
        get { return this["HOL_REF"];  } 
        set { this["HOL_REF"] = value; } 
    }

    public object  HOL_GEO {
        get { return this["HOL_GEO"];  } 
        set { this["HOL_GEO"] = value; } 
    }

    public object  HOL_PROCESS {
        get { return this["HOL_PROCESS"];  } 
        set { this["HOL_PROCESS"] = value; } 
    }

    public object  HOL_DIAMETER {
        get { return this["HOL_DIAMETER"];  } 
        set { this["HOL_DIAMETER"] = value; } 
    }

    public object  HOL_LENGTH {
        get { return this["HOL_LENGTH"];  } 
        set { this["HOL_LENGTH"] = value; } 
    }

    public object  HOL_WIDTH {
        get { return this["HOL_WIDTH"];  } 
        set { this["HOL_WIDTH"] = value; } 
    }

    public object  HOL_ANGLE {
        get { return this["HOL_ANGLE"];  } 
        set { this["HOL_ANGLE"] = value; } 
    }

    public object  HOL_DEPTH {
        get { return this["HOL_DEPTH"];  } 
        set { this["HOL_DEPTH"] = value; } 
    }

    /// <summary>
    /// DBNull here stands for a hole whose ToolNumber is -1; ToCam3D turns DBNull back into -1.
    /// </summary>
    public object  HOL_NB_TOOL {
        get { return this["HOL_NB_TOOL"];  } 
        set { this["HOL_NB_TOOL"] = value; } 
    }

    /// <summary>
    /// HOL_SPEC1 to HOL_SPEC4 hold Parameters[0] to Parameters[3], in that order.
    /// </summary>
    public object  HOL_SPEC1 {
        get { return this["HOL_SPEC1"];  } 
        set { this["HOL_SPEC1"] = value; } 
    }

    public object  HOL_SPEC2 {
        get { return this["HOL_SPEC2"];  } 
        set { this["HOL_SPEC2"] = value; } 
    }

    public object  HOL_SPEC3 {
        get { return this["HOL_SPEC3"];  } 
        set { this["HOL_SPEC3"] = value; } 
    }

    public object  HOL_SPEC4 {
        get { return this["HOL_SPEC4"];  } 
        set { this["HOL_SPEC4"] = value; } 
    }

    public object  HOL_PTS_X0 {
        get { return this["HOL_PTS_X0"];  } 
        set { this["HOL_PTS_X0"] = value; } 
    }

    public object  HOL_PTS_Y0 {
        get { return this["HOL_PTS_Y0"];  } 
        set { this["HOL_PTS_Y0"] = value; } 
    }

    /// <summary>
    /// Stores RefPoints.DeltaZ rather than a third offset coordinate; ToCam3D writes it back to
    /// DeltaZ, not to Offset.
    /// </summary>
    public object  HOL_PTS_Z0 {
        get { return this["HOL_PTS_Z0"];  } 
        set { this["HOL_PTS_Z0"] = value; } 
    }

    /// <summary>
    /// HOL_PTS_X and HOL_PTS_Y are the point lists as text, copied as strings in both directions.
    /// </summary>
    public object  HOL_PTS_X {
        get { return this["HOL_PTS_X"];  } 
        set { this["HOL_PTS_X"] = value; } 
    }

    public object  HOL_PTS_Y {
        get { return this["HOL_PTS_Y"];  } 
        set { this["HOL_PTS_Y"] = value; } 
    }

    public object  HOL_PTS_NB {
        get { return this["HOL_PTS_NB"];  } 
        set { this["HOL_PTS_NB"] = value; } 
    }

    public object  HOL_PTS_MODE {
        get { return this["HOL_PTS_MODE"];  } 
        set { this["HOL_PTS_MODE"] = value; } 
    }

    public object  HOL_MAT_TYPE {
        get { return this["HOL_MAT_TYPE"];  } 
        set { this["HOL_MAT_TYPE"] = value; } 
    }

    public object  HOL_MAT_STATUS {
        get { return this["HOL_MAT_STATUS"];  } 
        set { this["HOL_MAT_STATUS"] = value; } 
    }

    /// <summary>
    /// XML of the matrix hole selection, or DBNull when SetSelectionToXML returned null.
    /// </summary>
    public object  HOL_MATRIX {
        get { return this["HOL_MATRIX"];  } 
        set { this["HOL_MATRIX"] = value; } 
    }

    public object  HOL_MAT_NB_SELECTED {
        get { return this["HOL_MAT_NB_SELECTED"];  } 
        set { this["HOL_MAT_NB_SELECTED"] = value; } 
    }

    public object  HOL_MAT_NB_ROW {
        get { return this["HOL_MAT_NB_ROW"];  } 
        set { this["HOL_MAT_NB_ROW"] = value; } 
    }

    public object  HOL_MAT_NB_COL {
        get { return this["HOL_MAT_NB_COL"];  } 
        set { this["HOL_MAT_NB_COL"] = value; } 
    }

    public object  HOL_MAT_MODE {
        get { return this["HOL_MAT_MODE"];  } 
        set { this["HOL_MAT_MODE"] = value; } 
    }

    /// <summary>
    /// Meaning depends on HOL_MAT_TYPE: LeftX for a rectangle matrix, Radius for a circle matrix;
    /// HOL_MAT2 to HOL_MAT4 follow the same pattern.
    /// </summary>
    public object  HOL_MAT1 {
        get { return this["HOL_MAT1"];  } 
        set { this["HOL_MAT1"] = value; } 
    }

    public object  HOL_MAT2 {
        get { return this["HOL_MAT2"];  } 
        set { this["HOL_MAT2"] = value; } 
    }

    public object  HOL_MAT3 {
        get { return this["HOL_MAT3"];  } 
        set { this["HOL_MAT3"] = value; } 
    }

    public object  HOL_MAT4 {
        get { return this["HOL_MAT4"];  } 
        set { this["HOL_MAT4"] = value; } 
    }

    /// <summary>
    /// Set for rectangle matrices only; circle rows store DBNull, which ToCam3D reads back as 0.0.
    /// </summary>
    public object  HOL_MAT_ANGLE_X {
        get { return this["HOL_MAT_ANGLE_X"];  } 
        set { this["HOL_MAT_ANGLE_X"] = value; } 
    }

    public object  HOL_MAT_ANGLE_Y {
        get { return this["HOL_MAT_ANGLE_Y"];  } 
        set { this["HOL_MAT_ANGLE_Y"] = value; } 
    }

    public object  HOL_STATUS {
        get { return this["HOL_STATUS"];  } 
        set { this["HOL_STATUS"] = value; } 
    }

    public object  HOL_COD {
        get { return this["HOL_COD"];  } 
        set { this["HOL_COD"] = value; } 
    }

    public object  HOL_TYPE {
        get { return this["HOL_TYPE"];  } 
        set { this["HOL_TYPE"] = value; } 
    }

    public object  HOL_QUALITY {
        get { return this["HOL_QUALITY"];  } 
        set { this["HOL_QUALITY"] = value; } 
    }

    public object  HOL_SLOPPED_ALPHA {
        get { return this["HOL_SLOPPED_ALPHA"];  } 
        set { this["HOL_SLOPPED_ALPHA"] = value; } 
    }

    public object  HOL_SLOPPED_BETA {
        get { return this["HOL_SLOPPED_BETA"];  } 
        set { this["HOL_SLOPPED_BETA"] = value; } 
    }

    public PartHole_Row(DataRow dtRow) : base(dtRow){ }
    public PartHole_Row(DataTable dt) : base(dt){ }
    /// <summary>
    /// Every enum column gets the member with value 0 so that a default row survives the Enum.Parse
    /// calls in ToCam3D.
    /// </summary>
    public override void SetDefaultValue() {
      // Until SetFromCAM3D copies an item Id, a default row yields a hole whose Id is the result
      // of ToInt32 on -1.
      this.PBT_ORD = -1;
      this.HOL_PLANE = (PartPlane) 0;
      this.HOL_REF = (PartHoleReference) 0;
      this.HOL_GEO = (PartHoleGeometry) 0;
      this.HOL_PROCESS = (PartHoleProcess) 0;
      this.HOL_DIAMETER = (object)0;
      this.HOL_LENGTH = (object)0;
      this.HOL_WIDTH = (object)0;
      this.HOL_ANGLE = (object)0;
      this.HOL_DEPTH = (object)0;
      // DBNull matches the no-tool case, so ToCam3D gives ToolNumber -1 for a default row.
      this.HOL_NB_TOOL = (object) DBNull.Value;
      this.HOL_SPEC1 = (object)0;
      this.HOL_SPEC2 = (object)0;
      this.HOL_SPEC3 = (object)0;
      this.HOL_SPEC4 = (object)0;
      this.HOL_PTS_X0 = (object)0;
      this.HOL_PTS_Y0 = (object)0;
      this.HOL_PTS_Z0 = (object)0;
      this.HOL_PTS_X = (object)string.Empty;
      this.HOL_PTS_Y = (object)string.Empty;
      this.HOL_PTS_NB = 1;
      this.HOL_PTS_MODE = (PartHoleMode) 0;
      this.HOL_MAT_TYPE = (PartHoleMatrixType) 0;
      this.HOL_MAT_STATUS = (PartHoleMatrixSelectionStatus) 0;
      // With DBNull here, ToCam3D passes null to GetSelectionFromXML.
      this.HOL_MATRIX = (object) DBNull.Value;
      // Counts start at 1, the same fallbacks ToCam3D uses when these columns are null or DBNull.
      this.HOL_MAT_NB_SELECTED = 1;
      this.HOL_MAT_NB_ROW = 1;
      this.HOL_MAT_NB_COL = 1;
      this.HOL_MAT_MODE = (PartHoleMode) 0;
      this.HOL_MAT1 = (object)0;
      this.HOL_MAT2 = (object)0;
      this.HOL_MAT3 = (object)0;
      this.HOL_MAT4 = (object)0;
      this.HOL_MAT_ANGLE_X = (object)0;
      this.HOL_MAT_ANGLE_Y = (object)0;
      this.HOL_STATUS = (ToolingStatus) 0;
      this.HOL_COD = (object)string.Empty;
      // HOL_TYPE and HOL_QUALITY get a plain integer 0; its ToString is "0", which Enum.Parse in
      // ToCam3D accepts as a numeric value.
      this.HOL_TYPE = (object) 0;      
      this.HOL_QUALITY = (object)0;
      this.HOL_SLOPPED_ALPHA = (object)0;
      this.HOL_SLOPPED_BETA = (object)0;
    }
    /// <summary>
    /// Copies every hole field into the columns; partHole.Matrix and partHole.ToolCode are
    /// dereferenced without checks, so both must be non-null.
    /// </summary>
    public void SetFromCAM3D(Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartHole partHole) {
      this.PCE_ID = partRow.PCE_ID;
      this.HOL_ANGLE = partHole.Angle;
      this.HOL_DEPTH =partHole.Depth;
      this.HOL_DIAMETER = partHole.Diameter;
      this.HOL_GEO = partHole.Geometry;
      this.HOL_LENGTH = partHole.Length;
      // -1 is stored as DBNull, so for example ToolNumber 3 is stored as 3 while -1 leaves the
      // column empty.
      this.HOL_NB_TOOL = partHole.ToolNumber != -1 ? (object) partHole.ToolNumber : DBNull.Value;
      this.HOL_PLANE = partHole.RefPoints.Plane;
      this.HOL_PROCESS = partHole.Process;
      this.HOL_REF = partHole.RefPoints.Reference;
      this.HOL_WIDTH = partHole.Width;
      this.PBT_ORD = ((Cam3DList<ICam3DItem>) partHole).Id;
      
      // Parameters must have at least four entries; any beyond the fourth are not stored.
      this.HOL_SPEC1 = (object) partHole.Parameters[0];
      this.HOL_SPEC2 = (object) partHole.Parameters[1];
      this.HOL_SPEC3 = (object) partHole.Parameters[2];
      this.HOL_SPEC4 = (object) partHole.Parameters[3];

      this.HOL_PTS_NB = (object) partHole.RefPoints.NbPoints;
      this.HOL_PTS_X0 = (object) partHole.RefPoints.OffsetX0;
      this.HOL_PTS_Y0 = (object) partHole.RefPoints.OffsetY0;
      // HOL_PTS_Z0 receives DeltaZ, not a Z offset; the comment in ToCam3D shows how the two
      // offset columns are read back.
      this.HOL_PTS_Z0 = (object) partHole.RefPoints.DeltaZ;
      this.HOL_PTS_X = (object) partHole.RefPoints.PointListX;
      this.HOL_PTS_Y = (object) partHole.RefPoints.PointListY;
      this.HOL_PTS_MODE = (object) partHole.RefPoints.Mode;

      // The selection is serialized before the counts so that HOL_MATRIX and HOL_MAT_NB_SELECTED
      // describe the same matrix state.
      var selectionXML = (partHole.Matrix.SetSelectionToXML());
      this.HOL_MATRIX = selectionXML == null ? DBNull.Value : (object) selectionXML;
      this.HOL_MAT_STATUS = partHole.Matrix.SelectionStatus;
      this.HOL_MAT_NB_SELECTED = partHole.Matrix.NbSelectedHoles;
      this.HOL_MAT_NB_ROW = partHole.Matrix.NbRows;
      this.HOL_MAT_NB_COL = partHole.Matrix.NbCols;
      var matrixType = partHole.Matrix.Type;
      
      this.HOL_MAT_TYPE = partHole.Matrix.Type;

      // For a type other than rectangle or circle neither branch runs, and HOL_MAT_MODE through
      // HOL_MAT_ANGLE_Y keep the values they already held.
      if (matrixType == PartHoleMatrixType.Rectangle) {
        var rect = (PartHoleRectangleMatrix) partHole.Matrix;
        this.HOL_MAT_MODE = rect.Mode;
        this.HOL_MAT1 = rect.LeftX;
        this.HOL_MAT2 = rect.RightX;
        this.HOL_MAT3 = rect.BottomY;
        this.HOL_MAT4 = rect.TopY;
        this.HOL_MAT_ANGLE_X = rect.AngleX;
        this.HOL_MAT_ANGLE_Y = rect.AngleY;
      } else if (matrixType == PartHoleMatrixType.Circle) {
        var circle = (PartHoleCircleMatrix) partHole.Matrix;
        // A circle matrix has no mode, so 0 is stored to keep the column parseable by Enum.Parse
        // in ToCam3D.
        this.HOL_MAT_MODE = (PartHoleMode)0;
        this.HOL_MAT1 = circle.Radius;
        this.HOL_MAT2 = circle.StartAngle;
        this.HOL_MAT3 = circle.Step;
        // The hole count travels in HOL_MAT4 and comes back through the same double parse as the
        // other HOL_MAT values.
        this.HOL_MAT4 = circle.NbHoles;
        this.HOL_MAT_ANGLE_X = DBNull.Value;
        this.HOL_MAT_ANGLE_Y = DBNull.Value;
      }
      
      // Status is read through the PartTooling view of the hole, matching the write in ToCam3D.
      this.HOL_STATUS = ((PartTooling) partHole).Status;
      // string.Clone returns the same instance, so this stores the code string itself; a null
      // ToolCode throws here.
      this.HOL_COD = (string) partHole.ToolCode.Clone();
      this.HOL_TYPE = partHole.Type;
      this.HOL_QUALITY = partHole.Quality;
      this.HOL_SLOPPED_ALPHA = (object) partHole.SlopedAngleStart;
      this.HOL_SLOPPED_BETA = (object) partHole.SlopedAngle;
    }
    /// <summary>
    /// Builds a new hole from the columns. Numeric columns fall back to a default when null or
    /// DBNull; when the text does not parse, TryParse sets the result to 0 instead, so a failed
    /// count gives 0, not 1, and a failed tool number gives 0, not -1. Both directions use the
    /// current culture through ToString and TryParse. Enum columns go straight to Enum.Parse, so
    /// null throws NullReferenceException and DBNull, whose text is empty, throws
    /// ArgumentException.
    /// </summary>
    public ICam3DItem ToCam3D(params object[] args) {
      var hole = new ValvoNia.Cad.Cam3D.Toolings.PartHole();
      
      var id = this.PBT_ORD.ToInt32();
      ((Cam3DList<ICam3DItem>) hole).Id = id; 
      
      // Enum.Parse accepts either the member name or a numeric string, so both enum values and
      // plain integers stored in a column parse.
      var plane = (PartPlane) Enum.Parse(typeof(PartPlane), HOL_PLANE.ToString());
      var reference = (PartHoleReference) Enum.Parse(typeof(PartHoleReference), HOL_REF.ToString());
      var diameter = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_DIAMETER)) {
        double.TryParse(HOL_DIAMETER.ToString(), out diameter);
      }

      var length = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_LENGTH)) {
        double.TryParse(HOL_LENGTH.ToString(), out length);
      }

      var width = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_WIDTH)) {
        double.TryParse(HOL_WIDTH.ToString(), out width);
      }

      var angle = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_ANGLE)) {
        double.TryParse(HOL_ANGLE.ToString(), out angle);
      }

      var depth = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_DEPTH)) {
        double.TryParse(HOL_DEPTH.ToString(), out depth);
      }

      // -1 is the value SetFromCAM3D maps to DBNull, so an empty column round-trips to the same
      // tool number.
      var toolnum = -1;
      if (!CompareFunctions.NullOrDbNull(HOL_NB_TOOL)) {
        int.TryParse(HOL_NB_TOOL.ToString(), out toolnum);
      }

      var geo = (PartHoleGeometry) Enum.Parse(typeof(PartHoleGeometry), HOL_GEO.ToString());
      var proc = (PartHoleProcess) Enum.Parse(typeof(PartHoleProcess), HOL_PROCESS.ToString());

      var spec1 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_SPEC1)) {
        double.TryParse(HOL_SPEC1.ToString(), out spec1);
      }

      var spec2 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_SPEC2)) {
        double.TryParse(HOL_SPEC2.ToString(), out spec2);
      }

      var spec3 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_SPEC3)) {
        double.TryParse(HOL_SPEC3.ToString(), out spec3);
      }

      var spec4 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_SPEC4)) {
        double.TryParse(HOL_SPEC4.ToString(), out spec4);
      }

      var ptsX0 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_PTS_X0)) {
        double.TryParse(HOL_PTS_X0.ToString(), out ptsX0);
      }

      var ptsY0 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_PTS_Y0)) {
        double.TryParse(HOL_PTS_Y0.ToString(), out ptsY0);
      }

      var ptsZ0 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_PTS_Z0)) {
        double.TryParse(HOL_PTS_Z0.ToString(), out ptsZ0);
      }

      var ptsX = String.Empty;
      if (!CompareFunctions.NullOrDbNull(HOL_PTS_X)) {
        ptsX = HOL_PTS_X.ToString();
      }

      var ptsY = String.Empty;
      if (!CompareFunctions.NullOrDbNull(HOL_PTS_Y)) {
        ptsY = HOL_PTS_Y.ToString();
      }

      var mode = (PartHoleMode) Enum.Parse(typeof(PartHoleMode), HOL_PTS_MODE.ToString());
      var matType = (PartHoleMatrixType) Enum.Parse(typeof(PartHoleMatrixType), HOL_MAT_TYPE.ToString());
      var matStatus = (PartHoleMatrixSelectionStatus) Enum.Parse(typeof(PartHoleMatrixSelectionStatus), HOL_MAT_STATUS.ToString());
      // Left as null for an empty column; the value is passed as is to GetSelectionFromXML.
      object xmlDatas = null;
      if (!CompareFunctions.NullOrDbNull(HOL_MATRIX)) {
        xmlDatas = HOL_MATRIX;
      }

      var nbSelected = 1;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT_NB_SELECTED)) {
        int.TryParse(HOL_MAT_NB_SELECTED.ToString(), out nbSelected);
      }

      var nbRow = 1;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT_NB_ROW)) {
        int.TryParse(HOL_MAT_NB_ROW.ToString(), out nbRow);
      }

      var nbCol = 1;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT_NB_COL)) {
        int.TryParse(HOL_MAT_NB_COL.ToString(), out nbCol);
      }

      // Parsed for every matrix type, but only the rectangle branch uses it.
      var modeMatrix = (PartHoleMode) Enum.Parse(typeof(PartHoleMode), HOL_MAT_MODE.ToString());
      var mat1 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT1)) {
        double.TryParse(HOL_MAT1.ToString(), out mat1);
      }

      var mat2 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT2)) {
        double.TryParse(HOL_MAT2.ToString(), out mat2);
      }

      var mat3 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT3)) {
        double.TryParse(HOL_MAT3.ToString(), out mat3);
      }

      var mat4 = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT4)) {
        double.TryParse(HOL_MAT4.ToString(), out mat4);
      }

      // For a circle row these columns hold DBNull, so the angles end up at 0.0 and are not used
      // by the circle matrix.
      var matAngleX = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT_ANGLE_X)) {
        double.TryParse(HOL_MAT_ANGLE_X.ToString(), out matAngleX);
      }

      var matAngleY = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_MAT_ANGLE_Y)) {
        double.TryParse(HOL_MAT_ANGLE_Y.ToString(), out matAngleY);
      }

      var status = (ToolingStatus) Enum.Parse(typeof(ToolingStatus), HOL_STATUS.ToString());
      var tooCode = String.Empty;
      if (!CompareFunctions.NullOrDbNull(HOL_COD)) {
        tooCode = HOL_COD.ToString();
      }

      // HOL_TYPE and HOL_QUALITY hold the text "0" on a default row, which parses to the member
      // with value 0.
      var type = (PartHoleType) Enum.Parse(typeof(PartHoleType), HOL_TYPE.ToString());
      var qulality = (PartHoleQuality) Enum.Parse(typeof(PartHoleQuality), HOL_QUALITY.ToString());

      var slopedAlpha = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_SLOPPED_ALPHA)) {
        double.TryParse(HOL_SLOPPED_ALPHA.ToString(), out slopedAlpha);
      }

      var slopedBeta = 0.0;
      if (!CompareFunctions.NullOrDbNull(HOL_SLOPPED_BETA)) {
        double.TryParse(HOL_SLOPPED_BETA.ToString(), out slopedBeta);
      }

      hole.Diameter = diameter;
      hole.Angle = angle;
      hole.Width = width;
      hole.Depth = depth;
      hole.ToolNumber = toolnum;
      hole.Length = length;
      hole.RefPoints.Plane = plane;
      hole.RefPoints.Reference = reference;
      // The offset is rebuilt from HOL_PTS_X0 and HOL_PTS_Y0 as OffsetX0 and OffsetY0 read it:
      // Y0 is the offset's Y on a web plane and its Z on a flange plane.
      hole.RefPoints.Offset = (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
        ? new Point3D(ptsX0, 0.0, ptsY0) : new Point3D(ptsX0, ptsY0, 0.0);
      // HOL_PTS_Z0 goes to DeltaZ, the field SetFromCAM3D read it from.
      hole.RefPoints.DeltaZ = ptsZ0;
      hole.RefPoints.PointListX = ptsX;
      hole.RefPoints.PointListY = ptsY;
      hole.RefPoints.Mode = mode;

      hole.Geometry = geo;
      hole.Process = proc;

      // Stays null for a type other than rectangle or circle, and then no matrix is assigned to
      // the hole.
      PartHoleMatrix matrix = null;
      if (matType == PartHoleMatrixType.Rectangle) {
        // Row and column counts go to the constructor, and the four bounds map back as HOL_MAT1
        // LeftX, HOL_MAT2 RightX, HOL_MAT3 BottomY, HOL_MAT4 TopY.
        matrix = new PartHoleRectangleMatrix(nbRow, nbCol) {
            Mode = modeMatrix,
            LeftX = mat1,
            RightX = mat2,
            BottomY = mat3,
            TopY = mat4,
            AngleX = matAngleX,
            AngleY = matAngleY
        };
      } else if (matType == PartHoleMatrixType.Circle) {
        // Reverses the circle mapping of SetFromCAM3D: HOL_MAT1 Radius, HOL_MAT2 StartAngle,
        // HOL_MAT3 Step, HOL_MAT4 NbHoles.
        matrix = new PartHoleCircleMatrix {
            Radius = mat1,
            StartAngle = mat2,
            Step = mat3,
            NbHoles = mat4
        };
      }

      if (matrix != null) {
        // SelectionStatus is set before the XML selection is loaded, and NbSelectedHoles after it,
        // so the stored count is the value that remains even if the load changes it.
        matrix.SelectionStatus = matStatus;
        matrix.GetSelectionFromXML(xmlDatas);
        matrix.NbSelectedHoles = nbSelected;
        hole.Matrix = matrix;
      }
      
      // Rebuilt as a four-entry array in the order SetFromCAM3D read Parameters[0] to
      // Parameters[3].
      hole.Parameters = new[] { spec1, spec2, spec3, spec4 };
      hole.SlopedAngleStart = slopedAlpha;
      hole.SlopedAngle = slopedBeta;
      ((PartTooling) hole).Status = status;
      hole.ToolCode = tooCode;
      hole.Type = type;
      hole.Quality = qulality;

      // Returned as ICam3DItem, so callers cast it to PartHole to reach the hole members.
      return hole;
    }  
  }
}
