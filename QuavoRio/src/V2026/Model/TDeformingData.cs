/*
 * Implements the abstract QuavoRio deforming-data type over a Tekla DeformingData. It carries the
 * two angles, the cambering and the shortening. Every property reads 0 and ignores writes when
 * nothing is wrapped, so a 0 from a getter does not separate an unset wrapper from a real zero.
 * This class declares no Insert or Modify of its own.
 */
using System;
using _Tekla = Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TDeformingData : Api.Model.TDeformingData
    {
        public override double Angle
        {
            get
            {
                // 0 doubles as the value for "nothing wrapped".
                return this.Obj == null ? 0 : ((_Tekla.DeformingData)this.Obj).Angle;
            }
            set
            {
                if (this.Obj != null)
                    ((_Tekla.DeformingData)this.Obj).Angle = value;
            }
        }


        public override double Angle2
        {
            get
            {
                return this.Obj == null ? 0 : ((_Tekla.DeformingData)this.Obj).Angle2;
            }
            set
            {
                // A dropped write gives no error, so a later read still returns 0.
                if (this.Obj != null)
                    ((_Tekla.DeformingData)this.Obj).Angle2 = value;
            }
        }

        public override double Cambering
        {
            get
            {
                return this.Obj == null ? 0 : ((_Tekla.DeformingData)this.Obj).Cambering;
            }
            set
            {
                if (this.Obj != null)
                    ((_Tekla.DeformingData)this.Obj).Cambering = value;
            }
        }

        public override double Shortening
        {
            get
            {
                return this.Obj == null ? 0 : ((_Tekla.DeformingData)this.Obj).Shortening;
            }
            set
            {
                if (this.Obj != null)
                    ((_Tekla.DeformingData)this.Obj).Shortening = value;
            }
        }

        public TDeformingData()
        {
            // Wraps a new Tekla DeformingData.
            this.obj = new _Tekla.DeformingData();
        }

        public TDeformingData(object obj)
            : base(obj)
        {
        }
    }
}
