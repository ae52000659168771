/*
 * Declares serializable data holders for the model API: control and cut planes, deforming data,
 * details, edge chamfers, fittings and grids, plus an event holder for clash checks. Apart from
 * Obj, each property is a virtual get/set pair over a private field with no validation. Values
 * therefore read back exactly as written, and unset fields keep the C# defaults of null, 0 or
 * false. Most classes take an object in a constructor and forward it to their base class, while
 * TDeformingData and TEvents have no base class and keep that object themselves. No member here
 * calls another, so properties may be set in any order.
 */
using System;

namespace QuavoRio.Api.Model {

    /// <summary>
    /// Because of the Serializable attribute the whole field graph is serialized at runtime, so the
    /// IPlane object stored in plane must itself be of a serializable type or serializing the
    /// control plane fails.
    /// </summary>
    [Serializable]
    public class TControlPlane : TModelObject, IControlPlane
    {


    private bool isMagnetic;

    

    private string name;

    

    private IPlane plane;


    /// <summary>
    /// IsMagnetic is false until set, and the setter only stores the flag without triggering
    /// anything else.
    /// </summary>
    public virtual bool IsMagnetic {

        get {

    return isMagnetic;
        }

        set {
            isMagnetic = value;
        }
    }


    public virtual string Name {

        get {

    return name;
        }

        set {
            name = value;
        }
    }


    public virtual IPlane Plane {

        get {

    return plane;
        }

        set {
            plane = value;
        }
    }


    /// <summary>
    /// Leaves every field at its default, with name and plane null and isMagnetic false.
    /// </summary>
    public TControlPlane() {
    }

    
    public TControlPlane(IPlane P, bool IsMagnetic) {
    }

    
    /// <summary>
    /// Passes obj to the TModelObject constructor; none of this class's own fields are set from it.
    /// </summary>
    public TControlPlane(object obj) :                base(obj) {
    }
    }

    /// <summary>
    /// Like TFitting and TEdgeChamfer, this derives from TBoolean; its only state of its own is the
    /// plane field.
    /// </summary>
    [Serializable]
    public class TCutPlane : TBoolean, ICutPlane
    {


    private IPlane plane;


    public virtual IPlane Plane {

        get {

    return plane;
        }

        set {
            plane = value;
        }
    }


    public TCutPlane() {
    }

    
    /// <summary>
    /// Passes obj to the TBoolean constructor and leaves plane null.
    /// </summary>
    public TCutPlane(object obj) :                base(obj) {
    }
    }

    [Serializable]
    public class TDeformingData : IDeformingData, ITekla {

    /// <summary>
    /// Holds the object given to the one-argument constructor; nothing else in the class writes it,
    /// so Obj returns whatever was passed in, possibly null.
    /// </summary>
    protected object obj;

    

    /// <summary>
    /// angle and angle2 are independent stored values, and setting one never changes the other.
    /// </summary>
    private double angle;

    

    private double angle2;

    

    private double cambering;

    

    private double shortening;

    public object Obj {
      get {
        return obj;
      }
    }


    public virtual double Angle {

        get {

    return angle;
        }

        set {
            angle = value;
        }
    }


    public virtual double Angle2 {

        get {

    return angle2;
        }

        set {
            angle2 = value;
        }
    }


    public virtual double Cambering {

        get {

    return cambering;
        }

        set {
            cambering = value;
        }
    }


    public virtual double Shortening {

        get {

    return shortening;
        }

        set {
            shortening = value;
        }
    }

    /// <summary>
    /// Sets obj to null explicitly, the same value the field would hold by default, so Obj returns
    /// null for instances made this way.
    /// </summary>
    public TDeformingData() {
      obj = null;
    }

    /// <summary>
    /// Stores the reference as given without a null check; the four numeric values still start at
    /// 0.
    /// </summary>
    public TDeformingData(object obj) {
      this.obj = obj;
    }
    }

    [Serializable]
    public partial class TDetail : TBaseComponent, IDetail
    {


    /// <summary>
    /// Enum-typed fields such as autoDirectionType and positionType start at whichever enum member
    /// has the value 0.
    /// </summary>
    private AutoDirectionTypeEnum autoDirectionType;

    

    private int detailClass;

    

    private string code;

    

    private PositionTypeEnum positionType;

    

    private QuavoRio.Api.Geometry3d.IVector upVector;


