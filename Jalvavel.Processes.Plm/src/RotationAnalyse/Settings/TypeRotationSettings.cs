/*
 * Holds one RotationSettings for each of four profile kinds (tube, square tube, angle and equal
 * angle) and converts the whole set to and from XML with XmlSerializer. Equality compares the four
 * properties pairwise through RotationSettings' own == operator, and the static operators add null
 * handling on top of Equals. Serialize and Deserialize both catch errors and return null instead
 * of throwing them.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.RotationAnalyse.Settings
{
    [Serializable]
    public class TypeRotationSettings
    {
        /// <summary>
        /// Each field starts as a new instance, so a default-constructed object, or a deserialized
        /// one whose XML omits an element, still exposes a non-null setting for it.
        /// </summary>
        private RotationSettings tube = new RotationSettings();

        private RotationSettings squareTube = new RotationSettings();

        private RotationSettings angle = new RotationSettings();

        private RotationSettings equalAngle = new RotationSettings();

        [XmlElement]
        public RotationSettings Tube
        {
            get => tube;
            set => tube = value;
        }

        [XmlElement]
        public RotationSettings SquareTube
        {
            get => squareTube;
            set => squareTube = value;
        }

        [XmlElement]
        public RotationSettings Angle
        {
            get => angle;
            set => angle = value;
        }

        [XmlElement]
        public RotationSettings EqualAngle
        {
            get => equalAngle;
            set => equalAngle = value;
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances.
        /// </summary>
        public TypeRotationSettings()
        {
        }

        /// <summary>
        /// Returns a constant so that any two instances that Equals treats as equal always share a
        /// hash code, even though the compared properties are settable.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            // Null or any other type yields false, and the nested checks stop at the first
            // property pair that differs.
            if (obj is TypeRotationSettings other)
            {
                if (other.Tube == this.Tube)
                {
                    if (other.SquareTube == this.SquareTube)
                    {
                        if (other.Angle == this.Angle)
                        {
                            if (other.EqualAngle == this.EqualAngle)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        public static bool operator ==(TypeRotationSettings obj1, TypeRotationSettings obj2)
        {
            // The is null tests avoid calling this operator recursively.
            if (obj1 is null && obj2 is null)
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (obj1 is null || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(TypeRotationSettings obj1, TypeRotationSettings obj2)
        {
            return !(obj1 == obj2);
        }

        public static TypeRotationSettings Deserialize(string xml)
        {
            TypeRotationSettings ret = null;

            // Null, empty or whitespace-only input returns null without touching the serializer.
            if (!string.IsNullOrWhiteSpace(xml))
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(TypeRotationSettings));
                    // The string is encoded as UTF-16 bytes before being handed to the serializer
                    // as a stream.
                    using (var memoryStream = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xml)))
                    {
                        ret = (TypeRotationSettings)xs.Deserialize(memoryStream);
                        memoryStream.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    // Malformed XML is logged and the method returns null, so callers must handle
                    // a null result.
                    ValvoNia.Base.Log.WriteLog(ex, "", "");
                }
            }

            return ret;
        }

        public static string Serialize(TypeRotationSettings data)
        {
            // A null argument throws here, unlike Deserialize, which returns null for bad input.
            if (data == null) throw new ArgumentNullException(nameof(data));

            string ret = null;

            try
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();

                // The output has no XML declaration and is indented.
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(builder, settings))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Registering an empty prefix and namespace stops the serializer from adding
                    // its default xsi and xsd declarations to the root element.
                    ns.Add("", "");
                    //do not write any namespaces or xsi.
                    XmlSerializer xs = new XmlSerializer(typeof(TypeRotationSettings));
                    xs.Serialize(writer, data, ns);
                }

                ret = builder.ToString();
            }
            catch (System.Exception ex)
            {
                // Serialization failures are written to the console rather than the application
                // log, and null is returned.
                System.Console.WriteLine(ex);
                ret = null;
            }

            return ret;
        }
    }
}
