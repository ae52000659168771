/******************************************************************************
 * QuavoRio.Api.Model -  QuavoRio.Api.Model/TModelObject.cs
 ******************************************************************************/
namespace QuavoRio.Api.Model;

using QuavoRio.Api.Geometry3d;

/// <summary>
/// Represents the most basic Modeling Object type. All Modeling Objects inherit from this Type.
/// </summary>
[Serializable]
public abstract partial class TModelObject:
    TObject, IModelObject
    {
  /// <summary>
  /// Represents the possible Identifier types for Modeling Objects.
  /// </summary>
public enum ModelObjectEnum
        {
            /// <summary>
            /// This type is used for all non-implemented Model Object types.
            /// </summary>
 UNKNOWN=0,
            /// <summary>
            /// This type is assigned to Beam objects.
            /// </summary>
 BEAM=1,
            /// <summary>
            /// This type is assigned to PolyBeam objects.
            /// </summary>
 POLYBEAM=2,
            /// <summary>
            /// This type is assigned to ContourPlate objects.
            /// </summary>
 CONTOURPLATE=3,
            /// <summary>
            /// This type is assigned to BooleanPart objects.
            /// </summary>
 BOOLEANPART=4,
            /// <summary>
            /// This type is assigned to Fitting objects.
            /// </summary>
 FITTING=5,
            /// <summary>
            /// This type is assigned to CutPlane objects.
            /// </summary>
 CUTPLANE=6,
            /// <summary>
            /// This type is assigned to SurfaceTreatment objects.
            /// </summary>
 SURFACE_TREATMENT=7,
            /// <summary>
            /// This type is assigned to Weld objects.
            /// </summary>
 WELD=8,
            /// <summary>
            /// This type is assigned to Assembly objects.
            /// </summary>
 ASSEMBLY=9,
            /// <summary>
            /// This type is assigned to SingleRebar objects.
            /// </summary>
 SINGLEREBAR=10,
            /// <summary>
            /// This type is assigned to RebarGroup objects.
            /// </summary>
 REBARGROUP=11,
            /// <summary>
            /// This type is assigned to RebarMesh objects.
            /// </summary>
 REBARMESH=12,
            /// <summary>
            /// This type is assigned to RebarStrand objects.
            /// </summary>
 REBARSTRAND=13,
            /// <summary>
            /// This type is assigned to ControlPlane objects.
            /// </summary>
 CONTROL_PLANE=14,
            /// <summary>
            /// This type is assigned to BoltArray objects.
            /// </summary>
 BOLT_ARRAY=15,
            /// <summary>
            /// This type is assigned to BoltCircle objects.
            /// </summary>
 BOLT_CIRCLE=16,
            /// <summary>
            /// This type is assigned to BoltXYList objects.
            /// </summary>
 BOLT_XYLIST=17,
            /// <summary>
            /// This type is assigned to LoadPoint objects.
            /// </summary>
 LOAD_POINT=18,
            /// <summary>
            /// This type is assigned to LoadLine objects.
            /// </summary>
 LOAD_LINE=19,
            /// <summary>
            /// This type is assigned to LoadArea objects.
            /// </summary>
 LOAD_AREA=20,
            /// <summary>
            /// This type is assigned to LoadUniform objects.
            /// </summary>
 LOAD_UNIFORM=21,
            /// <summary>
            /// This type is assigned to Grid objects.
            /// </summary>
 GRID=22,
            /// <summary>
            /// This type is assigned to GridPlane objects.
            /// </summary>
 GRIDPLANE=23,
            /// <summary>
            /// This type is assigned to Connection objects.
            /// </summary>
 CONNECTION=24,
            /// <summary>
            /// This type is assigned to Component objects.
            /// </summary>
 COMPONENT=25,
            /// <summary>
            /// This type is assigned to Seam objects.
            /// </summary>
 SEAM=26,
            /// <summary>
            /// This type is assigned to Detail objects.
            /// </summary>
 DETAIL=27,
            /// <summary>
            /// This type is assigned to ReferenceModel objects.
            /// </summary>
 REFERENCE_MODEL=28,
            /// <summary>
            /// This type is assigned to RebarSplice objects.
            /// </summary>
 REBAR_SPLICE=29,
            /// <summary>
            /// This type is assigned to LoadGroup objects.
            /// </summary>
 LOAD_GROUP=30,
            /// <summary>
            /// This type is assigned to Task objects.
            /// </summary>
 TASK=31,
            /// <summary>
            /// This type is assigned to TaskDependency objects.
            /// </summary>
 TASK_DEPENDENCY=32,
            /// <summary>
            /// This type is assigned to TaskWorkType objects.
            /// </summary>
 TASK_WORKTYPE=34,
            /// <summary>
            /// This type is assigned to PolygonWeld objects.
            /// </summary>
 POLYGON_WELD=35,
            /// <summary>
            /// This type is assigned to LogicalWeld objects.
            /// </summary>
 LOGICAL_WELD=36,
            /// <summary>
            /// This type is assigned to CircleRebar objects.
            /// </summary>
 CIRCLEREBAR=37,
            /// <summary>
            /// This type is assigned to HierarchicDefinition objects.
            /// </summary>
 HIERARCHIC_DEFINITION=38,
            /// <summary>
            /// This type is assigned to HierarchicObject objects.
            /// </summary>
 HIERARCHIC_OBJECT=39,
            /// <summary>
            /// This type is assigned to AnalysisGeometry objects.
            /// </summary>
 ANALYSIS_GEOMETRY=40,
            /// <summary>
            /// This type is assigned to AnalysisPart objects.
            /// </summary>
 ANALYSIS_PART=41,
            /// <summary>
            /// This type is assigned to ReferenceModelObject objects.
            /// </summary>
 REFERENCE_MODEL_OBJECT=42,
            /// <summary>
            /// This type is assigned to CustomPart objects.
            /// </summary>
 CUSTOM_PART=43,
            /// <summary>
            /// This type is assigned to CircleRebarGroup objects.
            /// </summary>
 CIRCLE_REBARGROUP=44,
            /// <summary>
            /// This type is assigned to CurvedRebarGroup objects.
            /// </summary>
 CURVED_REBARGROUP=45,
            /// <summary>
            /// This type is assigned to EdgeChamfer objects.
            /// </summary>
 EDGE_CHAMFER=46
        }


 // Constructors 

public TModelObject()
        {
        }

/// <summary>
/// Passes the native object on to TObject, which keeps it for Obj.
/// </summary>
public TModelObject(object obj):
        base(obj)
        {
    }
}
