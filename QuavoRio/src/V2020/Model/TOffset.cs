/*
 * Wraps a Tekla Offset in obj and exposes its Dx, Dy and Dz components as doubles. While obj is
 * null, each getter returns 0.0 and each setter does nothing, so a wrapper built from null reads
 * as a zero offset. The parameterless constructor starts from a new Tekla Offset, and the object
 * constructor wraps one that already exists.
 */
using QuavoRio.Api.Model;
using System;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public class TOffset : QuavoRio.Api.Model.TOffset
    {
        public override double Dx
        {
            get
            {
                if (obj is null) { return 0.0d; }
                return (obj as TSM.Offset).Dx;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Offset).Dx = value;
                }
            }
        }
        public override double Dy
        {
            get
            {
                if (obj is null) { return 0.0d; }
                return (obj as TSM.Offset).Dy;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Offset).Dy = value;
                }
            }
        }
        public override double Dz
        {
            get
            {
                if (obj is null) { return 0.0d; }
                return (obj as TSM.Offset).Dz;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Offset).Dz = value;
                }
            }
        }
        public TOffset()
        {
            obj = new TSM.Offset();
        }
        /// <summary>
        /// obj must be a TSM.Offset. For any other type the 'as' casts give null, so the getters
        /// and setters then throw NullReferenceException.
        /// </summary>
        public TOffset(object obj):base (obj)
        {
            
        }
    }
}
