/*
 * Holds the settings for one export run: a quadrant and unit, flags, an export path, six preset
 * punching devices with their X positions, cutting and marking offsets, and nested DSTV and
 * AutoMark option objects. Each property is a plain get/set over a field with no validation, so
 * the values are only as consistent as the caller makes them. The two enum settings appear twice,
 * once as typed properties that the XML serializer writes and once as int views marked XmlIgnore
 * for callers that work with numbers. Defaults come from field initializers and the constructor,
 * so a new object starts with them and keeps any that deserialized XML does not override.
 */
using System;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Cad.Cam3D;
using System.Xml.Serialization;
using ValvoNia.Cad.AutoMark;
using AutoMark = ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Dstv.Export;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        /// <summary>
        /// The default quadrant is the enum value cast from 4, and the cast does not check that 4
        /// is a defined member.
        /// </summary>
        QuadrantType quadrant = (QuadrantType)4;

        public QuadrantType Quadrant
        {
            get { return quadrant; }
            set { quadrant = value; }
        }

        /// <summary>
        /// Casts straight to and from the enum, so any int is accepted and stored, even one that
        /// matches no QuadrantType member; XmlIgnore keeps the value from being written a second
        /// time beside Quadrant.
        /// </summary>
        [XmlIgnore]
        public int QuadrantInt
        {
            get { return (int)Quadrant; }
            set { Quadrant = (QuadrantType)value; }
        }

        bool barRotation;

        public bool BarRotation
        {
            get { return barRotation; }
            set { barRotation = value; }
        }

        Unit unite;
        public Unit Unite
        {
            get { return unite; }
            set { unite = value; }
        }

        /// <summary>
        /// Uses the same pattern as QuadrantInt: an unchecked cast over Unite, left out of XML so
        /// that only Unite is serialized.
        /// </summary>
        [XmlIgnore]
        public int UnitInt
        {
            get { return (int)Unite; }
            set { Unite = (Unit)value; }
        }

        bool pass2;

        public bool Pass2
        {
            get { return pass2; }
            set { pass2 = value; }
        }
        string exportPath;

        public string ExportPath
        {
            get { return exportPath; }
            set { exportPath = value; }
        }

        double arasage;

        public double Arasage
        {
            get { return arasage; }
            set { arasage = value; }
        }
        /// <summary>
        /// The six defaults alternate between two shapes: the odd devices use MINUS_NINETY_DEG,
        /// YCode "2" and Girder, and the even ones use ZERO_DEG, YCode "0" and Column, each with
        /// its own MFunction code.
        /// </summary>
        PunchingDevice device1 = new PunchingDevice("MINUS_NINETY_DEG", "2", "781", "Girder");
        PunchingDevice device2 = new PunchingDevice("ZERO_DEG", "0", "103", "Column");
        PunchingDevice device3 = new PunchingDevice("MINUS_NINETY_DEG", "2", "557", "Girder");
        PunchingDevice device4 = new PunchingDevice("ZERO_DEG", "0", "784", "Column");
        PunchingDevice device5 = new PunchingDevice("MINUS_NINETY_DEG", "2", "547", "Girder");
        PunchingDevice device6 = new PunchingDevice("ZERO_DEG", "0", "102", "Column");

        public PunchingDevice Device1
        {
            get { return device1; }
            set { device1 = value; }
        }

        public PunchingDevice Device2
        {
            get { return device2; }
            set { device2 = value; }
        }

        public PunchingDevice Device3
        {
            get { return device3; }
            set { device3 = value; }
        }

        public PunchingDevice Device4
        {
            get { return device4; }
            set { device4 = value; }
        }

        public PunchingDevice Device5
        {
            get { return device5; }
            set { device5 = value; }
        }

        public PunchingDevice Device6
        {
            get { return device6; }
            set { device6 = value; }
        }

        /// <summary>
        /// The default X positions rise in steps of 220, from 1035 to 2135. Each one is a separate
        /// field, so changing one leaves the others and the cutting and marking offsets as they
        /// are.
        /// </summary>
        double xPunch1 = 1035;
        double xPunch2 = 1255;
        double xPunch3 = 1475;
        double xPunch4 = 1695;
        double xPunch5 = 1915;
        double xPunch6 = 2135;
        double cuttingOffset = 2555;
        double markingOffset = 420;

        public double XPunch1
        {
            get { return xPunch1; }
            set { xPunch1 = value; }
        }

        public double XPunch2
        {
            get { return xPunch2; }
            set { xPunch2 = value; }
        }

        public double XPunch3
        {
            get { return xPunch3; }
            set { xPunch3 = value; }
        }

        public double XPunch4
        {
            get { return xPunch4; }
            set { xPunch4 = value; }
        }

        public double XPunch5
        {
            get { return xPunch5; }
            set { xPunch5 = value; }
        }

        public double XPunch6
        {
            get { return xPunch6; }
            set { xPunch6 = value; }
        }

        public double CuttingOffset
        {
            get { return cuttingOffset; }
            set { cuttingOffset = value; }
        }

        public double MarkingOffset
        {
            get { return markingOffset; }
            set { markingOffset = value; }
        }

        /// <summary>
        /// The constructor creates export and autoMarkOptions, but manualSetup starts null and
        /// stays null until ManualSetup is set.
        /// </summary>
        DstvExportOptions export;
        AutoMark.Options autoMarkOptions;
        ManualSetupResult manualSetup;

        public DstvExportOptions Export
        {
            get { return export; }
            set { export = value; }
        }

        public AutoMark.Options AutoMarkOptions
        {
            get { return autoMarkOptions; }
            set { autoMarkOptions = value; }
        }

        public ManualSetupResult ManualSetup
        {
            get { return manualSetup; }
            set { manualSetup = value; }
        }

        
        public ExportOptions()
        {
            export = new DstvExportOptions();
            autoMarkOptions = new AutoMark.Options();
        }
    }
}
