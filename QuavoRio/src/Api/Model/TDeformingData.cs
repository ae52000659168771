/*
 * Abstract deforming-data wrapper: four read-write double settings that subclasses map onto the
 * object they wrap. It can be built empty or around an existing object.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.Api.Model
{
    [Serializable]
    public abstract class TDeformingData : TBaseClass
    {
        public TDeformingData() { }

        public TDeformingData(object obj) : base(obj) { }

        public abstract double Angle { get; set; }

        public abstract double Angle2 { get; set; }

        public abstract double Cambering { get; set; }

        public abstract double Shortening { get; set; }

    }
}
