/*
 * Wraps a Tekla.Structures.Model.Polygon and exposes its Points list directly; the getter returns
 * null and the setter does nothing while nothing is wrapped.
 */
using System;
using System.Collections;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TPolygon : QuavoRio.Api.Model.TPolygon
    {
        public override System.Collections.ArrayList Points
        {
            get
            {
                if (obj == null) return null;
                // The getter hands back the list reference the Tekla polygon exposes, without
                // making a copy here.
                return ((global::Tekla.Structures.Model.Polygon)obj).Points;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Polygon)obj).Points = value; }
        }
        public TPolygon() { obj = new global::Tekla.Structures.Model.Polygon(); }
        public TPolygon(object obj) : base(obj) { }
    }
}
