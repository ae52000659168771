namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Measurement = ValvoNia.Base.Measurement;

    /// <summary>
    /// Text marking record. It follows the same rule as holes: optional values are written only
    /// when set.
    /// </summary>
    [Serializable()]
    [DebuggerDisplay("Location={this.Location}, Plane={this.Plane}, Process={this.Process}, Text={this.Text}]")]
    public class _CncPartMarking
    {
        private _CncPoint location;
        private PartPlane plane;
        private double angle;
        private Measurement height;
        private string text;
        private PartMarkingProcess process;

        [System.Xml.Serialization.XmlElement("Location")]
        public _CncPoint Location { get => this.location; set => this.location = value; }

        [System.Xml.Serialization.XmlElement("Plane")]
        public PartPlane Plane { get => this.plane; set => this.plane = value; }

        [System.Xml.Serialization.XmlElement("Angle")]
        public double Angle { get => this.angle; set => this.angle = value; }

        [System.Xml.Serialization.XmlElement("Height")]
        public Measurement Height { get => this.height; set => this.height = value; }

        [System.Xml.Serialization.XmlElement("Text")]
        public string Text { get => this.text; set => this.text = value; }

        [System.Xml.Serialization.XmlElement("Process")]
        public PartMarkingProcess Process { get => this.process; set => this.process = value; }

        /// <summary>
        /// Text is left null. XmlSerializer does not write a null string element, so a marking
        /// without text has no Text element.
        /// </summary>
        public _CncPartMarking()
        {
            this.Location = new _CncPoint();
            // Unlike holes, which default to FrontWeb, markings default to Unknown, and only a
            // known plane is written.
            this.Plane = PartPlane.Unknown;
            this.Height = new Measurement();
            this.Process = PartMarkingProcess.Undefined;
        }

        public bool ShouldSerializeHeight()
        {
            // Only a positive height is written, while hole measurements are written for any
            // nonzero value. A negative height is dropped and reads back as the constructor's
            // Measurement.
            return ((this.Height != null) && (this.Height.Value > 0));
        }

        public bool ShouldSerializePlane()
        {
            return (this.Plane != PartPlane.Unknown);
        }

        /// <summary>
        /// Zero angle is omitted and reads back as 0.
        /// </summary>
        public bool ShouldSerializeAngle()
        {
            return (this.Angle != 0);
        }

        public bool ShouldSerializeProcess()
        {
            return (this.Process != PartMarkingProcess.Undefined);
        }
    }

    [Serializable()]
    public class _CncPartMarkings : System.Collections.Generic.List<_CncPartMarking>
    {
        public _CncPartMarkings()
        {
        }
    }
}
