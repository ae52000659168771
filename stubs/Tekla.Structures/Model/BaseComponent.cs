// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>A component (connection, detail, custom component): its attributes are what its caller sets or loads; the host runs nothing here.</summary>
    [Serializable]
    public abstract class BaseComponent : ModelObject
    {
        public string Name { get; set; } = string.Empty;
        public int Number { get; set; } = -1;
        private Hashtable attributes = new Hashtable();

        public bool SetAttribute(string AttrName, string StrValue) { attributes[AttrName] = StrValue; return true; }
        public bool SetAttribute(string AttrName, int Value) { attributes[AttrName] = Value; return true; }
        public bool SetAttribute(string AttrName, double DValue) { attributes[AttrName] = DValue; return true; }

        public bool GetAttribute(string AttrName, ref string StrValue) { object v = attributes[AttrName]; if (!(v is string)) return false; StrValue = (string)v; return true; }
        public bool GetAttribute(string AttrName, ref int Value) { object v = attributes[AttrName]; if (!(v is int)) return false; Value = (int)v; return true; }
        public bool GetAttribute(string AttrName, ref double DValue) { object v = attributes[AttrName]; if (!(v is double)) return false; DValue = (double)v; return true; }

        /// <summary>Reads "name value" lines of an attribute file into the attributes (numbers as numbers).</summary>
        public bool LoadAttributesFromFile(string Filename)
        {
            if (!System.IO.File.Exists(Filename))
                return false;
            foreach (string line in System.IO.File.ReadAllLines(Filename))
            {
                string[] parts = line.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2)
                    continue;
                int i;
                double d;
                if (int.TryParse(parts[1], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out i))
                    attributes[parts[0]] = i;
                else if (double.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                    attributes[parts[0]] = d;
                else
                    attributes[parts[0]] = parts[1];
            }
            return true;
        }

        /// <summary>Whether the component works on the object with this identifier.</summary>
        internal virtual bool Refers(int id) { return false; }
    }
}
