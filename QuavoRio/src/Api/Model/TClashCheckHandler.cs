/*
 * Abstract clash-check wrapper: subclasses start and stop a clash check on the object given to the
 * constructor, and report success as a bool.
 */
using System;

namespace QuavoRio.Api.Model
{
    [System.SerializableAttribute]
    public abstract partial class TClashCheckHandler : TBaseClass
    {
        public TClashCheckHandler(object obj)
            : base(obj)
        {
        }

        public abstract bool RunClashCheck();

        public abstract bool StopClashCheck();
    }
}
