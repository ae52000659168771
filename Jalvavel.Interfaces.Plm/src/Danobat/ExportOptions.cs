/*
 * Holds the settings for one export run as a serializable options object derived from LinkOptions.
 * Every value sits in a field with a default and is read or replaced through a plain get/set
 * property, with no checks. The enum settings also have integer views that XML serialization
 * skips, so each enum is written only once. Reference-typed members start as new, empty objects,
 * but their setters accept any value, including null.
 */
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Danobat
{
    [Serializable]
    public class ExportOptions: LinkOptions
    {
        DstvExportOptions export;
        ValvoNia.Cad.AutoMark.Options autoMarkOptions;
        /// <summary>
        /// Starts at QuadrantType._90, so a fresh object uses this quadrant until a caller sets
        /// another.
        /// </summary>
        QuadrantType quadrant = QuadrantType._90;
        Unit unite;
        Mach machine;
        /// <summary>
        /// Nothing in this class ties this count to the number of entries in Tools; the two are set
        /// separately.
        /// </summary>
        int toolsCnt = 4;
        double defaultDiameter = 18;
        double slotDistance = 2.5;
        double sawOffset;
        double scribingFastSpeed = 1800;
        int roundedDigits = 0;
        /// <summary>
        /// These two and sawOffset have no initializer, so they start at 0.0 until set.
        /// </summary>
        double firstBreakAngle;
        double firstBreakX;


        /// <summary>
        /// The lists start empty rather than null, so callers can add to them straight away on a
        /// new instance.
        /// </summary>
        List<Cutting> cuttingData = new List<Cutting>();
        List<Tool> tools = new List<Tool>();
        /// <summary>
        /// Each inner list holds one row of strings, and the three nested lists are kept apart from
        /// each other.
        /// </summary>
        List<List<String>> setup = new List<List<String>>();
        List<List<String>> mountedTools1 = new List<List<String>>();
        List<List<String>> mountedTools2 = new List<List<String>>();

        /// <summary>
        /// Starts false, because the field has no initializer.
        /// </summary>
        bool needsPass2;
        NestingInfo nestingInformation = new NestingInfo();

        /// <summary>
        /// Field initializers run before the base constructor, so the body only needs to create the
        /// two option objects with no inline default.
        /// </summary>
        public ExportOptions(): base()
        {
            this.export = new DstvExportOptions();
            this.autoMarkOptions = new ValvoNia.Cad.AutoMark.Options();
        }
        public DstvExportOptions Export
        {
            get { return this.export; }
            set { this.export = value; }
        }
        public ValvoNia.Cad.AutoMark.Options AutoMarkOptions
        {
            get { return this.autoMarkOptions; }
            set { this.autoMarkOptions = value; }
        }
        public QuadrantType Quadrant
        {
            get { return this.quadrant; }
            set { this.quadrant = value; }
        }
        /// <summary>
        /// The setter casts the int without checking it, so a number that matches no QuadrantType
        /// member is still stored. For example, 7 is kept as (QuadrantType)7.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Int32 QuadrantInt
        {
            get { return (int)this.Quadrant; }
            set { this.Quadrant = (QuadrantType)value; }
        }
        public Unit Unite
        {
            get { return this.unite; }
            set { this.unite = value; }
        }
        /// <summary>
        /// The attribute still applies to UnitInt despite the blank line, so Unit is serialized
        /// only through Unite.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]

        public Int32 UnitInt
        {
            get { return (int)this.Unite; }
            set { this.Unite = (Unit)value; }

        }
        public Mach Machine
        {
            get { return this.machine; }
            set { this.machine = value; }
        }
        /// <summary>
        /// This applies to MachineInt, so only the enum form of Machine is serialized; it casts
        /// unchecked like QuadrantInt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]

        public Int32 MachineInt
        {
            get { return (int)this.Machine; }
            set { this.Machine = (Mach)value; }

        }
        public int ToolsCnt
        {
            get { return this.toolsCnt; }
            set { this.toolsCnt = value; }
        }
        public double DefaultDiameter
        {
            get { return this.defaultDiameter; }
            set { this.defaultDiameter = value; }
        }
        public double SlotDistance
        {
            get { return this.slotDistance; }
            set { this.slotDistance = value; }
        }

        public double SawOffset
        {
            get { return this.sawOffset; }
            set { this.sawOffset = value; }

        }
        public double ScribingFastSpeed
        {
            get { return this.scribingFastSpeed; }
            set { this.scribingFastSpeed = value; }
        }

        public int RoundedDigits
        {
            get { return this.roundedDigits; }
            set { this.roundedDigits = value; }
        }
        public double FirstBreakAngle
        {
            get { return this.firstBreakAngle; }
            set { this.firstBreakAngle = value; }

        }

        public double FirstBreakX
        {
            get { return this.firstBreakX; }
            set { this.firstBreakX = value; }
        }

        /// <summary>
        /// The getter returns the list itself, so changes a caller makes to it change this object.
        /// The setter replaces the list reference.
        /// </summary>
        public List<Cutting> CuttingData
        {
            get { return this.cuttingData; }
            set { this.cuttingData = value; }
        }
        public List<Tool> Tools
        {
            get { return this.tools; }
            set { this.tools = value; }
        }
        public List<List<String>> Setup
        {
            get { return this.setup; }
            set { this.setup = value; }
        }
        public List<List<String>> MountedTools1
        {
            get { return this.mountedTools1; }
            set { this.mountedTools1 = value; }
        }
        public List<List<String>> MountedTools2
        {
            get { return this.mountedTools2; }
            set { this.mountedTools2 = value; }
        }

		public bool NeedsPass2
		{
			get { return this.needsPass2; }
			set { this.needsPass2 = value; }
		}
		public NestingInfo NestingInformation
		{
			get { return this.nestingInformation; }
			set { this.nestingInformation = value; }
		}
		
    }
}
