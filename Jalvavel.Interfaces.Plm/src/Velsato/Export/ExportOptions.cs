/*
 * Holds the settings for an export as a serializable set of values. ExportOptions extends
 * LinkOptions with machine, saw, punching, clamp, marking and format parameters, many of them with
 * fixed starting values. The small classes after it group related numbers: punching devices, clamp
 * open/close pairs, roller values, zero points and vice values. Every property reads or writes a
 * private field, either directly or through another property, with no validation, so any value
 * (null included) is kept exactly as given. Nested objects and lists are held by reference, so a
 * caller that changes a returned object changes these options.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Nibbling;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Velsato.Export {
  /// <summary>
  /// Serializable lets field-based runtime serializers copy the whole object graph. The XmlIgnore
  /// attributes further down only affect XmlSerializer, which writes public read/write properties
  /// and public fields.
  /// </summary>
  [Serializable()]
  public class ExportOptions : LinkOptions {
    #region Private
    /// <summary>
    /// Fields without an initializer start at the default of their type: false, 0, the enum member
    /// with value zero, or null for reference types.
    /// </summary>
    private bool barRotation;
    private bool lineNumbering;
    private Unit unite;
    private CNC cn;
    private Mark mark;
    private MarkTDK markTDK;
    private Mach machine;
    private bool forceKerf;
    private bool forceScrap;
    private bool forceMark;
    private bool forceCutType;
    private double deltaW;
    private double deltaY;
    private double deltaZ;
    private bool sawFlangeCutting;
    private double sawEndCutDistance;
    /// <summary>
    /// These initializers set the values a freshly built options object reports until a caller or a
    /// deserializer overwrites them.
    /// </summary>
    private double cuttingPCode = 25d;
    private string markingCode = "";
    private double markingToolOffset = 12.7;
    private string markingString = "";
    private double sawCoefficient = 6.8;
    private double sawDiameter = 1000d;
    private double sawFeed1 = -20d;
    private double sawFeed2 = 10d;
    private double sawFeed3 = 20d;
    private double sawSpeed;
    private double sawCenterX = 613d;
    private double sawCenterY = 477d;
    /// <summary>
    /// Devices 1 to 4 start with empty Level, YCode and MFunction strings and a null Name. Devices
    /// 5 and 6 use the parameterless constructor, so all four of their strings start as null.
    /// </summary>
    private PunchingDevice
      device1 = new PunchingDevice("", "", "", null),
      device2 = new PunchingDevice("", "", "", null),
      device3 = new PunchingDevice("", "", "", null),
      device4 = new PunchingDevice("", "", "", null),
      device5 = new PunchingDevice(),
      device6 = new PunchingDevice();
    private double xPunch1 = 639.762;
    private double xPunch2 = 715.562;
    private double xPunch3 = 1197.562;
    private double xPunch4 = 1272.762;
    private double xPunch5;
    private double xPunch6;
    /// <summary>
    /// Each pair is passed as (open, close). For example, xClamp1 reports Open = -101.6 and Close =
    /// -41.275.
    /// </summary>
    private ClampX
      xClamp1 = new ClampX(-101.6, -41.275),
      xClamp2 = new ClampX(469.9, 520.7),
      xClamp3 = new ClampX(876.3, 927.1),
      xClamp4 = new ClampX(1054.1, 1104.9),
      xClamp5 = new ClampX(1460.5, 1511.3),
      xClamp6 = new ClampX(1666.875, 1717.675);
    private double cuttingOffset = 1879.595;
    private double markingOffset = 284.163;
    private double gearingX = 10d;
    private double originYZ;
    private double signoscriptSpeed = 3000d;
    private double head1;
    private double head2 = 150d;
    private double head3 = 300d;
    private double saw = -2200d;
    private double marking = 1500d;
    private double zeroP1 = 1060d;
    private double zeroP2 = 880d;
    private double xRepFlag;
    /// <summary>
    /// ZeroPoint arguments map to W, Y, Z in that order. For example, zeroPoint2 has W = 210, Y =
    /// 675 and Z = 210.
    /// </summary>
    private ZeroPoint zeroPoint1 = new ZeroPoint(50d, 70d, 50d);
    private ZeroPoint zeroPoint2 = new ZeroPoint(210d, 675d, 210d);
    private ZeroPoint zeroPoint3 = new ZeroPoint(350d, 503d, 342d);
    /// <summary>
    /// Arguments follow the Vice constructor order M23, M22, M25, M24, M26M27, M28M29. So this
    /// default gives M23 = -470, M22 = -220, M25 = 500, M24 = 900, M26M27 = 100 and M28M29 = 260.
    /// </summary>
    private Vice vices = new Vice(-470d, -220d, 500d, 900d, 100d, 260d);
    /// <summary>
    /// The eight values go to S11 through S18 in order, so S11 = 0, S14 = 70 and S18 = 180. This
    /// S11 is separate from the bool s11 field declared next.
    /// </summary>
    private Rollers roller = new Rollers(0d, 20d, 45d, 70d, 95d, 120d, 145d, 180d);
    private bool s11 = true;
    private QuadrantType quadrant = QuadrantType.Fourth;
    private double r99 = 10.357;
    private int decimals = 3;
    private Formats format;
    /// <summary>
    /// No initializer, so Rotations returns null until a list is assigned; readers have to allow
    /// for that.
    /// </summary>
    private List<RotationType> rotations;
    private SectionType secType = SectionType.Auto;
    private bool rotX;
    private bool rotY;
    private DstvExportOptions export;
    private global::ValvoNia.Cad.AutoMark.Options autoMarkOptions;
    /// <summary>
    /// Starts null. Unlike the three option objects made in the constructor, ManualSetup has a
    /// value only after a caller or deserializer sets it.
    /// </summary>
    private ManualSetupResult manualSetup;
    private NibblingOptions nibblingOptions;
    private SetupTDK stpTDK = new SetupTDK();
    private double markCoefficient = 0.8854;
    private double markQ13 = 5.21;
    private double markF13 = 4000d;
    private double markMinimum = 1100d;
    private double v1 = 20d;
    private double sc;
    private double sp;
    private double srs;
    private double sl;
    private double scrapSize;
    private List<Speed> speeds = new List<Speed>();
    /// <summary>
    /// These two are public fields, not properties, but XmlSerializer still writes them. They are
    /// not members of the speeds list, and adding to Speeds does not change them.
    /// </summary>
    public Speed vNormal = new Speed("", "", "", "");
    public Speed vSpecial = new Speed("", "", "", "");
    private List<OffsetPunch> ofsPunches = new List<OffsetPunch>();
    #endregion
    /// <summary>
    /// In C#, the field initializers above run before the base constructor. The body then creates
    /// the DSTV, auto-mark and nibbling option objects, so Export, AutoMarkOptions and
    /// NibblingOptions are never null straight after construction. XmlSerializer calls this
    /// parameterless constructor and then overwrites whatever the document contains.
    /// </summary>
    public ExportOptions()
      : base() {
      export = new DstvExportOptions();
      autoMarkOptions = new global::ValvoNia.Cad.AutoMark.Options();
      nibblingOptions  = new NibblingOptions();
    }

    #region Property
    public QuadrantType Quadrant { get { return this.quadrant; } set { this.quadrant = value; } }
    /// <summary>
    /// XmlIgnore keeps the value from being written twice; Quadrant is the form that gets
    /// serialized. The setter casts without checking, so an int that matches no named QuadrantType
    /// member is stored as is.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public int QuadrantInt {
      get { return (int)this.Quadrant; }
      set { this.Quadrant = (QuadrantType)value; }
    }
    public bool BarRotation { get { return this.barRotation; } set { this.barRotation = value; } }
    public bool LineNumbering { get { return this.lineNumbering; } set { this.lineNumbering = value; } }
    public Unit Unite { get { return this.unite; } set { this.unite = value; } }
    /// <summary>
    /// Same pattern as QuadrantInt: a numeric view of the enum that is not serialized, with an
    /// unchecked cast on set.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public int UnitInt {
      get { return (int)this.Unite; }
      set { this.Unite = (Unit)value; }
    }
    public CNC Cn { get { return this.cn; } set { this.cn = value; } }
    /// <summary>
    /// Same int view for the CNC setting; reading CnInt after setting Cn returns that member's
    /// underlying number.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public int CnInt {
      get { return (int)this.Cn; }
      set { this.Cn = (CNC)value; }
    }

    public Mark Mrk { get { return this.mark; } set { this.mark = value; } }
    /// <summary>
    /// The enum property is named Mrk, so the serialized element follows that name, while this twin
    /// is called MarkInt.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public int MarkInt {
      get { return (int)this.Mrk; }
      set { this.Mrk = (Mark)value; }
    }

    public MarkTDK MarkTDK { get { return this.markTDK; } set { this.markTDK = value; } }
    [System.Xml.Serialization.XmlIgnore]
    public int MarkTDKInt {
      get { return (int)this.MarkTDK; }
      set { this.MarkTDK = (MarkTDK)value; }
    }

    public Mach Machine { get { return this.machine; } set { this.machine = value; } }
    /// <summary>
    /// The twin is named MachInt although the enum property is Machine; both reach the same machine
    /// field.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public int MachInt {
      get { return (int)this.Machine; }
      set { this.Machine = (Mach)value; }
    }
    public double CuttingPCode { get { return this.cuttingPCode; } set { this.cuttingPCode = value; } }
    public string MarkingCode { get { return this.markingCode; } set { this.markingCode = value; } }
    public double MarkingToolOffset { get { return this.markingToolOffset; } set { this.markingToolOffset = value; } }
    public string MarkingString { get { return this.markingString; } set { this.markingString = value; } }
    public double XRepFlag { get { return this.xRepFlag; } set { this.xRepFlag = value; } }
    /// <summary>
    /// The setter stores the caller's list reference without copying it, so later changes to that
    /// list show up here.
    /// </summary>
    public List<RotationType> Rotations { get { return this.rotations; } set { this.rotations = value; } }
    public bool RotX { get { return this.rotX; } set { this.rotX = value; } }
    public bool RotY { get { return this.rotY; } set { this.rotY = value; } }
    /// <summary>
    /// Defaults to 3. The property does not bound the value, so zero or negative numbers are
    /// accepted.
    /// </summary>
    public int Decimals { get { return this.decimals; } set { this.decimals = value; } }

    /// <summary>
    /// Starts as a new SetupTDK instance rather than null; assigning null replaces it.
    /// </summary>
    public SetupTDK StpTDK { get { return this.stpTDK; } set { this.stpTDK = value; } }

    public bool ForceKerf { get { return this.forceKerf; } set { this.forceKerf = value; } }
    public bool ForceScrap { get { return this.forceScrap; } set { this.forceScrap = value; } }
    public bool ForceMark { get { return this.forceMark; } set { this.forceMark = value; } }
    public bool ForceCutType { get { return this.forceCutType; } set { this.forceCutType = value; } }
    public double DeltaW { get { return this.deltaW; } set { this.deltaW = value; } }
    public double DeltaY { get { return this.deltaY; } set { this.deltaY = value; } }
    public double DeltaZ { get { return this.deltaZ; } set { this.deltaZ = value; } }
    public bool SawFlangeCutting { get { return this.sawFlangeCutting; } set { this.sawFlangeCutting = value; } }
    public double SawCoefficient { get { return this.sawCoefficient; } set { this.sawCoefficient = value; } }
    public double SawEndCutDistance { get { return this.sawEndCutDistance; } set { this.sawEndCutDistance = value; } }
    public double SawDiameter { get { return this.sawDiameter; } set { this.sawDiameter = value; } }
    public double SawFeed1 { get { return this.sawFeed1; } set { this.sawFeed1 = value; } }
    public double SawFeed2 { get { return this.sawFeed2; } set { this.sawFeed2 = value; } }
    public double SawFeed3 { get { return this.sawFeed3; } set { this.sawFeed3 = value; } }
    public double SawSpeed { get { return this.sawSpeed; } set { this.sawSpeed = value; } }
    public double SawCenterX { get { return this.sawCenterX; } set { this.sawCenterX = value; } }
    public double SawCenterY { get { return this.sawCenterY; } set { this.sawCenterY = value; } }

    /// <summary>
    /// Each Device property hands out the stored instance itself, so setting Device1.Name changes
    /// this options object directly.
    /// </summary>
    public PunchingDevice Device1 { get { return this.device1; } set { this.device1 = value; } }
    public PunchingDevice Device2 { get { return this.device2; } set { this.device2 = value; } }
    public PunchingDevice Device3 { get { return this.device3; } set { this.device3 = value; } }
    public PunchingDevice Device4 { get { return this.device4; } set { this.device4 = value; } }
    public PunchingDevice Device5 { get { return this.device5; } set { this.device5 = value; } }
    public PunchingDevice Device6 { get { return this.device6; } set { this.device6 = value; } }
    public double V1 { get { return this.v1; } set { this.v1 = value; } }
    /// <summary>
    /// Starts as an empty list. The setter accepts null, after which readers of Speeds must handle
    /// null.
    /// </summary>
    public List<Speed> Speeds { get { return this.speeds; } set { this.speeds = value; } }

    public double XPunch1 { get { return this.xPunch1; } set { this.xPunch1 = value; } }
    public double XPunch2 { get { return this.xPunch2; } set { this.xPunch2 = value; } }
    public double XPunch3 { get { return this.xPunch3; } set { this.xPunch3 = value; } }
    public double XPunch4 { get { return this.xPunch4; } set { this.xPunch4 = value; } }
    public double XPunch5 { get { return this.xPunch5; } set { this.xPunch5 = value; } }
    public double XPunch6 { get { return this.xPunch6; } set { this.xPunch6 = value; } }
    /// <summary>
    /// Each clamp is a shared ClampX instance. Editing Open or Close through this getter updates
    /// the options in place.
    /// </summary>
    public ClampX XClamp1 { get { return this.xClamp1; } set { this.xClamp1 = value; } }
    public ClampX XClamp2 { get { return this.xClamp2; } set { this.xClamp2 = value; } }
    public ClampX XClamp3 { get { return this.xClamp3; } set { this.xClamp3 = value; } }
    public ClampX XClamp4 { get { return this.xClamp4; } set { this.xClamp4 = value; } }
    public ClampX XClamp5 { get { return this.xClamp5; } set { this.xClamp5 = value; } }
    public ClampX XClamp6 { get { return this.xClamp6; } set { this.xClamp6 = value; } }

    public double CuttingOffset { get { return this.cuttingOffset; } set { this.cuttingOffset = value; } }
    public double MarkingOffset { get { return this.markingOffset; } set { this.markingOffset = value; } }
    public double GearingX { get { return this.gearingX; } set { this.gearingX = value; } }
    public double OriginYZ { get { return this.originYZ; } set { this.originYZ = value; } }
    public double SignoscriptSpeed { get { return this.signoscriptSpeed; } set { this.signoscriptSpeed = value; } }
    public double Head1 { get { return this.head1; } set { this.head1 = value; } }
    public double Head2 { get { return this.head2; } set { this.head2 = value; } }
    public double Head3 { get { return this.head3; } set { this.head3 = value; } }
    public double Saw { get { return this.saw; } set { this.saw = value; } }
    public double Marking { get { return this.marking; } set { this.marking = value; } }
    public double ZeroP1 { get { return this.zeroP1; } set { this.zeroP1 = value; } }
    public double ZeroP2 { get { return this.zeroP2; } set { this.zeroP2 = value; } }
    /// <summary>
    /// Returning the stored ZeroPoint means changes to W, Y or Z through it persist in these
    /// options.
    /// </summary>
    public ZeroPoint ZeroPoint1 { get { return this.zeroPoint1; } set { this.zeroPoint1 = value; } }
    public ZeroPoint ZeroPoint2 { get { return this.zeroPoint2; } set { this.zeroPoint2 = value; } }
    public ZeroPoint ZeroPoint3 { get { return this.zeroPoint3; } set { this.zeroPoint3 = value; } }
    public Vice Vices { get { return this.vices; } set { this.vices = value; } }
    public Rollers Roller { get { return this.roller; } set { this.roller = value; } }
    public bool S11 { get { return this.s11; } set { this.s11 = value; } }
    public double R99 { get { return this.r99; } set { this.r99 = value; } }
    public Formats Format { get { return this.format; } set { this.format = value; } }
    /// <summary>
    /// The constructor makes this non-null, but the setter accepts null and so can undo that
    /// guarantee.
    /// </summary>
    public DstvExportOptions Export { get { return this.export; } set { this.export = value; } }

    /// <summary>
    /// The fully qualified global:: name picks out the Options type in the AutoMark namespace
    /// unambiguously.
    /// </summary>
    public global::ValvoNia.Cad.AutoMark.Options AutoMarkOptions { get { return this.autoMarkOptions; } set { this.autoMarkOptions = value; } }
    public ManualSetupResult ManualSetup { get { return this.manualSetup; } set { this.manualSetup = value; } }
    public NibblingOptions NibblingOptions { get { return this.nibblingOptions; } set { this.nibblingOptions = value; } }

    public double MarkCoefficient { get { return this.markCoefficient; } set { this.markCoefficient = value; } }
    public double MarkQ13 { get { return this.markQ13; } set { this.markQ13 = value; } }
    public double MarkF13 { get { return this.markF13; } set { this.markF13 = value; } }
    public double MarkMinimum { get { return this.markMinimum; } set { this.markMinimum = value; } }

    public double Sc { get { return this.sc; } set { this.sc = value; } }
    public double Jalvavel { get { return this.sp; } set { this.sp = value; } }
    public double Srs { get { return this.srs; } set { this.srs = value; } }
    public double Sl { get { return this.sl; } set { this.sl = value; } }
    public double ScrapSize { get { return this.scrapSize; } set { this.scrapSize = value; } }

    /// <summary>
    /// Starts as an empty list, held by reference like Speeds.
    /// </summary>
    public List<OffsetPunch> OfsPunches { get { return this.ofsPunches; } set { this.ofsPunches = value; } }

    /// <summary>
    /// Defaults to SectionType.Auto, set by the field initializer.
    /// </summary>
    public SectionType SecType { get { return this.secType; } set { this.secType = value; } }

    #endregion
  }

  /// <summary>
  /// Groups four string settings for one punching device. The parameterless constructor leaves all
  /// four null and gives XmlSerializer the public no-argument constructor it requires.
  /// </summary>
  [Serializable()]
  public class PunchingDevice {
    private string level;
    private string yCode;
    private string mFunction;
    private string name;
    public PunchingDevice() { }
    /// <summary>
    /// Values are assigned by name, so the assignment order inside the body has no effect. Callers,
    /// however, must pass level, yCode, mFunction and name in this order.
    /// </summary>
    public PunchingDevice(string level, string yCode, string mFunction, string name) {
      this.level = level;
      this.yCode = yCode;
      this.name = name;
      this.mFunction = mFunction;
    }

    #region Property
    public string Level { get { return this.level; } set { this.level = value; } }
    public string YCode { get { return this.yCode; } set { this.yCode = value; } }
    public string MFunction { get { return this.mFunction; } set { this.mFunction = value; } }
    public string Name { get { return this.name; } set { this.name = value; } }
    #endregion
  }
  /// <summary>
  /// Pairs an Open and a Close value. The empty constructor leaves both at 0 and lets XmlSerializer
  /// build instances.
  /// </summary>
  [Serializable()]
  public class ClampX {
    private double open;
    private double close;
    public ClampX() { }
    public ClampX(double open, double close) {
      this.open = open;
      this.close = close;
    }

    #region Property
    public double Open { get { return this.open; } set { this.open = value; } }
    public double Close { get { return this.close; } set { this.close = value; } }

    #endregion
  }

  /// <summary>
  /// Holds eight independent numbers, S11 to S18, with no ordering or range enforced between them.
  /// The empty constructor leaves all at 0.
  /// </summary>
  [Serializable()]
  public class Rollers {
    private double s11;
    private double s12;
    private double s13;
    private double s14;
    private double s15;
    private double s16;
    private double s17;
    private double s18;
    public Rollers() { }
    public Rollers(double s11, double s12, double s13, double s14, double s15, double s16, double s17, double s18) {
      this.s11 = s11;
      this.s12 = s12;
      this.s13 = s13;
      this.s14 = s14;
      this.s15 = s15;
      this.s16 = s16;
      this.s17 = s17;
      this.s18 = s18;
    }

    #region Property
    public double S11 { get { return this.s11; } set { this.s11 = value; } }
    public double S12 { get { return this.s12; } set { this.s12 = value; } }
    public double S13 { get { return this.s13; } set { this.s13 = value; } }
    public double S14 { get { return this.s14; } set { this.s14 = value; } }
    public double S15 { get { return this.s15; } set { this.s15 = value; } }
    public double S16 { get { return this.s16; } set { this.s16 = value; } }
    public double S17 { get { return this.s17; } set { this.s17 = value; } }
    public double S18 { get { return this.s18; } set { this.s18 = value; } }
    #endregion
  }
  /// <summary>
  /// Holds a W, Y, Z triple. The constructor takes its arguments in that order.
  /// </summary>
  [Serializable()]
  public class ZeroPoint {
    private double w;
    private double y;
    private double z;
    public ZeroPoint(double w, double y, double z) {
      this.w = w;
      this.y = y;
      this.z = z;
    }
    /// <summary>
    /// This parameterless constructor is the one XmlSerializer uses; it leaves W, Y and Z at 0.
    /// </summary>
    public ZeroPoint() { }
    #region Property
    public double W { get { return this.w; } set { this.w = value; } }
    public double Y { get { return this.y; } set { this.y = value; } }
    public double Z { get { return this.z; } set { this.z = value; } }
    #endregion
  }

  /// <summary>
  /// Stores six numbers keyed by their M names; the empty constructor leaves all of them at 0.
  /// </summary>
  [Serializable()]
  public class Vice {
    private double m23;
    private double m22;
    private double m25;
    private double m24;
    private double m26M27;
    private double m28M29;
    public Vice() { }
    /// <summary>
    /// The parameter order is M23, M22, M25, M24, M26M27, M28M29, not ascending. Positional callers
    /// must follow it, or values land in the wrong fields.
    /// </summary>
    public Vice(double m23, double m22, double m25, double m24, double m26M27, double m28M29) {
      this.m23 = m23;
      this.m22 = m22;
      this.m25 = m25;
      this.m24 = m24;
      this.m26M27 = m26M27;
      this.m28M29 = m28M29;
    }

    #region Property
    public double M23 { get { return this.m23; } set { this.m23 = value; } }
    public double M22 { get { return this.m22; } set { this.m22 = value; } }
    public double M25 { get { return this.m25; } set { this.m25 = value; } }
    public double M24 { get { return this.m24; } set { this.m24 = value; } }
    public double M26M27 { get { return this.m26M27; } set { this.m26M27 = value; } }
    public double M28M29 { get { return this.m28M29; } set { this.m28M29 = value; } }
    #endregion
  }
}
