/*
 * Holds an on/off flag for each PartPlane face in a dictionary and round-trips it through XML via
 * IXmlSerializable. WriteXml emits a VisibleFaces element with one Parameter child per entry,
 * whose Key attribute is the enum name and whose text is the bool; ReadXml parses that same shape
 * back, updating existing keys and adding new ones. Replacing the dictionary or calling SetVisible
 * raises PropertyChanged with the name VisibleFaces, which an owning object can relay; Add, Clear
 * and ReadXml change entries without raising it.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace ElnoRa.Graphics.Options
{
    [System.Serializable]
    public class FaceVisibility : IXmlSerializable, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing store read by every member; both constructors create it, so it is non-null
        /// unless VisibleFaces is assigned null.
        /// </summary>
        private Dictionary<PartPlane, bool> visibleFaces;
        public Dictionary<PartPlane, bool> VisibleFaces
        {
            get { return visibleFaces; }
            set
            {
                visibleFaces = value;
                OnPropertyChanged(nameof(VisibleFaces));
            }
        }

        public FaceVisibility()
        {
            VisibleFaces = new Dictionary<PartPlane, bool>();
        }

        /// <summary>
        /// Fills all six faces with the same flag, so new FaceVisibility(false) starts with every
        /// face hidden.
        /// </summary>
        public FaceVisibility(bool visible)
        {
            VisibleFaces = new Dictionary<PartPlane, bool>();
            SetAll(visible);
        }
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so this is only called on the freshly created
        /// empty dictionary.
        /// </summary>
        private void SetAll(bool b)
        {
            VisibleFaces.Add(PartPlane.FrontWeb, b);
            VisibleFaces.Add(PartPlane.TopFlange, b);
            VisibleFaces.Add(PartPlane.BottomFlange, b);
            VisibleFaces.Add(PartPlane.BackWeb, b);
            VisibleFaces.Add(PartPlane.FrontSection, b);
            VisibleFaces.Add(PartPlane.BackSection, b);
        }

        /// <summary>
        /// Keeps the first value for a key: adding FrontWeb=false after FrontWeb=true leaves
        /// FrontWeb true; SetVisible is the way to change an existing face.
        /// </summary>
        public void Add(PartPlane key, bool value)
        {
            if (!visibleFaces.ContainsKey(key)) visibleFaces.Add(key, value);
        }

        public bool Contains(PartPlane parameterName)
        {
            return visibleFaces.ContainsKey(parameterName);
        }

        public void Clear()
        {
            visibleFaces.Clear();
        }
        /// <summary>
        /// Only updates faces already present; an absent plane is ignored and no event is raised.
        /// </summary>
        public void SetVisible(PartPlane plane, bool visible)
        {
            if (visibleFaces.ContainsKey(plane))
            {
                visibleFaces[plane] = visible;
                OnPropertyChanged(nameof(VisibleFaces));
            }
        }


        /// <summary>
        /// Returning null is the usual IXmlSerializable answer when no schema is supplied.
        /// </summary>
        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Does nothing, and leaves the reader where it is, unless the reader sits on an element
        /// named VisibleFaces.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {

            if (reader.Name == "VisibleFaces")
            {
                if (reader.IsStartElement())
                {
                    // Steps into the first child of VisibleFaces.
                    reader.Read();
                    if (reader.Name == "Parameter" && reader.IsStartElement() && !reader.IsEmptyElement)
                    {
                        reader.MoveToContent();  // stay on the first Parameter
                        while (reader.Name == "Parameter" && reader.IsStartElement())
                        {
                            string key = string.Empty;
                            string tag = reader.GetAttribute("Key");
                            if (!string.IsNullOrEmpty(tag)) key = tag;

                            if (!string.IsNullOrEmpty(key))
                            {
                                PartPlane param = default(PartPlane);
                                // A key that is not a PartPlane name leaves param at
                                // default(PartPlane), since Enum.TryParse writes the default on
                                // failure.
                                if (!string.IsNullOrEmpty(key)) System.Enum.TryParse(key, out param);
                                // Stays visible when the element has no text; a non-empty text
                                // that bool.TryParse rejects yields false, because TryParse writes
                                // false on failure. Example: <Parameter
                                // Key="TopFlange">False</Parameter> sets TopFlange to false.
                                bool value = true;
                                string strparam = reader.ReadElementString();
                                if (!string.IsNullOrEmpty(strparam)) bool.TryParse(strparam, out value);

                                // use local variables for ReadElementString due to this call will move 
                                // the XmlReader position to last tag.
                                if (!Contains(param))
                                    visibleFaces.Add(param, value);
                                else
                                    VisibleFaces[param] = value;
                            }
                        }
                        // Closes the VisibleFaces end tag left after the loop; the next
                        // call then closes the enclosing element.
                        reader.ReadEndElement();
                    }
                    else
                        reader.Read();  // is an empty element
                    reader.ReadEndElement();
                }
            }
        }



        /// <summary>
        /// Writes entries in dictionary enumeration order; System.Convert.ToString on a bool gives
        /// True or False, which the bool.TryParse in ReadXml reads back.
        /// </summary>
        public virtual void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("VisibleFaces");
            foreach (PartPlane key in VisibleFaces.Keys)
            {
                writer.WriteStartElement("Parameter");
                writer.WriteAttributeString("Key", key.ToString());
                writer.WriteString(System.Convert.ToString(VisibleFaces[key]));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        } 

        /// <summary>
        /// During construction there are no subscribers yet, so the null-conditional invoke does
        /// nothing there.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
