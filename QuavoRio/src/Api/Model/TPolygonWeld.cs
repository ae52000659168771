/*
 * Adds a polygon to the weld description inherited from TBaseWeld. Polygon reads null until set,
 * and the object-taking constructor only forwards its argument to the base.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public partial class TPolygonWeld : TBaseWeld, IPolygonWeld
    {
        private IPolygon polygon;
        public virtual IPolygon Polygon
        {
            get
            {
                return polygon;
            }
            set
            {
                 polygon = value;
            }
        }
        public TPolygonWeld() 
        { 
        }
        public TPolygonWeld(object obj) : base(obj)
        {
        }
    }
}
