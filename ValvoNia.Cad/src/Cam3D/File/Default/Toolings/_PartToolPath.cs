/*
 * XML-serialized tool path on a part, which extends _PartTooling with a 3D path, its plane, group
 * and sequence numbers, the process, the compensation type, a code and the Depth, Step, Safe,
 * Diameter, Speed and Auxiliary values. Each property maps to a child element with the same name
 * as the property, except Path, which is written as a Path3D element. The constructor sets every
 * field, so a value left out of the XML keeps a defined default.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    /// <summary>
    /// The part toolings - path of the part.
    /// </summary>
    [Serializable]
    public class _PartToolPath : _PartTooling
    {
        private Path3D path;
        private PartPlane plane;
        private int group;
        private int sequence;
        private PartToolPathProcess process;
        private PartToolPathCompensationType compensation;
        private double depth;
        private double step;
        private double safe;
        private string code;
        private double diameter;
        private double speed;
        private bool auxiliary;

        /// <summary>
        /// The element name differs from the property name, so renaming the element breaks the
        /// reading of files that were already written.
        /// </summary>
        [XmlElement("Path3D")]
        public Path3D Path
        {
            get { return path; }
            set { path = value; }
        }
        [XmlElement("Plane")]
        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }
        [XmlElement("Group")]
        public int Group
        {
            get { return group; }
            set { group = value; }
        }
        [XmlElement("Sequence")]
        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }
        [XmlElement("Process")]
        public PartToolPathProcess Process
        {
            get { return process; }
            set { process = value; }
        }
        [XmlElement("Compensation")]
        public PartToolPathCompensationType Compensation
        {
            get { return compensation; }
            set { compensation = value; }
        }
        [XmlElement("Depth")]
        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }
        [XmlElement("Step")]
        public double Step
        {
            get { return step; }
            set { step = value; }
        }
        [XmlElement("Safe")]
        public double Safe
        {
            get { return safe; }
            set { safe = value; }
        }
        [XmlElement("Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        [XmlElement("Diameter")]
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }
        [XmlElement("Speed")]
        public double Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        [XmlElement("Auxiliary")]
        public bool Auxiliary
        {
            get { return auxiliary; }
            set { auxiliary = value; }
        }

        /// <summary>
        /// The base constructor runs first, and then this one sets the tool path fields.
        /// XmlSerializer calls this parameterless constructor before it applies the elements it
        /// finds, so any element absent from the file keeps the value set here.
        /// </summary>
        public _PartToolPath()
            : base()
        {
            // Path starts as a Path3D object rather than null, so code that reads Path after
            // loading a file without a Path3D element does not meet a null.
            this.path = new Path3D(true);
            this.plane = PartPlane.Unknown;
            this.group = 0;
            this.sequence = 0;
            this.process = PartToolPathProcess.Milling;
            this.compensation = PartToolPathCompensationType.None;
            this.depth = 0.0;
            this.step = 0.0;
            this.safe = 0.0;
            // Code starts as an empty string rather than null, for the same reason as Path.
            this.code = string.Empty;
            this.diameter = 0.0;
            this.speed = 0.0;
            this.auxiliary = false;
        }
    }
}
