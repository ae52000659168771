// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>
    /// The model the host holds: each object's state kept in global coordinates under its identifier.
    /// Objects are read into the caller's instances in the current work plane's coordinates and
    /// written back from them, as the host does.
    /// </summary>
    internal class ModelStore
    {
        internal static ModelStore Current;

        internal readonly string Name;
        internal readonly string Path;
        internal readonly ProjectInfo ProjectInfo = new ProjectInfo();
        internal readonly List<Phase> Phases = new List<Phase>();
        internal readonly Dictionary<string, Tekla.Structures.Filtering.FilterExpression> Filters = new Dictionary<string, Tekla.Structures.Filtering.FilterExpression>(StringComparer.OrdinalIgnoreCase);
        internal TransformationPlane Plane = new TransformationPlane();
        private readonly SortedDictionary<int, ModelObject> objects = new SortedDictionary<int, ModelObject>();
        private int lastId;

        internal ModelStore(string name, string path)
        {
            Name = name;
            Path = path;
            Phases.Add(new Phase(1, "Phase 1", string.Empty, 1));
        }

        /// <summary>The open model; an operation on a model that is not open fails.</summary>
        internal static ModelStore Open
        {
            get
            {
                if (Current == null)
                    throw new InvalidOperationException("No model is open.");
                return Current;
            }
        }

        internal Matrix ToGlobal { get { return Plane.TransformationMatrixToGlobal; } }
        internal Matrix ToLocal { get { return Plane.TransformationMatrixToLocal; } }

        internal bool Insert(ModelObject o)
        {
            if (o.Identifier.ID != 0 && objects.ContainsKey(o.Identifier.ID))
                return false;
            o.Identifier = new Identifier(++lastId) { GUID = Guid.NewGuid() };
            objects[lastId] = (ModelObject)Copy(o, ToGlobal, true);
            return true;
        }

        internal bool Modify(ModelObject o)
        {
            if (!objects.ContainsKey(o.Identifier.ID))
                return false;
            objects[o.Identifier.ID] = (ModelObject)Copy(o, ToGlobal, true);
            return true;
        }

        internal bool Delete(ModelObject o)
        {
            return objects.Remove(o.Identifier.ID);
        }

        internal bool Select(ModelObject o)
        {
            ModelObject stored = Find(o.Identifier);
            if (stored == null)
                return false;
            CopyFields(stored, o, ToLocal);
            return true;
        }

        /// <summary>The stored state (global coordinates) of the object with this identifier, or null.</summary>
        internal ModelObject Find(Identifier id)
        {
            ModelObject stored;
            if (id == null)
                return null;
            if (id.ID != 0)
                return objects.TryGetValue(id.ID, out stored) ? stored : null;
            foreach (ModelObject o in objects.Values)
                if (o.Identifier.GUID == id.GUID)
                    return o;
            return null;
        }

        /// <summary>A fresh instance of the stored object, in the current plane's coordinates.</summary>
        internal ModelObject Read(ModelObject stored)
        {
            return stored == null ? null : (ModelObject)Copy(stored, ToLocal, true);
        }

        /// <summary>The stored states, in the order they were inserted.</summary>
        internal IEnumerable<ModelObject> Stored { get { return objects.Values; } }

        internal List<ModelObject> ReadAll(Predicate<ModelObject> match)
        {
            List<ModelObject> result = new List<ModelObject>();
            foreach (ModelObject o in objects.Values)
                if (match == null || match(o))
                    result.Add(Read(o));
            return result;
        }

        /// <summary>
        /// Copies a value: points and vectors through the matrix, the parts of an object (positions,
        /// contours, lists) as copies, references to other model objects as they are.
        /// </summary>
        internal static object Copy(object value, Matrix m, bool top)
        {
            if (value == null || value is string || value is ValueType || value is Delegate || value is Type)
                return value;
            if (value is ModelObject && !top)
                return value;
            Vector vector = value as Vector;
            if (vector != null)
                return m.TransformDirection(vector);
            Point point = value as Point;
            if (point != null)
            {
                Point copy = (Point)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(value.GetType());
                CopyFields(point, copy, m);
                Point moved = m.Transform(point);
                copy.X = moved.X;
                copy.Y = moved.Y;
                copy.Z = moved.Z;
                return copy;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Copy(array.GetValue(i), m, false), i);
                return copy;
            }
            Hashtable table = value as Hashtable;
            if (table != null)
                return new Hashtable(table);
            IList list = value as IList;
            if (list != null)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Copy(item, m, false));
                return copy;
            }
            if (value.GetType().Namespace == null || !value.GetType().Namespace.StartsWith("Tekla.Structures"))
                return value;
            object result = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(value.GetType());
            CopyFields(value, result, m);
            return result;
        }

        internal static void CopyFields(object source, object target, Matrix m)
        {
            for (Type type = source.GetType(); type != null && type != typeof(object); type = type.BaseType)
                foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    field.SetValue(target, Copy(field.GetValue(source), m, false));
        }
    }
}
