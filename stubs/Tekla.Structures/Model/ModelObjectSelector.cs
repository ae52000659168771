// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    public class ModelObjectSelector
    {
        internal ModelObjectSelector() { }

        public ModelObjectEnumerator GetAllObjects()
        {
            return new ModelObjectEnumerator(ModelStore.Open.ReadAll(null));
        }

        public ModelObjectEnumerator GetAllObjectsWithType(ModelObject.ModelObjectEnum Enum)
        {
            return new ModelObjectEnumerator(ModelStore.Open.ReadAll(o => o.ObjectType == Enum));
        }

        public ModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter)
        {
            return new ModelObjectEnumerator(ModelStore.Open.ReadAll(o => Array.Exists(TypeFilter, t => t != null && t.IsInstanceOfType(o))));
        }

        public ModelObjectEnumerator GetEnumerator() { return GetAllObjects(); }

        public ModelObjectEnumerator GetObjectsByFilter(Tekla.Structures.Filtering.FilterExpression FilterExpression)
        {
            return new ModelObjectEnumerator(ModelStore.Open.ReadAll(o => FilterExpression.Matches(o)));
        }

        /// <summary>The objects that match the filter saved under this name (Filter.CreateFile) in this session.</summary>
        public ModelObjectEnumerator GetObjectsByFilterName(string FilterName)
        {
            Tekla.Structures.Filtering.FilterExpression expression;
            if (!ModelStore.Open.Filters.TryGetValue(FilterName ?? string.Empty, out expression))
                return new ModelObjectEnumerator(new ModelObject[0]);
            return GetObjectsByFilter(expression);
        }

        public ModelObjectEnumerator GetFilteredObjectsWithType(ModelObject.ModelObjectEnum Enum, string FilterName)
        {
            List<ModelObject> result = new List<ModelObject>();
            foreach (ModelObject o in GetObjectsByFilterName(FilterName))
                if (o.ObjectType == Enum)
                    result.Add(o);
            return new ModelObjectEnumerator(result);
        }

        /// <summary>The objects whose bounding box, in the current plane, meets the box of the two points.</summary>
        public ModelObjectEnumerator GetObjectsByBoundingBox(Point MinPoint, Point MaxPoint)
        {
            List<ModelObject> result = new List<ModelObject>();
            foreach (ModelObject o in ModelStore.Open.ReadAll(null))
            {
                Point min, max;
                if (o.GetBoundingBox(out min, out max) && min.X <= MaxPoint.X && max.X >= MinPoint.X && min.Y <= MaxPoint.Y && max.Y >= MinPoint.Y && min.Z <= MaxPoint.Z && max.Z >= MinPoint.Z)
                    result.Add(o);
            }
            return new ModelObjectEnumerator(result);
        }
    }
}
