/*
 * Keeps the constructor's object and returns it unchanged from Obj.
 */
using System;

namespace QuavoRio.Api.Solid
{
    [Serializable]
    public partial class TLoop 
        : ILoop
    {
        protected Object obj;  

        public TLoop(Object obj) => this.obj = obj;

        public Object Obj => obj;
    }
}
