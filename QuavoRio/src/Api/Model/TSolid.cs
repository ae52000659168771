/*
 * Wraps an object passed to its only constructor and exposes it read-only through Obj; the class
 * holds no other state.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public partial class TSolid : ISolid, ITekla, IISolid
    {
        /// <summary>
        /// The explicit values 0 to 4 fix the integer each creation type converts to.
        /// </summary>
        public enum SolidCreationTypeEnum : int
        {
            RAW = 0,
            FITTED = 1,
            NORMAL = 2,
            HIGH_ACCURACY = 3,
            PLANECUTTED = 4,
        }
        protected object obj;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        public TSolid(object obj)
        {
            this.obj = obj;
        }
    }
}
