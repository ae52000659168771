/*
 * Holds a three-component offset as Dx, Dy and Dz doubles, plus an optional wrapped object that
 * callers read through Obj. The components start at 0.0 and are stored exactly as set, with no
 * range check. Obj is fixed at construction and is null when the parameterless constructor is
 * used.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public class TOffset : IOffset, ITekla
    {
        private double dx;
        private double dy;
        private double dz;
        /// <summary>
        /// Protected, so subclasses can assign it; outside code can only read it through Obj, which
        /// has no setter.
        /// </summary>
        protected object obj;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        public virtual double Dx
        {
            get
            {
                return dx;
            }
            set
            {
                 dx = value;
            }
        }
        public virtual double Dy
        {
            get
            {
                return dy;
            }
            set
            {
                 dy = value;
            }
        }
        public virtual double Dz
        {
            get
            {
                return dz;
            }
            set
            {
                 dz = value;
            }
        }
        public TOffset() 
        { 
            this.obj = null;
        }
        public TOffset(object obj)
        {
            this.obj = obj;
        }
    }
}
