/*
 * Models one part placed in a nest and maps it to XML through XmlSerializer. The ShouldSerialize
 * methods leave optional elements out when they hold no data. Equality has two levels. The ==
 * operator, which Equals and != both route through, compares the identity fields, rotation and
 * flange, and compares the two guids only while Param.GestionGuid is set. IsStrictlyEquals adds an
 * ordered, element-by-element comparison of the Positions list on top of that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Jalvavel.Pni.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Pni
{
    [Serializable]
    public class NestedPart : ProjectPart , IEquatable<NestedPart>
    {
        [XmlElement("Quantity")]
        public int Quantity { get; set; }

        [XmlElement("Rotation")]
        public String Rotation { get; set; }

        [XmlArray("NestedPositions")]
        [XmlArrayItem("NestedPosition")]
        public List<NestedPosition> Positions { get; set; }

        [XmlElement("AssemblyGuid")]
        public GuidInfo AssemblyGuid { get; set; }

        [XmlElement("PartGuid")]
        public GuidInfo PartGuid { get; set; }

        [XmlElement("JobName")]
        public String JobName { get; set; }

        [XmlElement("PhaseName")]
        public String PhaseName { get; set; }

        // ValvoNia.Base's Flange holds no Undefined member; -1 stands for "not set".
        private const Flange FlangeUndefined = (Flange)(-1);

        /// <summary>
        /// Written as an XML attribute, not an element. With the sentinel value it is left out
        /// entirely, and on reading a missing attribute leaves the constructor's sentinel in place.
        /// </summary>
        [XmlAttribute("Flange")]
        public Flange Flange { get; set; }

        /// <summary>
        /// Nullable so that "absent" is distinct from zero; the value is written only when it is
        /// set.
        /// </summary>
        [XmlElement("SubAssemblyPartId")]
        public int? SubAssemblyPartId { get; set; }

        /// <summary>
        /// Starts with an empty Positions list, so callers can add to it directly and fresh parts
        /// never present null to IsStrictlyEquals. The inherited Assembly and Drawing are cleared
        /// explicitly.
        /// </summary>
        public NestedPart()
        {
            Positions = new List<NestedPosition>();
            // FlangeUndefined is the "not set" value that ShouldSerializeFlange drops from the XML.
            this.Flange = FlangeUndefined;
            this.Assembly = null;
            this.Drawing = null;
        }

        /// <summary>
        /// A guid counts as present only if it is set and GuidInfo.IsEmpty is false, so an empty
        /// GuidInfo is never written to XML.
        /// </summary>
        public Boolean HasAssemblyGuid()
        {
            return AssemblyGuid != null && !AssemblyGuid.IsEmpty();
        }

        public Boolean HasPartGuid()
        {
            return PartGuid != null && !PartGuid.IsEmpty();
        }

        /// <summary>
        /// XmlSerializer looks up a public ShouldSerialize method named after each property and
        /// skips that property when the method returns false.
        /// </summary>
        public Boolean ShouldSerializeAssemblyGuid()
        {
            return HasAssemblyGuid();
        }

        public Boolean ShouldSerializeRotation()
        {
            // IsNullOrWhiteSpace already covers null and empty, so Rotation is omitted when it is
            // null, empty or only whitespace.
            return !String.IsNullOrEmpty(Rotation) && !String.IsNullOrWhiteSpace(Rotation);
        }

        public Boolean ShouldSerializePartGuid()
        {
            return HasPartGuid();
        }

        public Boolean ShouldSerializePositions()
        {
            // An empty list writes no NestedPositions wrapper at all, rather than an empty one.
            return Positions != null && Positions.Count > 0;
        }

        public Boolean ShouldSerializeJobName()
        {
            return !String.IsNullOrWhiteSpace(JobName);
        }

        public Boolean ShouldSerializePhaseName()
        {
            return !String.IsNullOrWhiteSpace(PhaseName);
        }

        public Boolean ShouldSerializeFlange()
        {
            return this.Flange != FlangeUndefined;
        }

        public Boolean ShouldSerializeSubAssemblyPartId()
        {
            return SubAssemblyPartId != null;
        }

        public override String ToString()
        {
            // Builds on the base text and shows a blank Rotation as none. For example, a part with
            // only a job name set gives "<base> Rotation: none JobName: J1".
            String str = String.Format("{0} Rotation: {1}", base.ToString(), String.IsNullOrWhiteSpace(Rotation) ? "none" : Rotation);
            
            // Phase, job and flange are appended in that order, each only when its ShouldSerialize
            // check passes.
            if (ShouldSerializePhaseName())
            {
                str += " PhaseName: " + PhaseName + "";
            }

            if (ShouldSerializeJobName())
            {
                str += " JobName: " + JobName + "";
            }

            if (ShouldSerializeFlange())
            {
                str += String.Format(" Flange: {0}", Flange);
            }
           
            return str;
        }

        public bool IsStrictlyEquals(NestedPart other)
        {
            // Starts from the looser == result, so a mismatch on any basic field ends the check
            // before Positions are examined.
            var isEq = this == other;
            if (isEq == false)
                return isEq;

            // Two null lists count as equal; exactly one null list counts as unequal.
            if (this.Positions == null && other.Positions == null)
                return true;

            if (this.Positions == null)
                return false;

            if (other.Positions == null)
                return false;

            if (this.Positions.Count != other.Positions.Count)
                return false;

            // Positions are compared pairwise by index, so the same positions in a different order
            // are different. Each pair uses NestedPosition's ==, which ignores Rotation.
            for (int i = 0; i < this.Positions.Count; i++)
            {
                if (this.Positions[i] != other.Positions[i])
                    return false;
            }

            return true;
        }

        public bool Equals(NestedPart other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is NestedPart && this == (NestedPart)other;
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 0, so hash-based collections place all parts together and
            // decide by Equals. This stays consistent with == whatever Param.GestionGuid is.
            return 0;
        }

        public static bool operator ==(NestedPart left, NestedPart right)
        {
            // Casting to object makes these plain reference null checks rather than recursive
            // calls to this operator.
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null)
                return false;

            if ((object)right == null)
                return false;

            // Basic properties.
            if (left.Project == right.Project && 
                left.Drawing == right.Drawing && 
                left.Assembly == right.Assembly && 
                left.Part == right.Part && 
                left.PhaseName == right.PhaseName &&
                left.JobName == right.JobName &&
                (Param.GestionGuid && left.AssemblyGuid == right.AssemblyGuid || !Param.GestionGuid) &&
                (Param.GestionGuid && left.PartGuid == right.PartGuid || !Param.GestionGuid) &&
                left.Rotation == right.Rotation &&
                left.Flange == right.Flange)
            {

                // Reached when all listed fields match. Guids count only when Param.GestionGuid is
                // true, so with it false two parts differing only in their guids are equal.
                // Positions, Quantity and SubAssemblyPartId take no part here.
                return true;
            }   

            return false;
        }

        public static bool operator !=(NestedPart left, NestedPart right)
        {
            return !(left == right);
        }
    }
}
