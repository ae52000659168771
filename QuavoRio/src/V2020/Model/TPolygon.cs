/*
 * Wraps a Tekla Polygon in obj and exposes its Points list. Unlike the line getters of TPart, it
 * hands back the ArrayList Tekla returns without copying it here. A null obj reads as null, and
 * writes to it are ignored.
 */
using System.Collections;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public class TPolygon : Api.Model.TPolygon
    {
        public override ArrayList Points
        {
            get
            {
                if (obj is null) { return null; }
                return (obj as TSM.Polygon).Points;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Polygon).Points = value;
                }
            }
        }
        public TPolygon()
        {
            obj = new TSM.Polygon();
        }
        public TPolygon(object obj) : base(obj)
        {

        }
    }
}
