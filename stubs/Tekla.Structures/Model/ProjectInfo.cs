// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>The project's information, one for the model.</summary>
    [Serializable]
    public class ProjectInfo
    {
        private readonly Hashtable userProperties = new Hashtable();

        public string Address { get; set; } = string.Empty;
        public string Builder { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Designer { get; set; } = string.Empty;
        public string EndDate { get; set; } = string.Empty;
        public string StartDate { get; set; } = string.Empty;
        public string Info1 { get; set; } = string.Empty;
        public string Info2 { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Object { get; set; } = string.Empty;
        public string ProjectNumber { get; set; } = string.Empty;

        public bool Modify() { return ModelStore.Current != null && ModelStore.Current.ProjectInfo == this; }

        public bool SetUserProperty(string Name, string Value) { userProperties[Name] = Value; return true; }
        public bool SetUserProperty(string Name, int Value) { userProperties[Name] = Value; return true; }
        public bool SetUserProperty(string Name, double Value) { userProperties[Name] = Value; return true; }

        public bool GetUserProperty(string Name, ref string Value) { object v = userProperties[Name]; if (!(v is string)) return false; Value = (string)v; return true; }
        public bool GetUserProperty(string Name, ref int Value) { object v = userProperties[Name]; if (!(v is int)) return false; Value = (int)v; return true; }
        public bool GetUserProperty(string Name, ref double Value) { object v = userProperties[Name]; if (!(v is double)) return false; Value = (double)v; return true; }

        public bool GetStringUserProperties(ref Hashtable Values) { return Collect(Values, typeof(string)); }
        public bool GetIntegerUserProperties(ref Hashtable Values) { return Collect(Values, typeof(int)); }
        public bool GetDoubleUserProperties(ref Hashtable Values) { return Collect(Values, typeof(double)); }

        private bool Collect(Hashtable values, Type type)
        {
            if (values == null)
                return false;
            foreach (DictionaryEntry entry in userProperties)
                if (entry.Value.GetType() == type)
                    values[entry.Key] = entry.Value;
            return true;
        }
    }
}
