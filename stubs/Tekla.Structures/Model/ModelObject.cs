// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>An object of the model: inserted into, read from, modified in and deleted from the open model.</summary>
    [Serializable]
    public abstract class ModelObject : Object
    {
        public enum ModelObjectEnum
        {
            UNKNOWN = 0, BEAM = 1, POLYBEAM = 2, CONTOURPLATE = 3, BOOLEANPART = 4, FITTING = 5, CUTPLANE = 6, SURFACE_TREATMENT = 7, WELD = 8, ASSEMBLY = 9,
            SINGLEREBAR = 10, REBARGROUP = 11, REBARMESH = 12, REBARSTRAND = 13, CONTROL_PLANE = 14, BOLT_ARRAY = 15, BOLT_CIRCLE = 16, BOLT_XYLIST = 17, LOAD_POINT = 18, LOAD_LINE = 19,
            LOAD_AREA = 20, LOAD_UNIFORM = 21, GRID = 22, GRIDPLANE = 23, CONNECTION = 24, COMPONENT = 25, SEAM = 26, DETAIL = 27, REFERENCE_MODEL = 28, REBAR_SPLICE = 29,
            LOAD_GROUP = 30, TASK = 31, TASK_DEPENDENCY = 32, TASK_WORKTYPE = 34, POLYGON_WELD = 35, LOGICAL_WELD = 36, CIRCLEREBAR = 37, HIERARCHIC_DEFINITION = 38, HIERARCHIC_OBJECT = 39,
            ANALYSIS_GEOMETRY = 40, ANALYSIS_PART = 41, REFERENCE_MODEL_OBJECT = 42, CUSTOM_PART = 43, CIRCLE_REBARGROUP = 44, CURVED_REBARGROUP = 45, EDGE_CHAMFER = 46
        }

        private Hashtable userProperties = new Hashtable();
        internal int PhaseNumber = 1;

        internal virtual ModelObjectEnum ObjectType { get { return ModelObjectEnum.UNKNOWN; } }

        public virtual bool Insert() { return ModelStore.Open.Insert(this); }
        public virtual bool Modify() { return ModelStore.Open.Modify(this); }
        public virtual bool Delete() { return ModelStore.Open.Delete(this); }
        public virtual bool Select() { return ModelStore.Open.Select(this); }

        /// <summary>This object as the model holds it (global coordinates), or this instance when it is not in the model.</summary>
        internal ModelObject Stored
        {
            get
            {
                ModelObject stored = ModelStore.Current == null ? null : ModelStore.Current.Find(Identifier);
                return stored ?? this;
            }
        }

        /// <summary>Moves a point computed from the stored state (global) into the current plane.</summary>
        internal static Point ToCurrent(Point p)
        {
            return ModelStore.Current == null ? new Point(p) : ModelStore.Current.ToLocal.Transform(p);
        }

        internal static Vector ToCurrent(Vector v)
        {
            return ModelStore.Current == null ? new Vector(v) : ModelStore.Current.ToLocal.TransformDirection(v);
        }

        /// <summary>The object's coordinate system in global coordinates, from its stored state.</summary>
        internal virtual CoordinateSystem GetGlobalCoordinateSystem() { return new CoordinateSystem(); }

        public CoordinateSystem GetCoordinateSystem()
        {
            CoordinateSystem cs = Stored.GetGlobalCoordinateSystem();
            return new CoordinateSystem(ToCurrent(cs.Origin), ToCurrent(cs.AxisX), ToCurrent(cs.AxisY));
        }

        /// <summary>The box of the object's points in the current plane; false when it has none.</summary>
        internal virtual bool GetBoundingBox(out Point min, out Point max)
        {
            min = max = null;
            return false;
        }

        public ModelObjectEnumerator GetChildren()
        {
            ModelObject me = Stored;
            List<ModelObject> children = new List<ModelObject>();
            if (ModelStore.Current != null)
                foreach (ModelObject o in ModelStore.Current.Stored)
                    if (o is Boolean && ((Boolean)o).Father != null && ((Boolean)o).Father.Identifier.ID == me.Identifier.ID)
                        children.Add(ModelStore.Current.Read(o));
            return new ModelObjectEnumerator(children);
        }

        /// <summary>The component that made this object; objects that the caller inserted have none.</summary>
        public BaseComponent GetFatherComponent() { return null; }

        public ModelObjectEnumerator GetHierarchicObjects()
        {
            List<ModelObject> result = new List<ModelObject>();
            if (ModelStore.Current != null)
                foreach (ModelObject o in ModelStore.Current.Stored)
                {
                    HierarchicObject h = o as HierarchicObject;
                    if (h != null && h.HoldsObject(Identifier.ID))
                        result.Add(ModelStore.Current.Read(o));
                }
            return new ModelObjectEnumerator(result);
        }

        public bool GetPhase(out Phase phase)
        {
            phase = null;
            if (ModelStore.Current != null)
                phase = ModelStore.Current.Phases.Find(p => p.PhaseNumber == PhaseNumber);
            if (phase == null)
                phase = new Phase(PhaseNumber);
            return true;
        }

        public bool SetPhase(Phase phase)
        {
            if (phase == null)
                return false;
            PhaseNumber = phase.PhaseNumber;
            Stored.PhaseNumber = phase.PhaseNumber;
            return true;
        }

        // User-defined attributes.
        public bool SetUserProperty(string Name, string Value) { return SetUserProperty(Name, (object)Value); }
        public bool SetUserProperty(string Name, int Value) { return SetUserProperty(Name, (object)Value); }
        public bool SetUserProperty(string Name, double Value) { return SetUserProperty(Name, (object)Value); }

        /// <summary>Sets the attribute on this instance and, for an object in the model, in the model at once.</summary>
        private bool SetUserProperty(string name, object value)
        {
            if (name == null)
                return false;
            userProperties[name] = value;
            Stored.userProperties[name] = value;
            return true;
        }

        public bool GetUserProperty(string Name, ref string Value) { return Get(Stored.userProperties, Name, ref Value); }
        public bool GetUserProperty(string Name, ref int Value) { return Get(Stored.userProperties, Name, ref Value); }
        public bool GetUserProperty(string Name, ref double Value) { return Get(Stored.userProperties, Name, ref Value); }

        public bool GetAllUserProperties(ref Hashtable Values) { return Collect(Values, null); }
        public bool GetStringUserProperties(ref Hashtable Values) { return Collect(Values, typeof(string)); }
        public bool GetIntegerUserProperties(ref Hashtable Values) { return Collect(Values, typeof(int)); }
        public bool GetDoubleUserProperties(ref Hashtable Values) { return Collect(Values, typeof(double)); }

        private bool Collect(Hashtable values, Type type)
        {
            if (values == null)
                return false;
            foreach (DictionaryEntry entry in Stored.userProperties)
                if (type == null || entry.Value.GetType() == type)
                    values[entry.Key] = entry.Value;
            return true;
        }

        private static bool Get<T>(IDictionary values, string name, ref T value)
        {
            object found = name == null ? null : values[name];
            if (!(found is T))
                return false;
            value = (T)found;
            return true;
        }

        /// <summary>A report property the host works out for this object (name in capitals), or null; user-defined attributes answer the others.</summary>
        internal virtual object GetReportValue(string name)
        {
            switch (name)
            {
                case "GUID": return Identifier.GUID.ToString().ToUpperInvariant();
                case "ID": return Identifier.ID;
                case "PHASE": return PhaseNumber;
            }
            return null;
        }

        private object Report(string Name)
        {
            if (Name == null)
                return null;
            ModelObject me = Stored;
            return me.GetReportValue(Name.ToUpperInvariant()) ?? me.userProperties[Name];
        }

        public bool GetReportProperty(string Name, ref string Value)
        {
            object found = Report(Name);
            if (found == null)
                return false;
            Value = Convert.ToString(found, System.Globalization.CultureInfo.InvariantCulture);
            return true;
        }

        public bool GetReportProperty(string Name, ref int Value)
        {
            object found = Report(Name);
            if (!(found is int))
                return false;
            Value = (int)found;
            return true;
        }

        public bool GetReportProperty(string Name, ref double Value)
        {
            object found = Report(Name);
            if (!(found is double) && !(found is int))
                return false;
            Value = Convert.ToDouble(found);
            return true;
        }

        public bool GetStringReportProperties(ArrayList Names, ref Hashtable Values) { return GetReportProperties(Names, Values, default(string)); }
        public bool GetIntegerReportProperties(ArrayList Names, ref Hashtable Values) { return GetReportProperties(Names, Values, default(int)); }
        public bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values) { return GetReportProperties(Names, Values, default(double)); }

        private bool GetReportProperties<T>(ArrayList names, Hashtable values, T kind)
        {
            if (names == null || values == null)
                return false;
            foreach (object name in names)
            {
                bool found;
                if (typeof(T) == typeof(string)) { string v = null; found = GetReportProperty((string)name, ref v); if (found) values[name] = v; }
                else if (typeof(T) == typeof(int)) { int v = 0; found = GetReportProperty((string)name, ref v); if (found) values[name] = v; }
                else { double v = 0; found = GetReportProperty((string)name, ref v); if (found) values[name] = v; }
            }
            return true;
        }
    }
}
