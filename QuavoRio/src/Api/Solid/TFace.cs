/*
 * Keeps the object given at construction and returns it unchanged from Obj.
 */
using System;

namespace QuavoRio.Api.Solid
{
    [Serializable]
    public partial class TFace : IFace
    {
        protected Object obj;

        public TFace(Object obj) => this.obj = obj;

        public Object Obj => obj;
    }
}