    public virtual AutoDirectionTypeEnum AutoDirectionType {

        get {

    return autoDirectionType;
        }

        set {
            autoDirectionType = value;
        }
    }


    /// <summary>
    /// Class is backed by detailClass rather than a field of the same name; it is a plain int that
    /// defaults to 0.
    /// </summary>
    public virtual int Class {

        get {

    return detailClass;
        }

        set {
            detailClass = value;
        }
    }


    public virtual string Code {

        get {

    return code;
        }

        set {
            code = value;
        }
    }


    public virtual PositionTypeEnum PositionType {

        get {

    return positionType;
        }

        set {
            positionType = value;
        }
    }


    /// <summary>
    /// The setter keeps whatever reference is passed, including null, and applies no normalisation
    /// or length check.
    /// </summary>
    public virtual QuavoRio.Api.Geometry3d.IVector UpVector {

        get {

    return upVector;
        }

        set {
            upVector = value;
        }
    }


    public TDetail() {
    }

    
    /// <summary>
    /// Passes obj to the TBaseComponent constructor; the five detail fields keep their defaults.
    /// </summary>
    public TDetail(object obj) :                base(obj) {
    }
    }

    [Serializable]
    public class TEdgeChamfer : TBoolean, IEdgeChamfer
    {


    private IChamfer chamfer;

    

    private double firstBevelDimension;

    

    /// <summary>
    /// Both end types default to FULL, because FULL is the first member of ChamferEndTypeEnum and
    /// so has the value 0.
    /// </summary>
    private ChamferEndTypeEnum firstChamferEndType;

    

    /// <summary>
    /// firstEnd and secondEnd match the First and Second bevel dimensions and end types by name
    /// only; nothing here checks that both ends are set.
    /// </summary>
    private QuavoRio.Api.Geometry3d.IPoint firstEnd;

    

    private string name;

    

    private double secondBevelDimension;

    

    private ChamferEndTypeEnum secondChamferEndType;

    

    private QuavoRio.Api.Geometry3d.IPoint secondEnd;


    public virtual IChamfer Chamfer {

        get {

    return chamfer;
        }

        set {
            chamfer = value;
        }
    }


    public virtual double FirstBevelDimension {

        get {

    return firstBevelDimension;
        }

        set {
            firstBevelDimension = value;
        }
    }


    public virtual ChamferEndTypeEnum FirstChamferEndType {

        get {

    return firstChamferEndType;
        }

        set {
            firstChamferEndType = value;
        }
    }


    public virtual QuavoRio.Api.Geometry3d.IPoint FirstEnd {

        get {

    return firstEnd;
        }

        set {
            firstEnd = value;
        }
    }


    public virtual string Name {

        get {

    return name;
        }

        set {
            name = value;
        }
    }


    public virtual double SecondBevelDimension {

        get {

    return secondBevelDimension;
        }

        set {
            secondBevelDimension = value;
        }
    }


    public virtual ChamferEndTypeEnum SecondChamferEndType {

        get {

    return secondChamferEndType;
        }

        set {
            secondChamferEndType = value;
        }
    }


    public virtual QuavoRio.Api.Geometry3d.IPoint SecondEnd {

        get {

    return secondEnd;
        }

        set {
            secondEnd = value;
        }
    }


    public TEdgeChamfer() {
    }

    
    public TEdgeChamfer(QuavoRio.Api.Geometry3d.IPoint FirstEnd, QuavoRio.Api.Geometry3d.IPoint SecondEnd) {
    }

    
    /// <summary>
    /// Passes obj to the TBoolean constructor; chamfer, the ends and the name stay null.
    /// </summary>
    public TEdgeChamfer(object obj) :                base(obj) {
    }


    /// <summary>
    /// Members take their values by position, so FULL is 0, STRAIGHT is 1 and BEVELLED is 2.
    /// Casting 2 to this type gives BEVELLED, and reordering the members would change what stored
    /// numbers mean.
    /// </summary>
    public enum ChamferEndTypeEnum    {
        FULL,
        STRAIGHT,
        BEVELLED,
    }
    }

    public partial class TEvents : IEvents, ITekla, QuavoRio.Api.Events.IIEvents {

    /// <summary>
    /// Unlike the other classes, TEvents has no Serializable attribute; obj is set only by the
    /// one-argument constructor and otherwise stays null.
    /// </summary>
    protected object obj;

    public object Obj {
      get {
        return obj;
      }
    }

    public TEvents() {
    }

    public TEvents(object obj) {
      this.obj = obj;
    }


