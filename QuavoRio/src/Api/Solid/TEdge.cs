/*
 * Wraps an arbitrary object passed at construction and exposes it read-only through Obj, alongside
 * an enum of edge kinds.
 */
using System;

namespace QuavoRio.Api.Solid
{
    [Serializable]
    public partial class TEdge : IEdge
    {
        protected Object obj; 
      
        public Object Obj => obj; 

        public enum EdgeTypeEnum
        {
            EDGE_TYPE_NORMAL,
            EDGE_TYPE_CURVED_SURFACE,
            EDGE_TYPE_HIDDEN
        }

        public TEdge(Object obj) 
        {
            this.obj = obj;
        }
    }
}
