/*
 * Wraps an object passed to its only constructor and exposes it through the read-only Obj; it has
 * no parameterless constructor and no other state.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public partial class TPhaseCollection : IPhaseCollection, ITekla
    {
        protected object obj;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        public TPhaseCollection(object obj) 
        { 
            this.obj = obj;
        }
    }
}