    /// <summary>
    /// These are field-like events, so each is null until a handler is attached with +=, and code
    /// raising them must check for null first; because they are virtual, a subclass can override
    /// how handlers are added and removed.
    /// </summary>
    public virtual event ClashCheckDoneDelegate ClashCheckDone;


    public virtual event ClashDetectedDelegate ClashDetected;


    /// <summary>
    /// ClashCheckDone handlers receive a single count, while ClashDetected handlers receive one
    /// TClashCheckData per call.
    /// </summary>
    public delegate void ClashCheckDoneDelegate(int NumbersOfClashes);

    public delegate void ClashDetectedDelegate(TClashCheckData ClashData);
    }

    /// <summary>
    /// Has the same shape as TCutPlane: one stored plane over a TBoolean base.
    /// </summary>
    [Serializable]
    public class TFitting : TBoolean, IFitting
    {


    private IPlane plane;


    public virtual IPlane Plane {

        get {

    return plane;
        }

        set {
            plane = value;
        }
    }


    public TFitting() {
    }

    
    public TFitting(object obj) :                base(obj) {
    }
    }

    [Serializable]
    public class TGrid : TModelObject, IGrid
    {


    /// <summary>
    /// color is a plain int with no range check and is 0 until set.
    /// </summary>
    private int color;

    

    /// <summary>
    /// The coordinate and label values are strings kept exactly as given; this class does no
    /// parsing of them into numbers.
    /// </summary>
    private string coordinateX;

    

    private string coordinateY;

    

    private string coordinateZ;

    

    /// <summary>
    /// The six left and right extensions are stored per axis and apart from
    /// extensionForMagneticArea; nothing here links any of them to isMagnetic.
    /// </summary>
    private double extensionForMagneticArea;

    

    private double extensionLeftX;

    

    private double extensionLeftY;

    

    private double extensionLeftZ;

    

    private double extensionRightX;

    

    private double extensionRightY;

    

    private double extensionRightZ;

    

    private bool isMagnetic;

    

    private string labelX;

    

    private string labelY;

    

    private string labelZ;

    

    private string name;


    public virtual int Color {

        get {

    return color;
        }

        set {
            color = value;
        }
    }


    public virtual string CoordinateX {

        get {

    return coordinateX;
        }

        set {
            coordinateX = value;
        }
    }


    public virtual string CoordinateY {

        get {

    return coordinateY;
        }

        set {
            coordinateY = value;
        }
    }


    public virtual string CoordinateZ {

        get {

    return coordinateZ;
        }

        set {
            coordinateZ = value;
        }
    }


    public virtual double ExtensionForMagneticArea {

        get {

    return extensionForMagneticArea;
        }

        set {
            extensionForMagneticArea = value;
        }
    }


    public virtual double ExtensionLeftX {

        get {

    return extensionLeftX;
        }

        set {
            extensionLeftX = value;
        }
    }


    public virtual double ExtensionLeftY {

        get {

    return extensionLeftY;
        }

        set {
            extensionLeftY = value;
        }
    }


    public virtual double ExtensionLeftZ {

        get {

    return extensionLeftZ;
        }

        set {
            extensionLeftZ = value;
        }
    }


    public virtual double ExtensionRightX {

        get {

    return extensionRightX;
        }

        set {
            extensionRightX = value;
        }
    }


    public virtual double ExtensionRightY {

        get {

    return extensionRightY;
        }

        set {
            extensionRightY = value;
        }
    }


    public virtual double ExtensionRightZ {

        get {

    return extensionRightZ;
        }

        set {
            extensionRightZ = value;
        }
    }


    public virtual bool IsMagnetic {

        get {

    return isMagnetic;
        }

        set {
            isMagnetic = value;
        }
    }


    public virtual string LabelX {

        get {

    return labelX;
        }

        set {
            labelX = value;
        }
    }


    public virtual string LabelY {

        get {

    return labelY;
        }

        set {
            labelY = value;
        }
    }


    public virtual string LabelZ {

        get {

    return labelZ;
        }

        set {
            labelZ = value;
        }
    }


    public virtual string Name {

        get {

    return name;
        }

        set {
            name = value;
        }
    }


    public TGrid() {
    }

    
    /// <summary>
    /// Passes obj to the TModelObject constructor; every grid field keeps its default, with the
    /// strings null and the numbers 0.
    /// </summary>
    public TGrid(object obj) :                base(obj) {
    }
    }
}
