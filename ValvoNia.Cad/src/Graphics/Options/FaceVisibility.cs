/*
 * Keeps a per-plane on/off map for a profile's faces, keyed by PartPlane, and lets it be read and
 * written as XML and watched through PropertyChanged. Callers either start empty and Add planes,
 * or pass one flag that fills six standard planes. SetVisible and the VisibleFaces setter raise
 * PropertyChanged, while Add, Clear and the indexer setter change the map silently. WriteXml emits
 * a wrapper item element holding one item per plane, and ReadXml parses that shape back and merges
 * it into the current map.
 */
using ValvoNia.Cad.Cam3D;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Graphics.Options
{
    [System.Serializable]
    public class FaceVisibility : IXmlSerializable, INotifyPropertyChanged
    {
        public FaceVisibility()
        {
            // Starts with an empty map, so the indexer reads false for every plane until entries
            // are added.
            this.VisibleFaces = new Dictionary<PartPlane, bool>();

        }

        public FaceVisibility(bool visible)
        {
            this.VisibleFaces = new Dictionary<PartPlane, bool>();
            // Fills all six planes with the same flag; Dictionary.Add cannot hit a duplicate here
            // because the map is fresh.
            this.InitializeFaces(visible);
        }

        private void InitializeFaces(bool visible)
        {
            this.VisibleFaces.Add(PartPlane.FrontWeb, visible);
            this.VisibleFaces.Add(PartPlane.TopFlange, visible);
            this.VisibleFaces.Add(PartPlane.BottomFlange, visible);
            this.VisibleFaces.Add(PartPlane.BackWeb, visible);
            this.VisibleFaces.Add(PartPlane.FrontSection, visible);
            this.VisibleFaces.Add(PartPlane.BackSection, visible);
        }

        private Dictionary<PartPlane, bool> visibleFaces;

        /// <summary>
        /// The vvisible Faces of the profile
        /// </summary>
        public Dictionary<PartPlane, bool> VisibleFaces
        {
            get => this.visibleFaces;
            set
            {
                this.visibleFaces = value;
                // Raises PropertyChanged named "VisibleFaces"; the previous map is replaced, not
                // merged.
                OnPropertyChanged();
            }
        }

        public void Add(PartPlane key, bool value)
        {
            // A duplicate key is ignored and keeps its first value, so Add never throws on a
            // repeat; it also raises no event.
            if (!this.visibleFaces.ContainsKey(key))
            {
                this.visibleFaces.Add(key, value);
            }
        }

        public bool Contains(PartPlane parameterName)
        {
            return this.visibleFaces.ContainsKey(parameterName);
        }

        public void Clear()
        {
            this.visibleFaces.Clear();
        }

        public void SetVisible(PartPlane plane, bool visible)
        {
            // Planes not already present are ignored rather than added; for example,
            // SetVisible(TopFlange, false) on an empty map changes nothing.
            if (this.visibleFaces.ContainsKey(plane))
            {
                this.visibleFaces[plane] = visible;
                // CallerMemberName makes the raised name "SetVisible" rather than a property name.
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public bool this[PartPlane key]
        {
            get
            {
                if (this.visibleFaces.ContainsKey(key))
                    return this.visibleFaces[key];
                // A plane that is not in the map reads as hidden.
                return false;
            }
            set
            {
                // Unknown planes are ignored, and unlike SetVisible no PropertyChanged is raised.
                if (this.visibleFaces.ContainsKey(key))
                {
                    this.visibleFaces[key] = value;
                }
            }
        }

        /// <summary>
        /// Returns XMLSchema
        /// </summary>
        /// <returns>
        /// XMLSchema
        /// </returns>
        public virtual XmlSchema GetSchema()
        {
            // Follows the IXmlSerializable convention of supplying no schema.
            return (null);
        }

        /// <summary>
        /// Read XML Data from Reader
        /// </summary>
        /// <param name="reader">
        /// Reader from which to read XML Data
        /// </param>
        public virtual void ReadXml(XmlReader reader)
        {
            // Reads only when the reader is on an element named "this"; otherwise it returns
            // without moving the reader.
            if (reader.Name == "this")
            {
                if (reader.IsStartElement())
                {
                    // Steps from the "this" start tag to its first child, which is expected to be
                    // the wrapper "item" that WriteXml writes.
                    reader.Read();

                    if ((reader.Name == "item") && reader.IsStartElement() && !reader.IsEmptyElement)
                    {
                        // Steps into the wrapper; the loop runs while the current node is a child
                        // "item" start tag and stops at the wrapper's end tag.
                        reader.Read();
                        while ((reader.Name == "item") && (reader.IsStartElement()))
                        {
                            String key = String.Empty;
                            String tempKey = reader.GetAttribute("Key");
                            if (!String.IsNullOrEmpty(tempKey))
                                key = tempKey;

                            // Parsing moves the reader forward through ReadElementString; a child
                            // without a non-empty Key is skipped.
                            if (!String.IsNullOrEmpty(key))
                            {
                                // On failure Enum.TryParse sets its out value to the enum's
                                // default, so an unrecognised Key is stored under that default
                                // rather than under Unknown.
                                PartPlane partPlaneEnum = PartPlane.Unknown;
                                if (!String.IsNullOrEmpty(key))
                                    Enum.TryParse<PartPlane>(key, out partPlaneEnum);

                                // Empty element text keeps true, but text that Boolean.TryParse
                                // rejects gives false, because TryParse sets false on failure; for
                                // example, Key="BackWeb" with text "False" stores BackWeb=false.
                                Boolean value = true;
                                // Consumes the child through its end tag and leaves the reader on
                                // the next sibling.
                                String strValue = reader.ReadElementString();
                                if (!String.IsNullOrEmpty(strValue))
                                    Boolean.TryParse(strValue, out value);

                                // An existing entry is overwritten in place, so reading merges
                                // into the current map; the dictionary's indexer raises no
                                // PropertyChanged.
                                if (!this.Contains(partPlaneEnum))
                                    this.visibleFaces.Add(partPlaneEnum, value);
                                else
                                    this.VisibleFaces[partPlaneEnum] = value;
                            }
                            else
                                reader.Skip();
                        }

                        // Closes the wrapper "item".
                        reader.ReadEndElement();
                    }
                    else
                        reader.Read();
                    // Closes "this"; on the else path, Read has first stepped over an empty or
                    // unexpected child.
                    reader.ReadEndElement();
                }
            }

        }

        /// <summary>
        /// Write XML Data to Writer
        /// </summary>
        /// <param name="writer">
        /// The Writer in which to Write XML Data
        /// </param>
        public virtual void WriteXml(XmlWriter writer)
        {
            // The outer "item" wrapper is what ReadXml expects inside "this"; the enclosing
            // element itself comes from the caller.
            writer.WriteStartElement("item");
            foreach (PartPlane planeKey in this.VisibleFaces.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteAttributeString("Key", planeKey.ToString());
                // Convert.ToString of a bool gives "True" or "False", which Boolean.TryParse reads
                // back.
                writer.WriteString(Convert.ToString(this.VisibleFaces[planeKey]));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Event when a property of this class changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate first avoids a race if the last handler unsubscribes between
            // the null check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
