/*
 * Defines the XML-serialized form of the rotation settings and converts it into the process-side
 * keyed ToolingPriority. RotationSettings holds the drill-through flag and a PrioritySettings,
 * which lists per-tooling Face entries in order; ToProcessSettings rebuilds them as keyed
 * collections. Each class overrides Equals and ==, comparing lists element by element in order, so
 * the same faces in a different order are not equal.
 */
using Jalvavel.Processes.Plm.RotationAnalyse;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.RotationAnalyse.Settings
{
    [Serializable]
    public class PrioritySettings
    {
        private List<ToolingPriority> toolings = new List<ToolingPriority>();

        [XmlElement("Tooling")]
        public List<ToolingPriority> Toolings { get { return toolings; } set { toolings = value; } }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with Equals whatever the lists hold, since equal
            // instances always hash alike.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj is PrioritySettings)
            {
                var other = (PrioritySettings)obj;
                if (other.Toolings == null && Toolings == null)
                    return true;

                if (other.Toolings != null && Toolings != null && other.Toolings.Count == Toolings.Count)
                {
                    for (int i = 0; i < other.Toolings.Count; i++)
                    {
                        // This resolves to the ToolingPriority == overload, so it compares tooling
                        // type and faces rather than references.
                        if (other.Toolings[i] != Toolings[i])
                            return false;
                    }

                    return true;
                }
            }

            return false;
        }

        public static bool operator ==(PrioritySettings obj1, PrioritySettings obj2)
        {
            // The checks use 'is null' rather than ==, so they do not call this operator
            // recursively.
            if (obj1 is null && obj2 is null)
                return true;

            if (obj1 is null && !(obj2 is null))
                return false;

            if (!(obj1 is null) && obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PrioritySettings obj1, PrioritySettings obj2)
        {
            return !(obj1 == obj2);
        }
    }

    [Serializable]
    public class RotationSettings
    {
        [XmlAttribute]
        public bool DrillThrough { get; set; }

        [XmlElement]
        public PrioritySettings PrioritySettings { get; set; }

        public Jalvavel.Processes.Plm.RotationAnalyse.ToolingPriority ToProcessSettings()
        {
            var result = new Jalvavel.Processes.Plm.RotationAnalyse.ToolingPriority();
            if (PrioritySettings != null)
            {
                // DrillThrough is copied only when PrioritySettings exists; otherwise the result
                // keeps its default of false.
                result.DrillThrough = DrillThrough;
                if (PrioritySettings.Toolings != null)
                    foreach (var item in PrioritySettings.Toolings)
                    {
                        // For example, an entry with faces Web and Flange (disabled) becomes a
                        // detail holding two FaceDetails. An entry with no faces is dropped by the
                        // Count check. A repeated face, or a repeated tooling type, throws
                        // ArgumentException from the keyed collections.
                        var toolingFaces = new ToolingPriorityDetail(item.ToolingType);
                        if (item.Faces != null)
                            foreach (var face in item.Faces)
                                toolingFaces.Add(new FaceDetail(face.Value, face.Disable));
                        if (toolingFaces.Count > 0)
                            result.Add(toolingFaces);
                    }
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Hashes only DrillThrough, which equal instances always share, so the hash agrees
            // with Equals.
            return DrillThrough.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is RotationSettings)
            {
                var other = (RotationSettings)obj;
                // This == is the PrioritySettings overload, so two separate but equal priority
                // lists count as equal, and so do two null ones.
                if (other.PrioritySettings == PrioritySettings && other.DrillThrough == DrillThrough)
                    return true;
            }

            return false;
        }

        public static bool operator ==(RotationSettings obj1, RotationSettings obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;

            if (obj1 is null && !(obj2 is null))
                return false;

            if (!(obj1 is null) && obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(RotationSettings obj1, RotationSettings obj2)
        {
            return !(obj1 == obj2);
        }
    }

    [Serializable]
    public class ToolingPriority
    {
        [XmlAttribute("Type")]
        public ToolingType ToolingType { get; set; }

        [XmlElement("Face")]
        public List<Face> Faces { get; set; } = new List<Face>();

        public override int GetHashCode()
        {
            return ToolingType.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is ToolingPriority)
            {
                var other = (ToolingPriority)obj;
                if (other.ToolingType == ToolingType)
                {
                    if (other.Faces == null && Faces == null)
                        return true;

                    if (other.Faces != null && Faces != null && other.Faces.Count == Faces.Count)
                    {
                        for (int i = 0; i < other.Faces.Count; i++)
                            if (other.Faces[i]?.Value != Faces[i]?.Value || other.Faces[i]?.Disable != Faces[i]?.Disable)
                                return false;

                        return true;
                    }
                }
            }

            return false;
        }

        public static bool operator ==(ToolingPriority obj1, ToolingPriority obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;

            if (obj1 is null && !(obj2 is null))
                return false;

            if (!(obj1 is null) && obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ToolingPriority obj1, ToolingPriority obj2)
        {
            return !(obj1 == obj2);
        }
    }

    [Serializable]
    public class Face
    {
        /// <summary>
        /// XmlSerializer writes the enum name as the element's text content.
        /// </summary>
        [XmlText]
        public ToolingFace Value { get; set; }

        [XmlAttribute]
        public bool Disable { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading.
        /// </summary>
        public Face()
        {
        }

        public Face(ToolingFace value)
        {
            Value = value;
        }

        /// <summary>
        /// XmlSerializer finds this method by naming convention, so the Disable attribute is
        /// written only when true. On read, a missing attribute leaves Disable false.
        /// </summary>
        public bool ShouldSerializeDisable()
        {
            return Disable;
        }
    }
}
