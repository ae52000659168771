/*
 * Holds the settings for an export to Geka as a serializable LinkOptions subclass: unit, machine,
 * shear and saw codes, marking settings, eight punching devices with eight X punch values,
 * offsets, section and rotation types, cutting technology and several nested option objects. Every
 * value sits in a backing field behind a plain get/set property with no validation, so callers
 * read and write the fields directly through the properties. The constructor creates the DSTV
 * export, auto-mark and nibbling option objects, and field initializers supply the remaining
 * defaults. Enum-typed settings also have int-typed companion properties, marked XmlIgnore, that
 * cast to and from the enum.
 */
using Jalvavel.Processes.Api.Model.Link;
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    /// <summary>
    /// Options pour l'export vers Geka
    /// </summary>
    [Serializable]
    public class ExportOptions : LinkOptions
    {

        #region FIELDS

        private bool lineNumbering = false;
        private Unit unite;
        private Mach machine;
        private string shearPCode;
        private string shearGCode;
        private string sawPCode;
        private string sawGCode;
        /// <summary>
        /// These public fields hold the same storage that the Shear, Saw and Auto properties read
        /// and write, so a change through either route is seen by both.
        /// </summary>
        public bool shear;
        public bool saw;
        public bool auto;
        /// <summary>
        /// A fresh instance starts with quadrant Q3, 10 marking characters, section type L, Auto
        /// cutting technology and a cutting value of 120; every other value or reference field
        /// starts at its type default until a setter runs.
        /// </summary>
        private ValvoNia.Cad.Cam3D.QuadrantType quadrant = Core.Cad.Cam3D.QuadrantType.Q3;
        private int nbCharMark = 10;
        private string markingCode;
        private string markingToolOffset;

        // Rules for punching positions
        private PunchingDevice device1 = new PunchingDevice();
        /// <summary>
        /// Each of the eight device fields gets its own new PunchingDevice, so no two devices share
        /// an instance and none starts null.
        /// </summary>
        private PunchingDevice device2 = new PunchingDevice();
        private PunchingDevice device3 = new PunchingDevice();
        private PunchingDevice device4 = new PunchingDevice();
        private PunchingDevice device5 = new PunchingDevice();
        private PunchingDevice device6 = new PunchingDevice();
        private PunchingDevice device7 = new PunchingDevice();
        private PunchingDevice device8 = new PunchingDevice();
        /// <summary>
        /// The eight X punch values and the three offsets below have no initializer, so they start
        /// at 0.
        /// </summary>
        private double xPunch1;
        private double xPunch2;
        private double xPunch3;
        private double xPunch4;
        private double xPunch5;
        private double xPunch6;
        private double xPunch7;
        private double xPunch8;
        private double shearOffset;
        private double sawOffset;
        private double markingOffset;
        private Core.Cad.Cam3D.SectionType secType = Core.Cad.Cam3D.SectionType.L;
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add rotation types at once; the
        /// setter can still replace it with any list or with null.
        /// </summary>
        private List<Core.Cad.Cam3D.RotationType> rotType = new List<Core.Cad.Cam3D.RotationType>();
        private Cutting cuttingTechno = Cutting.Auto;
        private double cuttingTechnoVal = 120d;

        /// <summary>
        /// Has no initializer and the constructor does not create it, so WheelItems returns null
        /// until a list is assigned.
        /// </summary>
        private BindingList<WheelItem> wheelItems;

        #endregion
        /// <summary>
        /// Runs after the field initializers and the base LinkOptions constructor. It creates only
        /// the DSTV export, auto-mark and nibbling objects, so manualSetup, unloading and
        /// wheelItems stay null.
        /// </summary>
        public ExportOptions() : base()
        {
            export = new Core.Cad.Dstv.Export.DstvExportOptions();
            autoMarkOptions = new Core.Cad.AutoMark.Options();
            nibblingOptions = new Core.Cad.Nibbling.NibblingOptions();
        }
        #region PROPERTIES
        public bool LineNumbering { get => lineNumbering; set => lineNumbering = value; }
        public Unit Unite { get => unite; set => unite = value; }

        /// <summary>
        /// Integer representation of the unit
        /// For serialization purpose
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int UnitInt
        {
            // The getter returns the underlying int of Unite. The setter casts back without a
            // range check, so an int with no named Unit member is stored as it is.
            get { return (int)Unite; }
            set { Unite = (Unit)value; }
        }
        public Mach Machine { get => machine; set => machine = value; }
        /// <summary>
        /// Integer representation of the machine type
        /// For serialization purpose
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int MachInt
        {
            get { return (int)Machine; }
            // Same pattern as UnitInt: a plain cast both ways, with no check that the int names a
            // Mach member.
            set { Machine = (Mach)value; }
        }

        public string ShearPCode { get => shearPCode; set => shearPCode = value; }
        public string ShearGCode { get => shearGCode; set => shearGCode = value; }
        public string SawPCode { get => sawPCode; set => sawPCode = value; }
        public string SawGCode { get => sawGCode; set => sawGCode = value; }

        public Cutting CuttingTechno { get => cuttingTechno; set => cuttingTechno = value; }

        /// <summary>
        /// Integer representation of the cutting techno
        /// For serialization purpose
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int CuttingTechnoInt
        {
            // There is only a getter, so the cutting technology cannot be set through its int
            // form; it has to be assigned as a Cutting value through CuttingTechno.
            get { return (int)CuttingTechno; }
        }

        public bool Shear { get => shear; set => shear = value; }
        public bool Saw { get => saw; set => saw = value; }
        public bool Auto { get => auto; set => auto = value; }
        public double CuttingTechnoVal { get => cuttingTechnoVal; set => cuttingTechnoVal = value; }
        public string MarkingCode { get => markingCode; set => markingCode = value; }
        public string MarkingToolOffset { get => markingToolOffset; set => markingToolOffset = value; }
        public Core.Cad.Cam3D.QuadrantType Quadrant { get => quadrant; set => quadrant = value; }

        /// <summary>
        /// Integer representation of the quadrant
        /// For serialization purpose
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int QuadrantInt
        {
            get { return (int)Quadrant; }
            // The setter casts any int straight to QuadrantType, so a value outside the defined
            // quadrants is kept without error.
            set { Quadrant = (Core.Cad.Cam3D.QuadrantType)value; }
        }

        public int NbCharMark { get => nbCharMark; set => nbCharMark = value; }
        public PunchingDevice Device1 { get => device1; set => device1 = value; }
        public PunchingDevice Device2 { get => device2; set => device2 = value; }
        public PunchingDevice Device3 { get => device3; set => device3 = value; }
        public PunchingDevice Device4 { get => device4; set => device4 = value; }
        public PunchingDevice Device5 { get => device5; set => device5 = value; }
        public PunchingDevice Device6 { get => device6; set => device6 = value; }
        public PunchingDevice Device7 { get => device7; set => device7 = value; }
        public PunchingDevice Device8 { get => device8; set => device8 = value; }
        public double XPunch1 { get => xPunch1; set => xPunch1 = value; }
        public double XPunch2 { get => xPunch2; set => xPunch2 = value; }
        public double XPunch3 { get => xPunch3; set => xPunch3 = value; }
        public double XPunch4 { get => xPunch4; set => xPunch4 = value; }
        public double XPunch5 { get => xPunch5; set => xPunch5 = value; }
        public double XPunch6 { get => xPunch6; set => xPunch6 = value; }
        public double XPunch7 { get => xPunch7; set => xPunch7 = value; }
        public double XPunch8 { get => xPunch8; set => xPunch8 = value; }
        public double ShearOffset { get => shearOffset; set => shearOffset = value; }
        public double SawOffset { get => sawOffset; set => sawOffset = value; }
        public double MarkingOffset { get => markingOffset; set => markingOffset = value; }
        /// <summary>
        /// Returns whatever list was last assigned, which is null on a fresh instance, so readers
        /// must allow for a missing list.
        /// </summary>
        public BindingList<WheelItem> WheelItems { get => wheelItems; set => wheelItems = value; }

        /// <summary>
        /// Type de section (assemblé ou pas)
        /// </summary>
        public Core.Cad.Cam3D.SectionType SecType { get => secType; set => secType = value; }
        public List<Core.Cad.Cam3D.RotationType> RotType { get => rotType; set => rotType = value; }
        /// <summary>
        /// These properties expose the fields declared at the end of the class. On a fresh
        /// instance, only Export, AutoMarkOptions, NibblingOptions and CuttingParameter are
        /// non-null, and AutomarkPLM is false.
        /// </summary>
        public Core.Cad.Dstv.Export.DstvExportOptions Export { get => export; set => export = value; }
        public bool AutomarkPLM { get => automarkPLM; set => automarkPLM = value; }
        public Core.Cad.AutoMark.Options AutoMarkOptions { get => autoMarkOptions; set => autoMarkOptions = value; }
        public Core.Cad.Nibbling.NibblingOptions NibblingOptions { get => nibblingOptions; set => nibblingOptions = value; }
        public ManualSetupResult ManualSetup { get => manualSetup; set => manualSetup = value; }
        public List<Unloading> Unloading { get => unloading; set => unloading = value; }
        public CuttingParameters CuttingParameter { get => cuttingParameter; set => cuttingParameter = value; }
        #endregion

        /// <summary>
        /// These fields are declared after the properties, but C# initializes them like the others:
        /// automarkPLM starts false, and cuttingParameter gets its CuttingParameters from its own
        /// initializer rather than from the constructor.
        /// </summary>
        private bool automarkPLM;
        private Core.Cad.AutoMark.Options autoMarkOptions;
        private Core.Cad.Dstv.Export.DstvExportOptions export;
        private Core.Cad.Nibbling.NibblingOptions nibblingOptions;
        private ManualSetupResult manualSetup;
        private List<Unloading> unloading;
        private CuttingParameters cuttingParameter = new CuttingParameters();
    }
}
